using System;
using System.Data;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Searches the archived e-mails by subject, sender and recipient; an e-mail opens its account's
	/// page on the Emails tab.
	/// </summary>
	public class EmailSearch : RowListForm
	{
		public EmailSearch(dataSetHolderType dataSetHolder)
			: base(dataSetHolder, "Emails")
		{
			FillGrid(m_dataSetHolder.dataSetProspector.Tables["Attachments"].Select("Email = true", "FileDate DESC"), "Subject", "Sender", "Recipient", "FileDate");
		}

		protected override void OpenRow(DataRow row)
		{
			OpenAccount(row, CompanyPage.CompanyPageTabIndex.Emails);
		}
	}
}
