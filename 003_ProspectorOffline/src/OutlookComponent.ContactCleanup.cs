/*
 * Reconciles the application's stored contacts with Outlook contact data held in DataSets.
 * DeleteProspectorContacts walks the EntryID mapping table and drops mappings whose Outlook item
 * is gone; when allowed, it also deletes or re-homes the linked stored contact, but only if that
 * contact passes the ownership, category (via CategoriesOK) and folder checks.
 * SweepProspectorContactsDefaultFolder gives the current user's unfiled contacts the default
 * folder. InitRougeFoldersEntryIDs collects EntryIDs of Outlook special folders through a
 * Redemption session. InitContactRead and EndContactRead bracket bulk loading of the same five
 * tables and are meant to be called as a pair, in that order.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Data;
using RDO = Redemption;
using File = System.IO.File;
using System.Collections;
using System.Security.Principal;
using System.Runtime.InteropServices;

namespace ProspectorOffline
{
    public partial class OutlookComponent : System.ComponentModel.Component
    {

        // Processes Prospector's Contacts table, removing any contacts
        // that don't match the entryID in the Outlook contactsDS
        // Optional "Sweeps" added to get contacts that belong to the current
        // user, that are in folders marked for sync, that are there folder ID
        // should not be non-existent.
        private void DeleteProspectorContacts(bool allowModify, ArrayList syncCategories)
        {
            //Sweeps:
            DataTable dtblNonDeletableID = GetNonDeletableContactTable();

            // Iterates backwards because Delete on an Added row removes it from the collection at
            // once, which would shift the indices of later rows in a forward loop.
            for (int i = m_dataSetHolder.dataSetEntryID.Tables["Contacts"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow drEntryIDContacts = m_dataSetHolder.dataSetEntryID.Tables["Contacts"].Rows[i];
                // A mapping counts as stale only when its EntryID is neither a primary key in
                // OutlookContacts nor listed in m_arrLstEntryIDContacts; rows already marked
                // Deleted are skipped because their fields can no longer be read.
                if (drEntryIDContacts.RowState != DataRowState.Deleted &&
                    (outlookContactsDS1.OutlookContacts.Rows.Find((string)drEntryIDContacts["EntryID"]) == null) &&
                    (!(m_arrLstEntryIDContacts.Contains((string)drEntryIDContacts["EntryID"]))))
                {
                    // With allowModify false, only the mapping row is removed and the stored
                    // contact tables are left as they are.
                    if (allowModify)
                    {
                        // The mapping's ID is the primary key of Customer Contacts; if no row is
                        // found, the checks below are bypassed and only the mapping is deleted.
                        DataRow drStoredContacts = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find((long)drEntryIDContacts["ID"]);
                        
                        //State can become deleted during iteration from People table when 
                        //deleting a contact
                        if (drStoredContacts != null && drStoredContacts.RowState == DataRowState.Deleted)
                        {
                            // Each continue in this block also skips the mapping Delete below, so
                            // the mapping row is kept whenever a sweep rejects the contact.
                            continue;
                        }

                        if (drStoredContacts != null)
                        {
                            //Sweep: only contacts of the current user
                            if ((long)drStoredContacts["Users ID"] != m_dataSetHolder.settings.UserID)
                            {
                                continue;
                            }
                            // A null Categories value becomes an empty string, so the
                            // CategoryUnassigned setting can decide whether uncategorised contacts
                            // are in scope.
                            string result = drStoredContacts.IsNull("Categories") ? "" : (string)drStoredContacts["Categories"];

                            //Sweep: categories not marked for sync
                            if (!CategoriesOK(result, syncCategories))
                            {
                                continue;
                            }
                            // A null Folders ID is mapped to 0, which the next check treats as a
                            // contact outside any synced folder.
                            long tmpFolderID = drStoredContacts.IsNull("Folders ID") ? 0 : (long)drStoredContacts["Folders ID"];
                            // Sweep: Again the contact has nothing to do with this software
                            if (tmpFolderID == 0)
                            {
                                continue;
                            }
                            // The folder must exist in Folders and have Sync set to true;
                            // otherwise the contact and its mapping are left alone.
                            DataRow drFolder = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(tmpFolderID);
                            //Sweep: folder missing or not marked for sync
                            if (drFolder == null || !(bool)drFolder["Sync"])
                            {
                                continue;
                            }
                            //Now if it passed all the sweep test, it is time to nail it to the floor because it needs to be killed
                            if (dtblNonDeletableID.Rows.Find((long)drStoredContacts["People ID"]) == null)
                            {
                                // GlobalFunctions.DeleteContact takes the People ID, so it can
                                // mark further Customer Contacts rows as Deleted while this loop
                                // is running, which is why the RowState check above is needed.
                                GlobalFunctions.DeleteContact((long)drStoredContacts["People ID"], m_dataSetHolder);
                            }
                            else
                            {
                                //Sweep: For Contacts that still show up in Prospector, but the folder has moved.
                                long tmpFolderID2 = drStoredContacts.IsNull("Folders ID") ? 0 : (long)drStoredContacts["Folders ID"];
                                if (m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(tmpFolderID2) == null)
                                {
                                    drStoredContacts["Folders ID"] = m_dataSetHolder.settings.DefaultContactFolderID;
                                }
                            }
                        }

                    }
                    // Reached for every stale mapping that no sweep rejected, and for every stale
                    // mapping when allowModify is false.
                    drEntryIDContacts.Delete();
                }
            }
            // AcceptChanges drops the rows marked Deleted from the mapping table and marks the
            // remaining rows Unchanged, so these removals are no longer tracked as pending
            // changes.
            m_dataSetHolder.dataSetEntryID.Tables["Contacts"].AcceptChanges();
        }


        /// <summary>
        /// Fetches the default contact folder ID once, then writes it into every non-deleted
        /// Customer Contacts row that belongs to the current user and has a null Folders ID.
        /// </summary>
        private void SweepProspectorContactsDefaultFolder()
        {
            long defaultFolderID = ProspectorOffline.GlobalFunctions.GetDefaultContactFolderID(m_dataSetHolder);
            foreach (DataRow drProspectorContacts in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
            {
                // Deleted rows are excluded because reading Users ID from them would throw.
                if (drProspectorContacts.RowState != DataRowState.Deleted && (long)drProspectorContacts["Users ID"] == m_dataSetHolder.settings.UserID)
                {
                    if (drProspectorContacts.IsNull("Folders ID"))
                        drProspectorContacts["Folders ID"] = defaultFolderID;
                }
            }
        }

        /// <summary>
        /// Create an arraylist with the EntryIDs of the rouge folders
        /// </summary>
        /// <param name="rdoSession"></param>
        /// <returns></returns>
        internal static System.Collections.ArrayList InitRougeFoldersEntryIDs(RDO.RDOSession rdoSession)
        {
            ArrayList al = new ArrayList();
            ArrayList EntryIDs = new ArrayList();
            // Only the sync-issues default folder is probed; more folder kinds would be added to
            // this list.
            al.Add((int)RDO.rdoDefaultFolders.olFolderSyncIssues);

            RDO.RDOFolder rouge = null;

            foreach (int rougeFolder in al)
            {
                // A failure from GetDefaultFolder is swallowed, so a folder kind that cannot be
                // opened simply adds no EntryID.
                try
                {
                    rouge = rdoSession.GetDefaultFolder((RDO.rdoDefaultFolders)rougeFolder);
                    if (rouge != null)
                        EntryIDs.Add(rouge.EntryID);
                }
                catch {
                }
                finally
                {
                    try
                    {
                        // The COM reference is released and set to null on every pass, so a later
                        // pass cannot release the same object a second time.
                        if (rouge != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(rouge);
                    }
                    catch { }
                    finally { rouge = null; }
                }
            }
            return EntryIDs;
        }

        /// <summary>
        /// Returns true when there is no category filter (a null list), when CategoryUnassigned is
        /// set and the string is empty, or when any ", "-separated entry matches the list after
        /// trimming. For example, "Sales, Leads" with a list holding "Leads" splits into "Sales"
        /// and "Leads" and returns true. An empty list with a non-empty string gives false, and so
        /// does a null string, because Trim throws and the catch returns false.
        /// </summary>
        private bool CategoriesOK(string categories, ArrayList SyncCategories)
        {
            try
            {
                if (SyncCategories == null)
                {
                    return true;
                }
                if (m_dataSetHolder.settings.CategoryUnassigned == true && categories == "")
                {
                    return true;
                }

                string[] delimiters = new string[] { ", " };
                string[] lstSyncCats = categories.Trim().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                foreach (string catStr in lstSyncCats)
                {
                    if (SyncCategories.Contains(catStr.Trim()))
                    {
                        return true;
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
        /// For a Modified row, the result is true if either the original or the current categories
        /// match, so a contact that was just moved out of a synced category still qualifies. For
        /// other states, only the current value is checked; a Deleted row has no current version,
        /// so the read throws and the result is false.
        /// </summary>
        private bool CategoriesOK(ref DataRow dr, ArrayList SyncCategories)
        {
            try
            {
                if (SyncCategories == null)
                {
                    return true;
                }
                string categories_original = string.Empty;
                string categories_current = string.Empty;

                DataColumn c = dr.Table.Columns["Categories"];
                categories_current = dr.IsNull(c, DataRowVersion.Current) ? "" : (string)dr[c, DataRowVersion.Current];
                if (dr.RowState == DataRowState.Modified)
                {
                    categories_original = dr.IsNull(c, DataRowVersion.Original) ? "" : (string)dr[c, DataRowVersion.Original];
                    return CategoriesOK(categories_original, SyncCategories) || CategoriesOK(categories_current, SyncCategories);
                }
                else
                {
                    return CategoriesOK(categories_current, SyncCategories);
                }
            }
            catch (Exception exc)
            {
                exc.ToString();
                return false;
            }
        }

        private void InitContactRead()
        {
            // BeginLoadData switches off notifications, index maintenance and constraint checks on
            // each table until EndLoadData is called.
            m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].BeginLoadData();
            m_dataSetHolder.dataSetProspector.Tables["People"].BeginLoadData();
            m_dataSetHolder.dataSetProspector.Tables["Locations"].BeginLoadData();
            m_dataSetHolder.dataSetProspector.Tables["Customers"].BeginLoadData();
            m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].BeginLoadData();
        }

        private void EndContactRead()
        {
            // GlobalFunctions.TruncStrings runs on each table while load mode is still on, before
            // constraints are enforced again.
            GlobalFunctions.TruncStrings(m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"]);
            GlobalFunctions.TruncStrings(m_dataSetHolder.dataSetProspector.Tables["People"]);
            GlobalFunctions.TruncStrings(m_dataSetHolder.dataSetProspector.Tables["Locations"]);
            GlobalFunctions.TruncStrings(m_dataSetHolder.dataSetProspector.Tables["Customers"]);
            GlobalFunctions.TruncStrings(m_dataSetHolder.dataSetProspector.Tables["Customer Locations"]);

            // EndLoadData turns constraint checking back on, so data loaded in between that breaks
            // a constraint raises a ConstraintException here.
            m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].EndLoadData();
            m_dataSetHolder.dataSetProspector.Tables["People"].EndLoadData();
            m_dataSetHolder.dataSetProspector.Tables["Locations"].EndLoadData();
            m_dataSetHolder.dataSetProspector.Tables["Customers"].EndLoadData();
            m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].EndLoadData();

        }

    }

}
