/*
 * Copies each attachment that is not an e-mail into a table of the same shape plus a Category
 * name, lists them by category then file name, and opens a chosen row's account on its Attachments
 * tab.
 */
using System;
using System.Data;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The documents of the data: every attached file with its category, by category; a document opens
	/// its account's page on the Attachments tab.
	/// </summary>
	public class Documents : RowListForm
	{
		public Documents(dataSetHolderType dataSetHolder)
			: base(dataSetHolder, "Documents")
		{
			DataTable attachments = m_dataSetHolder.dataSetProspector.Tables["Attachments"];
			DataTable categories = m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"];
			// Clone copies the columns but no rows, so adding Category leaves the Attachments
			// table unchanged.
			DataTable documents = attachments.Clone();
			documents.Columns.Add("Category", typeof(string));
			// Rows whose Email is null count as documents too.
			foreach (DataRow attachment in attachments.Select("Email = false OR Email IS NULL"))
			{
				DataRow document = documents.NewRow();
				document.ItemArray = attachment.ItemArray;
				DataRow category = attachment.IsNull("Attachment Categories ID") ? null : categories.Rows.Find(attachment["Attachment Categories ID"]);
				// A missing or deleted category gives an empty name, so those documents sort
				// first.
				document["Category"] = category == null || category.RowState == DataRowState.Deleted ? "" : category["Name"];
				documents.Rows.Add(document);
			}
			FillGrid(documents.Select("", "Category, FileName"), "Category", "FileName", "FileDate");
		}

		protected override void OpenRow(DataRow row)
		{
			OpenAccount(row, CompanyPage.CompanyPageTabIndex.Attachments);
		}
	}
}
