/*
 * Sets up a company form when it loads: it reads the customer row from the shared data set, fills
 * the name, web page and description, then builds each tab's grids, lists and columns. It also
 * hides controls, columns and tab pages according to user type, license and the settings flags.
 * The load handler calls the other methods in a fixed order: header texts are translated while
 * grid columns are still at their designed positions, the column-hiding methods then remove styles
 * by fixed index, and custom-field columns are appended afterwards. AddCFCols reads the custom
 * field lists from settings into m_CFCols and m_CFCols2 and adds both grid styles and typed data
 * columns. AddCFData later fills those columns for one order row. Layout gaps are captured once so
 * that resizing can keep the same margins.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Data;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Summary description for CompanyPage.
	/// </summary>
	public partial class CompanyPage : System.Windows.Forms.Form
	{
		private void CompanyPage_Load(object sender, System.EventArgs e)
		{
			// m_init stays true for the whole load and is set back to false only as the very last
			// step.
			m_init = true;

			// translations	
			Translate();

			// User type 2 gets no links to edit categories, interaction categories or custom
			// fields.
			if (m_dataSetHolder.qualaDor.UserType == 2)
			{
				linkLabelEditCategories.Hide();
				linkLabelIntCatEdit.Hide();
				linkLabelCFEdit.Hide();
			}
						
			// m_CustomerID must be a key in the Customers table, because Find returns null for a
			// missing key. Name is cast without a null check, while WebPage and Description fall
			// back to an empty string.
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(m_CustomerID);
			label_Name.Text = (string)dr["Name"];
			linkLabel4.Text = (dr.IsNull("WebPage")) ? "" : (string)dr["WebPage"];
			label_Description.Text = (dr.IsNull("Description")) ? "" : (string)dr["Description"];
			// The edit boxes start with the same texts as the read-only labels, and the window
			// title shows the company name.
			textBox_Name.Text = label_Name.Text;
			textBox_WebPage.Text = linkLabel4.Text;
			textBox_Description.Text = label_Description.Text;
			this.Text = label_Name.Text;

			LoadLocations();
			LoadContacts();
			InitInteractions();
			Tasks_Load();
			InitUserCalendar();
			Calendar_Load();
			AttachmentsLoad();
			EmailsLoad();			
			InitCustomFields();
			HideColumns();
			AddCFCols();
			comboBox_Filter.SelectedIndex = 2;
			LoadOrders();
			
			HideColumnsCases();
			AddCFColsCases();
			InitCases();

			InitContactLists();
			InitPurchases();
			
			// When the license this form was opened for differs from the license in settings,
			// these seven buttons are disabled.
			if (m_LicenseID != m_dataSetHolder.settings.LicenseID)
			{
				button4.Enabled = false;
				button5.Enabled = false;
				button6.Enabled = false;
				button11.Enabled = false;
				button1.Enabled = false;
				button9.Enabled = false;
				button10.Enabled = false;
			}

			HideLinkAvailable();

			HideFunctions();

			InitTabName();
			
			// record where we are for resizing
			m_diffHeight = this.Height - tabControl1.Height;
			m_diffWidth = this.Width - tabControl1.Width;
			// Each pair stores the gap between the form's size and one control's size as laid out
			// at this point, before any tab page is removed and before DoResize is first called.
			// For example, a 700-pixel-high form with a 600-pixel-high tab control gives
			// m_diffHeight 100.
			m_diffHeightCalendar = this.Height - dataGrid_Calendar.Height;
			m_diffWidthCalendar = this.Width - dataGrid_Calendar.Width;
			m_diffHeightInteractions = this.Height - dataGrid_Interactions.Height;
			m_diffWidthInteractions = this.Width - dataGrid_Interactions.Width;
			m_diffHeightLocations = this.Height - dataGrid1.Height;
			m_diffWidthLocations = this.Width - dataGrid1.Width;
			m_diffHeightContacts = this.Height - treeView1.Height;
			m_diffWidthContacts = this.Width - treeView1.Width;
			m_diffHeightAttachments = this.Height - dataGrid_Attachments.Height;
			m_diffWidthAttachments = this.Width - dataGrid_Attachments.Width;
			m_diffHeightTasks = this.Height - dataGrid_Tasks.Height;
			m_diffWidthTasks = this.Width - dataGrid_Tasks.Width;
			m_diffHeightOpportunities = this.Height - dataGrid2.Height;
			m_diffWidthOpportunities = this.Width - dataGrid2.Width;
			m_diffHeightEmails = this.Height - dataGridEmails.Height;
			m_diffWidthEmails = this.Width - dataGridEmails.Width;
			m_diffHeightCustom = this.Height - dataGridCustomFields.Height;
			m_diffWidthCustom = this.Width - dataGridCustomFields.Width;
			m_diffHeightCases = this.Height - dataGridCases.Height;
			m_diffWidthCases = this.Width - dataGridCases.Width;
			m_diffHeightPanel = this.Height - panel1.Height;
			m_diffWidthPanel = this.Width - panel1.Width;
			m_diffHeightTab3 = this.Height - tabControl3.Height;
			m_diffWidthTab3 = this.Width - tabControl3.Width;
			m_diffHeightPurchases = this.Height - dataGridPurchases.Height;
			m_diffWidthPurchases = this.Width - dataGridPurchases.Width;
			m_diffHeightPurchases2 = this.Height - dataGridPurchases2.Height;
			m_diffWidthPurchases2 = this.Width - dataGridPurchases2.Width;

			DoResize();

			// Hide Order Tracking tab
			if (!m_dataSetHolder.settings.CustomerService || m_dataSetHolder.settings.ContactsOnly ||
				m_LicenseID != m_dataSetHolder.settings.LicenseID)
			{
				// Page 10 is removed before pages 9 and 8, so each RemoveAt still hits the page it
				// means; removing 8 first would shift the pages at 9 and 10 down by one. A default
				// tab that pointed at a removed page falls back to the first page.
				tabControl1.TabPages.RemoveAt(10);
				if (m_defaultTabIndex == 10)
				{
					m_defaultTabIndex = 0;
				}
				// replace is inside order tracking tab so hide it
				button_Replace.Visible= false;                
			}
			if (m_dataSetHolder.settings.ContactsOnly)
			{				
				// With ContactsOnly the condition above is also true, so page 10 is already gone
				// here and 9 then 8 are removed, again highest index first.
				tabControl1.TabPages.RemoveAt(9);
				tabControl1.TabPages.RemoveAt(8);
				if (m_defaultTabIndex == 9 || m_defaultTabIndex == 8)
				{
					m_defaultTabIndex = 0;
				}
				// The product label and selector are hidden together with the removed pages.
				label9.Visible = false;
				comboBox_Product.Visible = false;
			}

			// Indices 8 and 9 stay valid when only page 10 was removed, because removing a page
			// does not shift the pages below it.
			tabControl1.SelectedIndex = m_defaultTabIndex;
			// run this after default tab index is set
			InitDefaultItem();

            // The back color comes from the ColorBackContact setting, with the system Control
            // color passed as the second argument.
            this.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackContact, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control));

			m_init = false;
		}

        /// <summary>
        /// Applies the form-wide translation, then sets the headers that combine two translated
        /// words and the contact label texts.
        /// </summary>
        private void Translate()
        {
            // Translations
            Translation.TranslateForm(this, m_dataSetHolder);
            // Such combined headers read, for example, Replaces (Serial Number) or Owner
            // (Company); the column indices are the designed positions and are valid only before
            // any column is removed.
            dataGridPurchases.TableStyles[0].GridColumnStyles[11].HeaderText = Translation.Translate("Replaces", m_dataSetHolder) + " (" + Translation.Translate("Serial Number", m_dataSetHolder) + ")";
            dataGridPurchases2.TableStyles[0].GridColumnStyles[11].HeaderText = Translation.Translate("Replaces", m_dataSetHolder) + " (" + Translation.Translate("Serial Number", m_dataSetHolder) + ")";
            dataGrid2.TableStyles[0].GridColumnStyles[1].HeaderText = Translation.Translate("Owner", m_dataSetHolder) + " (" + Translation.Translate("Company", m_dataSetHolder) + ")";
            dataGrid2.TableStyles[0].GridColumnStyles[2].HeaderText = Translation.Translate("Owner", m_dataSetHolder) + " (" + Translation.Translate("User", m_dataSetHolder) + ")";
            dataGridCases.TableStyles[0].GridColumnStyles[1].HeaderText = Translation.Translate("Owner", m_dataSetHolder) + " (" + Translation.Translate("User", m_dataSetHolder) + ")";
            // The double asterisk ties the Contacts label to the footnote shown in label8.
            label5.Text = Translation.Translate("Contacts", m_dataSetHolder) + "**";
            label8.Text = "** - " + Translation.Translate("use drag and drop to edit organization", m_dataSetHolder);
        }

		/// <summary>
		/// Removes optional columns from five grids by index. The first block applies when customer
		/// service is off or contacts-only is on; the second applies only with contacts-only.
		/// Within each grid the higher index goes first: with ContactsOnly both blocks run, so the
		/// interactions grid loses column 2 and then column 1, which is still its original second
		/// column.
		/// </summary>
		private void HideFunctions()
		{
			if (m_dataSetHolder.settings.ContactsOnly || !m_dataSetHolder.settings.CustomerService)
			{
				dataGrid_Interactions.TableStyles[0].GridColumnStyles.RemoveAt(2);
				dataGrid_Tasks.TableStyles[0].GridColumnStyles.RemoveAt(2);
				dataGrid_Calendar.TableStyles[0].GridColumnStyles.RemoveAt(1);
				dataGrid_Attachments.TableStyles[0].GridColumnStyles.RemoveAt(1);
				dataGridEmails.TableStyles[0].GridColumnStyles.RemoveAt(1);
			}
			if (m_dataSetHolder.settings.ContactsOnly)
			{
				dataGrid_Interactions.TableStyles[0].GridColumnStyles.RemoveAt(1);
				dataGrid_Tasks.TableStyles[0].GridColumnStyles.RemoveAt(1);
				dataGrid_Calendar.TableStyles[0].GridColumnStyles.RemoveAt(0);
				dataGrid_Attachments.TableStyles[0].GridColumnStyles.RemoveAt(0);
				dataGridEmails.TableStyles[0].GridColumnStyles.RemoveAt(0);
			}			
			// Binding again makes the grids lay out the columns that are left (Mono keeps the old count).
			foreach (DataGrid grid in new DataGrid[] { dataGrid_Interactions, dataGrid_Tasks, dataGrid_Calendar, dataGrid_Attachments, dataGridEmails })
				grid.SetDataBinding(grid.DataSource, grid.DataMember);
		}

		/// <summary>
		/// Builds one contact table and binds it to three combo boxes. The first combo uses the
		/// table itself and the other two each get a new DataView. Controls bound to the same
		/// source share one CurrencyManager and would change selection together, so separate views
		/// keep each combo's selection independent.
		/// </summary>
		private void InitContactLists()
		{
			DataTable dt;
			CreateContactsTable(m_CustomerID, out dt);
			comboBox_InteractionContact.DataSource = dt;
			comboBox_InteractionContact.DisplayMember = "Name";
			comboBox_InteractionContact.ValueMember = "ID";
			// 0L is the ID of the not-set row that CreateContactsTable always puts first, so each
			// combo starts with nothing chosen.
			comboBox_InteractionContact.SelectedValue = 0L;

			comboBox_TaskContact.DataSource = new DataView(dt);
			comboBox_TaskContact.DisplayMember = "Name";
			comboBox_TaskContact.ValueMember = "ID";
			comboBox_TaskContact.SelectedValue = 0L;

			comboBox_CalendarContact.DataSource = new DataView(dt);
			comboBox_CalendarContact.DisplayMember = "Name";
			comboBox_CalendarContact.ValueMember = "ID";
			comboBox_CalendarContact.SelectedValue = 0L;
		}

		/// <summary>
		/// Collects the customer's visible contacts into a two-column table for combo boxes, with
		/// ID and a First Last name, sorted by last name, and a not-set entry with ID 0 placed
		/// first.
		/// </summary>
		private void CreateContactsTable(long CustomerID, out DataTable dt)
		{
			DataTable dtTemp = new DataTable("Table");
			dtTemp.Columns.Add("People ID",typeof(System.Int64));
			dtTemp.Columns.Add("First Name", typeof(System.String));
			dtTemp.Columns.Add("Last Name", typeof(System.String));
			
			// Deleted link rows are skipped, as are links that belong to other customers.
			foreach (DataRow drCC in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				if (drCC.RowState != DataRowState.Deleted)
				{
					if ((long)drCC["Customers ID"] == CustomerID)
					{
						// A private contact link is listed only when UserInList accepts its Users
						// ID; links not marked private are listed for everyone.
						if (GlobalFunctions.UserInList(ref m_dataSetHolder, (long)drCC["Users ID"]) || !(bool)drCC["Private"])
						{
							DataRow newDR = dtTemp.NewRow();
							long peopleID = (long)drCC["People ID"];
							newDR["People ID"] = peopleID;
							// The person's row must exist in People. Missing names become empty
							// strings, so a person with only the first name Ann is listed as "Ann
							// " with a trailing space.
							DataRow drPeople = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(peopleID);
							newDR["First Name"] = (drPeople.IsNull("First Name")) ? "" : (string)drPeople["First Name"];
							newDR["Last Name"] = (drPeople.IsNull("Last Name")) ? "" : (string)drPeople["Last Name"];
							dtTemp.Rows.Add(newDR);
						}
					}
				}
			}

			// sort
			DataView dvTemp = new DataView(dtTemp);
			// The view orders the rows, and dvTemp[i].Row below is read in that order, so the
			// result table is filled already sorted. An empty last name sorts ahead of the others.
			dvTemp.Sort = "Last Name";
			dt = new DataTable("TableCombo");
			dt.Columns.Add("ID",typeof(System.Int64));
			dt.Columns.Add("Name", typeof(System.String));

			// The not-set row goes in before the sorted contacts, so it is always the first item
			// whatever the names are.
			DataRow newDR2 = dt.NewRow();
			newDR2["ID"] = 0L;
			newDR2["Name"] = Translation.GetNotSet(m_dataSetHolder);
			dt.Rows.Add(newDR2);

			for (int i = 0; i < dvTemp.Count; i++)
			{
				DataRow dr = dvTemp[i].Row;
				if (dr.RowState != DataRowState.Deleted)
				{
					DataRow newDR = dt.NewRow();
					newDR["ID"] = (long)dr["People ID"];
					// Example: First Name Jo and Last Name Lee give the Name "Jo Lee", with the ID
					// taken from People ID.
					newDR["Name"] = (string)dr["First Name"] + " " + (string)dr["Last Name"];
					dt.Rows.Add(newDR);
				}
			}			
		}

		/// <summary>
		/// Moves the grid on the default tab to the row whose ID equals m_defaultID. Tabs 4, 5, 3,
		/// 6 and 7 map to tasks, calendar, interactions, attachments and emails; any other tab
		/// index selects nothing. The loop index is a position in the view, and that position is
		/// what is assigned to CurrentRowIndex. If no row matches, the current row is left as it
		/// was. For example, with m_defaultID 42 found at view position 3 of the tasks view, the
		/// tasks grid's current row becomes 3.
		/// </summary>
		private void InitDefaultItem()
		{
			// default tasks
			if (m_defaultTabIndex == 4)
			{
				for (int i = 0; i < dataViewTasks.Count; i++)
				{
					DataRow dr = dataViewTasks[i].Row;
					if (dr.RowState != DataRowState.Deleted)
					{
						if ((long)dr["ID"] == m_defaultID)
						{
							dataGrid_Tasks.CurrentRowIndex = i;
							break;
						}
					}
				}
			}
				// default calendar
			else if (m_defaultTabIndex == 5)
			{
				for (int i = 0; i < dataViewCalendar.Count; i++)
				{
					DataRow dr = dataViewCalendar[i].Row;
					if (dr.RowState != DataRowState.Deleted)
					{
						if ((long)dr["ID"] == m_defaultID)
						{
							dataGrid_Calendar.CurrentRowIndex = i;
							break;
						}
					}
				}
			}
				// default interaction
			else if (m_defaultTabIndex == 3)
			{
				for (int i = 0; i < dataViewInteractions.Count; i++)
				{
					DataRow dr = dataViewInteractions[i].Row;
					if (dr.RowState != DataRowState.Deleted)
					{
						if ((long)dr["ID"] == m_defaultID)
						{
							dataGrid_Interactions.CurrentRowIndex = i;
							break;
						}
					}
				}
			}
				// default attachment
			else if (m_defaultTabIndex == 6)
			{
				for (int i = 0; i < dataViewAttachments.Count; i++)
				{
					DataRow dr = dataViewAttachments[i].Row;
					if (dr.RowState != DataRowState.Deleted)
					{
						if ((long)dr["ID"] == m_defaultID)
						{
							dataGrid_Attachments.CurrentRowIndex = i;
							break;
						}
					}
				}
			}
				// default email
			else if (m_defaultTabIndex == 7)
			{
				for (int i = 0; i < dataViewEmails.Count; i++)
				{
					DataRow dr = dataViewEmails[i].Row;
					if (dr.RowState != DataRowState.Deleted)
					{
						if ((long)dr["ID"] == m_defaultID)
						{
							dataGridEmails.CurrentRowIndex= i;
							break;
						}
					}
				}
			}
			
		}

		/// <summary>
		/// Renames page 1 to the license's CustomTabCompanies text when it is set. m_LicenseID must
		/// be a Licenses key, because Find returns null otherwise. Page 1 lies below every page the
		/// load handler removes, so its index is stable.
		/// </summary>
		private void InitTabName()
		{
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);
			if (!dr.IsNull("CustomTabCompanies"))
			{
				
				tabControl1.TabPages[1].Text = (string)dr["CustomTabCompanies"];
			}
		}

		private void HideLinkAvailable()
		{
			// Without LinkAvailable the account label and its combo box are hidden.
			if (!m_dataSetHolder.settings.LinkAvailable)
			{
				label_Account.Visible = false;
				comboBox_Account.Visible = false;
			}
		}
				

		/// <summary>
		/// Hides the order grid's built-in columns named in the Order_Columns setting, which is a
		/// serialized list of names; a null setting gives an empty list. Without LinkAvailable,
		/// Vendor and Company are added to the list, so those two columns are hidden as well.
		/// </summary>
		private void HideColumns()
		{
			ArrayList names;
			if (m_dataSetHolder.settings.IsOrder_ColumnsNull())
			{
				names = new ArrayList();
			}
			else
			{
				names = GlobalFunctions.DeserializeArrayList(m_dataSetHolder.settings.Order_Columns);
			}

			if (!m_dataSetHolder.settings.LinkAvailable)
			{
				names.Add("Vendor");
				names.Add("Company");
			}

			// Checks run from index 16 down to 0 so each RemoveAt still addresses the original
			// column. If Comments and ID are both listed, column 16 is removed first and then
			// column 0, whereas removing 0 first would shift Comments to 15. A new check must go
			// in its place in this descending order.
			if (GlobalFunctions.ListHasString(names, "Comments"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(16);
			}
			if (GlobalFunctions.ListHasString(names, "LastStatusChange"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(15);
			}
			if (GlobalFunctions.ListHasString(names, "Status"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(14);
			}
			if (GlobalFunctions.ListHasString(names, "Importance"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(13);
			}
			if (GlobalFunctions.ListHasString(names, "SalesCycleStep"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(12);
			}
			if (GlobalFunctions.ListHasString(names, "TotalRevenue"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(11);
			}
			if (GlobalFunctions.ListHasString(names, "FirstProductType"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(10);
			}
			if (GlobalFunctions.ListHasString(names, "Vendor"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(9);
			}
			if (GlobalFunctions.ListHasString(names, "StartDate"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(8);
			}
			if (GlobalFunctions.ListHasString(names, "Contact"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(7);
			}
			if (GlobalFunctions.ListHasString(names, "AccountLocation"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(6);
			}
			if (GlobalFunctions.ListHasString(names, "Account"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(5);
			}
			if (GlobalFunctions.ListHasString(names, "SalesLocation"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(4);
			}
			if (GlobalFunctions.ListHasString(names, "LeadSource"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(3);
			}
			if (GlobalFunctions.ListHasString(names, "User"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(2);
			}
			if (GlobalFunctions.ListHasString(names, "Company"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(1);
			}
			if (GlobalFunctions.ListHasString(names, "ID"))
			{
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(0);
			}		
		}

		/// <summary>
		/// Uses the same scheme for the cases grid, with names taken from Case_Columns and indices
		/// 11 down to 0, always removing the highest index first. This grid has no LinkAvailable
		/// step.
		/// </summary>
		private void HideColumnsCases()
		{
			ArrayList names;
			if (m_dataSetHolder.settings.IsCase_ColumnsNull())
			{
				names = new ArrayList();
			}
			else
			{
				names = GlobalFunctions.DeserializeArrayList(m_dataSetHolder.settings.Case_Columns);
			}

			if (GlobalFunctions.ListHasString(names, "Comments"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(11);
			}
			if (GlobalFunctions.ListHasString(names, "LastStatusChange"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(10);
			}
			if (GlobalFunctions.ListHasString(names, "Status"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(9);
			}
			if (GlobalFunctions.ListHasString(names, "Importance"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(8);
			}
			if (GlobalFunctions.ListHasString(names, "CaseCycleStep"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(7);
			}
			if (GlobalFunctions.ListHasString(names, "StartDate"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(6);
			}
			if (GlobalFunctions.ListHasString(names, "Contact"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(5);
			}
			if (GlobalFunctions.ListHasString(names, "AccountLocation"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(4);
			}
			if (GlobalFunctions.ListHasString(names, "Account"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(3);
			}
			if (GlobalFunctions.ListHasString(names, "CaseReason"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(2);
			}
			if (GlobalFunctions.ListHasString(names, "User"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(1);
			}			
			if (GlobalFunctions.ListHasString(names, "ID"))
			{
				dataGridCases.TableStyles[0].GridColumnStyles.RemoveAt(0);
			}
		}

		/// <summary>
		/// Appends one read-only grid column and one typed data column for each custom field type
		/// ID listed in Order_CF (prefix Opportunities/) and in Order_CF2 (prefix Accounts/). The
		/// grid column's MappingName equals the new DataColumn's name, which is how the grid finds
		/// the values AddCFData writes. IDs with no Custom Field Types row are skipped, and each ID
		/// string must parse as a long.
		/// </summary>
		private void AddCFCols()
		{
			// m_CFCols is replaced on each call and is read again by AddCFData, so its contents
			// decide which columns that method fills.
			m_CFCols = null;
			if (m_dataSetHolder.settings.IsOrder_CFNull())
			{
				m_CFCols = new ArrayList();
			}
			else
			{
				m_CFCols = GlobalFunctions.DeserializeArrayList(m_dataSetHolder.settings.Order_CF);
			}

			foreach (string ColumnID in m_CFCols)
			{
				long CFTypeID = long.Parse(ColumnID);
				DataRow drCFType = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(CFTypeID);
				if (drCFType != null)
				{
					// Column names are built from the type's Name, so two listed types with the
					// same name give the same column name, which DataColumnCollection.Add rejects
					// with an exception.
					string name = (string)drCFType["Name"];
					if ((int)drCFType["Field Type"] == (int)CustomFieldType.Hyperlink)
					{
						DataGridHyperLinkColumn Column = new DataGridHyperLinkColumn();
						Column.Alignment = HorizontalAlignment.Left;
						Column.HeaderText = name;
						Column.MappingName = "Opportunities/" + name;
						Column.NullText = "";
						Column.Width = 75;
						Column.ReadOnly = true;
						dataGridTableStyle2.GridColumnStyles.Add(Column);
					}
					else
					{                        
						DataGridTextBoxColumn Column = new DataGridTextBoxColumn();
						Column.Alignment = HorizontalAlignment.Left;
						if ((int)drCFType["Field Type"] == (int)CustomFieldType.Numeric)
						{
							// Numeric fields use the type's Length as the number of decimals:
							// Length 2 gives the format N2, so 1234.5 shows as 1,234.50 in the
							// current culture, right-aligned.
							Column.Format = "N" + drCFType["Length"].ToString();
							Column.Alignment = HorizontalAlignment.Right;
						}
						else if ((int)drCFType["Field Type"] == (int)CustomFieldType.Date)
						{
							// d is the short date pattern of the current culture.
							Column.Format = "d";
						}
						else
						{
							Column.Format = "";
						}
						Column.FormatInfo = null;
						Column.HeaderText = name;
						Column.MappingName = "Opportunities/" + name;
						Column.NullText = "";
						Column.Width = 75;
						Column.ReadOnly = true;
						dataGridTableStyle2.GridColumnStyles.Add(Column);
					}
					// The data column's type follows the field type so that sorting compares
					// values rather than text: as strings "10" sorts before "9", but as decimals
					// 10 sorts after 9.
					if ((int)drCFType["Field Type"] == (int)CustomFieldType.Numeric)
					{
						// datagridview sucks at sorting
						companyPageOrdersDS1.CompanyPageOrders.Columns.Add(new DataColumn("Opportunities/" + name, typeof(decimal)));
					}
					else if ((int)drCFType["Field Type"] == (int)CustomFieldType.Date)
					{
						companyPageOrdersDS1.CompanyPageOrders.Columns.Add(new DataColumn("Opportunities/" + name, typeof(DateTime)));
					}
					else
					{
						// treat currency and hyperlink as strings
						companyPageOrdersDS1.CompanyPageOrders.Columns.Add(new DataColumn("Opportunities/" + name, typeof(string)));
					}
				}
			}

			// The account list works the same way, but its text-column headers show the translated
			// word Accounts before the field name; hyperlink columns keep the plain name.
			m_CFCols2 = null;
			if (m_dataSetHolder.settings.IsOrder_CF2Null())
			{
				m_CFCols2 = new ArrayList();
			}
			else
			{
				m_CFCols2 = GlobalFunctions.DeserializeArrayList(m_dataSetHolder.settings.Order_CF2);
			}

			foreach (string ColumnID in m_CFCols2)
			{
				long CFTypeID = long.Parse(ColumnID);
				DataRow drCFType = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(CFTypeID);
				if (drCFType != null)
				{
					string name = (string)drCFType["Name"];
					if ((int)drCFType["Field Type"] == (int)CustomFieldType.Hyperlink)
					{
						DataGridHyperLinkColumn Column = new DataGridHyperLinkColumn();
						Column.Alignment = HorizontalAlignment.Left;
						Column.HeaderText = name;
						Column.MappingName = "Accounts/" + name;
						Column.NullText = "";
						Column.Width = 75;
						Column.ReadOnly = true;
						dataGridTableStyle2.GridColumnStyles.Add(Column);
					}
					else
					{
						DataGridTextBoxColumn Column = new DataGridTextBoxColumn();
						Column.Alignment = HorizontalAlignment.Left;
						if ((int)drCFType["Field Type"] == (int)CustomFieldType.Numeric)
						{
							Column.Format = "N" + drCFType["Length"].ToString();
							Column.Alignment = HorizontalAlignment.Right;
						}
						else if ((int)drCFType["Field Type"] == (int)CustomFieldType.Date)
						{
							Column.Format = "d";
						}
						else
						{
							Column.Format = "";
						}
						Column.FormatInfo = null;
						Column.HeaderText = Translation.Translate("Accounts", m_dataSetHolder) + "/" + name;
						Column.MappingName = "Accounts/" + name;
						Column.NullText = "";
						Column.Width = 75;
						Column.ReadOnly = true;
						dataGridTableStyle2.GridColumnStyles.Add(Column);
					}
					if ((int)drCFType["Field Type"] == (int)CustomFieldType.Numeric)
					{
						// datagridview sucks at sorting
						companyPageOrdersDS1.CompanyPageOrders.Columns.Add(new DataColumn("Accounts/" + name, typeof(decimal)));
					}
					else if ((int)drCFType["Field Type"] == (int)CustomFieldType.Date)
					{
						companyPageOrdersDS1.CompanyPageOrders.Columns.Add(new DataColumn("Accounts/" + name, typeof(DateTime)));
					}
					else
					{
						// treat currency and hyperlink as strings
						companyPageOrdersDS1.CompanyPageOrders.Columns.Add(new DataColumn("Accounts/" + name, typeof(string)));
					}
				}
			}

		}

		/// <summary>
		/// Writes custom field values for order ID into row pr, using the same m_CFCols and
		/// m_CFCols2 lists, so AddCFCols must have run first to create the columns. OrderCFLookup
		/// and AccountCFLookup are searched with a two-part key, type ID then order or account ID,
		/// so their primary keys must have those two columns in that order. A value that is not
		/// found is not written, and the grid shows such a cell with the empty NullText.
		/// </summary>
		private void AddCFData(long ID, CompanyPageOrdersDS.CompanyPageOrdersRow pr, DataTable OrderCFLookup, DataTable AccountCFLookup)
		{			
			foreach (string ColumnID in m_CFCols)
			{
				long CFTypeID = long.Parse(ColumnID);
				DataRow drCFType = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(CFTypeID);
				if (drCFType != null)
				{
					string name = "Opportunities/" + (string)drCFType["Name"];					
					DataRow drCF = OrderCFLookup.Rows.Find(new object[]{CFTypeID,ID});
					if (drCF != null)
					{
						// Free values are stored as text in Data and parsed with the invariant
						// culture, so "1234.5" becomes 1234.5 whatever the user's locale; text
						// that does not parse throws.
						if (drCF.IsNull("Custom Field Options ID"))
						{
							if ((int)drCFType["Field Type"] == (int)CustomFieldType.Numeric)
							{
								pr[name] = decimal.Parse(drCF["Data"].ToString(),System.Globalization.NumberFormatInfo.InvariantInfo);
							}
							else if ((int)drCFType["Field Type"] == (int)CustomFieldType.Date)
							{
								pr[name] = DateTime.Parse(drCF["Data"].ToString(), System.Globalization.DateTimeFormatInfo.InvariantInfo);
							}
							else
							{
								pr[name] = drCF["Data"];
							}
						}
						else
						{
							// it's a selection, name is in CF Type Options
							long CFOptionID = (long)drCF["Custom Field Options ID"];
							// For a selection field the stored value is an option ID, and the
							// shown text is that option's Name.
							DataRow drOption = m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(CFOptionID);
							pr[name] = drOption["Name"];
						}
					}
				}
			}


			foreach (string ColumnID in m_CFCols2)
			{
				long CFTypeID = long.Parse(ColumnID);
				DataRow drCFType = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(CFTypeID);
				if (drCFType != null)
				{
					string name = "Accounts/" + (string)drCFType["Name"];
					// get account id
					DataRow drOrder=m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(ID);
					if (drOrder!=null)
					{
						long accountID = (drOrder.IsNull("Customers ID")) ? 0 : (long)drOrder["Customers ID"];
						if (accountID != 0)
						{
							DataRow drCF = AccountCFLookup.Rows.Find(new object[] {CFTypeID, accountID});
							if (drCF != null)
							{
								if (drCF.IsNull("Custom Field Options ID"))
								{
									if ((int)drCFType["Field Type"] == (int)CustomFieldType.Numeric)
									{
										pr[name] = decimal.Parse(drCF["Data"].ToString(), System.Globalization.NumberFormatInfo.InvariantInfo);
									}
									else if ((int)drCFType["Field Type"] == (int)CustomFieldType.Date)
									{
										pr[name] = DateTime.Parse(drCF["Data"].ToString(), System.Globalization.DateTimeFormatInfo.InvariantInfo);
									}
									else
									{
										pr[name] = drCF["Data"];
									}
								}
								else
								{
									// it's a selection, name is in CF Type Options
									long CFOptionID = (long)drCF["Custom Field Options ID"];
									DataRow drOption = m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(CFOptionID);
									pr[name] = drOption["Name"];
								}
							}
						}
					}
				}
			}
		}
	}
}
