using System;
using System.Data;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The Accounts list of the Actions menu: the accounts of the licence, by name; an account opens
	/// its page.
	/// </summary>
	public class Companies : RowListForm
	{
		private long m_LicenseID;
		private long m_UserID;
		private bool m_CustomProducts;

		public Companies(long LicenseID, long UserID, bool CustomProducts, ref dataSetHolderType dataSetHolder)
			: base(dataSetHolder, "Accounts")
		{
			m_LicenseID = LicenseID;
			m_UserID = UserID;
			m_CustomProducts = CustomProducts;
			FillGrid(m_dataSetHolder.dataSetProspector.Tables["Customers"].Select("[Licenses ID] = " + m_LicenseID, "Name"), "Name", "WebPage", "Description");
		}

		protected override void OpenRow(DataRow row)
		{
			CompanyPage companyPage = new CompanyPage((long)row["ID"], m_dataSetHolder, (int)CompanyPage.CompanyPageTabIndex.Locations, 0);
			companyPage.ShowDialog();
		}
	}
}
