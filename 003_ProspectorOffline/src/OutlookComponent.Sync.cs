/*
 * Keeps the Outlook folders and tasks of the Redemption session in step with rows of the
 * Prospector dataset, and starts the same for contacts. The EntryID dataset links Prospector row
 * IDs to Outlook EntryIDs. Folder sync first links unlinked Outlook folders to Prospector rows by
 * name. It then creates or renames an Outlook folder for each Prospector row, deletes linked
 * Outlook folders whose Prospector row is gone, and ends with MapFolders. Task sync adds, updates
 * or deletes Outlook tasks by comparing Prospector rows with a cached OutlookTasks table keyed by
 * EntryID. The contact and task loops count the items they touch and, at each multiple of 100,
 * collect garbage and refresh the session, leaving if the session becomes null.
 */
namespace ProspectorOffline {
    using Microsoft.Win32;
    using Redemption;
    using static Prospector;
    using ProspectorCommon;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.IO.Compression;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Web.Services;
    using System.Windows.Forms;

    public partial class OutlookComponent : Component {
        
        /// <summary>
        /// Returns a name that no sibling of folder uses. The root folder, or a row whose Name is
        /// null or empty, gets Outlook's own folder name back and the row is left unchanged. A
        /// taken name gets "(1)", "(2)" and so on appended until IsUnique accepts one. The accepted
        /// name is then written into the row. For example, with siblings "Leads" and "Leads(1)",
        /// the base "Leads" fails, i=1 fails, and i=2 returns "Leads(2)".
        /// </summary>
        private string GetUniqueString(ref DataRow folderRec, RDOFolder folder) {
            string baseString;
            if (folderRec.IsNull("Name")) {
                baseString = "";
            }
            else {
                baseString = ((string)(folderRec["Name"]));
            }
            // The root is matched by EntryID against m_rootEntryID, so its name is never suffixed
            // or copied into the row.
            if ((((IRDOFolder)(folder)).EntryID == this.m_rootEntryID) 
                        || (baseString == "")) {
                return ((IRDOFolder)(folder)).Name;
            }
            if (this.IsUnique(baseString, folder)) {
                return baseString;
            }
            int i = 0;
            bool foundIt = false;
            string newString = baseString;
            while ((foundIt == false)) {
                i = (i + 1);
                newString = (baseString + ("(" + (i + ")")));
                foundIt = this.IsUnique(newString, folder);
            }
            // Storing the suffixed name keeps the Prospector row equal to the name the caller will
            // give the Outlook folder.
            folderRec["Name"] = newString;
            return newString;
        }
        
