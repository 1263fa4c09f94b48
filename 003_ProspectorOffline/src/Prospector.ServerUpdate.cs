/*
 * Uploads local changes to the server and merges server data back into the local dataset during a
 * sync. UpdateServer first empties the "Changes" and "Deletes2" log tables. It then collects each
 * table's pending changes and has the UpdateLog helpers record deleted rows in "Deletes2". The
 * collected rows, the logs and the parameter row go out as a compressed DiffGram plus a compressed
 * schema. The server's reply supplies new IDs, which are written into the entry-ID and web-sync
 * mapping tables. MergeProspectorDataSet handles the download side: each received table either
 * replaces its local copy or is merged into it, then deletions are applied and relations rebuilt.
 */
namespace ProspectorOffline
{
    using System.ComponentModel;
    using System;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Xml.Serialization;
    using ProspectorOffline.localhost;
    using ProspectorCommon;
    using System.Collections.Generic;

    public partial class Prospector : System.Windows.Forms.Form
    {
        /// <summary>
        /// Logs each deleted Workflow Executions row to "Deletes2" so the server learns of the
        /// deletion. The values come from the Original version because a deleted row's current
        /// values cannot be read. Rows in other states are ignored.
        /// </summary>
        private void UpdateLogWorkflowExecutions(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    DataRow logRow = m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
                    logRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
                    logRow["ID"] = row["ID", DataRowVersion.Original];
                    // Tags the log row with the source table, so the Deletes2 rows of several
                    // tables can share one log.
                    logRow["Table ID"] = TableID.Workflow_Executions;
                    logRow["User"] = GetUserName();
                    logRow["Account"] = "";
                    m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(logRow);
                }
            }
        }

        /// <summary>
        /// Same deletion logging as UpdateLogWorkflowExecutions, tagged with the Workflow Execution
        /// Steps table ID.
        /// </summary>
        private void UpdateLogWorkflowExecutionSteps(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    DataRow logRow = m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
                    logRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
                    logRow["ID"] = row["ID", DataRowVersion.Original];
                    logRow["Table ID"] = TableID.Workflow_Execution_Steps;
                    logRow["User"] = GetUserName();
                    logRow["Account"] = "";
                    m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(logRow);
                }
            }
        }

        /// <summary>
        /// Same deletion logging, tagged with the Categories table ID.
        /// </summary>
        private void UpdateLogCategories(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    DataRow logRow = m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
                    logRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
                    logRow["ID"] = row["ID", DataRowVersion.Original];
                    logRow["Table ID"] = TableID.Categories;
                    logRow["User"] = GetUserName();
                    logRow["Account"] = "";
                    m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(logRow);
                }
            }
        }

        /// <summary>
        /// Same deletion logging, tagged with the Folders table ID.
        /// </summary>
        private void UpdateLogFolders(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    DataRow logRow = m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
                    logRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
                    logRow["ID"] = row["ID", DataRowVersion.Original];
                    logRow["Table ID"] = TableID.Folders;
                    logRow["User"] = GetUserName();
                    logRow["Account"] = "";
                    m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(logRow);
                }
            }
        }

        /// <summary>
        /// Turns an ArrayList into an XML string with XmlSerializer. An empty list still produces
        /// an XML document, just with no items in it.
        /// </summary>
        private string SerializeArrayList(ArrayList a)
        {
            XmlSerializer x = new XmlSerializer(typeof(ArrayList));
            TextWriter w = new StringWriter();

            x.Serialize(w, a);
            // Closing the writer does not discard a StringWriter's buffer, so ToString still
            // returns the full XML afterwards.
            w.Close();
            return w.ToString();
        }

        /// <summary>
        /// Builds the serialized list of People IDs for newly added customer contacts filed in a
        /// web-mail folder. A null table, no added rows or no web-mail folders all give an empty
        /// serialized list.
        /// </summary>
        private string GetWebMailContactAdds(DataTable customerContactChanges)
        {
            ArrayList peopleContacts = new ArrayList();
            DataTable newCustomerContactChanges = null;
            if (customerContactChanges != null)
                newCustomerContactChanges = customerContactChanges.GetChanges(DataRowState.Added);
            if (newCustomerContactChanges != null)
            {
                ArrayList webMailFolderIDs = GlobalFunctions.GetWebMailFolderIDs(0, m_dataSetHolder);
                if (webMailFolderIDs.Count > 0)
                {
                    foreach (DataRow row in newCustomerContactChanges.Rows)
                    {
                        // Contacts with no folder are skipped before the cast, since casting
                        // DBNull to long would throw.
                        if (!row.IsNull("Folders ID") && webMailFolderIDs.Contains((long)row["Folders ID"]))
                        {
                            peopleContacts.Add((long)row["People ID"]);
                        }
                    }
                }
            }
            return SerializeArrayList(peopleContacts);
        }

        /// <summary>
        /// Adds a one-row "InParameters" table to the upload set, carrying the UTC offset, the
        /// web-mail contact adds and the sync ID.
        /// </summary>
        private void GetInParameters(DataSet updateDataSet, long UTCOffsetMinutes, DataTable customerContactChanges, long SyncID)
        {
            DataTable InParameters = new DataTable("InParameters");
            InParameters.Columns.Add(new DataColumn("UTCOffsetMinutes", typeof(long)));
            InParameters.Columns.Add(new DataColumn("WebMailContactAdds", typeof(string)));
            InParameters.Columns.Add(new DataColumn("SyncID", typeof(long)));
            DataRow row = InParameters.NewRow();
            row["UTCOffsetMinutes"] = UTCOffsetMinutes;
            row["WebMailContactAdds"] = GetWebMailContactAdds(customerContactChanges);
            row["SyncID"] = SyncID;
            InParameters.Rows.Add(row);
            // Accepting changes marks the parameter row Unchanged before it is merged into the
            // DiffGram.
            InParameters.AcceptChanges();
            updateDataSet.Merge(InParameters);
        }

        /// <summary>
        /// Collects local changes and uploads them in a single web-service call. Returns true when
        /// there was nothing to send or the upload and follow-up steps succeed. Returns false after
        /// showing a message when the credentials are rejected, the user is inactive, the license
        /// has expired, the server reports an error or an exception is thrown. Server messages are
        /// appended to Messages.
        /// </summary>
        private bool UpdateServer(string UserName, string Password, bool SyncAttachments, long SyncID, ref string Messages)
        {
            // Empties both log tables up front so that the only rows they hold when read near the
            // end of this method are the ones added during this call.
            if (m_dataSetHolder.dataSetProspector.Tables["Changes"] != null)
            {
                m_dataSetHolder.dataSetProspector.Tables["Changes"].Clear();
                m_dataSetHolder.dataSetProspector.Tables["Changes"].AcceptChanges();
            }
            if (m_dataSetHolder.dataSetProspector.Tables["Deletes2"] != null)
            {
                m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Clear();
                m_dataSetHolder.dataSetProspector.Tables["Deletes2"].AcceptChanges();
            }

            DataSet updateDataSet = new DataSet();
            bool haveChanges = false;

            // GetChanges returns a copy of the added, modified and deleted rows, or null when the
            // table has none. Each table below follows the same pattern: merge the copy, log its
            // deletions, and note that there is something to send.
            DataTable ordersChanges = m_dataSetHolder.dataSetProspector.Tables["Orders"].GetChanges();
            if (ordersChanges != null)
            {
                updateDataSet.Merge(ordersChanges);
                UpdateLogOrders(ordersChanges);
                haveChanges = true;
            }

            DataTable casesChanges = m_dataSetHolder.dataSetProspector.Tables["Cases"].GetChanges();
            if (casesChanges != null)
            {
                updateDataSet.Merge(casesChanges);
                UpdateLogCases(casesChanges);
                haveChanges = true;
            }

            DataTable orderItemsChanges = m_dataSetHolder.dataSetProspector.Tables["Order Items"].GetChanges();
            if (orderItemsChanges != null)
            {
                updateDataSet.Merge(orderItemsChanges);
                UpdateLogOrderItems(orderItemsChanges);
                haveChanges = true;
            }

            DataTable interactionsChanges = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].GetChanges();
            if (interactionsChanges != null)
            {
                updateDataSet.Merge(interactionsChanges);
                UpdateLogInteractions(interactionsChanges);
                haveChanges = true;
            }

            DataTable tasksChanges = m_dataSetHolder.dataSetProspector.Tables["Tasks"].GetChanges();
            if (tasksChanges != null)
            {
                updateDataSet.Merge(tasksChanges);
                UpdateLogTasks(tasksChanges);
                haveChanges = true;
            }

            DataTable calendarChanges = m_dataSetHolder.dataSetProspector.Tables["Calendar"].GetChanges();
            if (calendarChanges != null)
            {
                updateDataSet.Merge(calendarChanges);
                UpdateLogCalendar(calendarChanges);
                haveChanges = true;
            }

            DataTable prospectStepDaysChanges = m_dataSetHolder.dataSetProspector.Tables["Prospect Step Days"].GetChanges();
            if (prospectStepDaysChanges != null)
            {
                updateDataSet.Merge(prospectStepDaysChanges);
                UpdateLogProspectStepDays(prospectStepDaysChanges);
                haveChanges = true;
            }

            DataTable customFieldsChanges = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].GetChanges();
            if (customFieldsChanges != null)
            {
                updateDataSet.Merge(customFieldsChanges);
                UpdateLogCustomFields(customFieldsChanges);
                haveChanges = true;
            }

            DataTable customFieldTypesChanges = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].GetChanges();
            if (customFieldTypesChanges != null)
            {
                updateDataSet.Merge(customFieldTypesChanges);
                // Tables without their own logging helper go through UpdateLogGeneric, which is
                // given the table ID explicitly.
                UpdateLogGeneric(customFieldTypesChanges, TableID.Custom_Field_Types);
                haveChanges = true;
            }

            DataTable customFieldOptionsChanges = m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].GetChanges();
            if (customFieldOptionsChanges != null)
            {
                updateDataSet.Merge(customFieldOptionsChanges);
                UpdateLogGeneric(customFieldOptionsChanges, TableID.Custom_Field_Options);
                haveChanges = true;
            }
            DataTable attachmentCatChanges = m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].GetChanges();
            if (attachmentCatChanges != null)
            {
                updateDataSet.Merge(attachmentCatChanges);
                UpdateLogGeneric(attachmentCatChanges, TableID.Attachment_Cat);
                haveChanges = true;
            }

            DataTable prospectConvCatChanges = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversation Categories"].GetChanges();
            if (prospectConvCatChanges != null)
            {
                updateDataSet.Merge(prospectConvCatChanges);
                UpdateLogGeneric(prospectConvCatChanges, TableID.Prospect_Conversation_Cats);
                haveChanges = true;
            }

            // Declared outside the block so the same change set can later be passed to
            // MakeAttachmentChangesToServer once the upload succeeds.
            DataTable attachmentsChanges = null;
            if (SyncAttachments)
            {
                attachmentsChanges = m_dataSetHolder.dataSetProspector.Tables["Attachments"].GetChanges();
                if (attachmentsChanges != null)
                {
                    updateDataSet.Merge(attachmentsChanges);
                    UpdateLogAttachments(attachmentsChanges);
                    haveChanges = true;
                }
            }

            DataTable customersChanges = m_dataSetHolder.dataSetProspector.Tables["Customers"].GetChanges();
            if (customersChanges != null)
            {
                updateDataSet.Merge(customersChanges);
                UpdateLogCustomers(customersChanges);
                haveChanges = true;
            }

            DataTable customerLocationsChanges = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].GetChanges();
            if (customerLocationsChanges != null)
            {
                updateDataSet.Merge(customerLocationsChanges);
                UpdateLogCustomerLocations(customerLocationsChanges);
                haveChanges = true;
            }

            DataTable customerContactsChanges = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].GetChanges();
            if (customerContactsChanges != null)
            {
                updateDataSet.Merge(customerContactsChanges);
                UpdateLogCustomerContacts(customerContactsChanges);
                haveChanges = true;
            }

            DataTable peopleChanges = m_dataSetHolder.dataSetProspector.Tables["People"].GetChanges();
            if (peopleChanges != null)
            {
                updateDataSet.Merge(peopleChanges);
                UpdateLogPeople(peopleChanges);
                haveChanges = true;
            }

            DataTable locationsChanges = m_dataSetHolder.dataSetProspector.Tables["Locations"].GetChanges();
            if (locationsChanges != null)
            {
                updateDataSet.Merge(locationsChanges);
                UpdateLogLocations(locationsChanges);
                haveChanges = true;
            }

            DataTable productsChanges = m_dataSetHolder.dataSetProspector.Tables["Products"].GetChanges();
            if (productsChanges != null)
            {
                updateDataSet.Merge(productsChanges);
                UpdateLogProducts(productsChanges);
                haveChanges = true;
            }

            DataTable productAttributesChanges = m_dataSetHolder.dataSetProspector.Tables["Product Attributes"].GetChanges();
            if (productAttributesChanges != null)
            {
                updateDataSet.Merge(productAttributesChanges);
                UpdateLogProductAttributes(productAttributesChanges);
                haveChanges = true;
            }

            DataTable workFlowExecutionsChanges = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].GetChanges();
            if (workFlowExecutionsChanges != null)
            {
                updateDataSet.Merge(workFlowExecutionsChanges);
                UpdateLogWorkflowExecutions(workFlowExecutionsChanges);
                haveChanges = true;
            }

            DataTable workFlowExecutionStepsChanges = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].GetChanges();
            if (workFlowExecutionStepsChanges != null)
            {
                updateDataSet.Merge(workFlowExecutionStepsChanges);
                UpdateLogWorkflowExecutionSteps(workFlowExecutionStepsChanges);
                haveChanges = true;
            }

            DataTable categoriesChanges = m_dataSetHolder.dataSetProspector.Tables["Categories"].GetChanges();
            if (categoriesChanges != null)
            {
                updateDataSet.Merge(categoriesChanges);
                UpdateLogCategories(categoriesChanges);
                haveChanges = true;
            }

            DataTable foldersChanges = m_dataSetHolder.dataSetProspector.Tables["Folders"].GetChanges();
            if (foldersChanges != null)
            {
                updateDataSet.Merge(foldersChanges);
                UpdateLogFolders(foldersChanges);
                haveChanges = true;
            }

            // Reads "Changes" after all the logging calls so it includes rows added to it during
            // this call. It is then emptied locally once copied.
            DataTable miscChanges = m_dataSetHolder.dataSetProspector.Tables["Changes"].GetChanges();
            if (miscChanges != null)
            {
                updateDataSet.Merge(miscChanges);
                m_dataSetHolder.dataSetProspector.Tables["Changes"].Clear();
                m_dataSetHolder.dataSetProspector.Tables["Changes"].AcceptChanges();
                haveChanges = true;
            }


            // "Deletes2" is read last because every UpdateLog call above adds to it. Its rows are
            // copied into the upload set and then removed from the local table.
            DataTable deletesChanges = m_dataSetHolder.dataSetProspector.Tables["Deletes2"].GetChanges();
            if (deletesChanges != null)
            {
                updateDataSet.Merge(deletesChanges);
                m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Clear();
                m_dataSetHolder.dataSetProspector.Tables["Deletes2"].AcceptChanges();
                haveChanges = true;
            }
            

            // With no changes at all, the server is not contacted and the sync counts as
            // successful.
            if (!haveChanges)
            {
                return true;
            }

            // always send vendor info
            updateDataSet.Merge(m_dataSetHolder.dataSetProspector.Tables["Vendors"]);
            updateDataSet.Merge(m_dataSetHolder.dataSetProspector.Tables["Distributors"]);

            // Passes the Customer Contacts change set, which may be null, so the server also
            // receives the newly added web-mail contacts.
            GetInParameters(updateDataSet, GlobalFunctions.GetUTCOffsetMinutes(), customerContactsChanges, SyncID);

            byte[] Data = null;
            StringWriter dataStringWriter = new StringWriter();
            // A DiffGram keeps each row's state and its original values, which lets the receiver
            // tell inserts, updates and deletions apart.
            updateDataSet.WriteXml(dataStringWriter, XmlWriteMode.DiffGram);
            Data = Zip.CompressStringToBuffer(dataStringWriter.ToString());
            StringWriter schemaStringWriter = new StringWriter();
            // The schema is sent separately because a DiffGram does not carry one.
            updateDataSet.WriteXmlSchema(schemaStringWriter);
            byte[] Schema = Zip.CompressStringToBuffer(schemaStringWriter.ToString());
            try
            {
                string Error;

                ProspectorOffline.localhost.Service1Wse localhost;
                // The -1 argument is passed through to GetWebServiceMTOM as is.
                localhost = GetWebServiceMTOM(-1, m_dataSetHolder);
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                bool Valid;
                bool NotExpired;
                bool TrialExpired;
                long newSyncID;
                byte[] outData;
                string Message2;

                localhost.UpdateData(
                    UserName,
                    Password,
                    Data,
                    Schema,
                    out newSyncID,
                    out NotExpired,
                    out Valid,
                    out TrialExpired,
                    out outData,
                    out Error,
                    out Message2);

                this.Cursor = System.Windows.Forms.Cursors.Default;

                Messages += Message2;

                // Results are checked in this order: credentials, active user, license, then the
                // error text. The first failure stops processing, before any server data is
                // applied locally.
                if (!Valid)
                {
                    Translation.Alert("The user name or password is incorrect.  Cannot access the server.",m_dataSetHolder);
                    return false;
                }
                if (!NotExpired)
                {
                    Translation.Alert("Your user name is no longer active.  Please contact your administrator.", m_dataSetHolder);
                    return false;
                }
                if (TrialExpired)
                {
                    Translation.Alert("Your license has expired.  Please contact Jaltelin Technology for more information.", m_dataSetHolder);
                    return false;
                }

                if (Error != "")
                {
                    MessageBox.Show(
                        Translation.Translate("There were errors uploading data.  Please contact Jaltelin Technology.", m_dataSetHolder)
                        + "\n\n" + Error,
                        Translation.Translate("Alert", m_dataSetHolder));
                    return false;
                }

                // The reply is a compressed XML document with its schema inline, so ReadSchema
                // builds the mapping tables and their keys from it.
                string SchemaEntryID = Zip.DecompressBufferToString(outData);
                StringReader SchemaEntryIDReader = new StringReader(SchemaEntryID);
                DataSet outDataSet = new DataSet();
                outDataSet.ReadXml(SchemaEntryIDReader, XmlReadMode.ReadSchema);

                // The existing AttachmentServerSpace table is removed first so the merge replaces
                // it instead of combining old and new rows.
                if (m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"] != null)
                {
                    m_dataSetHolder.dataSetProspector.Tables.Remove(m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"]);
                }

                m_dataSetHolder.dataSetProspector.Merge(outDataSet.Tables["AttachmentServerSpace"]);
                SetPrimaryKey(m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"], "Licenses ID");
                
                UpdateEntryIDMappings(outDataSet);

                // Find needs FolderMapping to have a primary key, which comes from the schema in
                // the reply. If the default contact folder got a new ID on the server, the stored
                // setting is updated to it.
                DataRow defaultContactFolder = outDataSet.Tables["FolderMapping"].Rows.Find(m_dataSetHolder.settings.DefaultContactFolderID);
                if (defaultContactFolder != null)
                {
                    m_dataSetHolder.settings.DefaultContactFolderID = (long)defaultContactFolder["NewID"];
                    m_dataSetHolder.settings.AcceptChanges();
                }

                // Pushes attachment changes only after the main upload succeeded. The change set
                // is the one gathered above, which is null when there were no attachment changes.
                if (SyncAttachments)
                {
                    MakeAttachmentChangesToServer(attachmentsChanges);
                }

                ProcessWorkflows(UserName, Password);

                return true;
            }
            catch (Exception ex)
            {
                // The cursor is reset here because the exception may have skipped the reset after
                // UpdateData.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(Translation.Translate("There were errors uploading data.  Please contact Jaltelin Technology.", m_dataSetHolder) + "\n\n" + ex.ToString(), Translation.Translate("Alert", m_dataSetHolder));
                return false;
            }
        }

        /// <summary>
        /// Replaces the old IDs in one column with server-assigned IDs using a mapping table keyed
        /// by old ID, with the new value in "NewID". For example, a row with 17 in the column and a
        /// mapping row 17 → 4203 ends up holding 4203. IDs with no mapping row stay as they are,
        /// and a table without the column is left alone.
        /// </summary>
        private void ApplyIDChangesToDataTable(DataTable dt, string ColumnName, DataTable mappingTable)
        {
            if (dt.Columns[ColumnName] == null)
            {
                return;
            }

            // The column may be read-only, such as a key or auto-increment column, and would
            // reject the assignment.
            dt.Columns[ColumnName].ReadOnly = false;

            // BeginLoadData turns off notifications, index maintenance and constraints while many
            // key values change, so intermediate duplicates do not throw.
            dt.BeginLoadData();

            foreach (DataRow dr1 in dt.Rows)
            {
                // Deleted rows are skipped because their current values cannot be read, and null
                // IDs have nothing to map.
                if (dr1.RowState != DataRowState.Deleted && !dr1.IsNull(ColumnName))
                {
                    long ID = (long)dr1[ColumnName];

                    // Rows.Find looks up by the mapping table's primary key, so the mapping table
                    // must have one.
                    DataRow mappingRow = mappingTable.Rows.Find(ID);
                    if (mappingRow != null)
                    {
                        dr1[ColumnName] = mappingRow["NewID"];
                    }
                }
            }
            dt.EndLoadData();
        }


        /// <summary>
        /// Applies the server's ID mappings to the local entry-ID tables and to both directions of
        /// the web-sync mapping. Contacts, calendar items, tasks and folders each use their own
        /// mapping table, and the web-sync tables reuse the contact mapping.
        /// </summary>
        private void UpdateEntryIDMappings(DataSet outDataSet)
        {
            // Contacts
            ApplyIDChangesToDataTable(m_dataSetHolder.dataSetEntryID.Tables["Contacts"], "ID", outDataSet.Tables["ContactMapping"]);
            ApplyIDChangesToDataTable(m_dataSetHolder.dataSetEntryID.Tables["Calendar"], "ID", outDataSet.Tables["CalendarMapping"]);
            ApplyIDChangesToDataTable(m_dataSetHolder.dataSetEntryID.Tables["Tasks"], "ID", outDataSet.Tables["TaskMapping"]);
            ApplyIDChangesToDataTable(m_dataSetHolder.dataSetEntryID.Tables["Folders"], "ID", outDataSet.Tables["FolderMapping"]);

            ApplyIDChangesToDataTable(m_dataSetHolder.webSyncMappingDataSet.Web2ProspectorMap, "ProspectorID", outDataSet.Tables["ContactMapping"]);
            ApplyIDChangesToDataTable(m_dataSetHolder.webSyncMappingDataSet.Prospector2WebMap, "ProspectorID", outDataSet.Tables["ContactMapping"]);
        }

        /// <summary>
        /// Deletes rows from dt that the server reported as deleted. It uses the entries in
        /// deleteTable whose "Table ID" matches TableIDValue and looks rows up by dt's primary key.
        /// IDs not present locally are ignored. The deletions stay pending until the caller accepts
        /// changes.
        /// </summary>
        private void ProcessDeletes(DataTable deleteTable, DataTable dt, TableID TableIDValue)
        {
            foreach (System.Data.DataRow row in deleteTable.Rows)
            {
                if ((TableID)row["Table ID"] == TableIDValue)
                {
                    long ID = (long)row["ID"];
                    DataRow deleteRow = dt.Rows.Find(ID);
                    if (deleteRow != null)
                    {
                        deleteRow.Delete();
                    }
                }
            }
        }
        
        /// <summary>
        /// Maps a dataset table name to the TableID used in delete records. Some names differ from
        /// their IDs, for example "Prospect Step Days" maps to Prospect_Cycle_Items and "Sync" to
        /// Sync_Credits. Unknown names return TableID.Blank.
        /// </summary>
        private TableID GetTableID(string TableName)
        {
            switch (TableName)
            {
                case "Accounts":
                    return TableID.Accounts;

                case "Attachment Categories":
                    return TableID.Attachment_Cat;
                case "Attachments":
                    return TableID.Attachments;
                case "Attribute Types":
                    return TableID.Attribute_Types;
                case "Attributes":
                    return TableID.Attributes;
                case "Calendar":
                    return TableID.Calendar;
                case "Custom Reports":
                    return TableID.Custom_Reports;
                case "Customer Contacts":
                    return TableID.Customer_Contacts;
                case "Customer Locations":
                    return TableID.Customer_Locations;
                case "Customers":
                    return TableID.Customers;
                case "Deletes":
                    return TableID.Deletes;
                case "License Profiles":
                    return TableID.License_Profiles;
                case "Licenses":
                    return TableID.Licenses;
                case "Locations":
                    return TableID.Locations;
                case "Messages":
                    return TableID.Messages;
                case "Order Items":
                    return TableID.Order_Items;
                case "Orders":
                    return TableID.Orders;
                case "Partners":
                    return TableID.Partners;
                case "People":
                    return TableID.People;
                case "Product Attributes":
                    return TableID.Product_Attributes;
                case "Product Categories":
                    return TableID.Product_Cat;
                case "Product Types":
                    return TableID.Product_Types;
                case "Products":
                    return TableID.Products;
                case "Prospect Associates":
                    return TableID.Prospect_Associates;
                case "Prospect Conversations":
                    return TableID.Prospect_Conversations;
                case "Prospect Source":
                    return TableID.Prospect_Source;
                case "Prospect Step Days":
                    return TableID.Prospect_Cycle_Items;
                case "Reasons":
                    return TableID.Reasons;
                case "Report Security":
                    return TableID.Report_Security;
                case "Sales Cycle Items":
                    return TableID.Sales_Cycle_Items;
                case "Sales Cycle Types":
                    return TableID.Sales_Cycle_Types;
                case "Sales Location Groups":
                    return TableID.SLG;
                case "Sales Locations":
                    return TableID.Sales_Locations;
                case "SLG Items":
                    return TableID.SLG_Items;
                case "SLG Subgroups":
                    return TableID.SLG_Sub_Groups;
                case "Sync":
                    return TableID.Sync_Credits;
                case "Time Zones":
                    return TableID.TimeZones;
                case "Users":
                    return TableID.Users;

                case "Tasks":
                    return TableID.Tasks;
                case "License Links":
                    return TableID.License_Links;
                case "Product Prices":
                    return TableID.Product_Prices;
                case "Emails":
                    return TableID.Emails;
                case "Cases":
                    return TableID.Cases;
                case "Custom Field Types":
                    return TableID.Custom_Field_Types;
                case "Custom Field Options":
                    return TableID.Custom_Field_Options;
                case "Custom Field Data":
                    return TableID.Custom_Field_Data;
                case "Case Reasons":
                    return TableID.Case_Reasons;
                case "Case Cycle Types":
                    return TableID.Case_Cycle_Types;
                case "Case Cycle Items":
                    return TableID.Case_Cycle_Items;
                case "Prospect Conversation Categories":
                    return TableID.Prospect_Conversation_Cats;
                case "Workflows":
                    return TableID.Workflows;
                case "Workflow Steps":
                    return TableID.Workflow_Steps;
                case "Workflow Executions":
                    return TableID.Workflow_Executions;
                case "Workflow Execution Steps":
                    return TableID.Workflow_Execution_Steps;
                case "Custom Emails":
                    return TableID.Custom_Emails;
                case "Product Configurations":
                    return TableID.Product_Configurations;
                case "Product Configuration Items":
                    return TableID.Product_Configuration_Items;
                case "Quick Links":
                    return TableID.Quick_Links;
                case "Translation Items":
                    return TableID.Translation_Items;
                case "Customer Groups":
                    return TableID.Customer_Groups;
                case "Customer Subgroups":
                    return TableID.Customer_Subgroups;

                case "Categories":
                    return TableID.Categories;
                case "Folders":
                    return TableID.Folders;
                default:
                    return TableID.Blank;
            }
        }

        /// <summary>
        /// Relations must be dropped before the merge because a table that takes part in a relation
        /// cannot be removed from a DataSet.
        /// </summary>
        private void ClearDataRelations()
        {
            m_dataSetHolder.dataSetProspector.Relations.Clear();
        }

        /// <summary>
        /// Rebuilds the folder-to-contact relation and the user-to-calendar and user-to-task
        /// relations. Passing false creates no foreign-key constraints, so child rows whose parent
        /// is missing are still allowed.
        /// </summary>
        private void InitDataRelations()
        {
            // relationships

            DataRelation relFolderCon =
                new DataRelation("relFolCon",
                    m_dataSetHolder.dataSetProspector.Tables["Folders"].Columns["ID"],
                    m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Columns["Folders ID"],
                    false);
            m_dataSetHolder.dataSetProspector.Relations.Add(relFolderCon);


            // child relations
            DataRelation relUsersCalendar =
                new DataRelation("relUsersCalendar",
                    m_dataSetHolder.dataSetProspector.Tables["Users"].Columns["ID"],
                    m_dataSetHolder.dataSetProspector.Tables["Calendar"].Columns["Users ID"],
                    false);
            m_dataSetHolder.dataSetProspector.Relations.Add(relUsersCalendar);

            DataRelation relUsersTasks =
                new DataRelation("relUsersTasks",
                    m_dataSetHolder.dataSetProspector.Tables["Users"].Columns["ID"],
                    m_dataSetHolder.dataSetProspector.Tables["Tasks"].Columns["Users ID"],
                    false);
            m_dataSetHolder.dataSetProspector.Relations.Add(relUsersTasks);
        }

        /// <summary>
        /// Sets the seed for every auto-increment column: 100000 for Orders and Cases, 1 for every
        /// other table. Columns without auto-increment are left as they are.
        /// </summary>
        private void SetAutoIncrementSeed(DataTable dt)
        {
            foreach (DataColumn col in dt.Columns)
            {
                if (col.AutoIncrement)
                {
                    switch (dt.TableName)
                    {
                        case "Orders":
                        case "Cases":
                            col.AutoIncrementSeed = 100000;
                            break;

                        default:
                            col.AutoIncrementSeed = 1;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Tries to make the named column the table's primary key. If that throws, for example
        /// because values repeat, DupeHandler removes the repeats and sets the key again.
        /// </summary>
        private void SetPrimaryKey(DataTable dt, string PrimaryKey)
        {
            try
            {
                dt.PrimaryKey = new DataColumn[] { dt.Columns[PrimaryKey] };
            }
            catch
            {
                DupeHandler(ref dt, PrimaryKey);
            }

        }

        /// <summary>
        /// Keeps the first row for each key value and removes the later rows that repeat it, then
        /// sets the primary key. For example, with key values 5, 7, 5 the third row is removed. A
        /// temporary table keyed on a column of the same type tracks which values have been seen.
        /// </summary>
        private void DupeHandler(ref DataTable dt, string PrimaryKey)
        {
            Type t = dt.Columns[PrimaryKey].DataType;
            DataTable dtTemp = new DataTable();
            dtTemp.Columns.Add("ID", t);

            dtTemp.PrimaryKey = new DataColumn[] { dtTemp.Columns["ID"] };
            ArrayList DupeRows = new ArrayList();

            // Deleted rows are skipped, since their current key cannot be read and they would not
            // conflict with the new key anyway.
            foreach (DataRow dr1 in dt.Rows)
            {
                if (dr1.RowState != DataRowState.Deleted)
                {
                    if (dtTemp.Rows.Find(dr1[PrimaryKey]) != null)
                    {
                        DupeRows.Add(dr1);
                    }
                    else
                    {
                        dtTemp.Rows.Add(new object[] { dr1[PrimaryKey] });
                    }
                }
            }

            // delete dupe rows
            for (int i = DupeRows.Count - 1; i >= 0; i = i - 1)
            {
                DataRow dr = (DataRow)DupeRows[i];
                // Delete followed by AcceptChanges takes the row out of the table completely, so
                // it does not remain as a pending deletion. The list goes in reverse, and the rows
                // being removed are not the ones being iterated.
                dr.Delete();
                dr.AcceptChanges();
            }
            dt.PrimaryKey = new DataColumn[] { dt.Columns[PrimaryKey] };
        }

        /// <summary>
        /// Brings each table received from the server into the local dataset. Tables marked as
        /// always received are replaced outright. The rest are merged in with their deletions
        /// applied. Relations are cleared first and rebuilt at the end, and the translation lookup
        /// is recopied from the result.
        /// </summary>
        private void MergeProspectorDataSet(DataSet ds,
            bool ReceivedAll,
            bool ReceivedAllAttachments,
            bool ReceivedAllTranslations,
            long TimeZoneOffsetMinutes, bool syncAttachments)
        {
            ClearDataRelations();
            // The server's delete list drives ProcessDeletes for every table that is merged in.
            DataTable deletes = ds.Tables["Deletes"];

            foreach (DataTable dt in ds.Tables)
            {
                string TableName = dt.TableName;
                // Each table defaults to a full refresh only when the whole dataset was received.
                // The switch below overrides this per table.
                bool AlwaysReceive = ReceivedAll;
                string PrimaryKey = "ID";

                switch (TableName)
                {
                    case "Customer Contacts":
                        PrimaryKey = "People ID";
                        break;
                    case "AttachmentServerSpace":
                        PrimaryKey = "Licenses ID";
                        AlwaysReceive = true;
                        break;
                    case "Translation Items":
                        AlwaysReceive = ReceivedAllTranslations;
                        break;
                    case "CustomerGroups":
                    case "Distributors":
                    case "Vendors":
                        AlwaysReceive = true;
                        break;
                    case "Attachments":
                        // Without attachment sync, the local attachments are kept. If there is no
                        // local table yet, an empty one with the received schema and key is
                        // created.
                        if (!syncAttachments)
                        {
                            if (dataSetProspector.Tables[TableName] != null)
                            {
                                continue;
                            }
                            dataSetProspector.Merge(dt);
                            dataSetProspector.Tables[TableName].Clear();
                            SetPrimaryKey(dataSetProspector.Tables[TableName], PrimaryKey);
                            SetAutoIncrementSeed(dataSetProspector.Tables[TableName]);
                            dataSetProspector.Tables[TableName].AcceptChanges();
                            continue;
                        }
                        AlwaysReceive = ReceivedAllAttachments;
                        break;
                    case "Deletes2":
                    case "Changes":
                        // The local logs are replaced by empty tables with the received schema, so
                        // the next upload starts with no pending log rows.
                        if (dataSetProspector.Tables[TableName] != null)
                        {
                            dataSetProspector.Tables.Remove(dataSetProspector.Tables[TableName]);
                        }
                        dataSetProspector.Merge(dt);
                        dataSetProspector.Tables[TableName].Clear();
                        SetAutoIncrementSeed(dataSetProspector.Tables[TableName]);
                        dataSetProspector.Tables[TableName].AcceptChanges();
                        continue;

                    case "Custom":
                    case "Deletes":
                    case "OutParameters":
                        // These tables are only read by this method or not used here, so they are
                        // not stored locally.
                        continue;// do nothing with these tables
                }

                

                // Full refresh: the local table is dropped and rebuilt from the received one, then
                // its key, time offset and auto-increment seed are set and its changes accepted.
                if (AlwaysReceive)
                {
                    // full refresh
                    if (dataSetProspector.Tables[TableName] != null)
                    {
                        dataSetProspector.Tables.Remove(dataSetProspector.Tables[TableName]);
                    }

                    dataSetProspector.Merge(dt);
                    if (PrimaryKey != "")
                    {
                        SetPrimaryKey(dataSetProspector.Tables[TableName], PrimaryKey);
                    }
                    AdjustTimeOffset(dataSetProspector.Tables[TableName], TimeZoneOffsetMinutes);
                    SetAutoIncrementSeed(dataSetProspector.Tables[TableName]);
                    dataSetProspector.Tables[TableName].AcceptChanges();
                }
                else
                {
                    // partial refresh, merge in the changes we got from the server

                    dataSetProspector.Tables[TableName].BeginLoadData();
                    // Pending local edits are discarded before the merge, so the server's rows
                    // take precedence over them.
                    dataSetProspector.Tables[TableName].RejectChanges();

                    if (PrimaryKey != "")
                    {
                        // Setting the key on the incoming table also removes duplicate rows from
                        // it through DupeHandler before the merge.
                        SetPrimaryKey(dt, PrimaryKey);
                    }

                    // Only the incoming rows are shifted, so rows already stored locally are not
                    // adjusted a second time.
                    AdjustTimeOffset(dt, TimeZoneOffsetMinutes);
                    dataSetProspector.Tables[TableName].Merge(dt);

                    ProcessDeletes(deletes, dataSetProspector.Tables[TableName], GetTableID(TableName));
                    // Accepting changes makes the merged values and ProcessDeletes' deletions
                    // final, so nothing merged here shows up as a local change in the next upload.
                    dataSetProspector.Tables[TableName].AcceptChanges();

                    dataSetProspector.Tables[TableName].EndLoadData();
                }

            }
            InitDataRelations();

            // The translation lookup is a separate copy keyed by "Phrase", so later edits to the
            // dataset table do not reach it.
            m_dataSetHolder.TranslationTable = m_dataSetHolder.dataSetProspector.Tables["Translation Items"].Copy();
            SetPrimaryKey(m_dataSetHolder.TranslationTable, "Phrase");
        }

        /// <summary>
        /// Shifts every DateTime value in the table by the given number of minutes. For example,
        /// 14:00 with an offset of -300 becomes 09:00. Deleted rows and null values are skipped,
        /// and an offset of zero returns at once.
        /// </summary>
        private void AdjustTimeOffset(DataTable dt, long TimeZoneOffsetMinutes)
        {
            if (TimeZoneOffsetMinutes == 0)
            {
                return;
            }

            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.DataType == typeof(DateTime))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if ((dr.RowState != DataRowState.Deleted) && !dr.IsNull(dc.ColumnName) && dr[dc.ColumnName].GetType() == typeof(DateTime))
                            dr[dc.ColumnName] = ((DateTime)dr[dc.ColumnName]).AddMinutes(TimeZoneOffsetMinutes);
                    }
                }
            }
        }

        /// <summary>
        /// Download-side counterpart of the upload GetInParameters: adds a one-row "InParameters"
        /// table saying whether everything, or all attachments, is requested, plus the previous
        /// translation ID and the sync ID.
        /// </summary>
        private void GetInParameters(DataSet inDataSet, bool RequestAll, bool RequestAllAttachments, long OldTranslationID, long SyncID)
        {
            DataTable InParameters = new DataTable("InParameters");
            InParameters.Columns.Add(new DataColumn("RequestAll", typeof(bool)));
            InParameters.Columns.Add(new DataColumn("RequestAllAttachments", typeof(bool)));
            InParameters.Columns.Add(new DataColumn("OldTranslationID", typeof(long)));
            InParameters.Columns.Add(new DataColumn("SyncID", typeof(long)));
            DataRow row = InParameters.NewRow();
            row["RequestAll"] = RequestAll;
            row["RequestAllAttachments"] = RequestAllAttachments;
            row["OldTranslationID"] = OldTranslationID;
            row["SyncID"] = SyncID;
            InParameters.Rows.Add(row);
            InParameters.AcceptChanges();
            inDataSet.Merge(InParameters);
        }

        /// <summary>
        /// After a read error, marks all pending dataset changes as accepted and blanks the stored
        /// Version setting, then writes the local files.
        /// </summary>
        private void ReadError()
        {
            m_dataSetHolder.dataSetProspector.AcceptChanges();
            m_dataSetHolder.settings.Version = "";
            m_dataSetHolder.settings.AcceptChanges();
            WriteXMLFiles();
        }
    }
}
