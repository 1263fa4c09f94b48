/*
 * Builds the display data for a company's orders grid, contact tree, locations grid and case
 * custom-field columns from the shared tables in m_dataSetHolder.dataSetProspector, and handles
 * the buttons that edit the company's name, web page, description and locations. Orders flow from
 * LoadOrders through LoadOrderRow, which resolves lookup names and uses GetRevenue and
 * GetFirstProductType for totals. Contacts are arranged into a reporting tree from a trimmed copy
 * of Customer Contacts. Location edits write the Locations and Customer Locations rows and then
 * refresh the matching companyPageLocationsDS1 row. AddCFColsCases must run before AddCFDataCases,
 * because the latter walks the id lists the former stores in m_CFColsCases and m_CFCols2Cases.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Xml.Serialization;
using ProspectorCommon;

namespace ProspectorOffline
{
    public partial class CompanyPage : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds one grid column style and one matching DataColumn to casesDS1.Cases for each custom
        /// field type id listed in settings, first for case fields (Case_CF, prefix "Cases/") and
        /// then for account fields (Case_CF2, prefix "Accounts/"). The style's MappingName equals
        /// the DataColumn name, which is how the grid binds the style to the data. Ids with no row
        /// in Custom Field Types are skipped, so their data is never loaded either.
        /// </summary>
        private void AddCFColsCases()
        {
            // A null setting gives an empty list, so the loop below adds nothing and
            // AddCFDataCases later has an empty list to walk.
            m_CFColsCases = null;
            if (m_dataSetHolder.settings.IsCase_CFNull())
            {
                m_CFColsCases = new ArrayList();
            }
            else
            {
                m_CFColsCases = GlobalFunctions.DeserializeArrayList(m_dataSetHolder.settings.Case_CF);
            }
	        
            // Each entry is a custom field type id stored as a string; long.Parse throws if an
            // entry is not a number.
            foreach (string cs in m_CFColsCases)
            {
                long l = long.Parse(cs);
                DataRow cftype = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(l);
                if (cftype != null)
                {
                    string name = (string)cftype["Name"];
                    // Hyperlink fields get a link column with no format; every other type gets a
                    // text box column whose format depends on the field type.
                    if ((int)cftype["Field Type"] == (int)CustomFieldType.Hyperlink)
                    {
                        DataGridHyperLinkColumn hc = new DataGridHyperLinkColumn();
                        hc.Alignment = HorizontalAlignment.Left;
                        hc.HeaderText = name;
                        hc.MappingName = "Cases/" + name;
                        hc.NullText = "";
                        hc.Width = 75;
                        hc.ReadOnly = true;
                        this.dataGridTableStyle9.GridColumnStyles.Add(hc);
                    }
                    else
                    {
                        DataGridTextBoxColumn tc = new DataGridTextBoxColumn();
                        tc.Alignment = HorizontalAlignment.Left;
                        if ((int)cftype["Field Type"] == (int)CustomFieldType.Double)
                        {
                            // The field's Length becomes the number of decimals, e.g. Length 2
                            // gives "N2", which shows 1234.5 as 1,234.50 under an English culture;
                            // numbers are right-aligned.
                            tc.Format = "N" + cftype["Length"].ToString();
                            tc.Alignment = HorizontalAlignment.Right;
                        }
                        else if ((int)cftype["Field Type"] == (int)CustomFieldType.DateTime)
                        {
                            // "d" is the short date pattern, so only the date part shows.
                            tc.Format = "d";
                        }
                        else
                        {
                            tc.Format = "";
                        }
                        tc.FormatInfo = null;
                        tc.HeaderText = name;
                        tc.MappingName = "Cases/" + name;
                        tc.NullText = "";
                        tc.Width = 75;
                        tc.ReadOnly = true;
                        this.dataGridTableStyle9.GridColumnStyles.Add(tc);
                    }
                    // The DataColumn type matches the format chosen above, so "N" and "d" act on
                    // decimal and DateTime values rather than on text; other field types are
                    // stored as strings.
                    if ((int)cftype["Field Type"] == (int)CustomFieldType.Double)
                    {
                        this.casesDS1.Cases.Columns.Add(new DataColumn("Cases/" + name, typeof(decimal)));
                    }
                    else if ((int)cftype["Field Type"] == (int)CustomFieldType.DateTime)
                    {
                        this.casesDS1.Cases.Columns.Add(new DataColumn("Cases/" + name, typeof(DateTime)));
                    }
                    else
                    {
                        this.casesDS1.Cases.Columns.Add(new DataColumn("Cases/" + name));
                    }
                }
            }

            m_CFCols2Cases = null;
            if (m_dataSetHolder.settings.IsCase_CF2Null())
            {
                m_CFCols2Cases = new ArrayList();
            }
            else
            {
                m_CFCols2Cases = GlobalFunctions.DeserializeArrayList(m_dataSetHolder.settings.Case_CF2);
            }

            // Account custom fields shown on each case row; their values come from the case's
            // customer in AddCFDataCases.
            foreach (string cs in m_CFCols2Cases)
            {
                long l = long.Parse(cs);
                DataRow cftype = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(l);
                if (cftype != null)
                {
                    string name = (string)cftype["Name"];
                    if ((int)cftype["Field Type"] == (int)CustomFieldType.Hyperlink)
                    {
                        DataGridHyperLinkColumn hc = new DataGridHyperLinkColumn();
                        hc.Alignment = HorizontalAlignment.Left;
                        hc.HeaderText = name;
                        hc.MappingName = "Accounts/" + name;
                        hc.NullText = "";
                        hc.Width = 75;
                        hc.ReadOnly = true;
                        this.dataGridTableStyle9.GridColumnStyles.Add(hc);
                    }
                    else
                    {
                        DataGridTextBoxColumn tc = new DataGridTextBoxColumn();
                        tc.Alignment = HorizontalAlignment.Left;
                        if ((int)cftype["Field Type"] == (int)CustomFieldType.Double)
                        {
                            tc.Format = "N" + cftype["Length"].ToString();
                            tc.Alignment = HorizontalAlignment.Right;
                        }
                        else if ((int)cftype["Field Type"] == (int)CustomFieldType.DateTime)
                        {
                            tc.Format = "d";
                        }
                        else
                        {
                            tc.Format = "";
                        }
                        tc.FormatInfo = null;
                        // Text columns for account fields get the translated word "Accounts"
                        // before the field name in the header; the hyperlink branch above keeps
                        // the bare name.
                        tc.HeaderText = Translation.Translate("Accounts", m_dataSetHolder) + "/" + name;
                        tc.MappingName = "Accounts/" + name;
                        tc.NullText = "";
                        tc.Width = 75;
                        tc.ReadOnly = true;
                        this.dataGridTableStyle9.GridColumnStyles.Add(tc);
                    }
                    if ((int)cftype["Field Type"] == (int)CustomFieldType.Double)
                    {
                        this.casesDS1.Cases.Columns.Add(new DataColumn("Accounts/" + name, typeof(decimal)));
                    }
                    else if ((int)cftype["Field Type"] == (int)CustomFieldType.DateTime)
                    {
                        this.casesDS1.Cases.Columns.Add(new DataColumn("Accounts/" + name, typeof(DateTime)));
                    }
                    else
                    {
                        this.casesDS1.Cases.Columns.Add(new DataColumn("Accounts/" + name));
                    }
                }
            }
        }

        /// <summary>
        /// Fills the custom field columns of one case row cr, whose case id is ID. CaseCFLookup and
        /// AccountCFLookup are searched by a two-part key (field type id, owner id); a field with
        /// no matching entry keeps DBNull, which the grid shows as blank through NullText "".
        /// </summary>
        private void AddCFDataCases(long ID, CasesDS.CasesRow cr, DataTable CaseCFLookup, DataTable AccountCFLookup)
        {
            foreach (string cs in m_CFColsCases)
            {
                long l = long.Parse(cs);
                DataRow cftype = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(l);
                if (cftype != null)
                {
                    string name = "Cases/" + (string)cftype["Name"];
                    // The key is (field type id, case id), e.g. field 12 on case 340 looks up {12,
                    // 340}.
                    DataRow dr = CaseCFLookup.Rows.Find(new object[] { l, ID });
                    if (dr != null)
                    {
                        // A value either refers to a Custom Field Options row, in which case the
                        // option's Name is shown, or is stored as text in Data and converted by
                        // field type.
                        if (dr.IsNull("Custom Field Options ID"))
                        {
                            if ((int)cftype["Field Type"] == (int)CustomFieldType.Double)
                            {
                                // Data is parsed with the invariant culture, so "1234.5" gives
                                // 1234.5 whatever decimal separator the user's culture uses.
                                cr[name] = decimal.Parse(dr["Data"].ToString(), NumberFormatInfo.InvariantInfo);
                            }
                            else if ((int)cftype["Field Type"] == (int)CustomFieldType.DateTime)
                            {
                                cr[name] = DateTime.Parse(dr["Data"].ToString(), DateTimeFormatInfo.InvariantInfo);
                            }
                            else
                            {
                                cr[name] = dr["Data"];
                            }
                        }
                        else
                        {
                            long optionID = (long)dr["Custom Field Options ID"];
                            DataRow optionRec = m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(optionID);
                            cr[name] = optionRec["Name"];
                        }
                    }
                }
            }
            // Account fields are looked up through the case's customer, so the case row is fetched
            // to read its Customers ID.
            foreach (string cs in m_CFCols2Cases)
            {
                long l = long.Parse(cs);
                DataRow cftype = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(l);
                if (cftype != null)
                {
                    string name = "Accounts/" + (string)cftype["Name"];
                    DataRow caseRec = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(ID);
                    if (caseRec != null)
                    {
                        // Get custfield info.
                        long custID = caseRec.IsNull("Customers ID") ? 0 : (long)caseRec["Customers ID"];
                        // A case with no customer (null maps to 0) leaves all account fields
                        // blank.
                        if (custID != 0)
                        {
                            DataRow dr = AccountCFLookup.Rows.Find(new object[] { l, custID });
                            if (dr != null)
                            {
                                if (dr.IsNull("Custom Field Options ID"))
                                {
                                    if ((int)cftype["Field Type"] == (int)CustomFieldType.Double)
                                    {
                                        cr[name] = decimal.Parse(dr["Data"].ToString(), NumberFormatInfo.InvariantInfo);
                                    }
                                    else if ((int)cftype["Field Type"] == (int)CustomFieldType.DateTime)
                                    {
                                        cr[name] = DateTime.Parse(dr["Data"].ToString(), DateTimeFormatInfo.InvariantInfo);
                                    }
                                    else
                                    {
                                        cr[name] = dr["Data"];
                                    }
                                }
                                else
                                {
                                    long optionID = (long)dr["Custom Field Options ID"];
                                    DataRow optionRec = m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(optionID);
                                    cr[name] = optionRec["Name"];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums quantity × unit price over the order's Order Items rows, skipping deleted rows. The
        /// whole Order Items table is scanned on each call. orderRec is the order row, used only to
        /// read its distributor.
        /// </summary>
        private decimal GetRevenue(long OrderID, ref DataRow orderRec)
        {
            decimal revenue = 0;
            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    long orderID = (long)dr["Orders ID"];
                    if (orderID == OrderID)
                    {
                        decimal quantity = (decimal)dr["Quantity"];
                        decimal price = (decimal)dr["Unit Final Price"];
                        long distID = orderRec.IsNull("Distributor ID") ? 0 : (long)orderRec["Distributor ID"];
                        // When the order has a distributor (id above 0) other than this
                        // installation's license, the list price replaces the final price. For
                        // example, 3 units at final 10 and list 12 give 36 for distributor 5 with
                        // LicenseID 7, and 30 when the distributor is null or equals LicenseID.
                        if (distID > 0 && distID != m_dataSetHolder.settings.LicenseID)
                        {
                            price = (decimal)dr["Unit List Price"];
                        }
                        revenue += quantity * price;
                    }
                }
            }
            return revenue;
        }

        /// <summary>
        /// Returns the product type name of the order's item with the largest quantity × final
        /// price and sets Vendor to the name of that product's license. The strict greater-than
        /// keeps the first item on ties, and items worth 0 or less are never picked.
        /// </summary>
        private string GetFirstProductType(long OrderID, out string Vendor)
        {
            decimal Highest = 0;
            long HighestID = 0;
            Vendor = "";
            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    long orderID = (long)dr["Orders ID"];
                    if (orderID == OrderID)
                    {
                        decimal quantity = (decimal)dr["Quantity"];
                        decimal price = (decimal)dr["Unit Final Price"];
                        decimal amount = quantity * price;
                        if (amount > Highest)
                        {
                            Highest = amount;
                            HighestID = (long)dr["Products ID"];
                        }
                    }
                }
            }
            // No item had a positive amount, so both the type name and Vendor are empty strings.
            if (HighestID == 0)
            {
                return "";
            }

            DataRow prodrec = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(HighestID);
            long typeID = (long)prodrec["Product Types ID"];
            DataRow typerec = m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find(typeID);
            string name = (string)typerec["Name"];
            DataRow licrec = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find((long)prodrec["Licenses ID"]);
            Vendor = (string)licrec["Name"];
            return name;
        }

        /// <summary>
        /// Copies one Orders row dr into display row cr, resolving each foreign key to a name and
        /// mapping a null key to an empty string. The lookup tables are passed on to AddCFData for
        /// the custom field columns.
        /// </summary>
        private void LoadOrderRow(ref CompanyPageOrdersDS.CompanyPageOrdersRow cr, DataRow dr,
            DataTable OrderCFLookup, DataTable AccountCFLookup)
        {
            cr.ID = (long)dr["ID"];
            cr.User = (string)m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find((long)dr["Users ID"])["User Name"];
            // Account comes from m_LicenseID, not from a column of the order, so every row shows
            // the same account name.
            cr.Account = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID)["Name"].ToString();
            if (dr.IsNull("Prospect Source ID"))
            {
                cr.LeadSource = "";
            }
            else
            {
                long lsID = (long)dr["Prospect Source ID"];
                cr.LeadSource = (string)m_dataSetHolder.dataSetProspector.Tables["Prospect Source"].Rows.Find(lsID)["Name"];
            }
            
            if (dr.IsNull("Sales Locations ID"))
            {
                cr.SalesLocation = "";
            }
            else
            {
                cr.SalesLocation = (string)m_dataSetHolder.dataSetProspector.Tables["Sales Locations"].Rows.Find((long)dr["Sales Locations ID"])["Name"];
            }

            if (dr.IsNull("Customers ID"))
            {
                cr.Company = "";
            }
            else
            {
                cr.Company = (string)m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find((long)dr["Customers ID"])["Name"];
            }

            // Contact and PeopleID are set only when the order has a contact and that person is
            // found; otherwise they stay unset. A person with only a last name shows as " Smith"
            // because of the joining space.
            if (!dr.IsNull("Customer Contacts ID"))
            {
                cr.PeopleID = (long)dr["Customer Contacts ID"];
                DataRow r = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(cr.PeopleID);
                if (r != null)
                {
                    string fn = r.IsNull("First Name") ? "" : (string)r["First Name"];
                    string ln = r.IsNull("Last Name") ? "" : (string)r["Last Name"];
                    cr.Contact = fn + " " + ln;
                }
            }

            cr.StartDate = (DateTime)dr["Start Date"];
            if (dr.IsNull("Sales Cycle Items ID"))
            {
                cr.SalesCycleStep = "";
            }
            else
            {
                cr.SalesCycleStep = (string)m_dataSetHolder.dataSetProspector.Tables["Sales Cycle Items"].Rows.Find((long)dr["Sales Cycle Items ID"])["Name"];
            }
            // A null Importance is shown as 1.
            if (dr.IsNull("Importance"))
            {
                cr.Importance = 1;
            }
            else
            {
                cr.Importance = (int)dr["Importance"];
            }
            if (dr.IsNull("Customer Locations ID"))
            {
                cr.CompanyLocation = "";
            }
            else
            {
                cr.CompanyLocation = (string)m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find((long)dr["Customer Locations ID"])["Name"];
            }
            
            // Status is checked in order: an inactive order counts as Deleted, an active open one
            // as Pipeline, a closed one with Won true as Won, and anything else, including a null
            // Won, as Lost. The chosen name is then translated.
            if (!(bool)dr["Active"])
            {
                cr.Status = GlobalFunctions.GetOrderStatusName(OrderStatusType.Deleted);
            }
            else if ((bool)dr["Open"])
            {
                cr.Status = GlobalFunctions.GetOrderStatusName(OrderStatusType.Pipeline);
            }
            else if (!dr.IsNull("Won") && (bool)dr["Won"])
            {
                cr.Status = GlobalFunctions.GetOrderStatusName(OrderStatusType.Won);
            }
            else
            {
                cr.Status = GlobalFunctions.GetOrderStatusName(OrderStatusType.Lost);
            }
            cr.Status = Translation.Translate(cr.Status, m_dataSetHolder);
            cr.LastStatusChange = (DateTime)dr["Last Status Change"];
            if (dr.IsNull("Comments"))
            {
                cr.Comments = "";
            }
            else
            {
                cr.Comments = (string)dr["Comments"];
            }

            cr.TotalRevenue = GetRevenue((long)dr["ID"], ref dr);
            string vendor;
            cr.FirstProduct = GetFirstProductType((long)dr["ID"], out vendor);
            cr.Vendor = vendor;

            AddCFData((long)dr["ID"], cr, OrderCFLookup, AccountCFLookup);
        }

        /// <summary>
        /// Rebuilds companyPageOrdersDS1 with this customer's orders that are not attached to a
        /// case, that OrderAvailable accepts, and whose Deleted flag is false, applying the status
        /// filter selected in comboBox_Filter.
        /// </summary>
        private void LoadOrders()
        {
            // Store CF lookup tables.
            DataTable OrderCFLookup = GlobalFunctions.BuildCFLookup(m_dataSetHolder, "Orders ID");
            // The lookup tables are built once per load and shared by every row, rather than
            // rebuilt for each order.
            DataTable AccountCFLookup = GlobalFunctions.BuildCFLookup(m_dataSetHolder, "Customers ID");

            companyPageOrdersDS1.Clear();
            // The grid is detached while rows are added and bound again to dataView2 at the end.
            dataGrid2.DataSource = null;
            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    long custID = dr.IsNull("Customers ID") ? 0 : (long)dr["Customers ID"];
                    if (custID == m_CustomerID && dr.IsNull("Cases ID")
                        && GlobalFunctions.OrderAvailable(dr, m_dataSetHolder))
                    {
                        bool active = (bool)dr["Active"];
                        bool open = (bool)dr["Open"];
                        bool won = false;
                        if (!dr.IsNull("Won"))
                        {
                            won = (bool)dr["Won"];
                        }
                        bool deleted = (bool)dr["Deleted"];
                        if (!deleted)
                        {
                            // Filter index 1 keeps only inactive orders, 2 only active open ones,
                            // 3 active closed won ones, 4 active closed not-won ones; 0 and any
                            // other index keep all. continue skips the order.
                            switch (comboBox_Filter.SelectedIndex)
                            {
                                case 1:
                                    if (active)
                                    {
                                        continue;
                                    }
                                    break;
                                case 2:
                                    if (!active || !open)
                                    {
                                        continue;
                                    }
                                    break;
                                case 3:
                                    if (!active || open || !won)
                                    {
                                        continue;
                                    }
                                    break;
                                case 4:
                                    if (!active || open || won)
                                    {
                                        continue;
                                    }
                                    break;
                                case 0:
                                default:
                                    break;
                            }
                            CompanyPageOrdersDS.CompanyPageOrdersRow cr =
                                companyPageOrdersDS1.CompanyPageOrders.NewCompanyPageOrdersRow();
                            LoadOrderRow(ref cr, dr, OrderCFLookup, AccountCFLookup);
                            companyPageOrdersDS1.CompanyPageOrders.AddCompanyPageOrdersRow(cr);
                        }
                    }
                }
            }
            // AcceptChanges leaves every display row Unchanged, so the loaded rows are not
            // reported as new additions.
            companyPageOrdersDS1.AcceptChanges();
            dataGrid2.DataSource = dataView2;
            // CurrentRowIndex is set only when rows exist, since the grid has no row 0 when it is
            // empty.
            if (companyPageOrdersDS1.CompanyPageOrders.Count > 0)
            {
                dataGrid2.CurrentRowIndex = 0;
            }
            GlobalFunctions.AutoSizeGrid(ref dataGrid2);
        }

        /// <summary>
        /// Adds under parent the contacts whose Reports To ID equals parentID (parentID 0 means
        /// contacts with no manager), sorted by last name, then recurses into each new node with
        /// the People ID stored in its Tag. dvContacts views a private copy of Customer Contacts,
        /// and each contact placed in the tree is deleted from that copy, so no contact is placed
        /// twice.
        /// </summary>
        private void LoadContactsRecursive(TreeNode parent, long parentID, DataView dvContacts)
        {
            if (parentID == 0)
            {
                // RowFilter is reset on every call; the shared view is reused by each level of the
                // recursion.
                dvContacts.RowFilter = "[Reports To ID] is null";
            }
            else
            {
                dvContacts.RowFilter = "[Reports To ID] = " + parentID.ToString();
            }
            if (dvContacts.Count == 0)
            {
                return;
            }
            DataTable dtSorted = new DataTable();
            dtSorted.Columns.Add(new DataColumn("ID", typeof(long)));
            dtSorted.Columns.Add(new DataColumn("Last Name", typeof(string)));
            // The loop runs backwards because deleting a row removes it from the view's current
            // rows and shifts the rows after it; going from the end keeps the remaining indexes
            // valid.
            for (int i = dvContacts.Count - 1; i >= 0; i--)
            {
                DataRow dr = dvContacts[i].Row;
                if (dr.RowState != DataRowState.Deleted)
                {
                    DataRow prec = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)dr["People ID"]);
                    if (prec != null)
                    {
                        if (prec.RowState != DataRowState.Deleted)
                        {
                            // Contacts that ContactAvailable rejects are neither placed nor
                            // deleted, so their subordinates are never reached and do not appear.
                            if (GlobalFunctions.ContactAvailable(dr, m_dataSetHolder))
                            {
                                DataRow row = dtSorted.NewRow();
                                row["ID"] = dr["People ID"];
                                row["Last Name"] = prec["Last Name"];
                                dtSorted.Rows.Add(row);
                                dr.Delete();
                            }
                        }
                    }
                }
            }
            // AcceptChanges removes the deleted rows from the copy for good, so later filters
            // never see them.
            dvContacts.Table.AcceptChanges();
            DataView dvSorted = new DataView(dtSorted);
            dvSorted.Sort = "Last Name";
            // The array is sized to dvSorted.Count; every row in dtSorted was just added and is
            // not deleted, so every slot is filled before AddRange.
            TreeNode[] aNodes = new TreeNode[dvSorted.Count];
            for (int i = 0; i < dvSorted.Count; i++)
            {
                DataRow dr = dvSorted[i].Row;
                if (dr.RowState != DataRowState.Deleted)
                {
                    DataRow ccrec = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find((long)dr["ID"]);
                    DataRow prec = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)dr["ID"]);
                    TreeNode tn = new TreeNode();
                    InitContactView(tn, prec, ccrec);
                    aNodes[i] = tn;
                }
            }
            parent.Nodes.AddRange(aNodes);

            // Each child's Tag holds its People ID, which becomes the Reports To ID to filter on
            // one level down.
            foreach (TreeNode tn in parent.Nodes)
            {
                LoadContactsRecursive(tn, (long)tn.Tag, dvContacts);
            }
        }

        /// <summary>
        /// Sets the node text to "First Last (Title)", the Tag to the contact's People ID, and the
        /// colour by ownership: private contacts whose owner is not in the user list are shown in
        /// Gainsboro, other users' contacts in Gray, and the current user's contacts in the default
        /// colour.
        /// </summary>
        private void InitContactView(TreeNode node, System.Data.DataRow peopleRec, System.Data.DataRow contactRec)
        {
            string firstName = peopleRec.IsNull("First Name") ? "" : (string)peopleRec["First Name"];
            string lastName = peopleRec.IsNull("Last Name") ? "" : (string)peopleRec["Last Name"];
            string title = peopleRec.IsNull("Title") ? "" : (string)peopleRec["Title"];
            node.Text = firstName + " " + lastName + " (" + title + ")";
            if ((bool)contactRec["Private"] && !GlobalFunctions.UserInList(ref m_dataSetHolder, (long)contactRec["Users ID"]))
            {
                node.ForeColor = Color.Gainsboro;
            }
            else if ((long)contactRec["Users ID"] != m_dataSetHolder.settings.UserID)
            {
                node.ForeColor = Color.Gray;
            }
            node.Tag = (long)contactRec["People ID"];
        }

        /// <summary>
        /// Builds the contact tree for m_CustomerID under an "All Contacts" root whose Tag is 0,
        /// which makes the first recursion select contacts with no manager.
        /// </summary>
        private void LoadContacts()
        {
            treeView1.Nodes.Clear();
            TreeNode root = new TreeNode(Translation.Translate("All Contacts", m_dataSetHolder));
            root.Tag = (long)0;
            treeView1.Nodes.Add(root);

            // The work is done on a copy so the deletions used to trim and walk the tree never
            // touch the shared Customer Contacts table.
            DataTable ContactsCopy = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Copy();
            DataView dvContacts = new DataView(ContactsCopy);
            // Deletes every contact that belongs to another customer, leaving only this company's
            // contacts in the copy after AcceptChanges.
            dvContacts.RowFilter = "[Customers ID] <> " + m_CustomerID.ToString();
            for (int i = dvContacts.Count - 1; i >= 0; i--)
            {
                DataRow dr = dvContacts[i].Row;
                if (dr.RowState != DataRowState.Deleted)
                {
                    dr.Delete();
                }
            }
            ContactsCopy.AcceptChanges();

            // A manager who is not in the trimmed copy, for example someone at another company, is
            // cleared to null so the contact is shown at the top level instead of being lost.
            foreach (DataRow dr in dvContacts.Table.Rows)
            {
                if (!dr.IsNull("Reports To ID"))
                {
                    if (ContactsCopy.Rows.Find(dr["Reports To ID"]) == null)
                    {
                        dr["Reports To ID"] = System.DBNull.Value;
                    }
                }
            }
            ContactsCopy.AcceptChanges();

            LoadContactsRecursive(root, 0, dvContacts);
            root.ExpandAll();
        }

        /// <summary>
        /// Rebuilds companyPageLocationsDS1 with every non-deleted Customer Locations row of
        /// m_CustomerID, detaching the grid during the refill and selecting the first row when
        /// there is one.
        /// </summary>
        private void LoadLocations()
        {
            companyPageLocationsDS1.Clear();
            dataGrid1.DataSource = null;
            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((long)dr["Customers ID"] == m_CustomerID)
                    {
                        CompanyPageLocationsDS.CompanyPageLocationsRow cr =
                            companyPageLocationsDS1.CompanyPageLocations.NewCompanyPageLocationsRow();
                        InitLocationLine(ref cr, dr);
                        companyPageLocationsDS1.CompanyPageLocations.AddCompanyPageLocationsRow(cr);
                    }
                }
            }
            companyPageLocationsDS1.AcceptChanges();
            dataGrid1.DataSource = dataView1;
            if (companyPageLocationsDS1.CompanyPageLocations.Count > 0)
            {
                dataGrid1.CurrentRowIndex = 0;
            }
            GlobalFunctions.AutoSizeGrid(ref dataGrid1);
        }

        /// <summary>
        /// Copies one Customer Locations row into display row cr, with nulls shown as empty
        /// strings, and builds Address from the linked Locations row. The parts are always joined
        /// with single spaces, so empty parts leave runs of spaces; street "1 Main" and city
        /// "Springfield" alone give "1 Main   Springfield   ".
        /// </summary>
        private void InitLocationLine(ref CompanyPageLocationsDS.CompanyPageLocationsRow cr, DataRow CustLocRow)
        {
            cr.ID = (long)CustLocRow["ID"];
            cr.LocationID = (long)CustLocRow["Locations ID"];
            cr.Name = CustLocRow.IsNull("Name") ? "" : (string)CustLocRow["Name"];
            cr.Telephone = CustLocRow.IsNull("Telephone") ? "" : (string)CustLocRow["Telephone"];
            cr.Fax = CustLocRow.IsNull("Fax") ? "" : (string)CustLocRow["Fax"];
            cr.Description = CustLocRow.IsNull("Description") ? "" : (string)CustLocRow["Description"];
            DataRow locrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(cr.LocationID);
            string s1 = locrow.IsNull("Street") ? "" : (string)locrow["Street"];
            string s2 = locrow.IsNull("Street2") ? "" : (string)locrow["Street2"];
            string s3 = locrow.IsNull("Street3") ? "" : (string)locrow["Street3"];
            string city = locrow.IsNull("City") ? "" : (string)locrow["City"];
            string state = locrow.IsNull("State/Province") ? "" : (string)locrow["State/Province"];
            string zip = locrow.IsNull("ZIP/Postal Code") ? "" : (string)locrow["ZIP/Postal Code"];
            string country = locrow.IsNull("Country/Region") ? "" : (string)locrow["Country/Region"];
            cr.Address = s1 + " " + s2 + " " + s3 + " " + city + " " + state + " " + zip + " " + country;
        }

        private void dataGrid1_DoubleClick(object sender, System.EventArgs e)
        {
            // m_x and m_y are the stored coordinates tested against the grid; only a double-click
            // on a row header opens the editor.
            DataGrid.HitTestInfo hti = dataGrid1.HitTest(m_x, m_y);
            if (hti.Type == DataGrid.HitTestType.RowHeader)
            {
                EditLocation();
            }
        }

        /// <summary>
        /// Runs each time the form closes; e.Cancel is not set, so closing always goes ahead.
        /// </summary>
        private void CompanyPage_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UpdateDataInteractions();
            UpdateDataTasks();
        }

        private void button7_Click(object sender, System.EventArgs e)
        {
            EditLocation();
        }

        /// <summary>
        /// Opens the Location dialog for the selected grid row and, on OK, refreshes that display
        /// row from Customer Locations. CurrentRowIndex is used as an index into dataView1 because
        /// the grid is bound to that view, so it follows the view's sort order.
        /// </summary>
        private void EditLocation()
        {
            int pos = this.dataGrid1.CurrentRowIndex;
            // -1 means no row is selected.
            if (pos < 0)
            {
                return;
            }
            CompanyPageLocationsDS.CompanyPageLocationsRow LocationRow = (CompanyPageLocationsDS.CompanyPageLocationsRow)dataView1[pos].Row;
            DataRow rec = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(LocationRow.LocationID);
            Location form = new Location(ref rec, m_CustomerID, LocationRow.ID, m_dataSetHolder);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find(LocationRow.ID);
                InitLocationLine(ref LocationRow, dr);
                GlobalFunctions.AutoSizeGrid(ref this.dataGrid1);
            }
        }

        /// <summary>
        /// Deletes the selected location after confirmation, unless LocationLinkedToData reports
        /// that its Customer Locations id is used elsewhere, in which case a permission message is
        /// shown instead. The Locations row, the Customer Locations row and the display row are all
        /// deleted.
        /// </summary>
        private void button8_Click(object sender, System.EventArgs e)
        {
            if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No)
            {
                return;
            }
            int pos = this.dataGrid1.CurrentRowIndex;
            if (pos < 0)
            {
                return;
            }
            CompanyPageLocationsDS.CompanyPageLocationsRow LocationRow = (CompanyPageLocationsDS.CompanyPageLocationsRow)dataView1[pos].Row;
            if (GlobalFunctions.LocationLinkedToData(LocationRow.ID, m_dataSetHolder))
            {
                Translation.DeletePermission(m_dataSetHolder);
                return;
            }

            DataRow lrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(LocationRow.LocationID);
            DataRow clrow = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find(LocationRow.ID);
            lrow.Delete();
            clrow.Delete();
            LocationRow.Delete();
        }

        /// <summary>
        /// Reports whether another location of this customer already has the name, compared trimmed
        /// and in upper case, so " main " matches "Main".
        /// </summary>
        private bool LocationNameInUse(string name)
        {
            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((long)dr["Customers ID"] == m_CustomerID)
                    {
                        if (((string)dr["Name"]).Trim().ToUpper() == name.Trim().ToUpper())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a new location for this customer from textBox_LocationName and opens the Location
        /// dialog on it. The display row is added before the dialog opens, so it stays in the grid
        /// with blank details even if the dialog is not confirmed; the text box is cleared in both
        /// cases.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            if (textBox_LocationName.Text == "")
            {
                Translation.NameBlankAlert(m_dataSetHolder);
                return;
            }
            if (LocationNameInUse(textBox_LocationName.Text))
            {
                Translation.NameInUseAlert(m_dataSetHolder);
                return;
            }
            DataRow lrec = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
            lrec["Licenses ID"] = m_LicenseID;
            // The Locations row is added first so its ID can be read and stored in the new
            // Customer Locations row's Locations ID.
            m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(lrec);
            DataRow rec = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].NewRow();
            rec["Licenses ID"] = m_LicenseID;
            rec["Customers ID"] = m_CustomerID;
            rec["Locations ID"] = (long)lrec["ID"];
            rec["Name"] = textBox_LocationName.Text;
            m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Add(rec);
            CompanyPageLocationsDS.CompanyPageLocationsRow LocationRow =
                companyPageLocationsDS1.CompanyPageLocations.NewCompanyPageLocationsRow();
            LocationRow.ID = (long)rec["ID"];
            LocationRow.LocationID = (long)lrec["ID"];
            LocationRow.Name = textBox_LocationName.Text;
            LocationRow.Telephone = "";
            LocationRow.Fax = "";
            LocationRow.Description = "";
            LocationRow.Address = "";
            
            companyPageLocationsDS1.CompanyPageLocations.AddCompanyPageLocationsRow(LocationRow);
            Location form = new Location(ref lrec, m_CustomerID, LocationRow.ID, m_dataSetHolder);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                DataRow cl = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find(LocationRow.ID);
                InitLocationLine(ref LocationRow, cl);
                GlobalFunctions.AutoSizeGrid(ref this.dataGrid1);
            }
            textBox_LocationName.Text = "";
        }

        /// <summary>
        /// Reports whether any other customer already has the name, compared trimmed and
        /// case-insensitively; the current customer is skipped, so saving its existing name is
        /// allowed.
        /// </summary>
        private bool NameInUse(string name)
        {
            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((long)dr["ID"] != m_CustomerID)
                    {
                        if (((string)dr["Name"]).Trim().ToUpper() == name.Trim().ToUpper())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Renames the customer after rejecting blank and duplicate names, then updates the label,
        /// the window caption and the Company column of every loaded order row, since all of them
        /// belong to this customer.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (textBox_Name.Text.Trim() == "")
            {
                Translation.NameBlankAlert(m_dataSetHolder);
                return;
            }
            if (NameInUse(textBox_Name.Text))
            {
                Translation.NameInUseAlert(m_dataSetHolder);
                return;
            }

            DataRow rec = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(m_CustomerID);
            rec["Name"] = textBox_Name.Text;
            label_Name.Text = textBox_Name.Text;
            this.Text = label_Name.Text;
            foreach (CompanyPageOrdersDS.CompanyPageOrdersRow cr in companyPageOrdersDS1.CompanyPageOrders)
            {
                if (cr.RowState != DataRowState.Deleted)
                {
                    cr.Company = label_Name.Text;
                }
            }
        }

        private void button9_Click(object sender, System.EventArgs e)
        {
            DataRow rec = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(m_CustomerID);
            // The same CheckURL result is stored in the customer row and shown in linkLabel4, so
            // the record and the label always match.
            rec["WebPage"] = GlobalFunctions.CheckURL(textBox_WebPage.Text);
            linkLabel4.Text = GlobalFunctions.CheckURL(textBox_WebPage.Text);
        }

        private void button10_Click(object sender, System.EventArgs e)
        {
            DataRow rec = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(m_CustomerID);
            rec["Description"] = textBox_Description.Text;
            label_Description.Text = textBox_Description.Text;
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
            ContactEdit();
        }

    }
}