        /// <summary>
        /// Scans every subfolder of folder's parent, skipping folder itself by EntryID. Both names
        /// are lower-cased and trimmed before comparing, so " leads" clashes with "Leads". The loop
        /// stops at the first clash.
        /// </summary>
        private bool IsUnique(string baseString, RDOFolder folder) {
            // There should be a better way to do this, but there isn't (it seems)!
            foreach (RDOFolder siblingFolder in ((IRDOFolder)(((IRDOFolder)(folder)).Parent)).Folders) {
                if ((((IRDOFolder)(siblingFolder)).EntryID != ((IRDOFolder)(folder)).EntryID) 
                            && (((IRDOFolder)(siblingFolder)).Name.ToLower().Trim() == baseString.ToLower().Trim())) {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// An empty EntryID gives null without touching the session. Any exception from the lookup
        /// also gives null, so callers treat null as "no Outlook folder for this ID".
        /// </summary>
        public static RDOFolder GetFolderFromEntryID(System.String EntryID, RDOSession ns, string StoreEntryID) {
            if ((EntryID == "")) {
                return null;
            }
            try {
                return ((IRDOSession)(ns)).GetFolderFromID(EntryID, StoreEntryID, Missing.Value);
            }
            catch  {
                return null;
            }
        }
        
        /// <summary>
        /// Walks the cached Outlook folder rows in m_OutlookFolders. It acts only on a folder whose
        /// EntryID links to a Prospector ID (id &gt; 0) and where that ID has no row in the
        /// Prospector Folders table. Such a folder is deleted from the store in m_storeEntryID and
        /// its link row is removed. Folders with no link are left in Outlook.
        /// </summary>
        public void DeleteUnlinkedFolders() {
            // Synch Throw Off/Against
            DataTable EntryIDList = GetEntryIDList(this.m_dataSetHolder.dataSetEntryID.Tables["Folders"]);
            long id;
            DataRow dr;
            foreach (DataRow drOutlook in this.m_OutlookFolders.Rows) {
                if ((drOutlook.RowState != DataRowState.Deleted)) {
                    RDOFolder folder = null;
                    id = this.GetIDByEntryID(EntryIDList, ((string)(drOutlook["EntryID"])));
                    if (((id > 0) 
                                && (this.m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(id) == null))) {
                        try {
                            // Any failure to open or delete the folder is ignored. The link row
                            // below is removed either way.
                            folder = ((IRDOSession)(this.ns)).GetFolderFromID(((string)(drOutlook["EntryID"])), this.m_storeEntryID, Missing.Value);
                            if ((folder != null)) {
                                ((IRDOFolder)(folder)).Delete();
                                Marshal.ReleaseComObject(folder);
                            }
                            folder = null;
                        }
                        catch  {
                        }
                        // The link table is searched by Prospector ID here, whereas GetIDByEntryID
                        // above went from EntryID to ID through the separate EntryIDList table.
                        dr = this.m_dataSetHolder.dataSetEntryID.Tables["Folders"].Rows.Find(id);
                        if ((dr != null)) {
                            dr.Delete();
                        }
                    }
                }
            }
            // Commits the link-row deletions so they leave the Folders link table instead of
            // staying marked Deleted.
            this.m_dataSetHolder.dataSetEntryID.Tables["Folders"].AcceptChanges();
        }
        
        /// <summary>
        /// EntryIDList is searched by EntryID, so a folder that already has a link is left alone.
        /// An unlinked folder asks m_ons.SearchFolderByName for a Prospector ID. It records the
        /// link only when that ID is positive and still has a row in the Prospector Folders table.
        /// </summary>
        private void MapProspectorFolderOne(RDOFolder folder, DataTable EntryIDList) {
            DataRow drEntryID = EntryIDList.Rows.Find(((IRDOFolder)(folder)).EntryID);
            if ((drEntryID == null)) {
                // we don't have ids, match one
                long id = this.m_ons.SearchFolderByName(folder);
                if ((id > 0)) {
                    DataRow drProspector = this.m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(id);
                    if ((drProspector != null)) {
                        this.UpdateEntryID(id, ((IRDOFolder)(folder)).EntryID, EntryIDList, "Folders");
                    }
                }
            }
        }
        
        /// <summary>
        /// Depth-first walk that links each folder and then its subfolders. Any folder in
        /// m_rougeFolderEntryIDs, and the folder whose EntryID equals DeletedFolderEntryID, is
        /// skipped together with its whole subtree. An exception abandons only the current subtree,
        /// so the caller carries on with the next sibling.
        /// </summary>
        private void MapProspectorFoldersRecursive(RDOFolder folder, DataTable EntryIDList, string DeletedFolderEntryID) {
            if (this.m_rougeFolderEntryIDs.Contains(((IRDOFolder)(folder)).EntryID)) {
                return;
            }
            if ((((IRDOFolder)(folder)).EntryID == DeletedFolderEntryID)) {
                return;
            }
            try {
                this.MapProspectorFolderOne(folder, EntryIDList);
                // A folder property read by numeric tag and cast to bool decides whether Folders
                // is enumerated at all.
                if (((bool)(((IRDOFolder)(folder)).get_Fields(906625035)))) {
                    foreach (RDOFolder subfolder in ((IRDOFolder)(folder)).Folders) {
                        this.MapProspectorFoldersRecursive(subfolder, EntryIDList, DeletedFolderEntryID);
                        try {
                            // Each subfolder is released right after its subtree is done, so COM
                            // references do not pile up across a deep tree.
                            Marshal.ReleaseComObject(subfolder);
                        }
                        catch  {
                        }
                    }
                }
            }
            catch  {
            }
        }
        
        /// <summary>
        /// Links Outlook folders under the IPM root of the default store to Prospector folders. The
        /// first pass links every top-level folder except those in m_rougeFolderEntryIDs and
        /// Deleted Items, and keeps each one in FolderList. The second pass walks into the
        /// subfolders of each kept folder. Each top-level folder is released in a finally once its
        /// subtree is done.
        /// </summary>
        private void MapProspectorFolders() {
            DataTable EntryIDList = GetEntryIDList(this.m_dataSetHolder.dataSetEntryID.Tables["Folders"]);
            // Deleted Items is looked up so that its EntryID can keep that folder and everything
            // beneath it out of the mapping.
            RDOFolder DeletedItems = ((IRDOSession)(this.ns)).GetDefaultFolder(rdoDefaultFolders.olFolderDeletedItems);
            string DeletedEntryID = ((IRDOFolder)(DeletedItems)).EntryID;
            ArrayList FolderList = new ArrayList();
            RDOStores ss = ((IRDOSession)(this.ns)).Stores;
            RDOStore DefaultStore = ss.DefaultStore;
            RDOFolder IPMRoot = ((IRDOStore)(DefaultStore)).IPMRootFolder;
            foreach (RDOFolder outlookFolder in ((IRDOFolder)(IPMRoot)).Folders) {
                if ((!this.m_rougeFolderEntryIDs.Contains(((IRDOFolder)(outlookFolder)).EntryID) 
                            && (((IRDOFolder)(outlookFolder)).EntryID != DeletedEntryID))) {
                    this.MapProspectorFolderOne(outlookFolder, EntryIDList);
                    FolderList.Add(outlookFolder);
                }
            }
            foreach (RDOFolder folder in FolderList) {
                try {
                    try {
                        if (this.m_rougeFolderEntryIDs.Contains(((IRDOFolder)(folder)).EntryID)) {
                            continue;
                        }
                        // Uses the same numeric-tag flag as the recursive walk to decide whether
                        // to enumerate the subfolders.
                        if (((bool)(((IRDOFolder)(folder)).get_Fields(906625035)))) {
                            foreach (RDOFolder subfolder in ((IRDOFolder)(folder)).Folders) {
                                this.MapProspectorFoldersRecursive(subfolder, EntryIDList, DeletedEntryID);
                                try {
                                    Marshal.ReleaseComObject(subfolder);
                                }
                                catch (Exception ex) {
                                    ex.ToString();
                                }
                            }
                        }
                    }
                    catch  {
                    }
                }
                finally {
                    try {
                        Marshal.ReleaseComObject(folder);
                    }
                    catch  {
                    }
                }
            }
            // Commits pending changes on the Prospector Folders table once every folder has been
            // tried.
            this.m_dataSetHolder.dataSetProspector.Tables["Folders"].AcceptChanges();
            try {
                // Deleted Items, the IPM root, the default store and the store collection stay
                // referenced until the end, and are released in that order.
                Marshal.ReleaseComObject(DeletedItems);
                Marshal.ReleaseComObject(IPMRoot);
                Marshal.ReleaseComObject(DefaultStore);
                Marshal.ReleaseComObject(ss);
            }
            catch (Exception ex) {
                ex.ToString();
            }
        }
        
        /// <summary>
        /// Does nothing without a session. The order matters: it links existing Outlook folders by
        /// name before checking for missing ones, so a folder that matches by name is not created a
        /// second time. It then creates or renames folders per Prospector row, deletes linked
        /// folders with no row, and calls MapFolders last. Any exception goes to OutlookError and
        /// skips the remaining steps.
        /// </summary>
        public void SyncFolders() {
            if ((this.ns == null)) {
                return;
            }
            try {
                // The root Prospector folder ID is read first so the loop below can skip that row.
                long rootID = this.FindRootFolderID();
                this.MapProspectorFolders();
                foreach (DataRow drProspector in this.m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows) {
                    if (((drProspector.RowState != DataRowState.Deleted) 
                                && (((long)(drProspector["ID"])) != rootID))) {
                        RDOFolder folder = null;
                        string EntryID = this.GetEntryIDByID(this.m_dataSetHolder.dataSetEntryID.Tables["Folders"], ((long)(drProspector["ID"])));
                        // A row with no link, or a link whose folder cannot be opened, yields null
                        // here and gets a new Outlook folder from CreateOutlookFolder.
                        folder = OutlookComponent.GetFolderFromEntryID(EntryID, this.ns, this.m_storeEntryID);
                        if ((folder == null)) {
                            this.CreateOutlookFolder(drProspector);
                        }
                        else {
                            // now check the name
                            if ((((IRDOFolder)(folder)).Name != ((string)(drProspector["Name"])))) {
                                ((IRDOFolder)(folder)).Name = ((string)(drProspector["Name"]));
                                ((IRDOFolder)(folder)).Save();
                            }
                        }
                        // Only a folder opened by the lookup is released here. The result of
                        // CreateOutlookFolder is not held in this method.
                        if ((folder != null)) {
                            try { Marshal.ReleaseComObject(folder); } catch {}
                            folder = null;
                        }
                    }
                }
                this.DeleteUnlinkedFolders();
                this.MapFolders();
            }
            catch (Exception e) {
                this.OutlookError(e);
            }
        }
        
        /// <summary>
        /// Syncs the contact rows owned by the settings user through SyncContact, sharing one item
        /// counter and the contacts folder opened here. It then runs DeleteUnlinkedContacts with
        /// the same counter. The finally releases the folder. If GetDefaultFolder failed, the
        /// folder is null and the release throws, which is caught.
        /// </summary>
        public void SyncContacts(ArrayList SyncCategories) {
            if ((this.ns == null)) {
                return;
            }
            RDOFolder olFolderContacts = null;
            try {
                olFolderContacts = ((IRDOSession)(this.ns)).GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                DataTable EntryIDList = GetEntryIDList(this.m_dataSetHolder.dataSetEntryID.Tables["Contacts"]);
                long userID = this.m_dataSetHolder.settings.UserID;
                int itemCount = 0;
                foreach (DataRow drProspector in this.m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows) {
                    if (((drProspector.RowState != DataRowState.Deleted) 
                                && (((long)(drProspector["Users ID"])) == userID))) {
                        // itemCount is passed by ref, so SyncContact decides how much each contact
                        // adds to the counter that drives the check below.
                        SyncContact(drProspector, ref itemCount, EntryIDList, SyncCategories, olFolderContacts);
                        if (((itemCount > 0) 
                                    && ((itemCount % 100) == 0))) {
                            this.GarbageCollect();
                            this.RefreshRDOSession();
                            // A refresh can leave ns null. Returning then skips
                            // DeleteUnlinkedContacts, but the finally still releases the folder.
                            if ((this.ns == null)) {
                                return;
                            }
                        }
                    }
                }
                // Synch Throw Off/Against
                this.DeleteUnlinkedContacts(ref itemCount, EntryIDList);
            }
            catch (Exception e) {
                e.ToString();
                this.OutlookError(e);
            }
            finally {
                try {
                    Marshal.ReleaseComObject(olFolderContacts);
                }
                catch  {
                }
            }
        }
        
        /// <summary>
        /// Builds a task body as "From: " plus the sender's User Name, a blank line, and then the
        /// output of CreateOutlookBody. A null Customers ID or Customer Contacts ID is passed on as
        /// 0. The row needs a Master Users entry for its Sender ID.
        /// </summary>
        public string GetTaskBody(DataRow dr) {
            DataRow drUser = this.m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(((long)(dr["Sender ID"])));
            string strFrom = ((string)(drUser["User Name"]));
            long custID;
            if (dr.IsNull("Customers ID")) {
                custID = 0;
            }
            else {
                custID = ((long)(dr["Customers ID"]));
            }
            long ccID;
            if (dr.IsNull("Customer Contacts ID")) {
                ccID = 0;
            }
            else {
                ccID = ((long)(dr["Customer Contacts ID"]));
            }
            string strBody = ("From: " 
                        + (strFrom + ("\n\n" + this.CreateOutlookBody(custID, ccID))));
            return strBody;
        }
        
        /// <summary>
        /// Runs in three phases. The first loop creates or updates Outlook tasks for the settings
        /// user's Prospector rows, using the OutlookTasks cache in outlookTasksDS1 to tell new from
        /// existing. The second loop deletes every cached Outlook task whose linked Prospector row
        /// is missing or completed, along with its link row. Finally the Tasks link table is
        /// committed. Any exception outside the per-item try blocks ends the sync through
        /// OutlookError.
        /// </summary>
        public void SyncTasks() {
            if ((this.ns == null)) {
                return;
            }
            try {
                DataTable EntryIDList = GetEntryIDList(this.m_dataSetHolder.dataSetEntryID.Tables["Tasks"]);
                long userID = this.m_dataSetHolder.settings.UserID;
                int itemCount = 0;
                foreach (DataRow drProspector in this.m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows) {
                    if (((drProspector.RowState != DataRowState.Deleted) 
                                && (((long)(drProspector["Users ID"])) == userID))) {
                        string entryID = this.GetEntryIDByID(this.m_dataSetHolder.dataSetEntryID.Tables["Tasks"], ((long)(drProspector["ID"])));
                        // The link gives the task's EntryID, and the cache row found by that
                        // EntryID holds the Date, Description and Completed values that were last
                        // read from Outlook.
                        OutlookTasksDS.OutlookTasksRow drOutlook = ((OutlookTasksDS.OutlookTasksRow)(this.outlookTasksDS1.OutlookTasks.Rows.Find(entryID)));
                        if ((drOutlook == null)) {
                            // A completed Prospector task with no Outlook counterpart is never
                            // created.
                            if (((bool)(drProspector["Completed"]))) {
                                continue;
                            }
                            this.SetFeedbackWindowText(("Adding Task..." 
                                            + (Environment.NewLine + drProspector["Description"])));
                            itemCount = (itemCount + 1);
                            // The session is refreshed before each write to Outlook, and the
                            // folder and item are opened fresh each time.
                            this.RefreshRDOSession();
                            // If anything in the creation fails, the exception is dropped and no
                            // link is recorded for the row.
                            try {
                                RDOFolder olFolderTasks = ((IRDOSession)(this.ns)).GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
                                RDOItems items = ((IRDOFolder)(olFolderTasks)).Items;
                                // The new item takes its body from GetTaskBody, its category from
                                // JaltelinProspector, its due date from Date, its subject from
                                // Description and its completion from Completed.
                                RDOTaskItem task = ((RDOTaskItem)(((IRDOItems)(items)).Add("IPM.Task")));
                                ((IRDOTaskItem)(task)).Body = this.GetTaskBody(drProspector);
                                ((IRDOTaskItem)(task)).Categories = JaltelinProspector;
                                ((IRDOTaskItem)(task)).DueDate = ((DateTime)(drProspector["Date"]));
                                ((IRDOTaskItem)(task)).Subject = ((string)(drProspector["Description"]));
                                ((IRDOTaskItem)(task)).Complete = ((bool)(drProspector["Completed"]));
                                ((IRDOTaskItem)(task)).Save();
                                // The link is stored after Save, so the item's EntryID is read
                                // once the item has been stored.
                                this.UpdateEntryID(((long)(drProspector["ID"])), ((IRDOTaskItem)(task)).EntryID, EntryIDList, "Tasks");
                                try {
                                    try {
                                        Marshal.ReleaseComObject(task);
                                        Marshal.ReleaseComObject(items);
                                        Marshal.ReleaseComObject(olFolderTasks);
                                    }
                                    catch  {
                                    }
                                }
                                finally {
                                    task = null;
                                }
                            }
                            catch (Exception) {
                            }
                        }
                        else {
                            // Now see if there is any updating to be done
                            DateTime ProspectorDate = ((DateTime)(drProspector["Date"]));
                            // A null Description becomes "", so it equals a cached empty
                            // description and does not count as a change.
                            string ProspectorDescription;
                            if (drProspector.IsNull("Description")) {
                                ProspectorDescription = "";
                            }
                            else {
                                ProspectorDescription = ((string)(drProspector["Description"]));
                            }
                            bool ProspectorCompleted = ((bool)(drProspector["Completed"]));
                            // All three values must match exactly for a task to be left alone.
                            // Date uses DateTime.Equals, so a cached 10:00:30 against a Prospector
                            // 10:00 counts as a change.
                            if (((ProspectorDate.Equals(drOutlook.Date) == false) 
                                        || ((ProspectorDescription != drOutlook.Description) 
                                        || (ProspectorCompleted != drOutlook.Completed)))) {
                                this.SetFeedbackWindowText(("Modifying Task..." 
                                                + (Environment.NewLine + ProspectorDescription)));
                                itemCount = (itemCount + 1);
                                this.RefreshRDOSession();
                                try {
                                    RDOFolder olFolderTasks = ((IRDOSession)(this.ns)).GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
                                    // The existing task is opened by its cached EntryID within the
                                    // Tasks folder's store. Only the fields that differ are set,
                                    // and the body is not rewritten.
                                    RDOTaskItem task = ((RDOTaskItem)(((IRDOSession)(this.ns)).GetMessageFromID(drOutlook.EntryID, ((IRDOFolder)(olFolderTasks)).StoreID, Missing.Value)));
                                    if (!ProspectorDate.Equals(drOutlook.Date)) {
                                        ((IRDOTaskItem)(task)).DueDate = ProspectorDate;
                                    }
                                    if ((ProspectorDescription != drOutlook.Description)) {
                                        ((IRDOTaskItem)(task)).Subject = ProspectorDescription;
                                    }
                                    if ((ProspectorCompleted != drOutlook.Completed)) {
                                        ((IRDOTaskItem)(task)).Complete = ProspectorCompleted;
                                    }
                                    ((IRDOTaskItem)(task)).Save();
                                    try {
                                        try {
                                            Marshal.ReleaseComObject(task);
                                            Marshal.ReleaseComObject(olFolderTasks);
                                        }
                                        catch  {
                                        }
                                    }
                                    finally {
                                        task = null;
                                        olFolderTasks = null;
                                    }
                                }
                                catch  {
                                }
                            }
                        }
                        // Checked after each Prospector row, whether or not the row was written.
                        // This releases COM memory periodically and stops if the refreshed session
                        // is null.
                        if (((itemCount > 0) 
                                    && ((itemCount % 100) == 0))) {
                            this.GarbageCollect();
                            this.RefreshRDOSession();
                            if ((this.ns == null)) {
                                return;
                            }
                        }
                    }
                }
                // Synch Throw Off/Against
                foreach (OutlookTasksDS.OutlookTasksRow drOutlook in this.outlookTasksDS1.OutlookTasks) {
                    long id = this.GetIDByEntryID(EntryIDList, ((string)(drOutlook.EntryID)));
                    DataRow drProspector = this.m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(id);
                    if ((drProspector != null)) {
                        if (((bool)(drProspector["Completed"]))) {
                            drProspector = null;
                        }
                    }
                    if ((drProspector == null)) {
                        itemCount = (itemCount + 1);
                        this.RefreshRDOSession();
                        try {
                            RDOFolder olFolderTasks = ((IRDOSession)(this.ns)).GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
                            // The task is reopened by EntryID. Failures to open or delete it are
                            // ignored, and the link row is still removed below.
                            RDOTaskItem task = ((RDOTaskItem)(((IRDOSession)(this.ns)).GetMessageFromID(drOutlook.EntryID, ((IRDOFolder)(olFolderTasks)).StoreID, Missing.Value)));
                            if ((task != null)) {
                                ((IRDOTaskItem)(task)).Delete(Missing.Value);
                            }
                            try {
                                try {
                                    if ((task != null)) {
                                        Marshal.ReleaseComObject(task);
                                    }
                                    Marshal.ReleaseComObject(olFolderTasks);
                                }
                                catch  {
                                }
                            }
                            finally {
                                task = null;
                                olFolderTasks = null;
                            }
                        }
                        catch  {
                        }
                        // The link table is searched by the Prospector ID taken from the cached
                        // EntryID, and any link row found is marked Deleted.
                        DataRow drEntryID = this.m_dataSetHolder.dataSetEntryID.Tables["Tasks"].Rows.Find(id);
                        if ((drEntryID != null)) {
                            drEntryID.Delete();
                        }
                    }
                    if (((itemCount > 0) 
                                && ((itemCount % 100) == 0))) {
                        this.GarbageCollect();
                        this.RefreshRDOSession();
                        if ((this.ns == null)) {
                            return;
                        }
                    }
                }
                // Commits pending changes in the Tasks link table, including the deletions above.
                this.m_dataSetHolder.dataSetEntryID.Tables["Tasks"].AcceptChanges();
            }
            catch (Exception e) {
                this.OutlookError(e);
            }
        }
        
        /// <summary>
        /// Same body as GetTaskBody but without the "From:" header. A null customer or contact ID
        /// is passed to CreateOutlookBody as 0.
        /// </summary>
        private string CreateCalendarBody(DataRow dr) {
            long custID;
            if (dr.IsNull("Customers ID")) {
                custID = 0;
            }
            else {
                custID = ((long)(dr["Customers ID"]));
            }
            long ccID;
            if (dr.IsNull("Customer Contacts ID")) {
                ccID = 0;
            }
            else {
                ccID = ((long)(dr["Customer Contacts ID"]));
            }
            string strBody = this.CreateOutlookBody(custID, ccID);
            return strBody;
        }
        
        /// <summary>
        /// A row without a Recurrence Type returns Start Time unchanged. For a recurring row, each
        /// null recurrence field becomes 0. GlobalFunctions.FirstRecurringDate then works out the
        /// first occurrence from Recurrence Start Date.
        /// </summary>
        private DateTime CalcStartTime(DataRow dr) {
            if (dr.IsNull("Recurrence Type")) {
                return ((DateTime)(dr["Start Time"]));
            }
            else {
                int DayOfWeekMask;
                if (dr.IsNull("DayOfWeekMask")) {
                    DayOfWeekMask = 0;
                }
                else {
                    DayOfWeekMask = ((int)(dr["DayOfWeekMask"]));
                }
                int DayOfMonth;
                if (dr.IsNull("DayOfMonth")) {
                    DayOfMonth = 0;
                }
                else {
                    DayOfMonth = ((int)(dr["DayOfMonth"]));
                }
                int MonthOfYear;
                if (dr.IsNull("MonthOfYear")) {
                    MonthOfYear = 0;
                }
                else {
                    MonthOfYear = ((int)(dr["MonthOfYear"]));
                }
                int Interval;
                if (dr.IsNull("Interval")) {
                    Interval = 0;
                }
                else {
                    Interval = ((int)(dr["Interval"]));
                }
                int Instance;
                if (dr.IsNull("Instance")) {
                    Instance = 0;
                }
                else {
                    Instance = ((int)(dr["Instance"]));
                }
                DateTime dtResult = GlobalFunctions.FirstRecurringDate(((DateTime)(dr["Recurrence Start Date"])), ((int)(dr["Recurrence Type"])), DayOfWeekMask, DayOfMonth, MonthOfYear, Interval, Instance);
                // Only the time of day is taken from Start Time and added to the first occurrence.
                // For example, a Start Time of 09:30 puts the result 9.5 hours after whatever time
                // the returned date holds.
                return dtResult.Add(((DateTime)(dr["Start Time"])).TimeOfDay);
            }
        }
    }
}
