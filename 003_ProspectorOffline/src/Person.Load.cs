using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	public partial class Person : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills the contact header and every tab, records the resize offsets, then shows the
		/// requested tab and row. m_init stays true throughout so the combo handlers can tell
		/// load-time changes from user choices.
		/// </summary>
		private void Person_Load(object sender, System.EventArgs e)
		{
			m_init = true;

			Translation.TranslateForm(this, m_dataSetHolder);

			LoadContactHeader();

			InitInteractions();
			Tasks_Load();
			InitUserCalendar();
			Calendar_Load();
			AttachmentsLoad();
			CompanyPage.SearchEmails(m_dataSetHolder, companyPageEmails1, dataGridEmails, dataViewEmails, 0, 0, 0, m_PeopleID);
			InitCustomFields();

			// record where we are for resizing
			m_diffHeight = this.Height - tabControl1.Height;
			m_diffWidth = this.Width - tabControl1.Width;
			m_diffHeightInteractions = this.Height - dataGrid_Interactions.Height;
			m_diffWidthInteractions = this.Width - dataGrid_Interactions.Width;
			m_diffHeightCustom = this.Height - dataGridCustomFields.Height;
			m_diffWidthCustom = this.Width - dataGridCustomFields.Width;
			m_diffHeightTasks = this.Height - dataGrid_Tasks.Height;
			m_diffWidthTasks = this.Width - dataGrid_Tasks.Width;
			m_diffHeightCalendar = this.Height - dataGrid_Calendar.Height;
			m_diffWidthCalendar = this.Width - dataGrid_Calendar.Width;
			m_diffHeightAttachments = this.Height - dataGrid_Attachments.Height;
			m_diffWidthAttachments = this.Width - dataGrid_Attachments.Width;
			m_diffHeightEmails = this.Height - dataGridEmails.Height;
			m_diffWidthEmails = this.Width - dataGridEmails.Width;
			m_diffHeightPanel = this.Height - panel1.Height;
			m_diffWidthPanel = this.Width - panel1.Width;
			m_diffButton = this.Height - button1.Location.Y;

			DoResize();

			if (m_defaultTabIndex > 0 && m_defaultTabIndex < tabControl1.TabPages.Count)
				tabControl1.SelectedIndex = m_defaultTabIndex;
			InitDefaultItem();

			this.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackContact, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control));

			m_init = false;
		}

		/// <summary>
		/// Shows the contact's name, account, title, telephones, e-mail and business address from
		/// People, Customer Contacts and Customers. The caption is the contact's name.
		/// </summary>
		private void LoadContactHeader()
		{
			DataRow peopleRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(m_PeopleID);
			if (peopleRow == null)
				return;

			string firstName = peopleRow.IsNull("First Name") ? "" : (string)peopleRow["First Name"];
			string lastName = peopleRow.IsNull("Last Name") ? "" : (string)peopleRow["Last Name"];
			label_Name.Text = (firstName + " " + lastName).Trim();
			this.Text = label_Name.Text;
			label_Title.Text = peopleRow.IsNull("Title") ? "" : (string)peopleRow["Title"];
			label_Telephone.Text = peopleRow.IsNull("Business Telephone") ? "" : (string)peopleRow["Business Telephone"];
			label_Mobile.Text = peopleRow.IsNull("Mobile Telephone") ? "" : (string)peopleRow["Mobile Telephone"];
			label_Email.Text = peopleRow.IsNull("Email") ? "" : (string)peopleRow["Email"];

			label_Address.Text = "";
			if (!peopleRow.IsNull("Business Address"))
			{
				DataRow locationRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(peopleRow["Business Address"]);
				if (locationRow != null)
					label_Address.Text = GlobalFunctions.GetAddressString(locationRow).Trim();
			}

			label_Account.Text = "";
			DataRow customerRow = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(m_CustomerID);
			if (customerRow != null && !customerRow.IsNull("Name"))
				label_Account.Text = (string)customerRow["Name"];
		}

		/// <summary>
		/// Opens the contact's details for editing, then shows what was saved.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			ContactInfo contactInfo = new ContactInfo(m_PeopleID, m_UserID, m_dataSetHolder);
			contactInfo.ShowDialog();
			LoadContactHeader();
		}

		/// <summary>
		/// The grids on tabs that are not shown yet get their window handles with the form's, so
		/// the loaders can move their cursors (CurrentRowIndex) before the tab is opened.
		/// </summary>
		private void Person_HandleCreated(object sender, System.EventArgs e)
		{
			DataGrid[] grids = new DataGrid[] { dataGrid_Interactions, dataGrid_Tasks, dataGrid_Calendar, dataGrid_Attachments, dataGridCustomFields, dataGridEmails };
			foreach (DataGrid grid in grids)
			{
				if (!grid.IsHandleCreated)
				{
					IntPtr handle = grid.Handle;
				}
			}
		}

		/// <summary>
		/// Runs before Person_Closing. An empty bound grid can still report row 0 as current (as
		/// under Mono); unbinding it makes it report -1, so the write-back skips committing an
		/// edit of a row that does not exist.
		/// </summary>
		private void Person_ClosingEmptyGrids(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (dataViewInteractions.Count == 0) dataGrid_Interactions.DataSource = null;
			if (dataViewTasks.Count == 0) dataGrid_Tasks.DataSource = null;
		}

		/// <summary>
		/// Lists the contact's Custom Field Data rows under their types' names, each value shown
		/// as the account page shows it.
		/// </summary>
		private void InitCustomFields()
		{
			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows)
			{
				if (row.RowState == DataRowState.Deleted) continue;
				if (row.IsNull("Customer Contacts ID") || (long)row["Customer Contacts ID"] != m_PeopleID) continue;

				DataRow typeRow = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(row["Custom Field Types ID"]);
				CompanyPage.AddCustomField(m_dataSetHolder, customFieldsDS1, typeRow, "Customer Contacts ID", m_PeopleID);
			}
			customFieldsDS1.AcceptChanges();
			GlobalFunctions.AutoSizeGrid(ref dataGridCustomFields);
		}

		private void dataGridEmails_DoubleClick(object sender, System.EventArgs e)
		{
			// As on the account page, only a double-click on the row header opens the e-mail.
			DataGrid.HitTestInfo hti = dataGridEmails.HitTest(m_x, m_y);
			if (hti.Type == DataGrid.HitTestType.RowHeader) CompanyPage.LoadEmail(m_dataSetHolder, dataGridEmails, dataViewEmails, m_LicenseID);
		}

		private void comboBox15_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			Calendar_Load();
		}

		private void comboBox_AttachmentCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// m_init suppresses reloading while the form fills its combos.
			if (m_init) return;
			SelectAttachments();
		}

		/// <summary>
		/// Selects the row m_defaultID on the default tab: interactions (3), tasks (4), calendar
		/// (5) or attachments (6), the same positions as on the account page.
		/// </summary>
		private void InitDefaultItem()
		{
			if (m_defaultID == 0)
				return;

			DataView view = null;
			DataGrid grid = null;
			switch (m_defaultTabIndex)
			{
				case 3:
					view = dataViewInteractions;
					grid = dataGrid_Interactions;
					break;
				case 4:
					view = dataViewTasks;
					grid = dataGrid_Tasks;
					break;
				case 5:
					view = dataViewCalendar;
					grid = dataGrid_Calendar;
					break;
				case 6:
					view = dataViewAttachments;
					grid = dataGrid_Attachments;
					break;
				default:
					return;
			}

			for (int i = 0; i < view.Count; i++)
			{
				if ((long)view[i].Row["ID"] == m_defaultID)
				{
					grid.CurrentRowIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// Shows the licence's attachment-server usage line: maximum, used bytes and percentage,
		/// in red above 90%. With no maximum set, or no licence row, the line is blank.
		/// </summary>
		private void UpdateStats()
		{
			long maxBytes = GlobalFunctions.GetAttachmentServerMaxBytes(m_LicenseID, m_dataSetHolder);

			DataRow serverSpaceRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(m_LicenseID);
			long bytesUsed = (serverSpaceRow == null || serverSpaceRow.IsNull("SpaceUsed")) ? 0 : (long)serverSpaceRow["SpaceUsed"];

			if (maxBytes > 0)
			{
				double percent = 100.0 * bytesUsed / maxBytes;
				label_AttachmentStats.Text = Translation.ServerSpaceMessage(maxBytes, bytesUsed, percent, m_dataSetHolder);
				label_AttachmentStats.ForeColor = (percent > 90.0) ? Color.Red : Color.Gray;
			}
			else
			{
				label_AttachmentStats.Text = "";
				label_AttachmentStats.ForeColor = Color.Gray;
			}
		}

		/// <summary>
		/// Lists this contact's attachments (not archived e-mails) in the chosen category, where 0
		/// means all. An attachment linked to an order or case is shown only when that order or
		/// case is available to the user.
		/// </summary>
		private void SelectAttachments()
		{
			if (!m_AttachmentServer) return;

			long categoryFilter = (comboBox_AttachmentCategories.SelectedValue == null) ? 0 : (long)comboBox_AttachmentCategories.SelectedValue;

			attachmentsDS1.Clear();
			dataGrid_Attachments.DataSource = null;

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows)
			{
				if (row.RowState == DataRowState.Deleted) continue;
				if (!row.IsNull("Email") && (bool)row["Email"]) continue;
				if (row.IsNull("Customer Contacts ID") || (long)row["Customer Contacts ID"] != m_PeopleID) continue;

				long CatID = (row.IsNull("Attachment Categories ID")) ? 0 : (long)row["Attachment Categories ID"];
				if (categoryFilter != 0 && CatID != categoryFilter) continue;

				long OrderID = (row.IsNull("Orders ID")) ? 0 : (long)row["Orders ID"];
				long CaseID = (row.IsNull("Cases ID")) ? 0 : (long)row["Cases ID"];
				if (OrderID > 0)
				{
					DataRow OrderRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderID);
					if (!GlobalFunctions.OrderAvailable(OrderRow, m_dataSetHolder)) continue;
				}
				else if (CaseID > 0)
				{
					DataRow CaseRow = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(CaseID);
					if (!GlobalFunctions.CaseAvailable(CaseRow, m_dataSetHolder)) continue;
				}

				AttachmentsDS.AttachmentsRow r = attachmentsDS1.Attachments.NewAttachmentsRow();
				r.ID = (long)row["ID"];
				r.FileName = row.IsNull("FileName") ? "" : (string)row["FileName"];
				if (!row.IsNull("FileDate")) r.FileDate = (DateTime)row["FileDate"];
				r.FileSize = (row.IsNull("FileSize") ? 0 : (long)row["FileSize"]).ToString("N0") + " bytes";
				r.ZipFileSize = (row.IsNull("ZipFileSizeOnDisk") ? 0 : (long)row["ZipFileSizeOnDisk"]).ToString("N0") + " bytes";

				DataRow CatRow = m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows.Find(CatID);
				if (CatRow != null) r.Category = (string)CatRow["Name"];

				if (OrderID > 0) r.OrderID = OrderID;
				if (CaseID > 0) r.CaseID = CaseID;

				attachmentsDS1.Attachments.AddAttachmentsRow(r);
			}
			attachmentsDS1.AcceptChanges();

			dataGrid_Attachments.DataSource = dataViewAttachments;
			if (attachmentsDS1.Attachments.Count > 0) dataGrid_Attachments.CurrentRowIndex = 0;

			GlobalFunctions.AutoSizeGrid(ref dataGrid_Attachments);
		}
	}
}
