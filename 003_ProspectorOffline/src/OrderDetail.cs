/*
 * Loads the detail form for one order, and saves its sub-lists when the form closes.
 * OrderDetail_Load runs a fixed sequence: translation, combo boxes and the contact panel, the
 * child lists, and custom-field columns for the product grids. It then removes columns according
 * to settings and finally records size margins for resizing. CreateComboTable and
 * CreateContactsTable build the combo lists as small ID/Name tables in which 0 means not set, so
 * each selection read back as a long can be compared with 0. AddCFCols creates one column per
 * custom field listed in settings, and AddCFData fills those columns for each product row from a
 * lookup keyed by field and item.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml.Xsl;
using ProspectorCommon;
using ICSharpCode.SharpZipLib.Zip;

namespace ProspectorOffline
{
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		private void OrderDetail_Load(object sender, System.EventArgs e)
		{
			// m_init stays true from here until the last line of this method, so code that reads
			// it during the load sees the form as still initialising.
			m_init = true;
			Translate();
			this.Text += " - " + m_OrderID.ToString();
			// Combo boxes are filled before UpdateContactInfoPanel, which reads comboBox4,
			// comboBox_Distributor and comboBox5 as longs and needs their selected values to be
			// set.
			InitComboBoxes();
            UpdateContactInfoPanel();
			ProspectConversations_Load();
			Tasks_Load();
			InitUserCalendar();
			Calendar_Load();
			Attachments_Load();
			// AddCFCols runs before ProspectProducts_Load so the custom-field columns already
			// exist in both product data sets when product rows are written.
			AddCFCols();
			ProspectProducts_Load();
			InitCustomName();
			SalesForecasts_Load();
			EmailsLoad();

			InitCustomFields();
			tabControl1.SelectedIndex = m_lastTabIndex;
			InitDefaultItem();
			// An order from another license is shown with its main selectors and linkLabel1
			// disabled; only an order whose license matches the settings license keeps them
			// editable.
			if (m_LicenseID != m_dataSetHolder.settings.LicenseID)
			{
				comboBox1.Enabled = false;
				comboBox2.Enabled = false;
				comboBox3.Enabled = false;
                comboBox4.Enabled = false;
				comboBox_Distributor.Enabled = false;
				linkLabel1.Enabled = false;
			}
			HideLinkAvailable();
			InitTabName();

			if (m_dataSetHolder.settings.AccountingAccess < 1)
			{
				// The accounting column is removed before the link column on purpose. Removing
				// index 0 first would shift every column left, and index 4 would then name a
				// different column.
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(4);//accounting
			}

			if (!m_dataSetHolder.settings.LinkAvailable)
			{
				// dataGrid2 and dataGrid6 both lose their first column when links are unavailable,
				// matching the link controls that HideLinkAvailable hid above.
				dataGrid2.TableStyles[0].GridColumnStyles.RemoveAt(0);//link
				dataGrid6.TableStyles[0].GridColumnStyles.RemoveAt(0);//link
			}
			// Binding again makes the grids lay out the columns that are left (Mono keeps the old count).
			dataGrid2.SetDataBinding(dataGrid2.DataSource, dataGrid2.DataMember);
			// Both grids are rebound after the column removals so each one lays out only the
			// remaining columns.
			dataGrid6.SetDataBinding(dataGrid6.DataSource, dataGrid6.DataMember);

			HideAccounting();//must be done on bottom of this one

			//resize handling
			m_diffHeight = this.Height - tabControl1.Height;
			// Each margin is the form size minus a control's size, taken after all columns and
			// controls are settled. For example, a form 800 high with a tab control 650 high
			// stores 150, so a later height of 900 would give the tab control 750.
			m_diffWidth = this.Width - tabControl1.Width;
			m_diffHeightTab2 = this.Height - tabControl2.Height;
			m_diffWidthTab2 = this.Width - tabControl2.Width;
			m_diffWidthTreeGrid = this.Width - dataGridTree.Width;
			// For the button, the stored value is the distance from its top edge to the form's
			// bottom edge, not a size difference.
			m_diffButton = this.Height - button14.Location.Y;
			//calendar
			m_diffHeightCalendar = this.Height - dataGrid4.Height;
			m_diffWidthCalendar = this.Width - dataGrid4.Width;
			//interactions
			m_diffHeightInteractions = this.Height - dataGrid3.Height;
			m_diffWidthInteractions = this.Width - dataGrid3.Width;
			//forecasts
			m_diffHeightForecasts = this.Height - dataGrid5.Height;
			m_diffWidthForecasts = this.Width - dataGrid5.Width;
			//products
			m_diffHeightProducts = this.Height - dataGrid1.Height;
			m_diffWidthProducts = this.Width - dataGrid1.Width;
			//attachments
			m_diffHeightAttachments = this.Height - dataGrid7.Height;
			m_diffWidthAttachments = this.Width - dataGrid7.Width;
			//tasks
			m_diffHeightTasks = this.Height - dataGrid_Tasks.Height;
			m_diffWidthTasks = this.Width - dataGrid_Tasks.Width;
			//emails
			m_diffHeightEmails = this.Height - dataGridEmails.Height;
			m_diffWidthEmails = this.Width - dataGridEmails.Width;
			//custom fields
			m_diffHeightCustom = this.Height - dataGridCustomFields.Height;
			m_diffWidthCustom = this.Width - dataGridCustomFields.Width;
			//detail panel
			m_diffHeightPanel = this.Height - panel8.Height;
			m_diffWidthPanel = this.Width - panel8.Width;
			// DoResize is called once here so the layout matches the margins just captured before
			// the form is shown.
			DoResize();
			// The back colour comes from the order colour setting; if that name yields no colour,
			// the standard control colour is used as the fallback passed to NameToColor.
			this.BackColor = GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackOrder, Color.FromKnownColor(KnownColor.Control));
			m_init = false;
		}
		private void AddCFCols()
		{
			// m_CFCols holds the custom-field IDs as strings. AddCFData later walks this same
			// list, so both methods see the same fields in the same order.
			m_CFCols = null;
			if (m_dataSetHolder.settings.IsOrder_Item_CFNull())
			{
				//it should never be null row exists, but just incase, someone sends an xml file that has the values missing, and wants an update
				m_CFCols = new ArrayList();
			}
			else
			{
				m_CFCols = GlobalFunctions.DeserializeArrayList(m_dataSetHolder.settings.Order_Item_CF);
			}

			// Each entry must parse as a long, or long.Parse throws. IDs with no row in Custom
			// Field Types are skipped silently, so neither the grids nor the data sets get a
			// column for them.
			foreach (string str in m_CFCols)
			{
				//add columns for tab2
				long CFID = long.Parse(str);
				DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(CFID);
				if (Row != null)
				{
					string name = (string)Row["Name"];
					// Hyperlink fields get a hyperlink column; every other type gets a text column
					// whose format depends on the field type.
					if ((int)Row["Field Type"] == (int)CustomFieldType.Hyperlink)
					{
						DataGridHyperLinkColumn col = new DataGridHyperLinkColumn();
						col.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
						col.HeaderText = name;
						col.MappingName = "OpportunityProducts/" + name;
						col.NullText = "";
						col.Width = 75;
						col.ReadOnly = true;
						dataGridTableStyle5.GridColumnStyles.Add(col);
					}
					else
					{
						DataGridTextBoxColumn col = new DataGridTextBoxColumn();
						col.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
						if ((int)Row["Field Type"] == (int)CustomFieldType.Number)
						{
							// Number fields use a fixed-decimals format taken from the field's
							// Length. For example, Length 2 gives "N2", so 1234.5 shows as
							// 1,234.50 with the current culture's separators, right aligned.
							col.Format = "N" + Row["Length"].ToString();
							col.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
						}
						else if ((int)Row["Field Type"] == (int)CustomFieldType.Date)
						{
							// "d" shows dates in the current culture's short date pattern.
							col.Format = "d";
						}
						else
						{
							col.Format = "";					
						}
						// Setting FormatInfo to null makes the column format with the current
						// culture.
						col.FormatInfo = null;
						col.HeaderText = name;
						// The mapping name must match the DataColumn name added to the product
						// data sets below, or the grid column stays empty.
						col.MappingName = "OpportunityProducts/" + name;
						col.NullText = "";
						col.Width = 75;
						col.ReadOnly = true;
						dataGridTableStyle5.GridColumnStyles.Add(col);
					}
					
					//add columns for tab1
					if ((int)Row["Field Type"] == (int)CustomFieldType.Hyperlink)
					{
						DataGridHyperLinkColumn col = new DataGridHyperLinkColumn();
						col.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
						col.HeaderText = name;
						col.MappingName = "OpportunityProducts/" + name;
						col.NullText = "";
						col.Width = 75;
						col.ReadOnly = true;
						dataGridTableStyle11.GridColumnStyles.Add(col);
					}
					else
					{
						DataGridTextBoxColumn col = new DataGridTextBoxColumn();
						col.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
						if ((int)Row["Field Type"] == (int)CustomFieldType.Number)
						{
							col.Format = "N" + Row["Length"].ToString();
							col.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
						}
						else if ((int)Row["Field Type"] == (int)CustomFieldType.Date)
						{
							col.Format = "d";
						}
						else
						{
							col.Format = "";					
						}
						col.FormatInfo = null;
						col.HeaderText = name;
						col.MappingName = "OpportunityProducts/" + name;
						col.NullText = "";
						col.Width = 75;
						col.ReadOnly = true;
						dataGridTableStyle11.GridColumnStyles.Add(col);
					}

					//now add column to prospectProductsDS
					if ((int)Row["Field Type"] == (int)CustomFieldType.Number)
					{
						prospectProductsDS1.Products.Columns.Add(new DataColumn("OpportunityProducts/" + name, typeof(decimal)));
					}
					else if ((int)Row["Field Type"] == (int)CustomFieldType.Date)
					{
						prospectProductsDS1.Products.Columns.Add(new DataColumn("OpportunityProducts/" + name, typeof(System.DateTime)));
					}
					else
					{
						prospectProductsDS1.Products.Columns.Add(new DataColumn("OpportunityProducts/" + name, typeof(string)));
					}

					// prospectProductsDS2 receives the same columns as prospectProductsDS1, so
					// both product views carry the same custom-field data.
					if ((int)Row["Field Type"] == (int)CustomFieldType.Number)
					{
						prospectProductsDS2.Products.Columns.Add(new DataColumn("OpportunityProducts/" + name, typeof(decimal)));
					}
					else if ((int)Row["Field Type"] == (int)CustomFieldType.Date)
					{
						prospectProductsDS2.Products.Columns.Add(new DataColumn("OpportunityProducts/" + name, typeof(System.DateTime)));
					}
					else
					{
						prospectProductsDS2.Products.Columns.Add(new DataColumn("OpportunityProducts/" + name, typeof(string)));
					}
				}
			}
		}
		/// <summary>
		/// Copies one product item's custom-field values into row pr. ID is the order item ID.
		/// OrderItemCFLookup must have a two-part primary key of field ID then item ID, and the
		/// columns must already exist from AddCFCols.
		/// </summary>
		private void AddCFData(long ID, ProspectProductsDS.ProductsRow pr, DataTable OrderItemCFLookup)
		{
			foreach (string str in m_CFCols)
			{
				long CFID = long.Parse(str);
				DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(CFID);
				if (Row != null)
				{
					string name = "OpportunityProducts/" + (string)Row["Name"];
					// When no value is stored for this field and item, the cell is left untouched
					// and shows as empty through the column's NullText.
					DataRow OrderItemCFRow = OrderItemCFLookup.Rows.Find(new object[]{CFID, ID});//this is <CF ID, Order Item ID>
					if (OrderItemCFRow != null)
					{
						if (OrderItemCFRow.IsNull("Custom Field Options ID"))
						{
							if ((int)Row["Field Type"] == (int)CustomFieldType.Number)
							{
								// Stored data is parsed with invariant culture, so "12.5" becomes
								// 12.5 whatever the user's locale. Text that does not parse
								// throws.
								pr[name] = decimal.Parse(OrderItemCFRow["Data"].ToString(), System.Globalization.NumberFormatInfo.InvariantInfo);
							}
							else if ((int)Row["Field Type"] == (int)CustomFieldType.Date)
							{
								// Dates are likewise read in invariant format, for example
								// "01/31/2024", independent of the display culture.
								pr[name] = DateTime.Parse(OrderItemCFRow["Data"].ToString(), System.Globalization.DateTimeFormatInfo.InvariantInfo);
							}
							else
							{
								pr[name] = OrderItemCFRow["Data"];
							}
						}
						else
						{
							//grab the value from the drop down list
							long lookupID = (long)OrderItemCFRow["Custom Field Options ID"];
							DataRow lookupRow = m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(lookupID);
							pr[name] = lookupRow["Name"];
						}
					}
				}
			}
		}
		private void Translate()
		{
			// The whole form is translated first; the labels and header below are then overwritten
			// with text built from two translated parts.
			Translation.TranslateForm(this, m_dataSetHolder);
			label5.Text = Translation.Translate("Owner", m_dataSetHolder) + " (" + Translation.Translate("User", m_dataSetHolder) + ")";

			label20.Text = Translation.Translate("Contract Date",m_dataSetHolder) + " (" + Translation.Translate("Calculated",m_dataSetHolder) + ")";
			label19.Text = Translation.Translate("Contract Date",m_dataSetHolder) + " (" + Translation.Translate("Input",m_dataSetHolder) + ")";

			// Column index 4 of dataGrid5 is assumed to be the calculated ship date column.
			dataGrid5.TableStyles[0].GridColumnStyles[4].HeaderText = Translation.Translate("Ship Date",m_dataSetHolder) + " (" + Translation.Translate("Calculated",m_dataSetHolder) + ")";

			// Builds the list of date-update actions for comboBox12. Each stored Value is the
			// shown number minus one, for example "3) ..." maps to 2.
			DataTable dt = new DataTable("Items");
			dt.Columns.Add(new DataColumn("Name", typeof(string)));
			dt.Columns.Add(new DataColumn("Value", typeof(int)));

			DataRow tRow = dt.NewRow();
			tRow["Name"] = "1) " + Translation.Translate("Set Contract Date to Calculated",m_dataSetHolder);
			tRow["Value"] = 0;
			dt.Rows.Add(tRow);

			tRow = dt.NewRow();
			tRow["Name"] = "2) " + Translation.Translate("Set All Ship Dates to Calculated",m_dataSetHolder);
			tRow["Value"] = 1;
			dt.Rows.Add(tRow);

			tRow = dt.NewRow();
			tRow["Name"] = "3) " + Translation.Translate("Set All Production Dates to Ship Dates - lead times",m_dataSetHolder);
			tRow["Value"] = 2;
			dt.Rows.Add(tRow);

			tRow = dt.NewRow();
			tRow["Name"] = "4) " + Translation.Translate("#1 and Move Production and Ship Dates by same interval",m_dataSetHolder);
			tRow["Value"] = 3;
			dt.Rows.Add(tRow);

			tRow = dt.NewRow();
			tRow["Name"] = "5) " + Translation.Translate("#1 and #2",m_dataSetHolder);
			tRow["Value"] = 4;
			dt.Rows.Add(tRow);

			tRow = dt.NewRow();
			tRow["Name"] = "6) " + Translation.Translate("#1 and #3",m_dataSetHolder);
			tRow["Value"] = 5;
			dt.Rows.Add(tRow);

			tRow = dt.NewRow();
			tRow["Name"] = "7) " + Translation.Translate("#1, Set All Production Dates to Contract Date, and #2",m_dataSetHolder);
			tRow["Value"] = 6;
			dt.Rows.Add(tRow);

			// ValueMember and DisplayMember are set before DataSource, so the list binds with the
			// right members in one step.
			comboBox12.ValueMember = "Value";
			comboBox12.DisplayMember = "Name";
			comboBox12.DataSource = dt;
		}
		private void InitCustomName()
		{
			// When custom fields for opportunity products are enabled, both link labels take the
			// license's custom tab name if one is set and otherwise keep their text. When the
			// feature is off, both are hidden.
			if (GlobalFunctions.CFOpportunityProducts(m_dataSetHolder))
			{
				// The row for m_LicenseID is expected to exist. A null result would throw on
				// IsNull.
				DataRow LicenseRow = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);
				if (!LicenseRow.IsNull("CustomTabOpportunityProducts"))
				{
					linkLabel_Custom.Text = (string)LicenseRow["CustomTabOpportunityProducts"];
					linkLabel_CustomTree.Text = (string)LicenseRow["CustomTabOpportunityProducts"];
				}
			}
			else
			{
				linkLabel_Custom.Visible = false;
				linkLabel_CustomTree.Visible = false;
			}
		}
		private void InitDefaultItem()
		{
			// Selects the row whose ID equals m_defaultID in the grid of the tab that was last
			// open. Tab indexes 3 to 7 map to interactions, tasks, calendar, attachments and
			// emails; any other index selects nothing.
			switch (m_lastTabIndex)
			{
				case 4://tasks
				{
					// i is the row's position in the view, and it is used directly as the grid row
					// index. Deleted rows are skipped, and if no ID matches, the current row is
					// left as it is.
					for (int i = 0; i < dataViewTasks.Count; i++)
					{
						DataRow row = dataViewTasks[i].Row;
						if (row.RowState != DataRowState.Deleted)
						{
							if ((long)row["ID"] == m_defaultID)
							{
								dataGrid_Tasks.CurrentRowIndex = i;
								// This break leaves only the for loop; the break after the loop
								// ends the switch case.
								break;
							}
						}
					}
					break;
				}
				case 5://calendar
				{
					for (int i = 0; i < dataView2.Count; i++)
					{
						DataRow row = dataView2[i].Row;
						if (row.RowState != DataRowState.Deleted)
						{
							if ((long)row["ID"] == m_defaultID)
							{
								dataGrid4.CurrentRowIndex = i;
								break;
							}
						}
					}
					break;
				}
				case 3://interactions
				{
					for (int i = 0; i < dataView1.Count; i++)
					{
						DataRow row = dataView1[i].Row;
						if (row.RowState != DataRowState.Deleted)
						{
							if ((long)row["ID"] == m_defaultID)
							{
								dataGrid3.CurrentRowIndex = i;
								break;
							}
						}
					}
					break;
				}
				case 6://attachments
				{
					for (int i = 0; i < dataView3.Count; i++)
					{
						DataRow row = dataView3[i].Row;
						if (row.RowState != DataRowState.Deleted)
						{
							if ((long)row["ID"] == m_defaultID)
							{
								dataGrid7.CurrentRowIndex = i;
								break;
							}
						}
					}
					break;
				}
				case 7://emails
				{
					for (int i = 0; i < dataViewEmails.Count; i++)
					{
						DataRow row = dataViewEmails[i].Row;
						if (row.RowState != DataRowState.Deleted)
						{
							if ((long)row["ID"] == m_defaultID)
							{
								dataGridEmails.CurrentRowIndex = i;
								break;
							}
						}
					}
					break;
				}
			}
		}
		private void InitTabName()
		{
			DataRow LicenseRow = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);
			// Tab page 1 is renamed only when the license defines a custom name; otherwise its
			// translated default title stays.
			if (!LicenseRow.IsNull("CustomTabOpportunities"))
			{
				tabControl1.TabPages[1].Text = (string)LicenseRow["CustomTabOpportunities"];
			}

		}
		private void HideLinkAvailable()
		{
			// The same LinkAvailable setting also removes the link columns in OrderDetail_Load.
			if (!m_dataSetHolder.settings.LinkAvailable)
			{
				label27.Visible = false;
				label28.Visible = false;
				label29.Visible = false;
				label_Account.Visible = false;
				comboBox_Account.Visible = false;
				comboBox_Distributor.Visible = false;
				comboBox_Representative.Visible = false;
				label49.Visible = false;
				label_Distributor.Visible = false;
			}
		}

		private void OrderDetail_Closing(object sender, CancelEventArgs e)
		{
			// Pending edits in interactions, tasks, products and forecasts are written back on
			// closing. The close is never cancelled here.
			UpdateDataInteractions();
			UpdateDataTasks();
			UpdateProductData();
			UpdateForecastData();
		}
		private void UpdateContactInfoPanel()
		{
			// SelectedValue is cast straight to long, so each combo must already have a data
			// source and a selection, as InitComboBoxes sets up. The value 0 is the "not set" row.
			long AccountID = (long)comboBox4.SelectedValue;
			if (AccountID == 0)
			{
				linkLabel_Account.Text = "";
			}
			else
			{
				DataRow AccountRow = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(AccountID);
				linkLabel_Account.Text = (string)AccountRow["Name"];
			}

			if ((long)comboBox_Distributor.SelectedValue == 0)
			{
				label_Distributor.Text = "";
			}
			else
			{
				// The distributor's name is read from Licenses rather than Distributors, matching
				// how InitComboBoxes fills in a distributor missing from the Distributors table.
				DataRow DistributorRow = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find((long)comboBox_Distributor.SelectedValue);
				label_Distributor.Text = (string)DistributorRow["Name"];
			}


			long ContactID = (long)comboBox5.SelectedValue;
			if (ContactID == 0)
			{
				linkLabel2.Text = "";
				label_Title.Text = "";
				label_BusinessTelephone.Text = "";
				label_BusinessFax.Text = "";
				label_MobileTelephone.Text = "";
				label_HomeTelephone.Text = "";
				linkLabel8.Text = "";
				textBox_Address.Text = "";
			}
			else
			{
				// A contact must have a Business Address that exists in Locations; the address row
				// is used without a null check.
				DataRow ContactRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(ContactID);
				DataRow AddressRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)ContactRow["Business Address"]);

				string Prefix = ContactRow.IsNull("Prefix") ? "" : (string)ContactRow["Prefix"];
				string FirstName = ContactRow.IsNull("First Name") ? "" : (string)ContactRow["First Name"];
				string MiddleName =ContactRow.IsNull("Middle Name") ? "" : (string)ContactRow["Middle Name"];
				string LastName = ContactRow.IsNull("Last Name") ? "" : (string)ContactRow["Last Name"];
				string Suffix = ContactRow.IsNull("Suffix") ? "" : (string)ContactRow["Suffix"];

				// Name parts are joined with single spaces and trimmed at the ends. For example,
				// "Dr", "Ann", "B", "Lee", "Jr" gives "Dr Ann B Lee Jr".
				linkLabel2.Text = (Prefix + " " +
						FirstName + " " +
						MiddleName + " " +
						LastName + " " +
						Suffix).Trim();
				label_Title.Text = ContactRow.IsNull("Title") ? "" : (string)ContactRow["Title"];
				label_BusinessTelephone.Text = ContactRow.IsNull("Business Telephone") ? "" : (string)ContactRow["Business Telephone"];
				label_BusinessFax.Text = ContactRow.IsNull("Business Fax") ? "" : (string)ContactRow["Business Fax"];
				label_MobileTelephone.Text = ContactRow.IsNull("Mobile Telephone") ? "" : (string)ContactRow["Mobile Telephone"];
				label_HomeTelephone.Text = ContactRow.IsNull("Home Telephone") ? "" : (string)ContactRow["Home Telephone"];
				linkLabel8.Text = ContactRow.IsNull("Email") ? "" : (string)ContactRow["Email"];

				string Street = AddressRow.IsNull("Street") ? "" : (string)AddressRow["Street"];
				string Street2 = AddressRow.IsNull("Street2") ? "" : (string)AddressRow["Street2"];
				string Street3 = AddressRow.IsNull("Street3") ? "" : (string)AddressRow["Street3"];
				string City = AddressRow.IsNull("City") ? "" : (string)AddressRow["City"];
				string State = AddressRow.IsNull("State/Province") ? "" : (string)AddressRow["State/Province"];
				string ZIP = AddressRow.IsNull("ZIP/Postal Code") ? "" : (string)AddressRow["ZIP/Postal Code"];
				// City, state and ZIP share one line; when all three are empty it trims to "" and
				// the line is left out.
				string CityStateZip = (City + " " + State + " " + ZIP).Trim();
				string Country = AddressRow.IsNull("Country/Region") ? "" : (string)AddressRow["Country/Region"];

				// Only non-empty parts are added, each on its own line ending in CRLF, so the text
				// ends with a line break after its last part.
				textBox_Address.Text = "";
				if (Street != "")
				{
					textBox_Address.Text += Street + "\r\n";
				}
				if (Street2 != "")
				{
					textBox_Address.Text += Street2 + "\r\n";
				}
				if (Street3 != "")
				{
					textBox_Address.Text += Street3 + "\r\n";
				}
				if (CityStateZip != "")
				{
					textBox_Address.Text += CityStateZip + "\r\n";
				}
				if (Country != "")
				{
					textBox_Address.Text += Country + "\r\n";
				}
			}
		}
		/// <summary>
		/// Builds a two-column ID/Name table from dtIn, sorted by sort. When filter is true, only
		/// rows whose filterField equals filterID are kept. When addBlank is true, a not-set row
		/// with ID 0 is added.
		/// </summary>
		private void CreateComboTable(DataTable dtIn, string IDStr, string NameStr, bool filter, string filterField, long filterID, out DataTable dt, string sort, bool addBlank)
		{
			// The view is built over a copy, so sorting and reading never touch the shared source
			// table.
			DataView dv = new DataView(dtIn.Copy());
			dv.Sort = sort;
			dt = new DataTable("TableCombo");
			dt.Columns.Add(IDStr , typeof(System.Int64));
			dt.Columns.Add(NameStr, typeof(System.String));


			for (int x = 0; x < dv.Count; x++)
			{
				DataRow Row = dv[x].Row;
				if (Row.RowState != DataRowState.Deleted)
				{
					// filterField is read only when filter is true, so callers that pass false may
					// give an empty field name.
					if (!filter || ((long)Row[filterField] == filterID))
					{
						DataRow Row2 = dt.NewRow();
						Row2[IDStr] = (long)Row[IDStr];
						Row2[NameStr] = (string)Row[NameStr];
						dt.Rows.Add(Row2);
					}
				}
			}

			// The blank row goes at the end of the table, after the sorted rows. Its ID 0 is what
			// callers assign as SelectedValue when the order has no value.
			if (addBlank)
			{
				//Not Set
				DataRow Row = dt.NewRow();
				Row[IDStr] = (long)0;
				Row[NameStr] = notSetText;
				dt.Rows.Add(Row);
			}
		}
		/// <summary>
		/// Builds the contact list for one customer. The list is sorted by last name, shown as
		/// "First Last", and ends with a not-set row of ID 0.
		/// </summary>
		private void CreateContactsTable(long CustomerID, out DataTable dt)
		{
			DataTable dtCustomerContacts = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"];
			DataTable dtContacts = m_dataSetHolder.dataSetProspector.Tables["People"];

			DataTable dtIn = new DataTable("Table");
			dtIn.Columns.Add("People ID", typeof(System.Int64));
			dtIn.Columns.Add("First Name", typeof(System.String));
			dtIn.Columns.Add("Last Name", typeof(System.String));
			long TempContactID = 0;
			// The order's current contact is remembered so it is listed even if it is private to
			// another user.
			if (!m_OrderRow.IsNull("Customer Contacts ID"))
			{
				TempContactID = (long)m_OrderRow["Customer Contacts ID"];
			}

			foreach (DataRow Row in dtCustomerContacts.Rows)
			{
				if (Row.RowState != DataRowState.Deleted && (long)Row["Customers ID"] == CustomerID)
				{
					// A contact is included if its owner is in the user list, if it is not
					// private, or if it is the order's current contact. Any one of the three is
					// enough.
					if (GlobalFunctions.UserInList(ref m_dataSetHolder, (long)Row["Users ID"]) || !(bool)Row["Private"] || (long)Row["People ID"] == TempContactID)
					{
						DataRow Row2 = dtIn.NewRow();
						long PeopleID = (long)Row["People ID"];
						Row2["People ID"] = PeopleID;
						// The person row is expected to exist. Null names become "", so the later
						// string casts and concatenation never see DBNull.
						DataRow PeopleRow = dtContacts.Rows.Find(PeopleID);
						Row2["First Name"] = PeopleRow.IsNull("First Name") ? "" : (string)PeopleRow["First Name"];
						Row2["Last Name"] = PeopleRow.IsNull("Last Name") ? "" : (string)PeopleRow["Last Name"];
						dtIn.Rows.Add(Row2);
					}
				}
			}

			//now sort
			DataView dv = new DataView(dtIn);
			dv.Sort = "Last Name";
			dt = new DataTable("TableCombo");
			dt.Columns.Add("ID" , typeof(System.Int64));
			dt.Columns.Add("Name", typeof(System.String));

			for (int x = 0; x < dv.Count; x++)
			{
				DataRow Row = dv[x].Row;
				if (Row.RowState != DataRowState.Deleted)
				{
					DataRow Row2 = dt.NewRow();
					Row2["ID"] = (long)Row["People ID"];
					Row2["Name"] = (string)Row["First Name"] + " " + (string)Row["Last Name"];
					dt.Rows.Add(Row2);
				}
			}
			
			//Not Set
			DataRow Row3 = dt.NewRow();
			Row3["ID"] = (long)0;
			Row3["Name"] = notSetText;
			dt.Rows.Add(Row3);
			
		}
		private void InitComboBoxes()
		{
			DataTable dtProspectSource;
			// Most lists are filtered to the order's license and get a not-set entry, and each
			// combo then selects the order's value or 0L. The 0L literal is needed because
			// SelectedValue must match the Int64 ID column.
			CreateComboTable(m_dataSetHolder.dataSetProspector.Tables["Prospect Source"], "ID", "Name", true, "Licenses ID", m_LicenseID, out dtProspectSource, "Name", true);
			comboBox1.DataSource = dtProspectSource;
			comboBox1.DisplayMember = "Name";
			comboBox1.ValueMember = "ID";

			if (m_OrderRow.IsNull("Prospect Source ID"))
			{
				comboBox1.SelectedValue = 0L;
			}
			else
			{
				comboBox1.SelectedValue = (long)m_OrderRow["Prospect Source ID"];
			}

			DataTable dtSalesLocation;
			CreateComboTable(m_dataSetHolder.dataSetProspector.Tables["Sales Locations"], "ID", "Name", true, "Licenses ID", m_LicenseID, out dtSalesLocation, "Name", true);
			comboBox2.DataSource = dtSalesLocation;
			comboBox2.DisplayMember = "Name";
			comboBox2.ValueMember = "ID";

			if (m_OrderRow.IsNull("Sales Locations ID"))
			{
				comboBox2.SelectedValue = 0L;
			}
			else
			{
				comboBox2.SelectedValue = (long)m_OrderRow["Sales Locations ID"];
			}

			DataTable dtUsers;
			// For the current license, all users are offered; for another license, its master
			// users are offered. Neither list has a blank entry, so Users ID must be set on the
			// order.
			if (m_LicenseID == m_dataSetHolder.settings.LicenseID)
			{
				CreateComboTable(m_dataSetHolder.dataSetProspector.Tables["Users"], "ID", "User Name", false, "", 0, out dtUsers, "User Name", false);
			}
			else
			{
				CreateComboTable(m_dataSetHolder.dataSetProspector.Tables["Master Users"], "ID", "User Name", true, "Licenses ID", m_LicenseID, out dtUsers, "User Name", false);
			}
			comboBox3.DataSource = dtUsers;
			comboBox3.DisplayMember = "User Name";
			comboBox3.ValueMember = "ID";
			comboBox3.SelectedValue = (long)m_OrderRow["Users ID"];

			//Customer
			DataTable dtCustomers;
			CreateComboTable(m_dataSetHolder.dataSetProspector.Tables["Customers"], "ID", "Name", true, "Licenses ID", m_LicenseID, out dtCustomers, "Name", true);
			comboBox4.DataSource = dtCustomers;
			comboBox4.DisplayMember = "Name";
			comboBox4.ValueMember = "ID";
			// The other account combos get copies of the table so each has its own current
			// position. Binding them all to one table would make a choice in one combo move the
			// others.
			comboBox_InteractionAccount.DataSource = dtCustomers.Copy();
			comboBox_InteractionAccount.DisplayMember = "Name";
			comboBox_InteractionAccount.ValueMember = "ID";
			comboBox_TaskAccount.DataSource = dtCustomers.Copy();
			comboBox_TaskAccount.DisplayMember = "Name";
			comboBox_TaskAccount.ValueMember = "ID";
			comboBox_CalendarAccount.DataSource = dtCustomers.Copy();
			comboBox_CalendarAccount.DisplayMember = "Name";
			comboBox_CalendarAccount.ValueMember = "ID";

			if (m_OrderRow.IsNull("Customers ID"))
			{
				comboBox4.SelectedValue = 0L;
				comboBox_InteractionAccount.SelectedValue = 0L;
				comboBox_TaskAccount.SelectedValue = 0L;
				comboBox_CalendarAccount.SelectedValue = 0L;
			}
			else
			{
				comboBox4.SelectedValue = (long)m_OrderRow["Customers ID"];
				comboBox_InteractionAccount.SelectedValue = (long)m_OrderRow["Customers ID"];
				comboBox_TaskAccount.SelectedValue = (long)m_OrderRow["Customers ID"];
				comboBox_CalendarAccount.SelectedValue = (long)m_OrderRow["Customers ID"];
			}

			//Contact
			InitCustomerContacts((long)comboBox4.SelectedValue);
			if (m_OrderRow.IsNull("Customer Contacts ID"))
			{
				comboBox5.SelectedValue = 0L;
			}
			else
			{
				comboBox5.SelectedValue = (long)m_OrderRow["Customer Contacts ID"];
			}
			if (m_OrderRow.IsNull("Customer Contacts ID"))
			{
				comboBox_InteractionContact.SelectedValue = 0L;
			}
			else
			{
				comboBox_InteractionContact.SelectedValue = (long)m_OrderRow["Customer Contacts ID"];
			}
			if (m_OrderRow.IsNull("Customer Contacts ID"))
			{
				comboBox_TaskContact.SelectedValue = 0L;
			}
			else
			{
				comboBox_TaskContact.SelectedValue = (long)m_OrderRow["Customer Contacts ID"];
			}
			if (m_OrderRow.IsNull("Customer Contacts ID"))
			{
				comboBox_CalendarContact.SelectedValue = 0L;
			}
			else
			{
				comboBox_CalendarContact.SelectedValue = (long)m_OrderRow["Customer Contacts ID"];
			}

			//Ship Location
			InitCustomerLocations((long)comboBox4.SelectedValue);

			if (m_OrderRow.IsNull("Customer Locations ID"))
			{
				comboBox6.SelectedValue = 0L;
			}
			else
			{
				comboBox6.SelectedValue = (long)m_OrderRow["Customer Locations ID"];
			}

			// Status index: 0 inactive, 1 open, 2 closed and won, and 3 closed and not won. A null
			// Won counts as not won.
			if (!(bool)m_OrderRow["Active"])
			{
				comboBox7.SelectedIndex = 0;
			}
			else
			{
				if ((bool)m_OrderRow["Open"])
				{
					comboBox7.SelectedIndex = 1;
				}
				else
				{
					if (!m_OrderRow.IsNull("Won") && (bool)m_OrderRow["Won"])
					{
						comboBox7.SelectedIndex = 2;
					}
					else
					{
						comboBox7.SelectedIndex = 3;
					}
				}
			}

			DataTable dtReasons;
			CreateComboTable(m_dataSetHolder.dataSetProspector.Tables["Reasons"], "ID", "Name", true, "Licenses ID", m_LicenseID, out dtReasons, "Name", true);
			comboBox8.DataSource = dtReasons;
			comboBox8.DisplayMember = "Name";
			comboBox8.ValueMember = "ID";

			if (m_OrderRow.IsNull("Reasons ID"))
			{
				comboBox8.SelectedValue = 0L;
			}
			else
			{
				comboBox8.SelectedValue = (long)m_OrderRow["Reasons ID"];
			}

			DataTable dtSalesCycleType;
			CreateComboTable(m_dataSetHolder.dataSetProspector.Tables["Sales Cycle Types"], "ID", "Name", true, "Licenses ID", m_LicenseID, out dtSalesCycleType, "Name", true);
			comboBox9.DataSource = dtSalesCycleType;
			comboBox9.DisplayMember = "Name";
			comboBox9.ValueMember = "ID";

			if (m_OrderRow.IsNull("Sales Cycle Types ID"))
			{
				comboBox9.SelectedValue = 0L;
			}
			else
			{
				comboBox9.SelectedValue = (long)m_OrderRow["Sales Cycle Types ID"];
			}

			// Cycle items depend on the selected cycle type, so they are loaded after comboBox9 is
			// set.
			InitSalesCycleItems((long)comboBox9.SelectedValue);

			if (m_OrderRow.IsNull("Sales Cycle Items ID"))
			{
				comboBox10.SelectedValue = 0L;
			}
			else
			{
				comboBox10.SelectedValue = (long)m_OrderRow["Sales Cycle Items ID"];
			}

			DataTable dtDistributor;
			DataTable dtDistributorsClone = m_dataSetHolder.dataSetProspector.Tables["Distributors"].Copy();
			long distID = (m_OrderRow.IsNull("Distributor ID") ? 0 : (long)m_OrderRow["Distributor ID"]);
			// If the order names a distributor absent from Distributors, a row with that license's
			// name is added to the copy so it can still be shown and selected. For example, distID
			// 42 missing from the list is added under license 42's name.
			if ((distID > 0) && (dtDistributorsClone.Rows.Find(distID) == null))
			{
				DataRow newRow = dtDistributorsClone.NewRow();
				newRow["ID"] = distID;
				DataRow licRow = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(distID);
				newRow["Name"] = (string)licRow["Name"];
				dtDistributorsClone.Rows.Add(newRow);
			}
			CreateComboTable(dtDistributorsClone, "ID", "Name", false, "", 0, out dtDistributor, "Name", true);
			comboBox_Distributor.DataSource = dtDistributor;
			comboBox_Distributor.DisplayMember = "Name";
			comboBox_Distributor.ValueMember = "ID";
			// distID is already a long, and 0 when there is no distributor, so it matches either
			// the blank row or the added row.
			comboBox_Distributor.SelectedValue = distID;

			// Representatives are loaded for this distributor before the order's representative is
			// selected.
			InitRepresentatives(distID);

			if (m_OrderRow.IsNull("Representative ID"))
			{
				comboBox_Representative.SelectedValue = 0L;
			}
			else
			{
				comboBox_Representative.SelectedValue = (long)m_OrderRow["Representative ID"];
			}

			if (m_OrderRow.IsNull("Importance"))
			{
				comboBox11.SelectedIndex = 0;
			}
			else
			{
				// Importance is stored from 1 and the combo counts from 0, so Importance 3 selects
				// index 2. A null Importance selects the first entry.
				comboBox11.SelectedIndex = (int)m_OrderRow["Importance"] - 1;
			}

			if (m_OrderRow.IsNull("Comments"))
			{
				textBox1.Text = "";
			}
			else
			{
				textBox1.Text = (string)m_OrderRow["Comments"];
			}

			// Contract Date is cast without a null check, so every order row must have one.
			textBox_ContractDate.Text = ((DateTime)m_OrderRow["Contract Date"]).ToShortDateString();
			UpdateOpenWonDependencies();
		}
	}
}
