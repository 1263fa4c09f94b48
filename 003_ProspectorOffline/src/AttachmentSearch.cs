using System;
using System.Data;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Searches the attached files (not the archived e-mails); a file opens its account's page on the
	/// Attachments tab.
	/// </summary>
	public class AttachmentSearch : RowListForm
	{
		public AttachmentSearch(dataSetHolderType dataSetHolder)
			: base(dataSetHolder, "Attachments")
		{
			FillGrid(m_dataSetHolder.dataSetProspector.Tables["Attachments"].Select("Email = false OR Email IS NULL", "FileDate DESC"), "FileName", "FileDate", "FileSize");
		}

		protected override void OpenRow(DataRow row)
		{
			OpenAccount(row, CompanyPage.CompanyPageTabIndex.Attachments);
		}
	}
}
