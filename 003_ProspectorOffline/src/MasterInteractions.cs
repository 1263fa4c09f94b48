using System;
using System.Data;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Every interaction of the data, newest first; an interaction opens its account's page on the
	/// Interactions tab.
	/// </summary>
	public class MasterInteractions : RowListForm
	{
		public MasterInteractions(ref dataSetHolderType dataSetHolder)
			: base(dataSetHolder, "Interactions")
		{
			FillGrid(m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Select("", "[Conversation Date] DESC"), "Conversation Date", "Conversation");
		}

		protected override void OpenRow(DataRow row)
		{
			OpenAccount(row, CompanyPage.CompanyPageTabIndex.Interactions);
		}
	}
}
