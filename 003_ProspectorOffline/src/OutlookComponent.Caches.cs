using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Reflection;

using Redemption;
using System.Security;
using System.Security.Policy;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
    #region Class OutlookComponent

    /// <summary>
    /// Offline Filter Class
    /// </summary>
    public partial class OutlookComponent : System.ComponentModel.Component
    {
        #region Tasks
        public void InitTaskCache()
        {
            // assumes that all columns will not be null, because there's no way to modify this prior to sync through the application
            if (ns == null) return;
            try
            {
                SetFeedbackWindowText("Reading Tasks...");
                outlookTasksDS1.Clear();
                // Column order is fixed: 0 description, 1 date, 2 completed flag, 3 and 4 the two
                // entry ID properties; the row handling below indexes these positions directly.
                object[] Cols = new object[] { 
                    0x37001F ,
                    0x37001F ,
                    0x37001F ,
                    0x0FFF0102 ,
                    0x66700102 
                };
                Redemption.RDOFolder todoFolder = (Redemption.RDOFolder)ns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderTasks);
                string flag = string.Empty;
                try
                {
                    flag = AddRdoTstTask(todoFolder);
                }
                catch
                {
                    this.OutlookError(new Exception(m_strDirtyReadTasks));
                }
                // OutlookError may clear ns, so the method stops here rather than reading a
                // namespace that has gone.
                if (ns == null) return;
                Redemption.RDOItems unRestricedItems = todoFolder.Items;
                if (unRestricedItems.Count > 0)
                {
                    //use one complete Task item to get the Common Task properties 
                    Redemption.RDOTaskItem item = (Redemption.RDOTaskItem)todoFolder.Items.GetFirst();
                    // When the store is flagged ansi, the description column is asked for as an
                    // 8-bit string type instead of the Unicode type.
                    if (ansi) Cols[0] = 0x37001E;
                    // Named properties are resolved to IDs at run time from the first task, and
                    // the OR sets the property type in the low word: 0x40 for the date column,
                    // 0x0B for the boolean column.
                    Cols[1] = item.GetIDsFromNames("{00062003-0000-0000-C000-000000000046}", 0x8105) | 0x40;
                    Cols[2] = item.GetIDsFromNames("{00062003-0000-0000-C000-000000000046}", 0x811C) | 0x0B;
                    try
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
                    }
                    catch
                    {
                    }
                    Type ttype = Redemption.ProgIDs.GetTypeFromProgID("Octopus2.MAPITable");
                    Redemption.MAPITable table = (Redemption.MAPITable)Activator.CreateInstance(ttype);
                    ((Redemption._IMAPITable)(table)).Item = unRestricedItems;
                    ((Redemption._IMAPITable)(table)).Columns = Cols;
                    object[] row = (object[])((Redemption._IMAPITable)(table)).GetRow();
                    while (row != null)
                    {
                        try
                        {
                            OutlookTasksDS.OutlookTasksRow otr = outlookTasksDS1.OutlookTasks.NewOutlookTasksRow();
                            // assume EntryIDs are always non-null
                            try
                            {
                                // A 32-bit integer in the last column means the second ID property
                                // came back empty in the table, so the first ID column is used
                                // instead.
                                if (row[4].GetType() == typeof(int))
                                {
                                    byte[] temp;
                                    System.Array entryIDArray = (System.Array)row[3];
                                    ToByteArray(ref entryIDArray, out temp);
                                    otr.EntryID = ToHexString(temp);
                                }
                                else
                                {
                                    byte[] temp;
                                    System.Array entryIDArray = (System.Array)row[4];
                                    ToByteArray(ref entryIDArray, out temp);
                                    otr.EntryID = ToHexString(temp);
                                }
                                this.m_arrLstEntryIDTasks.Add(otr.EntryID);
                            }
                            catch
                            {
                                // Rows without a usable entry ID are skipped; the outer finally
                                // advances the cursor.
                                continue;
                            }
                            try
                            {
                                otr.Date = ((DateTime)row[1]).Date;
                                otr.Completed = (bool)row[2];
                            }
                            catch
                            {
                                // A task missing its date or completion flag is dropped entirely
                                // rather than stored with defaults, though its entry ID was
                                // already added to the task ID list above.
                                continue;
                            }
                            try
                            {
                                if (row[0] is Int32 && (int)row[0] == RedemptionNull)
                                {
                                    otr.Description = "";
                                }
                                else
                                {
                                    otr.Description = (string)row[0];
                                }
                            }
                            catch
                            {
                                otr.Description = "";
                            }
                            outlookTasksDS1.OutlookTasks.AddOutlookTasksRow(otr);
                            SetFeedbackWindowText("Reading Task..." + Environment.NewLine + otr.Description);
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // Every path through the loop body reaches this finally, so the cursor
                            // always advances; GetRow returning null is the only way the loop
                            // ends.
                            row = (object[])((Redemption._IMAPITable)(table)).GetRow();
                        }
                    }
                    try
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(table);
                    }
                    catch
                    {
                    }
                    // An empty flag means the test task could not be added, so the read cannot be
                    // confirmed as complete.
                    if (flag.Trim() == string.Empty)
                    {
                        this.OutlookError(new Exception(m_strDirtyReadTasks));
                    }
                    else
                    {
                        OutlookTasksDS.OutlookTasksRow row2 = null;
                        bool removed = false;
                        // Walks backwards so removing a row does not shift the rows still to be
                        // visited.
                        for (int i = outlookTasksDS1.OutlookTasks.Rows.Count - 1; i >= 0; i--)
                        {
                            row2 = (OutlookTasksDS.OutlookTasksRow)outlookTasksDS1.OutlookTasks.Rows[i];
                            // The test task saved before the read must have come back in the
                            // table; finding it shows the read covered the whole folder, and it is
                            // then deleted from Outlook and from the cache.
                            if (row2.EntryID == flag)
                            {
                                try
                                {
                                    // let's get rid of it
                                    Redemption.RDOMail mail = (Redemption.RDOMail)this.ns.GetMessageFromID(flag, this.m_storeEntryID, System.Reflection.Missing.Value);
                                    mail.Delete(0);
                                    outlookTasksDS1.OutlookTasks.Rows.Remove(row2);
                                    outlookTasksDS1.AcceptChanges();
                                    removed = true;
                                }
                                catch
                                {
                                    removed = false;
                                }
                            }
                        }
                        // The test task was either never read back or could not be deleted, so the
                        // read is reported as dirty.
                        if (!removed)
                        {
                            this.OutlookError(new Exception(m_strDirtyReadCalendar));
                        }
                    }
                }
                else
                {
                    // An empty task folder is reported as dirty, since the test task added above
                    // should have made the count at least one.
                    this.OutlookError(new Exception(m_strDirtyReadTasks));
                }
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(unRestricedItems);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(todoFolder);
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                this.OutlookError(e);
            }
            finally
            {
                // The key is set even after a failure so later lookups by EntryID on this table
                // still work.
                outlookTasksDS1.OutlookTasks.PrimaryKey = new DataColumn[] { this.outlookTasksDS1.OutlookTasks.EntryIDColumn };
                outlookTasksDS1.AcceptChanges();
            }
        }
        /// <summary>
        /// Creates a completed throwaway task with a random body and a two-character subject, saves
        /// it and returns its EntryID so the caller can check it appears in the read.
        /// </summary>
        private string AddRdoTstTask(Redemption.RDOFolder folder)
        {
            Redemption.RDOTaskItem tstTask = (Redemption.RDOTaskItem)folder.Items.Add("IPM.Task");
            string guid = System.Guid.NewGuid().ToString();
            // Remove(2) keeps only the first two characters of the GUID string.
            string subject = guid.Remove(2);
            tstTask.Body = guid;
            tstTask.Categories = JaltelinProspector;
            tstTask.DueDate = DateTime.Today.AddMonths(1);
            tstTask.Subject = subject;
            tstTask.Complete = true;
            tstTask.Save();
            return tstTask.EntryID;
        }
        #endregion
        #region Contacs folders
        /// <summary>
        /// Checks if the folder and their subfolders contain contacts
        /// </summary>
        /// <param name="folder">Main Folder</param>
        /// <returns>true if folder contains contacts or subfolders</returns>
        private bool HasContactSubfolder(Redemption.RDOFolder folder)
        {
            try
            {
                // Folders in the rouge list, and everything under them, are treated as holding no
                // contacts.
                if (this.m_rougeFolderEntryIDs.Contains(folder.EntryID))
                {
                    return false;
                }
                if (folder.DefaultItemType == (int)Redemption.rdoItemType.olContactItem)
                {
                    return true;
                }
                foreach (RDOFolder TestFolder in folder.Folders)
                {
                    try
                    {
                        // Dont want to test folders in the rouge EntryIDs list
                        if (this.m_rougeFolderEntryIDs.Contains(TestFolder.EntryID))
                        {
                            continue;
                        }
                        // Recursion goes depth first and stops at the first contact folder found
                        // anywhere below.
                        if (this.HasContactSubfolder(TestFolder))
                        {
                            try
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(TestFolder);
                            }
                            catch
                            {
                            }
                            return true;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Runs after the inner release on the true path too, so a matched folder
                        // is released twice; the surrounding catch absorbs nothing here because
                        // this finally has no try of its own.
                        try { System.Runtime.InteropServices.Marshal.ReleaseComObject(TestFolder); } catch {}
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// Looks through the prospector contact folder list for the root folder
        ///  i.e. the folder with a null parent.
        /// </summary>
        /// <returns>The ID of the their root folder or 0
        ///  if not found</returns>
        private long FindRootFolderID()
        {
            // Find a rogue that has Null as Parent
            foreach (DataRow folderRow in m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
            {
                // Rows marked deleted are skipped because reading their fields would throw; the
                // first row with a null Parent wins.
                if (folderRow.RowState != DataRowState.Deleted && folderRow.IsNull("Parent"))
                {
                    return (long)folderRow["ID"];
                }
            }
            return 0;
        }
        /// <summary>
        /// Syncs one contact folder over including the entryID ID
        /// </summary>
        /// <param name="folder">RDOFolder we are working on</param>
        /// <param name="ParentID">ParentID to set</param>
        /// <param name="EntryIDList">datatable fo entryIDs</param>
        /// <param name="Root">true if outlook root folder</param>
        /// <param name="allowModify">true if synching from outlook, false if synching to outlook</param>
        /// <returns>ID if the contact folder </returns>
        private long InitFolderOne(Redemption.RDOFolder folder, long ParentID, DataTable EntryIDList, bool Root, bool allowModify)
        {
            // sync over the name, note the absence of the sync field we will
            //  default to true as it should be first in.
            DataRow newRow = this.m_OutlookFolders.NewRow();
            // Every folder visited is recorded in the Outlook folder table, keyed by EntryID, so a
            // folder reached twice in one pass throws on the duplicate key.
            newRow["EntryID"] = folder.EntryID;
            newRow["Name"] = folder.Name;
            this.m_OutlookFolders.Rows.Add(newRow);

            long ret = 0;
            // Find existing entries
            DataRow prospectorContactFolderEntry = EntryIDList.Rows.Find(folder.EntryID);
            // When the EntryID is unknown, matching is tried in order: the store root, the default
            // contact folder, then a search by name; each match rewrites the stored EntryID to the
            // current one.
            if (prospectorContactFolderEntry == null)
            {
                // we are looking for the root or the default folder
                //  does the root folder exist?
                if (folder.EntryID == this.m_rootEntryID)
                {
                    // now we need to find a root folder
                    ret = this.FindRootFolderID();
                    // 0 from FindRootFolderID means no stored root exists, so a new root row is
                    // created below.
                    if (ret > 0)
                    {
                        // map the root folder to the proper entryID
                        this.UpdateEntryID(ret, folder.EntryID, EntryIDList, "Folders");
                        prospectorContactFolderEntry = EntryIDList.Rows.Find(folder.EntryID);
                    }

                }
                else if (folder.EntryID == this.m_defaultContactFolderEntryID)
                {
                    // FindDefaultContactFolderRow can return null when the stored default ID has
                    // no row, and this line then throws.
                    DataRow dRow = this.FindDefaultContactFolderRow();
                    // check the name and the sync instruction
                    if (dRow["Name"].ToString() != folder.Name)
                    {
                        dRow["Name"] = folder.Name;
                        // no need as root
                    }
                    ret = (long)dRow["ID"];

                    // map the default folder to the proper entryID
                    this.UpdateEntryID(ret, folder.EntryID, EntryIDList, "Folders");
                    prospectorContactFolderEntry = EntryIDList.Rows.Find(folder.EntryID);
                }
                else
                {
                    // Find by name if we can't find by entryID
                    ret = this.m_ons.SearchFolderByName(folder);
                    if (ret > 0)
                    {
                        DataRow row = this.m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(ret);
                        if (row != null)
                        {
                            UpdateEntryID(ret, folder.EntryID, EntryIDList, "Folders");
                            prospectorContactFolderEntry = EntryIDList.Rows.Find(folder.EntryID);
                        }
                    }
                }
            }

            // Still unmatched after all lookups, so a new folder row is created and linked to this
            // EntryID.
            if (prospectorContactFolderEntry == null)
            {
                // we can accept a new folder structure from outlook
                // Add a new one to the dataSetProspector
                DataRow dr = this.m_dataSetHolder.dataSetProspector.Tables["Folders"].NewRow();
                dr["Licenses ID"] = this.m_dataSetHolder.settings.LicenseID;
                dr["Users ID"] = this.m_dataSetHolder.settings.UserID;
                // we update the EntryIDs or ParentIds here as it remains constant during the inheritance
                if (Root)
                {
                    dr["Name"] = "All Folders";
                    dr["Parent"] = System.DBNull.Value;
                    // The root is created with IsDefault true.
                    dr["IsDefault"] = true;					// must mean it's the root folder(s)
                }
                else
                {
                    dr["Name"] = folder.Name;
                    dr["Parent"] = ParentID;
                    dr["IsDefault"] = this.m_ons.IsDefaultFolder(folder);
                }
                // New folders start unsynced; Sync is set later from the caller's lists in
                // InitFolders.
                dr["Sync"] = false;
                dr["Type"] = folder.DefaultItemType;
                m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Add(dr);

                // The ID is read after Rows.Add because the table assigns it on insert.
                UpdateEntryID((long)dr["ID"], folder.EntryID, EntryIDList, "Folders");
                ret = (long)dr["ID"];
            }
            else
            {
                // this case the folder already exists we want to find the prospector ID
                //  and also the EntryID
                ret = (long)prospectorContactFolderEntry["ID"];

                // I want to know if it has been renamed
                //  we only allow other folder to be synced over, not the root
                if (allowModify && !Root)
                {
                    // in the preFolder list find the folder
                    DataRow pFolder = this.m_preSyncDataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(ret);
                    // if the names don't match.
                    if ((pFolder != null) && ((string)pFolder["Name"] != folder.Name))
                    {
                        DataRow afolder = this.m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(ret);
                        // update the current folder
                        if (afolder != null)
                        {
                            afolder["Name"] = folder.Name;
                            // we don't update the parent field yet - we find the proper parent at the end of the sync
                            if ((bool)afolder["IsDefault"] != this.IsDefaultFolder(folder))
                            {
                                afolder["IsDefault"] = this.IsDefaultFolder(folder);
                            }
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Finds the default contact folder row.
        /// </summary>
        /// <returns>datarow type "folders"</returns>
        private DataRow FindDefaultContactFolderRow()
        {
            // Find the default contact folder in the dataset.
            long DefaultFolderID = GlobalFunctions.GetDefaultContactFolderID(this.m_dataSetHolder);
            DataRow dr = this.m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(DefaultFolderID);
            return dr;
        }

        private void InitFoldersRecursive(Redemption.RDOFolder folder, long ParentID, DataTable EntryIDList, bool Root, bool allowModify, string DeletedFolderEntryID)
        {
            if (this.m_rougeFolderEntryIDs.Contains(folder.EntryID))
            {
                // remove the rouge items.
                return;
            }
            // A folder with no contacts below it, or the Deleted Items folder, is skipped together
            // with its whole subtree.
            if (!(this.HasContactSubfolder(folder)) || folder.EntryID == DeletedFolderEntryID)
            {
                return;
            }
            // found one
            long childParentID = this.InitFolderOne(folder, ParentID, EntryIDList, Root, allowModify);
            // The property read here is treated as a boolean saying the folder has subfolders;
            // children are only enumerated when it is true.
            if ((bool)folder.get_Fields(GlobalConstants.PR_SUBFOLDERS))
            {

                foreach (RDOFolder childFolder in folder.Folders)
                {
                    // Skip folders in the rouge EntryIDs list
                    if (!this.m_rougeFolderEntryIDs.Contains(childFolder.EntryID))
                    {
                        InitFoldersRecursive(childFolder, childParentID, EntryIDList, false, allowModify, DeletedFolderEntryID);
                    }
                    try
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(childFolder);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Second pass, run after every folder has a row: fixes each stored folder's Parent to
        /// match where it now sits in Outlook; this method releases the folder it is given.
        /// </summary>
        private void InitFolderStructureRecursive(Redemption.RDOFolder folder, long ParentID, DataTable EntryIDList, bool Root, string DeletedFolderEntryID)
        {
            if (!this.HasContactSubfolder(folder) || folder.EntryID == DeletedFolderEntryID)
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(folder);
                }
                catch
                {
                }
                return;
            }
            DataRow row = EntryIDList.Rows.Find(folder.EntryID);
            // Folders without a stored EntryID mapping were not imported and are left alone.
            if (row == null)
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(folder);
                }
                catch
                {
                }
                return;
            }
            long childParentID = (long)row["ID"];
            if (!Root && this.m_preSyncDataSetHolder.dataSetProspector.Tables["Folders"] != null)
            {
                DataRow testRow = this.m_preSyncDataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(childParentID);
                if (testRow != null)
                {
                    long oldParent;
                    // A null Parent is treated as 0, the ParentID passed for the root, so the
                    // comparison works for top-level rows.
                    if (testRow.IsNull("Parent"))
                    {
                        oldParent = 0;
                    }
                    else
                    {
                        oldParent = (long)testRow["Parent"];
                    }
                    if (oldParent != ParentID)
                    {
                        DataRow testRow2 = this.m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(childParentID);
                        if (testRow2 != null)
                        {
                            if (Root)
                            {
                                testRow2["Parent"] = System.DBNull.Value;
                            }
                            else
                            {
                                testRow2["Parent"] = ParentID;
                            }
                        }
                    }
                }
            }
            if ((bool)folder.get_Fields(GlobalConstants.PR_SUBFOLDERS))
            {

                foreach (RDOFolder childFolder in folder.Folders)
                {
                    // The check is on the parent folder, not the child, so all children are
                    // visited once the parent passed the earlier checks.
                    if (!this.m_rougeFolderEntryIDs.Contains(folder.EntryID))
                    {
                        this.InitFolderStructureRecursive(childFolder, childParentID, EntryIDList, false, DeletedFolderEntryID);
                    }
                }
            }
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(folder);
            }
            catch
            {
            }
        }
        /// <summary>
        /// This tests whether a folder is deleteded (Within a deleted tree branch
        /// </summary>
        /// <param name="folder">Folder to check</param>
        /// <param name="DeletedFolderEntryID">DeletedFolder entry id</param>
        /// <returns>true of false</returns>
        private bool InDeletedTree(RDOFolder folder, string DeletedFolderEntryID)
        {
            // Walks up through parents until the store root, returning true as soon as an ancestor
            // is the Deleted Items folder; each folder left behind is released, including the one
            // passed in.
            try
            {
                // This condition is needed or we recurse too far into the tree.
                //  we don't need to get the grandmothers of Jack & Jill where
                //  father isn't a folder in the sync list.
                while (folder.EntryID != this.m_rootEntryID)
                {
                    RDOFolder p = folder.Parent;
                    try
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(folder);
                    }
                    catch
                    {
                    }
                    folder = p;
                    // Only ancestors are tested; the folder itself is not compared with
                    // DeletedFolderEntryID.
                    if (folder.EntryID == DeletedFolderEntryID)
                    {
                        return true;
                    }
                }
            }
            catch
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(folder);
                }
                catch
                {
                }
                return false;
            }
            finally
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(folder);
                }
                catch
                {
                }
            }
            return false;
        }
        /// <summary>
        /// This tests Prospector's folder entries for all folders etc..
        /// to see if they have been deleted in outlook.  This handles
        /// the scenario where a folder has been renamed but not yet synced
        /// to ProspectorAddons, we get rid of an orphan contact folder like this
        /// </summary>
        /// <param name="allowModify"></param>
        private void DeleteProspectorFolders(bool allowModify, string DeletedFolderEntryID)
        {
            // ensure we have a relationship setup for deletion.
            // Held off until Modify as we want to keep the previously synced contacts for akt

            if (this.m_dataSetHolder.dataSetProspector.Relations["relFolCon"] == null)
            {
                // Both tables are needed for the relation; with only one present the constructor
                // below throws, which the caller's catch reports.
                if (this.m_dataSetHolder.dataSetProspector.Tables["Folders"] != null ||
                    this.m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"] != null)
                {
                    DataRelation relFolCon = new System.Data.DataRelation(
                        "relFolCon",
                        m_dataSetHolder.dataSetProspector.Tables["Folders"].Columns["ID"],
                        m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Columns["Folders ID"],
                        false);
                    this.m_dataSetHolder.dataSetProspector.Relations.Add(relFolCon);
                }
            }
            // Iterates backwards because rows may be deleted during the loop.
            for (int i = (m_dataSetHolder.dataSetEntryID.Tables["Folders"].Rows.Count - 1); i >= 0; i--)
            {
                DataRow erow = m_dataSetHolder.dataSetEntryID.Tables["Folders"].Rows[i];
                if (erow.RowState != DataRowState.Deleted)
                {
                    RDOFolder folder = GetFolderFromEntryID((string)erow["EntryID"], this.ns, this.m_storeEntryID);
                    bool removed = false;
                    // A null folder means the EntryID no longer resolves in the store, so the
                    // folder counts as deleted in Outlook.
                    if (folder == null)
                    {
                        removed = true;
                    }
                    else
                    {
                        if (InDeletedTree(folder, DeletedFolderEntryID))
                        {
                            removed = true;
                        }
                    }
                    // once we hit this the folder structure must exist in the prospector entryIDs list
                    // but it's completely missing in the outlook entryIDs list, therefore, this needs
                    // to be deleted.
                    if (removed)
                    {
                        // get rid of Folder - we don't want to delete contact folders we don't know about
                        //  Before it gets deleted we need to remove customer contacts
                        if (allowModify)
                        {
                            DataRow pFolder = this.m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find((long)erow["ID"]);
                            if (pFolder != null)
                            {
                                // Contacts in the folder are kept but detached from it by nulling
                                // their folder ID before the folder row is deleted.
                                DataRow[] FolConRows = pFolder.GetChildRows("relFolCon");
                                foreach (DataRow cusContact in FolConRows)
                                {
                                    if (cusContact.RowState != DataRowState.Deleted)
                                    {
                                        // if the customer hasn't been deleted then just orphan it
                                        cusContact["Folders ID"] = System.DBNull.Value;
                                    }
                                }
                                pFolder.Delete();
                            }
                        }
                        // The EntryID mapping is removed whether or not the Prospector row was
                        // deleted.
                        erow.Delete();
                    }
                    try
                    {
                        if (folder != null)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(folder);
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        folder = null;
                    }
                }
            }
            // Accepting here makes the deleted mapping rows leave the table, so later lookups see
            // only live entries.
            m_dataSetHolder.dataSetEntryID.Tables["Folders"].AcceptChanges();
        }

        private DataTable BuildOutlookTableSchema()
        {
            DataTable outlookFoldersTable = new DataTable("dtFol");
            outlookFoldersTable.Columns.Add("EntryID", typeof(string));
            outlookFoldersTable.Columns.Add("Name", typeof(string));
            outlookFoldersTable.PrimaryKey = new DataColumn[] { outlookFoldersTable.Columns["EntryID"] };
            return outlookFoldersTable;
        }

        private void InitFolderRead()
        {
            this.m_dataSetHolder.dataSetProspector.Tables["Folders"].BeginLoadData();
        }
        private void EndFolderRead()
        {
            // Strings are cut to column lengths before EndLoadData re-enables constraints.
            GlobalFunctions.TruncStrings(this.m_dataSetHolder.dataSetProspector.Tables["Folders"]);
            this.m_dataSetHolder.dataSetProspector.Tables["Folders"].EndLoadData();
        }
        /// <summary>
        /// Brings Outlook contact folders into the Folders table in order: drop deleted folders,
        /// map the root, map top-level folders, recurse below them, apply Sync flags, then, only
        /// when allowModify, fix parents.
        /// </summary>
        public void InitFolders(bool allowModify, ArrayList syncFolderEntryIDList, ArrayList syncFolderIDList)
        {
            // if OL is closed don't do anything
            if (ns == null) return;

            this.InitFolderRead();
            try
            {
                // If the Outlook structure has changed at all since the last sync
                //  then we need to restructure
                if (this.m_OutlookChanged)
                {
                    // A changed Outlook structure turns off modifying, so renames and parent moves
                    // from Outlook are not applied in this run.
                    allowModify = false;
                }

                // load the deleted items folder
                Redemption.RDOFolder DeletedItemsFolder = (Redemption.RDOFolder)this.ns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderDeletedItems);
                // load the default contact folder.
                Redemption.RDOFolder defFolder = (Redemption.RDOFolder)this.ns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
                // If either the Deleted Items or the Default Contact locations are missing then throw an error.
                if ((DeletedItemsFolder == null) || (defFolder == null))
                {
                    this.OutlookError(new Exception(this.m_strDefFoldersMissing));
                }
                // OutlookError may clear ns when a default folder is missing, which ends the sync
                // here.
                if (ns == null) return;
                // Get the EntryID of the Deleted Items folder so we can exclude it.
                //  We do not want to import deleted folders
                string DeletedFolderEntryID = DeletedItemsFolder.EntryID;
                // Get the EntryID of the default contact folder to help later
                // This is also used for display purposes as the Default Contact folder can
                //  have a home contact attached to it.
                this.m_defaultContactFolderEntryID = defFolder.EntryID;
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(defFolder);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(DeletedItemsFolder);
                }
                catch
                {
                }

                // Deletion runs before the EntryID list is loaded so the list no longer holds
                // removed folders.
                this.DeleteProspectorFolders(allowModify, DeletedFolderEntryID);

                // Load the contact folder EntryID datatable
                DataTable EntryIDList = GetEntryIDList(m_dataSetHolder.dataSetEntryID.Tables["Folders"]);
                // Create an empty 'Datatable'
                this.m_OutlookFolders = this.BuildOutlookTableSchema();

                Redemption.RDOStores Stores = this.ns.Stores;
                Redemption.RDOStore DefaultStore = Stores.DefaultStore;
                Redemption.RDOFolder rootFolder = DefaultStore.IPMRootFolder;

                // There is a conceptual problem with the RDO schema, a store has one root/nominal folder
                //  and one hidden folder.  The PST file seems to treat the structure like a tiered structure
                //  with the root being called 'Top of Personal Folders'.

                // set up the order of the rouges' sync
                long parentFolderID = this.InitFolderOne(rootFolder, 0, EntryIDList, true, allowModify);
                ArrayList FolderArray = new ArrayList();
                foreach (RDOFolder childFolder in rootFolder.Folders)
                {
                    try
                    {
                        // Skip folders in the rouge EntryIDs list, without contacts or deleted
                        if (this.m_rougeFolderEntryIDs.Contains(childFolder.EntryID) ||
                            !this.HasContactSubfolder(childFolder) ||
                            childFolder.EntryID == DeletedFolderEntryID)
                        {
                            try
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(childFolder);
                            }
                            catch
                            {
                            }
                            continue;
                        }
                        folderRec folderRecord = new folderRec();
                        folderRecord.folder = childFolder;
                        folderRecord.FolderID = this.InitFolderOne(childFolder, parentFolderID, EntryIDList, false, allowModify);
                        FolderArray.Add(folderRecord);
                        // The default contact folder's stored ID is saved to the settings as soon
                        // as it is mapped.
                        if (childFolder.EntryID == this.m_defaultContactFolderEntryID)
                        {
                            this.m_dataSetHolder.settings.DefaultContactFolderID = folderRecord.FolderID;
                            m_dataSetHolder.settings.AcceptChanges();
                        }
                    }
                    catch
                    {
                    }
                }
                // add to DataTable all folders sanctionned

                // Recurse over the folders underneath from each one
                foreach (folderRec folders in FolderArray)
                {
                    RDOFolder folder = folders.folder;
                    parentFolderID = folders.FolderID;
                    try
                    {
                        if ((bool)folder.get_Fields(GlobalConstants.PR_SUBFOLDERS))
                        {
                            foreach (RDOFolder childFolder in folder.Folders)
                            {
                                // The check is on the top-level folder, which already passed the
                                // rouge filter, so it never skips here.
                                if (this.m_rougeFolderEntryIDs.Contains(folder.EntryID))
                                {
                                    continue;
                                }
                                InitFoldersRecursive(childFolder, parentFolderID, EntryIDList, false, allowModify, DeletedFolderEntryID);
                                try
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(childFolder);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        try
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(folder);
                        }
                        catch
                        {
                        }
                    }
                }
                // now do the sync entryID

                if (syncFolderEntryIDList != null)
                {
                    // Only folders of contact type are switched on, and this list only ever turns
                    // Sync on.
                    foreach (string e in syncFolderEntryIDList)
                    {
                        // find the datarow in the entryID list
                        long proForID = this.GetIDByEntryID(EntryIDList, e);
                        DataRow cRow = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(proForID);
                        if ((cRow != null) && (int)(cRow["Type"]) == (int)rdoItemType.olContactItem)
                        {
                            cRow["Sync"] = true;
                        }
                    }
                }
                // now do the sunc from the PAB

                if (syncFolderIDList != null)
                {
                    // This list is authoritative: every live folder's Sync is set to whether its
                    // ID, as a string, is in the list.
                    foreach (DataRow CusCon in m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
                    {
                        if (CusCon.RowState != DataRowState.Deleted)
                        {
                            string ID = CusCon["ID"].ToString();
                            if (syncFolderIDList.Contains(ID) && (bool)CusCon["Sync"] == false)
                            {
                                CusCon["Sync"] = true;
                            }
                            else if (!syncFolderIDList.Contains(ID) && (bool)CusCon["Sync"])
                            {
                                CusCon["Sync"] = false;
                            }
                        }
                    }
                }
                if (allowModify)
                {
                    // Parent fixing reuses the mappings created above, so it must come after them;
                    // it also releases rootFolder, which is released again below inside a try.
                    this.InitFolderStructureRecursive(rootFolder, 0, EntryIDList, true, DeletedFolderEntryID);
                }
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(rootFolder);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(DefaultStore);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Stores);
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                this.OutlookError(e);
            }
            finally
            {
                this.EndFolderRead();
            }
        }
        #endregion
        #region Categories folders
        private void InitCategoryRead()
        {
            this.m_dataSetHolder.dataSetProspector.Tables["Categories"].BeginLoadData();
        }
        private void EndCategoryRead()
        {
            GlobalFunctions.TruncStrings(this.m_dataSetHolder.dataSetProspector.Tables["Categories"]);
            this.m_dataSetHolder.dataSetProspector.Tables["Categories"].EndLoadData();
        }
        /// <summary>
        /// Adds Outlook categories missing from the table, unless renamed or deleted on the
        /// Prospector side, then sets Sync from SyncCategories; a null SyncCategories turns Sync on
        /// for every category.
        /// </summary>
        public void InitCategories(ArrayList OutlookUniqueCategories, DataSet CategoryModifiedDataSet, ArrayList SyncCategories)
        {
            if (ns == null) return;
            this.InitCategoryRead();
            try
            {
                // need a local copy of the JSM table, so we can get rid of stuff
                DataTable localTable = this.m_dataSetHolder.dataSetProspector.Tables["Categories"].Copy();
                localTable.PrimaryKey = new DataColumn[] { localTable.Columns["Name"] };
                DataRow dr;
                foreach (object category in OutlookUniqueCategories)
                {
                    if ((category != null) && localTable.Rows.Find(category.ToString()) == null)
                    {
                        // Must be a new or existing customized category.
                        // we don't want to overlay existing renamed categories with the old name.
                        if (CategoryModifiedDataSet == null ||
                            (CategoryModifiedDataSet.Tables["modifiedCategories"].Rows.Find(category.ToString()) == null &&
                            CategoryModifiedDataSet.Tables["deletedCategories"].Rows.Find(category.ToString()) == null))
                        {
                            dr = m_dataSetHolder.dataSetProspector.Tables["Categories"].NewRow();
                            dr["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                            dr["Users ID"] = m_dataSetHolder.settings.UserID;
                            dr["Name"] = category.ToString();
                            dr["Sync"] = true;
                            m_dataSetHolder.dataSetProspector.Tables["Categories"].Rows.Add(dr);
                        }
                    }
                }
                foreach (DataRow cDR in m_dataSetHolder.dataSetProspector.Tables["Categories"].Rows)
                {
                    if (cDR.RowState != DataRowState.Deleted)
                    {
                        if (SyncCategories == null || SyncCategories.Contains(cDR["Name"]))
                        {
                            if ((bool)cDR["Sync"] == false)
                            {
                                cDR["Sync"] = true;
                                // After turning Sync on, the turn-off test below is skipped.
                                continue;
                            }
                        }
                        if (SyncCategories != null && !SyncCategories.Contains(cDR["Name"]) && (bool)cDR["Sync"] == true)
                        {
                            cDR["Sync"] = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.OutlookError(e);
            }
            finally
            {
                this.EndCategoryRead();
            }
        }
        #endregion
        #region Contacts Reading
        /// <summary>
        /// Reads the default contact folder first as the clean-read check, then every other stored
        /// contact folder, all into the same contacts table.
        /// </summary>
        public void InitContactsCache()
        {
            if (ns == null) return;
            try
            {
                outlookContactsDS1.Clear();
                // This section reads all the Columns for the table OutlookContactsDS1.OutlookContacts

                object[] Cols = new object[] {
                                                 // sequence MUST MATCH THAT of the OutlookContacts DataTable
                                                 //  DO NOT DELETE ANY - MODIFY THE RecordContact function to use only
                                                 //  those values devoted to Prospector's use.
                                                 0x3A16001F ,
                                                 0x3A17001F ,
                                                 0x3A06001F ,
                                                 0x3A44001F ,
                                                 0x3A11001F ,
                                                 0x3A27001F ,
                                                 0x3A28001F ,
                                                 0x3A2A001F ,
                                                 0x3A26001F ,
                                                 0x3A08001F ,
                                                 0x3A24001F ,
                                                 0x3A1C001F ,
                                                 0x3A09001F ,
                                                 0x3A51001F ,
                                                 0x3A45001F ,
                                                 0x3A05001F ,
                                                 0x3A2E001F ,
                                                 0x3A1B001F ,
                                                 0x3A02001F ,
                                                 0x3A1E001F ,
                                                 0x3A57001F ,
                                                 0x3A2F001F ,
                                                 0x3A25001F ,
                                                 0x3A2D001F ,
                                                 0x3A1F001F ,
                                                 0x3A23001F ,
                                                 0x3A21001F ,
                                                 0x3A1A001F ,
                                                 0x3A1D001F ,
                                                 0x3A2C001F ,
                                                 0x3A4B001F ,
                                                 null ,
                                                 0x3A18001F ,
                                                 0x3A19001F ,
                                                 0x3A46001F ,
                                                 0x3A4E001F ,
                                                 0x3A30001F ,
                                                 0x3A48001F ,
                                                 0x3A420040 ,
                                                 0x3A410040 ,
                                                 0x3A59001F ,
                                                 0x3A5C001F ,
                                                 0x3A5B001F ,
                                                 0x3A5A001F ,
                                                 0x3A5F001F ,
                                                 0x3A62001F ,
                                                 0x3A61001F ,
                                                 0x3A60001F ,
                                                 0x3A4F001F ,
                                                 null ,
                                                 0x3A29001F ,
                                                 0x3A5D001F ,
                                                 0x3A63001F ,
                                                 // add mandatory columns
                                                 0x0FFF0102 ,
                                                 0x66700102 ,
                                                 null ,
                                                 null ,
                                                 null ,
                                                 null ,
                                                 null ,
                                                 null ,
                                                 0x1000001F ,
                                                 null
                                             };

                // senario only if they deleted the default outlook structure in outlook or cleared all the contacts
                //  so all we care about is reseeding outlook.
                if (!this.CleanReadContacts(ref Cols))
                {
                    this.OutlookError(new System.Exception(this.m_strDirtyReadContacts));
                }
                // OutlookError may have cleared ns, so the folder loop is not attempted.
                if (ns == null) return;
                // now continue to read all the communications folders that have been checked in office
                foreach (DataRow folders in m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
                {
                    if (folders.RowState != DataRowState.Deleted && (int)folders["Type"] == (int)Redemption.rdoItemType.olContactItem)
                    {
                        string entryID = GetEntryIDByID(this.m_dataSetHolder.dataSetEntryID.Tables["Folders"], (long)folders["ID"]);
                        // An empty EntryID means the folder has no mapping; the default folder is
                        // skipped because CleanReadContacts has already read it.
                        if (entryID != "" && entryID != this.m_defaultContactFolderEntryID)
                        {
                            Redemption.RDOFolder folder = GetFolderFromEntryID(entryID, this.ns, this.m_storeEntryID);
                            this.InitContactsCacheFolder(ref folder, ref Cols);
                        }
                    }
                }
            } 
            catch (Exception e)
            {
                this.OutlookError(e);
            }
            finally
            {
                // Set in finally so the table is keyed by EntryID even after a failed read.
                this.outlookContactsDS1.OutlookContacts.PrimaryKey = new DataColumn[] { this.outlookContactsDS1.OutlookContacts.EntryIDColumn };
                outlookContactsDS1.AcceptChanges();
            }
        }
        /// <summary>
        /// Reads the default contact folder with the given columns and returns whether that read
        /// succeeded.
        /// </summary>
        private bool CleanReadContacts(ref Object[] cols)
        {
            // assumes that all columns will not be null, because there's no way to modify this prior to sync through the application
            Redemption.RDOFolder defItems = (Redemption.RDOFolder)ns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
            // OutlookError is reported, but the null folder is still passed on to
            // InitContactsCacheFolder.
            if (defItems == null)
            {
                OutlookError(new System.Exception(m_strDirtyReadContacts));
            }
            bool retval = InitContactsCacheFolder(ref defItems, ref cols);
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(defItems);
            }
            catch
            {
            }
            return retval;
        }
        #endregion
    }
    #endregion
}
