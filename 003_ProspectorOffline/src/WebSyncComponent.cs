using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using ICSharpCode.SharpZipLib.Zip;

namespace ProspectorOffline
{
    /// <summary>
    /// Holds state that carries from one sync step to the next: the webmail contact cache,
    /// references to the pre-sync Prospector tables, and the lists of accounts that failed to fetch
    /// or may modify. The same instance has to run the steps in turn, because each step reads what
    /// an earlier one left behind.
    /// </summary>
    class WebSyncComponent
    {
        #region --== Class Variables ==--

        // Private Variables
        private DataTable origCustomerContacts = null;
        /// <summary>
        /// origPeople and origLocations, together with origCustomerContacts, are set from the
        /// pre-sync dataset holder at the start of SyncWebMailToProspector. The update path reads
        /// them to tell whether a field changed on the webmail side since the last sync, rather
        /// than comparing against values that may already have been edited in this run.
        /// </summary>
        private DataTable origPeople = null;
        private DataTable origLocations = null;
        /// <summary>
        /// Filled by GlobalFunctions.GetNonDeletableContactTable and searched by Prospector contact
        /// ID. A hit stops the webmail-to-Prospector pass from deleting that contact, even when it
        /// has vanished from webmail.
        /// </summary>
        private DataTable nonDeleteContactTable = new DataTable();
        /// <summary>
        /// Primary-keyed on email, so Rows.Find(email) returns the row whose ID column holds the
        /// People ID. GetIDFromEmailSearch uses it to link an unmapped webmail contact to an
        /// existing Prospector contact. Newly created contacts are added to it, so a later cache
        /// row carrying the same email links to them instead of creating a duplicate.
        /// </summary>
        private DataTable emailSearchTable = new DataTable();
        /// <summary>
        /// Built by InitWebMailSyncCategories with a composite key of WebMailID and UserName. Each
        /// row holds the account's SyncCategories setting already parsed into an ArrayList, or
        /// DBNull when parsing gave null. This spares the permission checks from re-parsing the CSV
        /// for every contact.
        /// </summary>
        private DataTable webMailSyncCategories = null;
        /// <summary>
        /// User names whose settings row had both AllowModify and Sync set when SetAllowModifyAll
        /// ran in Init, captured before the flags are reset. allowModify() answers from this list
        /// alone, so permission is decided by user name and not by WebMailID.
        /// </summary>
        private ArrayList allowModifyWebMails = new ArrayList();
        /// <summary>
        /// User names whose Login call threw or returned null in InitWebMailCache; the list is
        /// cleared at the start of each call. The delete, update and push passes skip these
        /// accounts, so an empty cache caused by a failed fetch is not read as every contact having
        /// been removed from webmail.
        /// </summary>
        private ArrayList fetchExceptionWebMails = new ArrayList();
        /// <summary>
        /// Stays null when no account is set to sync or when the library could not be fetched or
        /// loaded. InitWebMailCache, both sync passes, UpdateFromProspector and LogOff return at
        /// once on null, which turns the whole component into a no-op.
        /// </summary>
        private Assembly octopusAssembly = null;
        /// <summary>
        /// Cache of webmail contacts for all logged-in accounts, looked up by WebMailID, UserName
        /// and Email. Rows are accepted after import, so any later edit or Delete shows up in
        /// GetChanges, which is how UpdateFromProspector learns what to send back.
        /// </summary>
        private WebSyncContactsMasterDataSet.WebContactsMasterDataTable webContactsMaster =
            new WebSyncContactsMasterDataSet.WebContactsMasterDataTable();
        /// <summary>
        /// The sync window and its label delegate are stored here only to be handed to the library
        /// through AcceptSWObjects in InitWebMailCache.
        /// </summary>
        private SyncWindow m_sw = null;
        private System.Delegate _dlg_SetSafeSWLabel = null;
        /// <summary>
        /// The dataset objects are kept, not copied, so every mapping and settings edit made here
        /// lands in the caller's datasets. LogOff accepts changes on these same objects.
        /// </summary>
        private WebSyncMappingDataSet _webSyncMappingDataSet = null;
        /// <summary>
        /// Maps a Prospector contact to a webmail contact; looked up by WebMailID, UserName and
        /// Prospector ID. It stores the webmail Email, which GetWebContactFromID uses to reach the
        /// cache row.
        /// </summary>
        private WebSyncMappingDataSet.Prospector2WebMapDataTable prospector2WebMap = null;
        /// <summary>
        /// Reverse map, looked up by WebMailID, UserName and Email, returning the Prospector ID.
        /// Deleting a link means removing the matching row from both maps.
        /// </summary>
        private WebSyncMappingDataSet.Web2ProspectorMapDataTable web2ProspectorMap = null;
        /// <summary>
        /// webSyncSettings holds one row per account, keyed by WebMailID and UserName, with the
        /// Sync, AllowModify, SyncUnassigned, SyncCategories, DefaultCategory and login fields that
        /// every pass reads.
        /// </summary>
        private WebSyncSettingsDataSet _webSyncSettingsDataSet = null;
        private WebSyncSettingsDataSet.WebSyncSettingsDataTable webSyncSettings = null;

        #endregion

        #region --== Constructors ==--
        public WebSyncComponent(ref WebSyncMappingDataSet webSyncMappingDataSet,
            ref WebSyncSettingsDataSet webSyncSettingsDataSet,
            StoredSettings storedSettingsDS, SyncWindow sw, Delegate dlgSetSafeSWLabel)
        {
            // All setup happens in Init, so the same instance can also be reinitialised by calling
            // Init directly.
            Init(ref webSyncMappingDataSet, ref webSyncSettingsDataSet, storedSettingsDS, sw,
                dlgSetSafeSWLabel);
        }
        #endregion

        #region --== Initialization ==--
        /// <summary>
        /// The order matters. The table fields must be assigned before SetAllowModifyAll, which
        /// walks webSyncSettings. That call's AcceptChanges also drops rows marked Deleted, so the
        /// later loops in GetSyncWebMails and InitWebMailSyncCategories can read every row without
        /// hitting a deleted one. allowModifyWebMails is appended to and never cleared here, so
        /// calling Init a second time adds to the names already collected.
        /// </summary>
        internal void Init(ref WebSyncMappingDataSet webSyncMappingDataSet,
                           ref WebSyncSettingsDataSet webSyncSettingsDataSet,
                           StoredSettings storedSettingsDS, SyncWindow sw, Delegate dlgSetSafeSWLabel)
        {
            _webSyncMappingDataSet = webSyncMappingDataSet;
            _webSyncSettingsDataSet = webSyncSettingsDataSet;
            // Typed table references are cached so the many lookups elsewhere use FindBy...
            // directly without going through the dataset.
            prospector2WebMap = _webSyncMappingDataSet.Prospector2WebMap;
            web2ProspectorMap = _webSyncMappingDataSet.Web2ProspectorMap;
            webSyncSettings = _webSyncSettingsDataSet.WebSyncSettings;

            // Set all AlloModifys to false
            SetAllowModifyAll(false);

            // Return if no WebMails need syncing.
            ArrayList webMailsToSync = GetSyncWebMails();
            // With no account set to sync, Init stops here. The category table, the library, the
            // window and the delegate are then all left unset, and later passes bail out on the
            // null octopusAssembly.
            if (webMailsToSync.Count == 0) return;

            // Must run after the early return check: it reads every settings row and fills
            // webMailSyncCategories, which GetSyncCategoriesList needs.
            InitWebMailSyncCategories(webSyncSettings);

            // Initialize private variables.
            Prospector.dataSetHolderType storedSettingsHolderType = new Prospector.dataSetHolderType();
            // Only the first row of the stored settings is used, for its proxy settings. An empty
            // settings table throws here, before the library is loaded.
            storedSettingsHolderType.settings = storedSettingsDS.settings[0];
            // OCTOPUS, IMPORTANT THINGY.
            octopusAssembly = GetOctopusAssembly(
                storedSettingsHolderType.settings.ProxyServer,
                storedSettingsHolderType.settings.ProxyServerAddressSecure,
                storedSettingsHolderType.settings.ProxyServerAddress);
            // END ~ OCTOPUS, IMPORTANT THINGY.
            m_sw = sw;
            // These are set last, after the library load; InitWebMailCache passes them to
            // AcceptSWObjects.
            _dlg_SetSafeSWLabel = dlgSetSafeSWLabel;
        }

        /// <summary>
        /// Parses each account's SyncCategories CSV once into an ArrayList and stores it under
        /// (WebMailID, UserName). Two settings rows with the same pair would break the primary key
        /// and make Rows.Add throw.
        /// </summary>
        private void InitWebMailSyncCategories(WebSyncSettingsDataSet.WebSyncSettingsDataTable webSyncSettings)
        {
            webMailSyncCategories = new DataTable();
            webMailSyncCategories.Columns.Add("WebMailID", typeof(long));
            webMailSyncCategories.Columns.Add("UserName", typeof(string));
            webMailSyncCategories.Columns.Add("SyncCategories", typeof(System.Object));
            // The composite key is what lets GetSyncCategoriesList call Rows.Find with two values.
            DataColumn[] webMailSyncCategoriesPK = new DataColumn[2];
            webMailSyncCategoriesPK[0] = webMailSyncCategories.Columns["WebMailID"];
            webMailSyncCategoriesPK[1] = webMailSyncCategories.Columns["UserName"];
            webMailSyncCategories.PrimaryKey = webMailSyncCategoriesPK;

            ArrayList syncCategories = null;
            DataRow newRow;
            foreach (WebSyncSettingsDataSet.WebSyncSettingsRow webSyncRow in webSyncSettings.Rows)
            {
                newRow = webMailSyncCategories.NewRow();
                newRow["WebMailID"] = webSyncRow.WebMailID;
                newRow["UserName"] = webSyncRow.UserName;
                syncCategories = CategoryManager.GetCategoriesFromCSV(webSyncRow.SyncCategories);
                // When GetCategoriesFromCSV returns null the cell keeps DBNull, and
                // GetSyncCategoriesList turns that back into null.
                if (syncCategories != null)
                {
                    newRow["SyncCategories"] = syncCategories;
                }
                webMailSyncCategories.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Returns the parsed category list for one account, or null when the account has no row or
        /// its list is DBNull. Example: an account whose SyncCategories parsed to [A, B] gives that
        /// same ArrayList instance back, so callers that change it would change the stored filter.
        /// </summary>
        private ArrayList GetSyncCategoriesList(long WebMailID, string UserName)
        {
            DataRow syncCategoriesRow = webMailSyncCategories.Rows.Find(new object[] { WebMailID, UserName });
            if (syncCategoriesRow == null) return null;
            if (syncCategoriesRow["SyncCategories"] == DBNull.Value) return null;
            return (ArrayList)syncCategoriesRow["SyncCategories"];
        }

        /// <summary>
        /// Decides whether a Prospector contact falls inside an account's sync filter. A contact
        /// without categories follows SyncUnassigned; a null SyncCategories lets nothing through;
        /// an empty SyncCategories lets everything through; otherwise one shared category is
        /// enough. Example: filter [A, B] and contact [C, B] gives true when B is reached. The
        /// account must have a settings row, because the row returned by the lookup is used without
        /// a null check.
        /// </summary>
        private bool SyncPermission(long WebMailID, string UserName, DataRow customerContactsRow)
        {
            WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow =
                webSyncSettings.FindByWebMailIDUserName(WebMailID, UserName);

            // If the customerContactsRow has no categories.
            if (customerContactsRow["Categories"] == DBNull.Value) return webSyncSettingsRow.SyncUnassigned;
            // The Categories column is cast to string, so it must hold a string whenever it is not
            // DBNull. A value made only of spaces counts as unassigned.
            if (((string)customerContactsRow["Categories"]).Trim() == String.Empty) return webSyncSettingsRow.SyncUnassigned;

            // If SyncCategories is null, then no contacts should be synced
            if (webSyncSettingsRow.IsSyncCategoriesNull()) return false;

            // All contacts are synced
            if (webSyncSettingsRow.SyncCategories == String.Empty) return true;

            // The filter list comes from the table built in Init, while the null and empty tests
            // above read the live settings row.
            ArrayList syncCategories = GetSyncCategoriesList(WebMailID, UserName);
            ArrayList contactCategories = CategoryManager.GetCategoriesFromContact(customerContactsRow);
            foreach (object category in contactCategories)
            {
                // The first category found in the filter returns true. A contact whose category
                // list parses to nothing falls through to false.
                if (syncCategories.Contains(category)) return true;
            }
            return false;
        }

        /// <summary>
        /// Same rules as the three-argument overload, but it takes a settings row the caller
        /// already looked up, which saves a second FindByWebMailIDUserName. SyncContact and the
        /// update check in SyncWebMailToProspector use this form; DeleteUnlinkedContacts uses the
        /// other one.
        /// </summary>
        private bool SyncPermission(long WebMailID, string UserName, DataRow customerContactsRow,
            WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow)
        {
            // If the customerContactsRow has no categories.
            if (customerContactsRow["Categories"] == DBNull.Value) return webSyncSettingsRow.SyncUnassigned;
            if (((string)customerContactsRow["Categories"]).Trim() == String.Empty) return webSyncSettingsRow.SyncUnassigned;

            // If SyncCategories is null, then no contacts should be synced
            if (webSyncSettingsRow.IsSyncCategoriesNull()) return false;

            // All contacts are synced
            if (webSyncSettingsRow.SyncCategories == String.Empty) return true;

            ArrayList syncCategories = GetSyncCategoriesList(WebMailID, UserName);
            ArrayList contactCategories = CategoryManager.GetCategoriesFromContact(customerContactsRow);
            foreach (object category in contactCategories)
            {
                if (syncCategories.Contains(category)) return true;
            }
            return false;
        }

        /// <summary>
        /// Collects the user names of settings rows with Sync set. Init only checks whether the
        /// count is zero; the names themselves are not used there.
        /// </summary>
        private ArrayList GetSyncWebMails()
        {
            ArrayList syncWebMails = new ArrayList();
            foreach (WebSyncSettingsDataSet.WebSyncSettingsRow webSyncRow in webSyncSettings.Rows)
            {
                if (webSyncRow.Sync)
                {
                    syncWebMails.Add(webSyncRow.UserName);
                }
            }
            return syncWebMails;
        }

        /// <summary>
        /// Runs on the stored datasets, not on an instance. It first moves each account's settings
        /// and mapping rows to whichever WebMailID SyncOptions now lists for the account's domain.
        /// It then copies login URL and field IDs from SyncOptions into each settings row. Finally
        /// it makes sure a row with WebMailID 10000 and an empty user name exists when SyncOptions
        /// has an entry for 10000. All changes are accepted at the end, so they look unchanged to
        /// later GetChanges calls.
        /// </summary>
        internal static void UpdateWebSyncSettings(SyncOptionsDataSet ds_syncOptions, Prospector.dataSetHolderType dataSetHolder)
        {
            SyncOptionsDataSet.SyncOptions_FindByDomainDataTable findByDomainTable = ds_syncOptions.SyncOptions_FindByDomain;
            SyncOptionsDataSet.SyncOptions_FindByWebMailIDDataTable findByWebMailIDTable = ds_syncOptions.SyncOptions_FindByWebMailID;
            SyncOptionsDataSet.SyncOptions_FindByDomainRow domainRow = null;
            WebSyncSettingsDataSet.WebSyncSettingsDataTable settingsTable = dataSetHolder.webSyncSettingsDataSet.WebSyncSettings;
            WebSyncMappingDataSet.Prospector2WebMapDataTable p2wMap = dataSetHolder.webSyncMappingDataSet.Prospector2WebMap;
            WebSyncMappingDataSet.Web2ProspectorMapDataTable w2pMap = dataSetHolder.webSyncMappingDataSet.Web2ProspectorMap;

            // MOVE SETTINGS AND MAPPINGS TO THE WEBMAIL ID THAT NOW SERVES THE DOMAIN
            foreach (WebSyncSettingsDataSet.WebSyncSettingsRow settingsRow in settingsTable.Rows)
            {
                // Reading fields of a row marked Deleted throws, so such rows are skipped in both
                // passes.
                if (settingsRow.RowState == DataRowState.Deleted) continue;

                // Tries the domain as stored, then in lower case. Example: "MyDomain" finds
                // nothing, and the second lookup tries "mydomain".
                domainRow = findByDomainTable.FindByDomain(settingsRow.Domain);
                if (domainRow == null)
                {
                    domainRow = findByDomainTable.FindByDomain(settingsRow.Domain.ToLower());
                }
                // Nothing moves when the domain is unknown to SyncOptions or already maps to this
                // settings row's WebMailID.
                if (domainRow != null && domainRow.WebMailID != settingsRow.WebMailID)
                {
                    try
                    {
                        // Clearing AllowModify means the next Init's SetAllowModifyAll will not
                        // put this account in allowModifyWebMails. The moved account therefore
                        // cannot change Prospector data until a later push through
                        // UpdateFromProspector succeeds.
                        settingsRow.AllowModify = false;
                        foreach (WebSyncMappingDataSet.Prospector2WebMapRow p2wRow in p2wMap.Rows)
                        {
                            // Mapping rows are retargeted one at a time. Any exception is
                            // swallowed by the empty catch, and rows not yet reached keep the old
                            // WebMailID.
                            if (p2wRow.RowState != DataRowState.Deleted && p2wRow.WebMailID == settingsRow.WebMailID)
                            {
                                p2wRow.WebMailID = domainRow.WebMailID;
                            }
                        }
                        foreach (WebSyncMappingDataSet.Web2ProspectorMapRow w2pRow in w2pMap.Rows)
                        {
                            if (w2pRow.RowState != DataRowState.Deleted && w2pRow.WebMailID == settingsRow.WebMailID)
                            {
                                w2pRow.WebMailID = domainRow.WebMailID;
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        // In finally, so the settings row moves to the new WebMailID whether or
                        // not every mapping row moved with it. This changes part of the row's
                        // (WebMailID, UserName) key.
                        settingsRow.WebMailID = domainRow.WebMailID;
                    }
                }
            }

            // REFRESH THE LOGIN OPTIONS OF EACH WEBMAIL
            SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow optionsRow = null;
            foreach (WebSyncSettingsDataSet.WebSyncSettingsRow settingsRow in settingsTable.Rows)
            {
                if (settingsRow.RowState == DataRowState.Deleted) continue;

                // Login details are looked up by the possibly updated WebMailID from the first
                // pass, which is why the two loops run in this order.
                optionsRow = findByWebMailIDTable.FindByWebMailID(settingsRow.WebMailID);
                if (optionsRow != null)
                {
                    // An account in exception has Sync switched off, but its URL and login field
                    // IDs are still refreshed.
                    if (optionsRow.InException)
                    {
                        settingsRow.Sync = false;
                    }
                    settingsRow.WebMailURL = optionsRow.WebMailURL;
                    settingsRow.Host = optionsRow.Host;
                    settingsRow.txtBoxUserNameID = optionsRow.txtBoxUserNameID;
                    settingsRow.txtBoxPasswordID = optionsRow.txtBoxPasswordID;
                    settingsRow.btnLoginID = optionsRow.btnLoginID;
                }
            }

            // The 10000 entry is handled on its own, apart from the domain-based loops: only its
            // URL is copied, into a settings row with an empty user name, which is created if it
            // is not already present.
            SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow extraOptionsRow = findByWebMailIDTable.FindByWebMailID(10000L);
            if (extraOptionsRow != null)
            {
                WebSyncSettingsDataSet.WebSyncSettingsRow extraSettingsRow = settingsTable.FindByWebMailIDUserName(10000L, String.Empty);
                if (extraSettingsRow == null)
                {
                    extraSettingsRow = settingsTable.NewWebSyncSettingsRow();
                    extraSettingsRow.WebMailID = 10000L;
                    extraSettingsRow.Domain = extraSettingsRow.Domain;
                    extraSettingsRow.WebMailURL = extraOptionsRow.WebMailURL;
                    settingsTable.AddWebSyncSettingsRow(extraSettingsRow);
                }
                else
                {
                    extraSettingsRow.WebMailURL = extraOptionsRow.WebMailURL;
                }
            }
            // Commits the moved and refreshed settings, and removes rows that were marked Deleted.
            // The mapping tables are left uncommitted here.
            settingsTable.AcceptChanges();
        }

        /// <summary>
        /// Records which accounts may modify Prospector data, then overwrites every flag with
        /// value. A row goes into allowModifyWebMails only when AllowModify and Sync were both
        /// true. Example: rows (1, "user1", AllowModify true, Sync true) and (2, "user2",
        /// AllowModify true, Sync false) add only "user1", and then both flags become false. The
        /// AcceptChanges commits the reset flags and removes Deleted rows.
        /// </summary>
        private void SetAllowModifyAll(bool value)
        {
            foreach (WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow in webSyncSettings.Rows)
            {
                if (webSyncSettingsRow.RowState == DataRowState.Deleted) continue;
                if (webSyncSettingsRow.AllowModify && webSyncSettingsRow.Sync)
                {
                    allowModifyWebMails.Add(webSyncSettingsRow.UserName);
                }
                webSyncSettingsRow.AllowModify = value;
            }
            webSyncSettings.AcceptChanges();
        }

        internal static Assembly GetOctopusAssembly(bool ProxyServer, string ProxyServerAddressSecure, string ProxyServerAddress)
        {
            Assembly octopusLib = null;
            ProspectorOffline.localhost3.Service1Wse webService =
                Prospector.GetWebService3(0, ProxyServer, ProxyServerAddressSecure, ProxyServerAddress);
            // Asks the service for MTOM-encoded messages, which carry the zip bytes returned by
            // GetZipBytes as binary rather than as base64 text.
            webService.RequireMtom = true;
            // The zip lives in the application's startup folder, so that folder must be writable
            // for the download to succeed.
            string zipPath = Application.StartupPath + "\\OctopusWebLib.zip";
            string localVersion = "";

            // USE THE LOCAL LIBRARY IF IT MATCHES THE SERVER VERSION
            if (File.Exists(zipPath))
            {
                octopusLib = GetAssemblyFromZipfile(zipPath);
                // If the zip yields no assembly, localVersion stays empty and the comparison below
                // only matches an empty server version. Exceptions from reading the local zip are
                // not caught in this method and reach the caller.
                if (octopusLib != null)
                {
                    localVersion = octopusLib.GetName().Version.ToString();
                }
                try
                {
                    // Compares exact strings, so the server must report the version in the same
                    // format as Version.ToString().
                    if (localVersion == webService.GetWebSyncLibVersion()) return octopusLib;
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.ToString());
                    return null;
                }
            }

            // DOWNLOAD THE LIBRARY FROM THE SERVER
            try
            {
                if (File.Exists(zipPath))
                {
                    // The old file is removed first; any failure from here to Close returns null
                    // and leaves no usable zip behind.
                    File.Delete(zipPath);
                }
                byte[] zipBytes = webService.GetZipBytes();
                // FileMode.Create truncates or creates the file, so a partly written earlier file
                // cannot mix with the new bytes.
                FileStream zipFile = new FileStream(zipPath, FileMode.Create, FileAccess.ReadWrite, FileShare.Delete);
                zipFile.Write(zipBytes, 0, zipBytes.Length);
                zipFile.Close();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                return null;
            }

            // Loads from the file just written, not from the bytes in memory, so the same
            // extraction code serves both the cached and the downloaded case.
            octopusLib = GetAssemblyFromZipfile(zipPath);
            return octopusLib;
        }

        /// <summary>
        /// Reads only the first entry of the password-protected zip and loads it as an assembly
        /// from memory, so no extracted DLL is written to disk or kept locked. The archive must
        /// hold at least one entry whose size is recorded in its header, because that size is used
        /// to allocate the buffer.
        /// </summary>
        internal static Assembly GetAssemblyFromZipfile(string zipPath)
        {
            byte[] assemblyBytes = null;
            using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipPath)))
            {
                // SharpZipLib needs the password set before GetNextEntry so it can decrypt the
                // entry while reading.
                zipStream.Password = "<zip-password>";
                ZipEntry entry = zipStream.GetNextEntry();
                byte[] entryBytes = new byte[entry.Size];
                // The MemoryStream wraps a fixed array of exactly entry.Size bytes. ToArray
                // returns that many bytes, and writing past the end throws instead of growing the
                // stream.
                MemoryStream memoryStream = new MemoryStream(entryBytes, true);
                int bytesRead;
                byte[] buffer = new byte[4096];
                // Copies in 4096-byte chunks until Read returns 0 at the end of the entry.
                while ((bytesRead = zipStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    memoryStream.Write(buffer, 0, bytesRead);
                }
                assemblyBytes = memoryStream.ToArray();
                memoryStream.Close();
                zipStream.Close();
            }
            if (assemblyBytes == null) return null;
            // Assembly.Load(byte[]) loads the image from memory; an image that is not a valid
            // assembly throws to the caller.
            return Assembly.Load(assemblyBytes);
        }
        #endregion

        #region --== Class Procedures & Functions ==--

        /// <summary>
        /// Imports webmail contacts straight into the Prospector dataset, without any mapping rows.
        /// It accepts either a DataTable shaped like WebContactsMaster or an ArrayList of string[]
        /// {email, display name}. Each new contact gets a Customers row (found or created by name),
        /// one or two Locations rows, a People row and a Customer Contacts row in the webmail
        /// folder. It returns true once a supported input type has been walked, even if single rows
        /// failed, and false for any other input type or an exception outside the per-row handlers.
        /// </summary>
        internal static bool ImportWebMailContactsIntoDataSet(object contacts, 
            Prospector.dataSetHolderType dataSetHolder, string defaultCategory)
        {
            GlobalFunctions.GetRootFolderID(dataSetHolder);
            // The webmail folder ID goes on every new Customer Contacts row; the list of webmail
            // folder IDs limits which contacts go into the email search table.
            long webMailFolderID = GlobalFunctions.GetWebMailFolderID(dataSetHolder);
            ArrayList webMailFolderIDs = GlobalFunctions.GetWebMailFolderIDs(webMailFolderID, dataSetHolder);
            DataTable emailSearchTable;
            // The search table is keyed by email with the People ID in its ID column. It is
            // extended below as contacts are created, so duplicates inside one import are caught
            // too.
            GlobalFunctions.InitEmailSearchTable(out emailSearchTable, true, webMailFolderIDs, dataSetHolder);
            DataTable customerCheckTable;
            // Keyed by customer name. New customers are imported into it so that later contacts
            // with the same company name reuse them.
            GlobalFunctions.GetCustomerNameCheck(out customerCheckTable, dataSetHolder);

            try
            {
                if (contacts is DataTable)
                {
                    WebSyncContactsMasterDataSet.WebContactsMasterDataTable dtTable = 
                        new WebSyncContactsMasterDataSet.WebContactsMasterDataTable();
                    WebSyncContactsMasterDataSet.WebContactsMasterRow dtRow = null;

                    // IMPORT DATA INTO THE WEBSYNCCONTACTSMASTER DATASET
                    foreach (DataRow importRow in ((DataTable)contacts).Rows)
                    {
                        try
                        {
                            dtTable.ImportRow(importRow);
                        }
                        catch (Exception e)
                        {
                            Debug.WriteLine(e.ToString());
                        }
                    }

                    for (int i = 0; i < dtTable.Rows.Count; i++)
                    {                        
                        try
                        {
                            // A single bad row is logged by the catch below and skipped, so the
                            // rest of the import still runs.
                            dtRow = (WebSyncContactsMasterDataSet.WebContactsMasterRow)dtTable.Rows[i];

                            if (dtRow.RowState == DataRowState.Deleted) continue;
                            // Tries Email, then Email2 and Email3 when they are set and not empty;
                            // the first match counts as a duplicate.
                            DataRow searchRow = emailSearchTable.Rows.Find(dtRow.Email);
                            if (searchRow == null && !dtRow.IsEmail2Null() && dtRow.Email2 != "")
                            {
                                searchRow = emailSearchTable.Rows.Find(dtRow.Email2);
                            }
                            if (searchRow == null && !dtRow.IsEmail3Null() && dtRow.Email3 != "")
                            {
                                searchRow = emailSearchTable.Rows.Find(dtRow.Email3);
                            }

                            // If the email was already found, which means a contact
                            // have already been imported, update the category fields
                            if (searchRow != null)
                            {
                                // A contact already present only receives the default category;
                                // none of its other fields are updated from webmail.
                                CategoryManager.AddCategoryToContact((long)searchRow["ID"], defaultCategory, dataSetHolder, false);
                                continue;
                            }

                            // The customer name falls back from Account_Name to "First Last" and
                            // then to unAssignedCompanyString. Example: Account_Name null with
                            // both names empty gives " ", which trims to empty and so becomes the
                            // unassigned string.
                            string customerName = "";
                            if (!dtRow.IsAccount_NameNull()) customerName = dtRow.Account_Name;

                            if (customerName.Trim() == "")
                            {
                                customerName = dtRow.First_Name + " " + dtRow.Last_Name;
                            }
                            if (customerName.Trim() == "")
                            {
                                customerName = GlobalConstants.unAssignedCompanyString;
                            }
                            long customerID = 0L;
                            DataRow customerRow = null;
                            customerRow = customerCheckTable.Rows.Find(customerName);
                            if (customerRow != null)
                            {
                                customerID = (long)customerRow["ID"];
                            }
                            // IF THE CUSTOMER CAN'T BE FOUND, CREATE A NEW CUSTOMER
                            if (customerID == 0)
                            {
                                // A missing customer is created, its generated ID is read back
                                // after Rows.Add, and it is added to customerCheckTable so the
                                // next contact with this name finds it.
                                DataRow newCustomerRow = dataSetHolder.dataSetProspector.Tables["Customers"].NewRow();
                                newCustomerRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                                newCustomerRow["Name"] = customerName;
                                newCustomerRow["Description"] = "Imported from WebMail.";
                                newCustomerRow["WebPage"] = dtRow.WebPage;
                                dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Add(newCustomerRow);
                                customerID = (long)newCustomerRow["ID"];
                                customerCheckTable.ImportRow(newCustomerRow);
                            }

                            // A business Locations row is always created, even when every business
                            // field is empty, because the People row needs a Business and Mailing
                            // Address.
                            DataRow newLocationRow = dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                            newLocationRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                            newLocationRow["Street"] = dtRow.BizStreet;
                            newLocationRow["Street2"] = dtRow.BizStreet2;
                            newLocationRow["Street3"] = dtRow.BizStreet3;
                            newLocationRow["City"] = dtRow.BizCity;
                            newLocationRow["State/Province"] = dtRow._BizState_Province;
                            newLocationRow["ZIP/Postal Code"] = dtRow._BizZIP_Postal_Code;
                            newLocationRow["Country/Region"] = dtRow._BizCountry_Region;
                            // Lat and Long are set to empty strings, not left as DBNull, on every
                            // new location.
                            newLocationRow["Lat"] = "";
                            newLocationRow["Long"] = "";
                            dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newLocationRow);
                            long bizLocationID = (long)newLocationRow["ID"];
                            long homeLocationID = 0L;

                            // A home Locations row is created only when at least one home field is
                            // present and not empty; otherwise Home Address stays DBNull.
                            if ((!dtRow.IsHmeStreetNull() && dtRow.HmeStreet != "")
                                || (!dtRow.IsHmeStreet2Null() && dtRow.HmeStreet2 != "")
                                || (!dtRow.IsHmeStreet3Null() && dtRow.HmeStreet3 != "")
                                || (!dtRow.IsHmeCityNull() && dtRow.HmeCity != "")
                                || (!dtRow.Is_HmeState_ProvinceNull() && dtRow._HmeState_Province != "")
                                || (!dtRow.Is_HmeZIP_Postal_CodeNull() && dtRow._HmeZIP_Postal_Code != "")
                                || (!dtRow.Is_HmeCountry_RegionNull() && dtRow._HmeCountry_Region != ""))
                            {
                                newLocationRow = dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                                newLocationRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                                newLocationRow["Street"] = dtRow.HmeStreet;
                                newLocationRow["Street2"] = dtRow.HmeStreet2;
                                newLocationRow["Street3"] = dtRow.HmeStreet3;
                                newLocationRow["City"] = dtRow.HmeCity;
                                newLocationRow["State/Province"] = dtRow._HmeState_Province;
                                newLocationRow["ZIP/Postal Code"] = dtRow._HmeZIP_Postal_Code;
                                newLocationRow["Country/Region"] = dtRow._HmeCountry_Region;
                                newLocationRow["Lat"] = "";
                                newLocationRow["Long"] = "";
                                dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newLocationRow);
                                homeLocationID = (long)newLocationRow["ID"];
                            }

                            // Null webmail fields go straight into the People row; their typed
                            // getters are called here without an Is...Null check.
                            DataRow newPeopleRow = dataSetHolder.dataSetProspector.Tables["People"].NewRow();
                            newPeopleRow["Licenses ID"] = dataSetHolder.settings.LicenseID;

                            newPeopleRow["First Name"] = dtRow.First_Name;
                            newPeopleRow["Middle Name"] = dtRow.Middle_Name;
                            newPeopleRow["Last Name"] = dtRow.Last_Name;
                            newPeopleRow["Prefix"] = dtRow.Prefix;
                            newPeopleRow["Suffix"] = dtRow.Suffix;
                            newPeopleRow["Title"] = dtRow.Title;
                            newPeopleRow["Business Telephone"] = dtRow.Business_Telephone;
                            newPeopleRow["Business Fax"] = dtRow.Business_Fax;
                            newPeopleRow["Mobile Telephone"] = dtRow.Mobile_Telephone;
                            newPeopleRow["Home Telephone"] = dtRow.Home_Telephone;
                            newPeopleRow["Email"] = dtRow.Email;
                            newPeopleRow["Business Address"] = bizLocationID;
                            if (homeLocationID != 0L)
                            {
                                newPeopleRow["Home Address"] = homeLocationID;
                            }
                            newPeopleRow["Mailing Address"] = bizLocationID;

                            newPeopleRow["Description"] = dtRow.Description;
                            newPeopleRow["Prefix"] = dtRow.Prefix;
                            newPeopleRow["Email2"] = dtRow.Email2;
                            newPeopleRow["Email3"] = dtRow.Email3;
                            newPeopleRow["IM Address"] = dtRow.IM_Address;
                            newPeopleRow["Nickname"] = dtRow.Nickname;
                            newPeopleRow["Assistant Telephone"] = dtRow.Assistant_Telephone;
                            newPeopleRow["Business2 Telephone"] = dtRow.Business2_Telephone;
                            newPeopleRow["Home2 Telephone"] = dtRow.Home2_Telephone;
                            newPeopleRow["Home Fax"] = dtRow.Home_Fax;
                            newPeopleRow["Other Telephone"] = dtRow.Other_Telephone;
                            newPeopleRow["Pager Telephone"] = dtRow.Pager_Telephone;
                            newPeopleRow["Primary Telephone"] = dtRow.Primary_Telephone;
                            newPeopleRow["Department"] = dtRow.Department;
                            newPeopleRow["Profession"] = dtRow.Profession;
                            newPeopleRow["Spouse Name"] = dtRow.Spouse_Name;

                            // DateTime.MinValue counts as no date, so it never reaches the
                            // Birthday or Anniversary columns.
                            if (!dtRow.IsBirthdayNull() && dtRow.Birthday != DateTime.MinValue)
                            {
                                newPeopleRow["Birthday"] = dtRow.Birthday;
                            }
                            if (!dtRow.IsAnniversaryNull() && dtRow.Anniversary != DateTime.MinValue)
                            {
                                newPeopleRow["Anniversary"] = dtRow.Anniversary;
                            }

                            dataSetHolder.dataSetProspector.Tables["People"].Rows.Add(newPeopleRow);
                            long contactID = (long)newPeopleRow["ID"];

                            // The link row ties the current user, the customer, the person and the
                            // webmail folder together and is marked Private.
                            DataRow newCustomerContactRow = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].NewRow();
                            newCustomerContactRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                            newCustomerContactRow["Users ID"] = dataSetHolder.settings.UserID;
                            newCustomerContactRow["Customers ID"] = customerID;
                            newCustomerContactRow["People ID"] = contactID;
                            newCustomerContactRow["Private"] = true;
                            newCustomerContactRow["Folders ID"] = webMailFolderID;
                            // The webmail categories are normalised first, then the default
                            // category is added by People ID, then the final list is registered in
                            // the dataset's category list.
                            newCustomerContactRow["Categories"] = CategoryManager.FormatCategoryString(dtRow.Categories);
                            dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Add(newCustomerContactRow);
                            CategoryManager.AddCategoryToContact((long)newCustomerContactRow["People ID"], defaultCategory, dataSetHolder, false);

                            CategoryManager.AddContactCategoriesToDataSet(newCustomerContactRow, dataSetHolder);
                            
                            // Registering Email, Email2 and Email3 after the contact is created
                            // makes later rows in this import with any of them count as
                            // duplicates. If two of this contact's addresses are equal, the second
                            // Add breaks the email key and throws, which the row's catch logs
                            // after the contact has already been created.
                            emailSearchTable.Rows.Add(new object[] { contactID, dtRow.Email });
                            if (!dtRow.IsEmail2Null() && dtRow.Email2 != "")
                            {
                                emailSearchTable.Rows.Add(new object[] { contactID, dtRow.Email2 });
                            }
                            if (!dtRow.IsEmail3Null() && dtRow.Email3 != "")
                            {
                                emailSearchTable.Rows.Add(new object[] { contactID, dtRow.Email3 });
                            }
                        }
                        catch (Exception err)
                        {
                            Debug.WriteLine(err.ToString());
                        }
                    }

                    return true;
                }
                else if (contacts is ArrayList)
                {
                    // Each item must be a string[] holding at least an email and a display name.
                    // Anything else throws inside the row's try and is only logged.
                    foreach (object contactInfo in (ArrayList)contacts)
                    {
                        try
                        {
                            string[] strArray = (string[])contactInfo;
                            string email = strArray[0];
                            string fName = strArray[1];
                            // Only the main email is checked here; when it exists, the item is
                            // skipped and no category is added.
                            if (emailSearchTable.Rows.Find(email) != null) continue;
                            // The display name doubles as the customer name, so each distinct
                            // display name creates or re-uses a customer with that name.
                            string contactName = fName;
                            if (contactName.Trim() == "")
                            {
                                contactName = GlobalConstants.unAssignedCompanyString;
                            }
                            long customerID = 0L;
                            DataRow customerRow = null;
                            customerRow = customerCheckTable.Rows.Find(contactName);
                            if (customerRow != null)
                            {
                                customerID = (long)customerRow["ID"];
                            }
                            // IF THE CUSTOMER CAN'T BE FOUND, CREATE A NEW ONE
                            if (customerID == 0)
                            {
                                DataRow newCustomerRow = dataSetHolder.dataSetProspector.Tables["Customers"].NewRow();
                                newCustomerRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                                newCustomerRow["Name"] = contactName;
                                newCustomerRow["Description"] = "Imported from WebMail.";
                                dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Add(newCustomerRow);
                                customerID = (long)newCustomerRow["ID"];
                                customerCheckTable.ImportRow(newCustomerRow);
                            }

                            // BUSINESS ADDRESS
                            DataRow newLocationRow = dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                            // The business location is created empty, with only the licence set,
                            // because this input carries no address.
                            newLocationRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                            dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newLocationRow);
                            long bizLocationID = (long)newLocationRow["ID"];

                            DataRow newPeopleRow = dataSetHolder.dataSetProspector.Tables["People"].NewRow();
                            newPeopleRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                            // Splits the display name into prefix, first, middle, last and suffix
                            // by word count.
                            ProcessNameString(ref newPeopleRow, fName);
                            newPeopleRow["Email"] = email;
                            newPeopleRow["Business Address"] = bizLocationID;
                            newPeopleRow["Mailing Address"] = bizLocationID;
                            dataSetHolder.dataSetProspector.Tables["People"].Rows.Add(newPeopleRow);
                            long contactID = (long)newPeopleRow["ID"];

                            DataRow newCustomerContactRow = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].NewRow();
                            newCustomerContactRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                            newCustomerContactRow["Users ID"] = dataSetHolder.settings.UserID;
                            newCustomerContactRow["Customers ID"] = customerID;
                            newCustomerContactRow["People ID"] = contactID;
                            newCustomerContactRow["Private"] = true;
                            newCustomerContactRow["Folders ID"] = webMailFolderID;
                            dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Add(newCustomerContactRow);

                            emailSearchTable.Rows.Add(new object[] { contactID, email });

                        }
                        catch (Exception err)
                        {
                            Debug.WriteLine(err.ToString());
                        }
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                return false;
            }

            // Reached only when contacts is neither a DataTable nor an ArrayList.
            return false;
        }
        
        /// <summary>
        /// Splits a display name on single spaces, dropping empty entries, and fills name columns
        /// by word count. With one word: first name. With two to four words: the first word becomes
        /// Prefix when it ends in "." or is mr, mrs, miss, dr, ms or prof in any case. With five
        /// words: prefix, first, middle, last, suffix. With more: the untouched string goes into
        /// First Name. Examples: "Dr. B" gives Prefix "Dr.", Last "B"; "A B C" gives First A,
        /// Middle B, Last C; "A B C D" gives a Suffix D.
        /// </summary>
        private static void ProcessNameString(ref DataRow peopleRow, string nameString)
        {
            if (nameString == null) return;
            string[] NameArray = nameString.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
            if (NameArray == null) return;
            if (NameArray.Length < 1) return;

            for (int i = 0; i < NameArray.Length; i++)
            {
                NameArray[i] = NameArray[i].Trim();
            }

            // Both the two-word and three-word cases with a prefix leave Middle Name unset; four
            // words without a prefix put the last word in Suffix.
            switch (NameArray.Length)
            {
                case 1: peopleRow["First Name"] = NameArray[0];
                    break;
                case 2: if (NameArray[0].EndsWith(".") || NameArray[0].ToLower() == "mr"
                        || NameArray[0].ToLower() == "mrs" || NameArray[0].ToLower() == "miss"
                        || NameArray[0].ToLower() == "dr" || NameArray[0].ToLower() == "ms"
                        || NameArray[0].ToLower() == "prof")
                    {
                        peopleRow["Prefix"] = NameArray[0];
                        peopleRow["Last Name"] = NameArray[1];
                    }
                    else
                    {
                        peopleRow["First Name"] = NameArray[0];
                        peopleRow["Last Name"] = NameArray[1];
                    }
                    break;
                case 3: if (NameArray[0].EndsWith(".") || NameArray[0].ToLower() == "mr"
                        || NameArray[0].ToLower() == "mrs" || NameArray[0].ToLower() == "miss"
                        || NameArray[0].ToLower() == "dr" || NameArray[0].ToLower() == "ms"
                        || NameArray[0].ToLower() == "prof")
                    {
                        peopleRow["Prefix"] = NameArray[0];
                        peopleRow["First Name"] = NameArray[1];
                        peopleRow["Last Name"] = NameArray[2];
                    }
                    else
                    {
                        peopleRow["First Name"] = NameArray[0];
                        peopleRow["Middle Name"] = NameArray[1];
                        peopleRow["Last Name"] = NameArray[2];
                    }
                    break;
                case 4: if (NameArray[0].EndsWith(".") || NameArray[0].ToLower() == "mr"
                        || NameArray[0].ToLower() == "mrs" || NameArray[0].ToLower() == "miss"
                        || NameArray[0].ToLower() == "dr" || NameArray[0].ToLower() == "ms"
                        || NameArray[0].ToLower() == "prof")
                    {
                        peopleRow["Prefix"] = NameArray[0];
                        peopleRow["First Name"] = NameArray[1];
                        peopleRow["Middle Name"] = NameArray[2];
                        peopleRow["Last Name"] = NameArray[3];
                    }
                    else
                    {
                        peopleRow["First Name"] = NameArray[0];
                        peopleRow["Middle Name"] = NameArray[1];
                        peopleRow["Last Name"] = NameArray[2];
                        peopleRow["Suffix"] = NameArray[3];
                    }
                    break;
                case 5: peopleRow["Prefix"] = NameArray[0];
                    peopleRow["First Name"] = NameArray[1];
                    peopleRow["Middle Name"] = NameArray[2];
                    peopleRow["Last Name"] = NameArray[3];
                    peopleRow["Suffix"] = NameArray[4];
                    break;
                // Zero words are caught by the length check above, so this branch only sees six or
                // more words and keeps the original string, spacing included.
                default: peopleRow["First Name"] = nameString;
                    break;
            }

        }

        /// <summary>
        /// Fills the webmail cache by logging in each syncing account through the library's static
        /// WebSync type. It logs off any earlier session, passes the window objects, then calls
        /// Login(WebMailID, UserName, Password, false) for rows with WebMailID up to 5000 and Sync
        /// set. A DataTable result is imported into webContactsMaster; a null result or an
        /// exception puts the user name on fetchExceptionWebMails. Any other kind of result does
        /// neither.
        /// </summary>
        internal void InitWebMailCache()
        {
            if (octopusAssembly == null) return;

            // Clearing first means an account that failed in an earlier run is tried again and
            // only blocked when it fails now.
            fetchExceptionWebMails.Clear();

            string webSyncTypeName = "WebSyncLib.WebSync";
            // GetType returns null if the library has no such type. Each call below then fails
            // inside its try, and every account ends up on the exception list.
            Type webSyncType = octopusAssembly.GetType(webSyncTypeName);

            try
            {
                // Errors from LogOff are ignored so a stale session cannot stop the logins.
                webSyncType.InvokeMember("LogOff", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
            }
            catch { }
            try
            {
                // InvokeMember takes an array of arguments; wrapping the pair in a second object[]
                // passes both objects as a single array parameter.
                webSyncType.InvokeMember("AcceptSWObjects", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, new object[] { new object[] { m_sw, _dlg_SetSafeSWLabel } });
            }
            catch { }
            for (int i = webSyncSettings.Rows.Count - 1; i >= 0; i--)
            {
                WebSyncSettingsDataSet.WebSyncSettingsRow webSyncRow = (WebSyncSettingsDataSet.WebSyncSettingsRow)webSyncSettings.Rows[i];
                // Only IDs up to 5000 are logged in here. The other passes skip rows above 5000 in
                // the same way, so accounts with higher IDs, such as the 10000 entry made by
                // UpdateWebSyncSettings, never reach the library.
                if (((webSyncRow.RowState != DataRowState.Deleted) && (webSyncRow.WebMailID <= 5000)) && webSyncRow.Sync)
                {
                    string userName = webSyncRow.UserName;
                    try
                    {
                        object objValue = webSyncType.InvokeMember("Login", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, new object[] { webSyncRow.WebMailID, webSyncRow.UserName, webSyncRow.Password, false });
                        if (objValue == null)
                        {
                            // Listing a failed account keeps the deletion passes from reading its
                            // empty cache as "all contacts removed".
                            fetchExceptionWebMails.Add(userName);
                        }
                        else if (objValue is DataTable)
                        {
                            ImportWebMailContactsIntoCache((DataTable)objValue);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e.ToString());
                        fetchExceptionWebMails.Add(userName);
                    }
                }
            }
        }

        internal void ImportWebMailContactsIntoCache(DataTable contactTable)
        {
            foreach (DataRow contactRow in contactTable.Rows)
            {
                try
                {
                    // ImportRow keeps each row's state; a row that fails, for example one whose
                    // key is already in the cache, is logged and skipped.
                    webContactsMaster.ImportRow(contactRow);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.ToString());
                }
            }
            // Accepting marks every imported row Unchanged, so GetChanges in UpdateFromProspector
            // returns only edits made later by SyncContact, UpdateCategories or
            // DeleteUnlinkedContacts.
            webContactsMaster.AcceptChanges();
        }

        /// <summary>
        /// Applies webmail changes to Prospector in three phases. First, mapped contacts missing
        /// from the cache are deleted from Prospector, or marked for category removal. Next, every
        /// cache row that passes AllowAdds either creates a new Prospector contact or updates a
        /// mapped one. Last, the categories queued in the first phase are stripped. The pre-sync
        /// holder is the baseline: a field is written only when webmail differs from the snapshot
        /// value.
        /// </summary>
        internal void SyncWebMailToProspector(Prospector.dataSetHolderType dataSetHolder,
                                              Prospector.dataSetHolderType preSyncDataSetHolder)
        {
            if (octopusAssembly == null) return;

            // These snapshot references are kept on the instance because DeleteUnlinkedContacts,
            // which SyncProspectorToWebMail calls, looks up contacts that were removed from the
            // live tables.
            origCustomerContacts = preSyncDataSetHolder.dataSetProspector.Tables["Customer Contacts"];
            origPeople = preSyncDataSetHolder.dataSetProspector.Tables["People"];
            origLocations = preSyncDataSetHolder.dataSetProspector.Tables["Locations"];

            nonDeleteContactTable = GlobalFunctions.GetNonDeletableContactTable(dataSetHolder);
            // Rebuilt from the live dataset here, so GetIDFromEmailSearch and the duplicate checks
            // below see the current contacts.
            GlobalFunctions.InitEmailSearchTable(out emailSearchTable, false,
                                 GlobalFunctions.GetWebMailFolderIDs(0, dataSetHolder), dataSetHolder);

            WebSyncContactsMasterDataSet.WebContactsMasterRow contactCheckRow = null;
            WebSyncMappingDataSet.Prospector2WebMapRow prospector2WebRow = null;
            WebSyncMappingDataSet.Web2ProspectorMapRow web2ProspectorRow = null;

            GlobalFunctions.GetRootFolderID(dataSetHolder);
            long webMailFolderID = GlobalFunctions.GetWebMailFolderID(dataSetHolder);

            // NOTE: This table will hold the list of categories that needs to be deleted from contacts.
            DataTable CategoryDeleteTable = InitCategoryDeleteTable();

            // DELETE CONTACTS THAT HAVE BEEN REMOVED FROM WEBMAIL
            for (int i = prospector2WebMap.Rows.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards because Delete on a mapping row added in this run
                // removes it from Rows at once, which would shift the indexes of rows not yet
                // visited.
                try
                {
                    prospector2WebRow = (WebSyncMappingDataSet.Prospector2WebMapRow)prospector2WebMap.Rows[i];
                    if (prospector2WebRow.RowState == DataRowState.Deleted) continue;
                    // Contacts of accounts whose fetch failed are left alone, since their absence
                    // from the cache proves nothing.
                    if (fetchExceptionWebMails.Contains(prospector2WebRow.UserName)) continue;

                    // A mapping row with no matching cache row means the contact was removed from
                    // webmail since the last sync.
                    contactCheckRow = webContactsMaster.FindByWebMailIDUserNameEmail(prospector2WebRow.WebMailID,
                        prospector2WebRow.UserName, prospector2WebRow.Email);

                    if (contactCheckRow == null)
                    {
                        try
                        {
                            // Deletion needs modify permission for the account and must not hit a
                            // contact listed as non-deletable.
                            if (allowModify(prospector2WebRow.WebMailID, prospector2WebRow.UserName)
                              && nonDeleteContactTable.Rows.Find(prospector2WebRow.ProspectorID) == null)
                            {
                                DataRow deleteCustomerContactRow =
                                   dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(prospector2WebRow.ProspectorID);

                                // CONTINUE IF A CONTACT THAT SHOULD BE DELETED IS ALREADY DELETED OR COULD NOT BE FOUND
                                if (deleteCustomerContactRow == null) continue;

                                // Only the current user's contacts are deleted. Each continue in
                                // this block still runs the finally below, so the mapping rows are
                                // dropped even when the Prospector contact is kept.
                                if ((long)deleteCustomerContactRow["Users ID"] != dataSetHolder.settings.UserID) continue;

                                // DeletePermission also queues this account's sync categories for
                                // removal from the contact. So a contact kept here because it has
                                // other categories still loses the synced ones in the last phase.
                                if (!DeletePermission(prospector2WebRow.WebMailID, prospector2WebRow.UserName, deleteCustomerContactRow, ref CategoryDeleteTable)) continue;

                                GlobalFunctions.DeleteContact(prospector2WebRow.ProspectorID, dataSetHolder);
                            }
                        }
                        catch { }
                        finally
                        {
                            // Runs for every mapping row whose cache row is gone, whether the
                            // contact was deleted, skipped or an exception was swallowed. Both
                            // directions of the link are removed together.
                            web2ProspectorRow = web2ProspectorMap.FindByWebMailIDUserNameEmail(prospector2WebRow.WebMailID, prospector2WebRow.UserName, prospector2WebRow.Email);
                            if (web2ProspectorRow != null)
                            {
                                web2ProspectorRow.Delete();
                            }
                            prospector2WebRow.Delete();
                        }
                    }
                }
                catch (Exception err)
                {
                    Debug.WriteLine(err.ToString());
                    // Clearing the shared locals after an error keeps the next iteration from
                    // acting on a stale row.
                    contactCheckRow = null;
                    prospector2WebRow = null;
                    web2ProspectorRow = null;
                }
            }
            contactCheckRow = null;
            prospector2WebRow = null;
            web2ProspectorRow = null;

            DataTable customerCheckTable;
            // Keyed by customer name; AssignCompany uses it to find or create the customer for
            // each new or renamed contact.
            GlobalFunctions.GetCustomerNameCheck(out customerCheckTable, dataSetHolder);

            // Walks the cache forwards; this loop has no try, so an exception here ends the rest
            // of the method, including the category phase.
            for (int i = 0; i < webContactsMaster.Rows.Count; i++)
            {
                contactCheckRow = (WebSyncContactsMasterDataSet.WebContactsMasterRow)webContactsMaster.Rows[i];

                if (contactCheckRow.RowState != DataRowState.Deleted)
                {
                    // The account of each cache row must have a settings row, because AllowAdds
                    // reads the returned row without a null check.
                    WebSyncSettingsDataSet.WebSyncSettingsRow webSyncRow = webSyncSettings.FindByWebMailIDUserName(contactCheckRow.WebMailID, contactCheckRow.UserName);
                    
                    // ADD NEW CONTACTS
                    if (AllowAdds(webSyncRow, contactCheckRow))
                    {
                        // AllowAdds controls both paths: a cache row outside the account's add
                        // filter is neither added nor used for updates.
                        web2ProspectorRow = null;
                        // A mapped cache row goes to the update path with the mapped Prospector
                        // ID.
                        web2ProspectorRow = web2ProspectorMap.FindByWebMailIDUserNameEmail(contactCheckRow.WebMailID, contactCheckRow.UserName, contactCheckRow.Email);

                        long contactID = 0L;
                        if (web2ProspectorRow != null)
                        {
                            contactID = web2ProspectorRow.ProspectorID;
                        }
                        else
                        {
                            // An unmapped cache row whose email matches an existing Prospector
                            // contact is linked by GetIDFromEmailSearch and receives the default
                            // category. The continue then skips any field update for it in this
                            // run.
                            contactID = GetIDFromEmailSearch(contactCheckRow);
                            if (contactID > 0L)
                            {
                                CategoryManager.AddCategoryToContact(contactID, webSyncRow.DefaultCategory, dataSetHolder, false);
                                continue;
                            }
                        }


                        DataRow customerContactRow = null;

                        // A mapped contact is updated only if it still exists, belongs to the
                        // current user and falls inside the account's sync filter.
                        if (contactID > 0L)
                        {
                            customerContactRow = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(contactID);
                            if (customerContactRow == null
                                || (long)customerContactRow["Users ID"] != dataSetHolder.settings.UserID
                                || !SyncPermission(contactCheckRow.WebMailID, contactCheckRow.UserName, customerContactRow, webSyncRow)) continue;
                        }

                        // Same customer name fallback as the import: Account_Name, then "First
                        // Last", then the unassigned string.
                        string customerName = "";
                        if (!contactCheckRow.IsAccount_NameNull()) customerName = contactCheckRow.Account_Name;

                        if (customerName.Trim() == "")
                        {
                            customerName = contactCheckRow.First_Name + " " + contactCheckRow.Last_Name;
                        }
                        if (customerName.Trim() == "")
                        {
                            customerName = GlobalConstants.unAssignedCompanyString;
                        }

                        // IF THE CUSTOMER IS AN EXISTING CONTACT (UPDATE INSTEAD OF INSERT) AND IS ALLOWED TO MODIFY IT
                        if (customerContactRow != null)
                        {
                            // The customer is looked up in the snapshot, so the rename check
                            // compares the webmail company with its value before this sync.
                            DataRow origCustomerRow = preSyncDataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(customerContactRow["Customers ID"]);

                            // A rename needs an Account_Name from webmail, a snapshot customer and
                            // modify permission for the account.
                            if (!contactCheckRow.IsAccount_NameNull() && origCustomerRow != null && allowModify(contactCheckRow.WebMailID, contactCheckRow.UserName))
                            {
                                // The comparison trims and ignores case. Example: "Foo Ltd"
                                // against " foo ltd" is not a change, so AssignCompany is not
                                // called.
                                if (customerName.Trim().ToUpper() != ((string)origCustomerRow["Name"]).Trim().ToUpper())
                                {
                                    GlobalFunctions.AssignCompany(false, customerContactRow, customerName, contactCheckRow.WebPage, contactCheckRow.First_Name + " " + contactCheckRow.Last_Name, customerCheckTable, dataSetHolder);
                                }
                            }
                        }

                        // contactID is still 0 only when the cache row was neither mapped nor
                        // matched by email, so a new Prospector contact is built from it here.
                        if (contactID == 0L)
                        {
                            // As in the import, the business location is always created and a home
                            // location only when a home field is filled.
                            DataRow newLocationRow = dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                            newLocationRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                            newLocationRow["Street"] = contactCheckRow.BizStreet;
                            newLocationRow["Street2"] = contactCheckRow.BizStreet2;
                            newLocationRow["Street3"] = contactCheckRow.BizStreet3;
                            newLocationRow["City"] = contactCheckRow.BizCity;
                            newLocationRow["State/Province"] = contactCheckRow._BizState_Province;
                            newLocationRow["ZIP/Postal Code"] = contactCheckRow._BizZIP_Postal_Code;
                            newLocationRow["Country/Region"] = contactCheckRow._BizCountry_Region;
                            newLocationRow["Lat"] = "";
                            newLocationRow["Long"] = "";
                            dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newLocationRow);
                            long bizLocationID = (long)newLocationRow["ID"];
                            long homeLocationID = 0L;

                            if ((!contactCheckRow.IsHmeStreetNull() && contactCheckRow.HmeStreet != "")
                                || (!contactCheckRow.IsHmeStreet2Null() && contactCheckRow.HmeStreet2 != "")
                                || (!contactCheckRow.IsHmeStreet3Null() && contactCheckRow.HmeStreet3 != "")
                                || (!contactCheckRow.IsHmeCityNull() && contactCheckRow.HmeCity != "")
                                || (!contactCheckRow.Is_HmeState_ProvinceNull() && contactCheckRow._HmeState_Province != "")
                                || (!contactCheckRow.Is_HmeZIP_Postal_CodeNull() && contactCheckRow._HmeZIP_Postal_Code != "")
                                || (!contactCheckRow.Is_HmeCountry_RegionNull() && contactCheckRow._HmeCountry_Region != ""))
                            {
                                newLocationRow = dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                                newLocationRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                                newLocationRow["Street"] = contactCheckRow.HmeStreet;
                                newLocationRow["Street2"] = contactCheckRow.HmeStreet2;
                                newLocationRow["Street3"] = contactCheckRow.HmeStreet3;
                                newLocationRow["City"] = contactCheckRow.HmeCity;
                                newLocationRow["State/Province"] = contactCheckRow._HmeState_Province;
                                newLocationRow["ZIP/Postal Code"] = contactCheckRow._HmeZIP_Postal_Code;
                                newLocationRow["Country/Region"] = contactCheckRow._HmeCountry_Region;
                                newLocationRow["Lat"] = "";
                                newLocationRow["Long"] = "";
                                dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newLocationRow);
                                homeLocationID = (long)newLocationRow["ID"];
                            }

                            DataRow newPeopleRow = dataSetHolder.dataSetProspector.Tables["People"].NewRow();
                            newPeopleRow["Licenses ID"] = dataSetHolder.settings.LicenseID;

                            newPeopleRow["First Name"] = contactCheckRow.First_Name;
                            newPeopleRow["Middle Name"] = contactCheckRow.Middle_Name;
                            newPeopleRow["Last Name"] = contactCheckRow.Last_Name;
                            newPeopleRow["Prefix"] = contactCheckRow.Prefix;
                            newPeopleRow["Suffix"] = contactCheckRow.Suffix;
                            newPeopleRow["Title"] = contactCheckRow.Title;
                            newPeopleRow["Business Telephone"] = contactCheckRow.Business_Telephone;
                            newPeopleRow["Business Fax"] = contactCheckRow.Business_Fax;
                            newPeopleRow["Mobile Telephone"] = contactCheckRow.Mobile_Telephone;
                            newPeopleRow["Home Telephone"] = contactCheckRow.Home_Telephone;
                            newPeopleRow["Email"] = contactCheckRow.Email;
                            newPeopleRow["Business Address"] = bizLocationID;
                            if (homeLocationID != 0L)
                            {
                                newPeopleRow["Home Address"] = homeLocationID;
                            }
                            newPeopleRow["Mailing Address"] = bizLocationID;

                            newPeopleRow["Description"] = contactCheckRow.Description;
                            newPeopleRow["Prefix"] = contactCheckRow.Prefix;
                            newPeopleRow["Email2"] = contactCheckRow.Email2;
                            newPeopleRow["Email3"] = contactCheckRow.Email3;
                            newPeopleRow["IM Address"] = contactCheckRow.IM_Address;
                            newPeopleRow["Nickname"] = contactCheckRow.Nickname;
                            newPeopleRow["Assistant Telephone"] = contactCheckRow.Assistant_Telephone;
                            newPeopleRow["Business2 Telephone"] = contactCheckRow.Business2_Telephone;
                            newPeopleRow["Home2 Telephone"] = contactCheckRow.Home2_Telephone;
                            newPeopleRow["Home Fax"] = contactCheckRow.Home_Fax;
                            newPeopleRow["Other Telephone"] = contactCheckRow.Other_Telephone;
                            newPeopleRow["Pager Telephone"] = contactCheckRow.Pager_Telephone;
                            newPeopleRow["Primary Telephone"] = contactCheckRow.Primary_Telephone;
                            newPeopleRow["Department"] = contactCheckRow.Department;
                            newPeopleRow["Profession"] = contactCheckRow.Profession;
                            newPeopleRow["Spouse Name"] = contactCheckRow.Spouse_Name;

                            if (!contactCheckRow.IsBirthdayNull() && contactCheckRow.Birthday != DateTime.MinValue)
                            {
                                newPeopleRow["Birthday"] = contactCheckRow.Birthday;
                            }
                            if (!contactCheckRow.IsAnniversaryNull() && contactCheckRow.Anniversary != DateTime.MinValue)
                            {
                                newPeopleRow["Anniversary"] = contactCheckRow.Anniversary;
                            }

                            dataSetHolder.dataSetProspector.Tables["People"].Rows.Add(newPeopleRow);
                            long newContactID = (long)newPeopleRow["ID"];

                            DataRow newCustomerContactRow = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].NewRow();
                            newCustomerContactRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                            newCustomerContactRow["Users ID"] = dataSetHolder.settings.UserID;
                            // AssignCompany with true handles the customer for the new link row,
                            // creating one through customerCheckTable when needed.
                            GlobalFunctions.AssignCompany(true, newCustomerContactRow, customerName, contactCheckRow.WebPage,
                                contactCheckRow.First_Name + " " + contactCheckRow.Last_Name,
                                customerCheckTable, dataSetHolder);
                            newCustomerContactRow["People ID"] = newContactID;
                            newCustomerContactRow["Private"] = true;
                            newCustomerContactRow["Folders ID"] = webMailFolderID;
                            newCustomerContactRow["Categories"] = CategoryManager.FormatCategoryString(contactCheckRow.Categories);
                            dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Add(newCustomerContactRow);
                            // The ref overload adds the account's default category to the new link
                            // row itself.
                            CategoryManager.AddCategoryToContact(ref newCustomerContactRow, webSyncRow.DefaultCategory, dataSetHolder, false);

                            // Creates both mapping rows, so the next run takes the update path for
                            // this contact.
                            UpdateMapTable(newContactID, contactCheckRow);

                            // The email cannot already be in the search table, because
                            // GetIDFromEmailSearch just returned 0 for it; adding it keeps later
                            // cache rows with this email from creating another contact.
                            emailSearchTable.Rows.Add(new object[] { newContactID, contactCheckRow.Email });
                        }
                        else if (allowModify(contactCheckRow.WebMailID, contactCheckRow.UserName))
                        {
                            // An update needs the contact, its person and its business location to
                            // exist in the snapshot; a contact created after the snapshot is not
                            // updated.
                            DataRow origCustomerContactRow = origCustomerContacts.Rows.Find(contactID);
                            if (origCustomerContactRow != null)
                            {
                                DataRow origContactRec = origPeople.Rows.Find(contactID);
                                if (origContactRec != null)
                                {
                                    // The snapshot person's Business Address must be set, because
                                    // it is cast to long without a DBNull check.
                                    DataRow origLocationRec = origLocations.Rows.Find((long)origContactRec["Business Address"]);
                                    if (origLocationRec != null)
                                    {
                                        #region --== Synchronize Categories ==--
                                        // Webmail categories are compared with the snapshot, and
                                        // ComprehensiveCategoryCheck ignores order and repeats.
                                        // Example: "A,B" against "B,A" differ as strings but hold
                                        // the same set, so nothing is written.
                                        string origCategories = origCustomerContactRow.IsNull("Categories") ? "" : (string)origCustomerContactRow["Categories"];
                                        bool changeCategory = false;
                                        if (!contactCheckRow.IsCategoriesNull() && contactCheckRow.Categories != origCategories)
                                        {
                                            if (ComprehensiveCategoryCheck(contactCheckRow.Categories, origCategories))
                                            {
                                                changeCategory = true;
                                            }
                                        }
                                        if (changeCategory)
                                        {
                                            DataRow modCustomerContactRow = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(contactID);
                                            // A contact missing from the live table ends all
                                            // updates for this cache row, not only the category
                                            // update.
                                            if (modCustomerContactRow == null) continue;
                                            modCustomerContactRow["Categories"] = CategoryManager.FormatCategoryString(contactCheckRow.Categories);
                                            CategoryManager.AddContactCategoriesToDataSet(modCustomerContactRow, dataSetHolder);
                                        }
                                        #endregion

                                        // Writes go to the live People row; comparisons use the
                                        // snapshot row origContactRec.
                                        DataRow modContactRec = dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(contactID);
                                        if (modContactRec != null)
                                        {
                                            #region --== Synchronize Addresses ==--
                                            // These IDs come from the live row, so location
                                            // updates land on the contact's current location
                                            // records.
                                            long origBizAddressID = modContactRec.IsNull("Business Address") ? 0L : (long)modContactRec["Business Address"];
                                            long origHmeLocationID = modContactRec.IsNull("Home Address") ? 0L : (long)modContactRec["Home Address"];

                                            // Business Location
                                            bool locationChanged = false;
                                            #region --== FieldByFieldAddressCheck ==--
                                            // Business address changes are detected in three
                                            // steps. First, a field-by-field test against the
                                            // snapshot location. Then, if the webmail side has any
                                            // address field, an exact match of the two formatted
                                            // strings cancels the change. Otherwise a token test,
                                            // ComprehensiveAddressCheck, gives the final answer.
                                            FieldByFieldAddressCheck(ref contactCheckRow, ref origLocationRec, AddressType.Business, out locationChanged);
                                            #endregion
                                            if (locationChanged)
                                            {
                                                string prospectorFullAddress = GetProspectorAddressString(ref origLocationRec, AddressType.Business);
                                                bool WMAddressSyncSupported;
                                                string webMailFullAddress = GetWebMailAddressString(ref contactCheckRow, AddressType.Business, out WMAddressSyncSupported);

                                                // The two strings are built with the same layout, so
                                                // equal strings mean the address is the same even
                                                // when fields are split differently.
                                                if (WMAddressSyncSupported && webMailFullAddress == prospectorFullAddress) locationChanged = false;

                                                if (WMAddressSyncSupported)
                                                {
                                                    if (locationChanged)
                                                    {
                                                        #region --== ComprehensiveAddressCheck ==--
                                                        ComprehensiveAddressCheck(prospectorFullAddress, webMailFullAddress, out locationChanged);
                                                        #endregion
                                                    }
                                                }
                                            }

                                            if (locationChanged)
                                            {
                                                // Only fields that are not null on the webmail side
                                                // are copied, so a webmail contact without a field
                                                // never blanks it in Prospector.
                                                DataRow updateBizLocationRec = dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(origBizAddressID);
                                                if (updateBizLocationRec != null)
                                                {
                                                    if (!contactCheckRow.IsBizStreetNull()) updateBizLocationRec["Street"] = contactCheckRow.BizStreet;
                                                    if (!contactCheckRow.IsBizStreet2Null()) updateBizLocationRec["Street2"] = contactCheckRow.BizStreet2;
                                                    if (!contactCheckRow.IsBizStreet3Null()) updateBizLocationRec["Street3"] = contactCheckRow.BizStreet3;
                                                    if (!contactCheckRow.IsBizCityNull()) updateBizLocationRec["City"] = contactCheckRow.BizCity;
                                                    if (!contactCheckRow.Is_BizState_ProvinceNull()) updateBizLocationRec["State/Province"] = contactCheckRow._BizState_Province;
                                                    if (!contactCheckRow.Is_BizZIP_Postal_CodeNull()) updateBizLocationRec["ZIP/Postal Code"] = contactCheckRow._BizZIP_Postal_Code;
                                                    if (!contactCheckRow.Is_BizCountry_RegionNull()) updateBizLocationRec["Country/Region"] = contactCheckRow._BizCountry_Region;
                                                }
                                            }

                                            // Home Location
                                            bool homeLocationChanged = false;
                                            // IF THE PROSPECTOR CONTACT DOESN'T HAVE A HOME LOCATION
                                            if (modContactRec.IsNull("Home Address"))
                                            {
                                                // The live contact has no home address. One is
                                                // created only when the webmail side has at least
                                                // one home field present and filled.
                                                // origHmeLocationID then holds the new ID and
                                                // homeLocationChanged is set, so the People row is
                                                // pointed at it further down.
                                                if (IsWebMailAddressSyncSupported(ref contactCheckRow, AddressType.Home))
                                                {
                                                    if (!contactCheckRow.IsHmeStreetNull() && contactCheckRow.HmeStreet != ""
                                                        || (!contactCheckRow.IsHmeStreet2Null() && contactCheckRow.HmeStreet2 != "")
                                                        || (!contactCheckRow.IsHmeStreet3Null() && contactCheckRow.HmeStreet3 != "")
                                                        || (!contactCheckRow.IsHmeCityNull() && contactCheckRow.HmeCity != "")
                                                        || (!contactCheckRow.Is_HmeState_ProvinceNull() && contactCheckRow._HmeState_Province != "")
                                                        || (!contactCheckRow.Is_HmeZIP_Postal_CodeNull() && contactCheckRow._HmeZIP_Postal_Code != "")
                                                        || (!contactCheckRow.Is_HmeCountry_RegionNull() && contactCheckRow._HmeCountry_Region != ""))
                                                    {
                                                        // Unlike the creation paths above, this location is
                                                        // added without Lat and Long values.
                                                        DataRow newLocationRow = dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                                                        newLocationRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
                                                        newLocationRow["Street"] = contactCheckRow.HmeStreet;
                                                        newLocationRow["Street2"] = contactCheckRow.HmeStreet2;
                                                        newLocationRow["Street3"] = contactCheckRow.HmeStreet3;
                                                        newLocationRow["City"] = contactCheckRow.HmeCity;
                                                        newLocationRow["State/Province"] = contactCheckRow._HmeState_Province;
                                                        newLocationRow["ZIP/Postal Code"] = contactCheckRow._HmeZIP_Postal_Code;
                                                        newLocationRow["Country/Region"] = contactCheckRow._HmeCountry_Region;
                                                        dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newLocationRow);
                                                        origHmeLocationID = (long)newLocationRow["ID"];
                                                        homeLocationChanged = true;
                                                    }
                                                }
                                            }
                                            // IF THE PROSPECTOR CONTACT *IS* USING A HOME LOCATION
                                            else
                                            {
                                                // The live contact has a home address; the webmail
                                                // values are compared with the snapshot's home
                                                // location, which may be absent if the address was
                                                // added after the snapshot.
                                                DataRow origHomeLocationRec = null;
                                                if (!origContactRec.IsNull("Home Address"))
                                                {
                                                    origHomeLocationRec = origLocations.Rows.Find((long)origContactRec["Home Address"]);
                                                }
                                                if (origHomeLocationRec != null)
                                                {
                                                    homeLocationChanged = false;
                                                    #region --== FieldByFieldAddressCheck ==--
                                                    // Same three-step test as the business address,
                                                    // applied to the home fields.
                                                    FieldByFieldAddressCheck(ref contactCheckRow, ref origHomeLocationRec, AddressType.Home, out homeLocationChanged);
                                                    #endregion
                                                    if (homeLocationChanged)
                                                    {
                                                        string prospectorFullAddress = GetProspectorAddressString(ref origHomeLocationRec, AddressType.Home);
                                                        bool WMAddressSyncSupported;
                                                        string webMailFullAddress = GetWebMailAddressString(ref contactCheckRow, AddressType.Home, out WMAddressSyncSupported);

                                                        if (WMAddressSyncSupported && webMailFullAddress == prospectorFullAddress) homeLocationChanged = false;

                                                        if (WMAddressSyncSupported)
                                                        {
                                                            if (homeLocationChanged)
                                                            {
                                                                #region --== ComprehensiveAddressCheck ==--
                                                                ComprehensiveAddressCheck(prospectorFullAddress, webMailFullAddress, out homeLocationChanged);
                                                                #endregion
                                                            }
                                                        }
                                                    }
                                                    if (homeLocationChanged)
                                                    {
                                                        // Updates the live home location, found by the live
                                                        // Home Address ID.
                                                        DataRow modHomeLocationRec = dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(origHmeLocationID);
                                                        if (modHomeLocationRec != null)
                                                        {
                                                            if (!contactCheckRow.IsHmeStreetNull()) modHomeLocationRec["Street"] = contactCheckRow.HmeStreet;
                                                            if (!contactCheckRow.IsHmeStreet2Null()) modHomeLocationRec["Street2"] = contactCheckRow.HmeStreet2;
                                                            if (!contactCheckRow.IsHmeStreet3Null()) modHomeLocationRec["Street3"] = contactCheckRow.HmeStreet3;
                                                            if (!contactCheckRow.IsHmeCityNull()) modHomeLocationRec["City"] = contactCheckRow.HmeCity;
                                                            if (!contactCheckRow.Is_HmeState_ProvinceNull()) modHomeLocationRec["State/Province"] = contactCheckRow._HmeState_Province;
                                                            if (!contactCheckRow.Is_HmeZIP_Postal_CodeNull()) modHomeLocationRec["ZIP/Postal Code"] = contactCheckRow._HmeZIP_Postal_Code;
                                                            if (!contactCheckRow.Is_HmeCountry_RegionNull()) modHomeLocationRec["Country/Region"] = contactCheckRow._HmeCountry_Region;
                                                        }
                                                    }
                                                }
                                                else if (IsWebMailAddressSyncSupported(ref contactCheckRow, AddressType.Home))
                                                {
                                                    // The snapshot had no home address but the live
                                                    // contact does; filled webmail home fields then
                                                    // overwrite the live home location directly, with no
                                                    // comparison.
                                                    if (!contactCheckRow.IsHmeStreetNull() && contactCheckRow.HmeStreet != ""
                                                        || (!contactCheckRow.IsHmeStreet2Null() && contactCheckRow.HmeStreet2 != "")
                                                        || (!contactCheckRow.IsHmeStreet3Null() && contactCheckRow.HmeStreet3 != "")
                                                        || (!contactCheckRow.IsHmeCityNull() && contactCheckRow.HmeCity != "")
                                                        || (!contactCheckRow.Is_HmeState_ProvinceNull() && contactCheckRow._HmeState_Province != "")
                                                        || (!contactCheckRow.Is_HmeZIP_Postal_CodeNull() && contactCheckRow._HmeZIP_Postal_Code != "")
                                                        || (!contactCheckRow.Is_HmeCountry_RegionNull() && contactCheckRow._HmeCountry_Region != ""))
                                                    {
                                                        // The location comes from the live Home Address ID,
                                                        // which is set in this branch.
                                                        DataRow updateHomeLocationRow = dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(origHmeLocationID);
                                                        if (!contactCheckRow.IsHmeStreetNull())
                                                        {
                                                            updateHomeLocationRow["Street"] = contactCheckRow.HmeStreet;
                                                        }
                                                        if (!contactCheckRow.IsHmeStreet2Null())
                                                        {
                                                            updateHomeLocationRow["Street2"] = contactCheckRow.HmeStreet2;
                                                        }
                                                        if (!contactCheckRow.IsHmeStreet3Null())
                                                        {
                                                            updateHomeLocationRow["Street3"] = contactCheckRow.HmeStreet3;
                                                        }
                                                        if (!contactCheckRow.IsHmeCityNull())
                                                        {
                                                            updateHomeLocationRow["City"] = contactCheckRow.HmeCity;
                                                        }
                                                        if (!contactCheckRow.Is_HmeState_ProvinceNull())
                                                        {
                                                            updateHomeLocationRow["State/Province"] = contactCheckRow._HmeState_Province;
                                                        }
                                                        if (!contactCheckRow.Is_HmeZIP_Postal_CodeNull())
                                                        {
                                                            updateHomeLocationRow["ZIP/Postal Code"] = contactCheckRow._HmeZIP_Postal_Code;
                                                        }
                                                        if (!contactCheckRow.Is_HmeCountry_RegionNull())
                                                        {
                                                            updateHomeLocationRow["Country/Region"] = contactCheckRow._HmeCountry_Region;
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region --== Synchronize Name & Phone Number Fields ==--
                                            bool nameFieldsChanged = false;
                                            #region --== FieldByFieldNameCheck ==--
                                            // Names are compared field by field with the snapshot;
                                            // a difference is then cancelled if the collapsed name
                                            // strings of the live row and the webmail row are
                                            // equal.
                                            FieldByFieldNameCheck(ref contactCheckRow, ref origContactRec, out nameFieldsChanged);
                                            #endregion
                                            if (nameFieldsChanged)
                                            {
                                                string prospectorNameString = GetProspectorNameString(ref modContactRec);
                                                string webMailNameString = GetWebMailNameString(ref contactCheckRow);
                                                // Example: webmail First "A B", Last "C" against
                                                // Prospector First "A", Middle "B", Last "C" both
                                                // collapse to "ABC", so the name split alone does
                                                // not count as a change.
                                                if (webMailNameString == prospectorNameString) nameFieldsChanged = false;
                                            }

                                            // Snapshot values are trimmed and DBNull becomes "",
                                            // while the webmail values in the test below are not
                                            // trimmed, so webmail text with outer spaces counts as
                                            // different.
                                            string prospectorTitle = (origContactRec.IsNull("Title") ? "" : (string)origContactRec["Title"]).Trim();
                                            string prospectorBusPhone = (origContactRec.IsNull("Business Telephone") ? "" : (string)origContactRec["Business Telephone"]).Trim();
                                            string prospectorBusFax = (origContactRec.IsNull("Business Fax") ? "" : (string)origContactRec["Business Fax"]).Trim();
                                            string prospectorMobPhone = (origContactRec.IsNull("Mobile Telephone") ? "" : (string)origContactRec["Mobile Telephone"]).Trim();
                                            string prospectorHmePhone = (origContactRec.IsNull("Home Telephone") ? "" : (string)origContactRec["Home Telephone"]).Trim();
                                            string prospectorEmail = (origContactRec.IsNull("Email") ? "" : (string)origContactRec["Email"]).Trim();
                                            string prospectorEmail2 = (origContactRec.IsNull("Email2") ? "" : (string)origContactRec["Email2"]).Trim();
                                            string prospectorEmail3 = (origContactRec.IsNull("Email3") ? "" : (string)origContactRec["Email3"]).Trim();
                                            string prospectorIMAddress = (origContactRec.IsNull("IM Address") ? "" : (string)origContactRec["IM Address"]).Trim();
                                            string prospectorNickname = (origContactRec.IsNull("Nickname") ? "" : (string)origContactRec["Nickname"]).Trim();
                                            string prospectorDescription = (origContactRec.IsNull("Description") ? "" : (string)origContactRec["Description"]).Trim();
                                            long prospectorHomeAddress = origContactRec.IsNull("Home Address") ? 0L : (long)origContactRec["Home Address"];
                                            string prospectorBirthdayString = (origContactRec.IsNull("Birthday") ? "" : origContactRec["Birthday"].ToString()).Trim();
                                            string prospectorAnniversaryString = (origContactRec.IsNull("Anniversary") ? "" : origContactRec["Anniversary"].ToString()).Trim();
                                            // When webmail has no date or DateTime.MinValue, the
                                            // Prospector string is used, so the test below finds
                                            // no difference. Both sides go through
                                            // DateTime.ToString, so the formats match.
                                            string webMailBirthdayString = contactCheckRow.IsBirthdayNull() ? prospectorBirthdayString
                                                : (contactCheckRow.Birthday != DateTime.MinValue ? contactCheckRow.Birthday.ToString() : prospectorBirthdayString).Trim();
                                            string webMailAnniversaryString = contactCheckRow.IsAnniversaryNull() ? prospectorAnniversaryString
                                                : (contactCheckRow.Anniversary != DateTime.MinValue ? contactCheckRow.Anniversary.ToString() : prospectorAnniversaryString).Trim();

                                            string prospectorAssistantPhone = (origContactRec.IsNull("Assistant Telephone") ? "" : (string)origContactRec["Assistant Telephone"]).Trim();
                                            string prospectorBusiness2Phone = (origContactRec.IsNull("Business2 Telephone") ? "" : (string)origContactRec["Business2 Telephone"]).Trim();
                                            string prospectorCallbackPhone = (origContactRec.IsNull("Callback Telephone") ? "" : (string)origContactRec["Callback Telephone"]).Trim();
                                            string prospectorCarPhone = (origContactRec.IsNull("Car Telephone") ? "" : (string)origContactRec["Car Telephone"]).Trim();
                                            string prospectorCompanyPhone = (origContactRec.IsNull("Company Telephone") ? "" : (string)origContactRec["Company Telephone"]).Trim();
                                            string prospectorHome2Phone = (origContactRec.IsNull("Home2 Telephone") ? "" : (string)origContactRec["Home2 Telephone"]).Trim();
                                            string prospectorHomeFax = (origContactRec.IsNull("Home Fax") ? "" : (string)origContactRec["Home Fax"]).Trim();
                                            string prospectorISDNPhone = (origContactRec.IsNull("ISDN Telephone") ? "" : (string)origContactRec["ISDN Telephone"]).Trim();
                                            string prospectorOtherPhone = (origContactRec.IsNull("Other Telephone") ? "" : (string)origContactRec["Other Telephone"]).Trim();
                                            string prospectorOtherFax = (origContactRec.IsNull("Other Fax") ? "" : (string)origContactRec["Other Fax"]).Trim();
                                            string prospectorPagerPhone = (origContactRec.IsNull("Pager Telephone") ? "" : (string)origContactRec["Pager Telephone"]).Trim();
                                            string prospectorPrimaryPhone = (origContactRec.IsNull("Primary Telephone") ? "" : (string)origContactRec["Primary Telephone"]).Trim();
                                            string prospectorRadioPhone = (origContactRec.IsNull("Radio Telephone") ? "" : (string)origContactRec["Radio Telephone"]).Trim();
                                            string prospectorTelexPhone = (origContactRec.IsNull("Telex Telephone") ? "" : (string)origContactRec["Telex Telephone"]).Trim();
                                            string prospectorTTYTDDPhone = (origContactRec.IsNull("TTY/TDD Telephone") ? "" : (string)origContactRec["TTY/TDD Telephone"]).Trim();
                                            string prospectorIMAddress2 = (origContactRec.IsNull("IM Address") ? "" : (string)origContactRec["IM Address"]).Trim();

                                            string prospectorDepartment = (origContactRec.IsNull("Department") ? "" : (string)origContactRec["Department"]).Trim();
                                            string prospectorOffice = (origContactRec.IsNull("Office") ? "" : (string)origContactRec["Office"]).Trim();
                                            string prospectorProfession = (origContactRec.IsNull("Profession") ? "" : (string)origContactRec["Profession"]).Trim();
                                            string prospectorManager = (origContactRec.IsNull("Manager Name") ? "" : (string)origContactRec["Manager Name"]).Trim();
                                            string prospectorAssistant = (origContactRec.IsNull("Assistant Name") ? "" : (string)origContactRec["Assistant Name"]).Trim();
                                            string prospectorNickname2 = (origContactRec.IsNull("Nickname") ? "" : (string)origContactRec["Nickname"]).Trim();
                                            string prospectorSpouse = (origContactRec.IsNull("Spouse Name") ? "" : (string)origContactRec["Spouse Name"]).Trim();

                                            #endregion

                                            // Any one difference rewrites the whole set of fields
                                            // below. Webmail nulls never count as a difference,
                                            // except Email, which is always compared. The home
                                            // test is true only when the home location ID changed
                                            // in this run, as when one was just created.
                                            if (nameFieldsChanged
                                                || (!contactCheckRow.IsTitleNull() && contactCheckRow.Title != prospectorTitle)
                                                || (!contactCheckRow.IsBusiness_TelephoneNull() && contactCheckRow.Business_Telephone != prospectorBusPhone)
                                                || (!contactCheckRow.IsBusiness_FaxNull() && contactCheckRow.Business_Fax != prospectorBusFax)
                                                || (!contactCheckRow.IsMobile_TelephoneNull() && contactCheckRow.Mobile_Telephone != prospectorMobPhone)
                                                || (!contactCheckRow.IsHome_TelephoneNull() && contactCheckRow.Home_Telephone != prospectorHmePhone)
                                                || contactCheckRow.Email != prospectorEmail
                                                || (!contactCheckRow.IsDescriptionNull() && contactCheckRow.Description != prospectorDescription)
                                                || (origHmeLocationID != prospectorHomeAddress && homeLocationChanged)
                                                || webMailBirthdayString != prospectorBirthdayString
                                                || webMailAnniversaryString != prospectorAnniversaryString
                                                || (!contactCheckRow.IsEmail2Null() && contactCheckRow.Email2 != prospectorEmail2)
                                                || (!contactCheckRow.IsEmail3Null() && contactCheckRow.Email3 != prospectorEmail3)
                                                || (!contactCheckRow.IsIM_AddressNull() && contactCheckRow.IM_Address != prospectorIMAddress)
                                                || (!contactCheckRow.IsNicknameNull() && contactCheckRow.Nickname != prospectorNickname)
                                                || (!contactCheckRow.IsAssistant_TelephoneNull() && contactCheckRow.Assistant_Telephone != prospectorAssistantPhone)
                                                || (!contactCheckRow.IsBusiness2_TelephoneNull() && contactCheckRow.Business2_Telephone != prospectorBusiness2Phone)
                                                || (!contactCheckRow.IsHome2_TelephoneNull() && contactCheckRow.Home2_Telephone != prospectorHome2Phone)
                                                || (!contactCheckRow.IsHome_FaxNull() && contactCheckRow.Home_Fax != prospectorHomeFax)
                                                || (!contactCheckRow.IsOther_TelephoneNull() && contactCheckRow.Other_Telephone != prospectorOtherPhone)
                                                || (!contactCheckRow.IsPager_TelephoneNull() && contactCheckRow.Pager_Telephone != prospectorPagerPhone)
                                                || (!contactCheckRow.IsPrimary_TelephoneNull() && contactCheckRow.Primary_Telephone != prospectorPrimaryPhone)
                                                || (!contactCheckRow.IsDepartmentNull() && contactCheckRow.Department != prospectorDepartment)
                                                || (!contactCheckRow.IsSpouse_NameNull() && contactCheckRow.Spouse_Name != prospectorSpouse))
                                            {
                                                if (modContactRec != null)
                                                {
                                                    if (!contactCheckRow.IsFirst_NameNull()) modContactRec["First Name"] = contactCheckRow.First_Name;
                                                    if (!contactCheckRow.IsMiddle_NameNull()) modContactRec["Middle Name"] = contactCheckRow.Middle_Name;
                                                    if (!contactCheckRow.IsLast_NameNull()) modContactRec["Last Name"] = contactCheckRow.Last_Name;
                                                    if (!contactCheckRow.IsPrefixNull()) modContactRec["Prefix"] = contactCheckRow.Prefix;
                                                    if (!contactCheckRow.IsSuffixNull()) modContactRec["Suffix"] = contactCheckRow.Suffix;
                                                    if (!contactCheckRow.IsTitleNull()) modContactRec["Title"] = contactCheckRow.Title;
                                                    if (!contactCheckRow.IsBusiness_TelephoneNull()) modContactRec["Business Telephone"] = contactCheckRow.Business_Telephone;
                                                    if (!contactCheckRow.IsBusiness_FaxNull()) modContactRec["Business Fax"] = contactCheckRow.Business_Fax;
                                                    if (!contactCheckRow.IsMobile_TelephoneNull()) modContactRec["Mobile Telephone"] = contactCheckRow.Mobile_Telephone;
                                                    if (!contactCheckRow.IsHome_TelephoneNull()) modContactRec["Home Telephone"] = contactCheckRow.Home_Telephone;
                                                    if (!contactCheckRow.IsDescriptionNull()) modContactRec["Description"] = contactCheckRow.Description;
                                                    // Email is always written, unlike the other fields,
                                                    // which are skipped when null on the webmail side.
                                                    modContactRec["Email"] = contactCheckRow.Email;
                                                    // A home location ID of 0 clears Home Address to
                                                    // DBNull; any other value points the contact at the
                                                    // live or newly created location.
                                                    if (origHmeLocationID == 0L) modContactRec["Home Address"] = DBNull.Value;
                                                    else modContactRec["Home Address"] = origHmeLocationID;
                                                    if (!contactCheckRow.IsBirthdayNull() && contactCheckRow.Birthday != DateTime.MinValue)
                                                    {
                                                        modContactRec["Birthday"] = contactCheckRow.Birthday;
                                                    }
                                                    if (!contactCheckRow.IsAnniversaryNull() && contactCheckRow.Anniversary != DateTime.MinValue)
                                                    {
                                                        modContactRec["Anniversary"] = contactCheckRow.Anniversary;
                                                    }
                                                    if (!contactCheckRow.IsEmail2Null()) modContactRec["Email2"] = contactCheckRow.Email2;
                                                    if (!contactCheckRow.IsEmail3Null()) modContactRec["Email3"] = contactCheckRow.Email3;
                                                    if (!contactCheckRow.IsIM_AddressNull()) modContactRec["IM Address"] = contactCheckRow.IM_Address;
                                                    if (!contactCheckRow.IsNicknameNull()) modContactRec["Nickname"] = contactCheckRow.Nickname;
                                                    if (!contactCheckRow.IsAssistant_TelephoneNull()) modContactRec["Assistant Telephone"] = contactCheckRow.Assistant_Telephone;
                                                    if (!contactCheckRow.IsBusiness2_TelephoneNull()) modContactRec["Business2 Telephone"] = contactCheckRow.Business2_Telephone;
                                                    if (!contactCheckRow.IsHome2_TelephoneNull()) modContactRec["Home2 Telephone"] = contactCheckRow.Home2_Telephone;
                                                    if (!contactCheckRow.IsHome_FaxNull()) modContactRec["Home Fax"] = contactCheckRow.Home_Fax;
                                                    if (!contactCheckRow.IsOther_TelephoneNull()) modContactRec["Other Telephone"] = contactCheckRow.Other_Telephone;
                                                    if (!contactCheckRow.IsPager_TelephoneNull()) modContactRec["Pager Telephone"] = contactCheckRow.Pager_Telephone;
                                                    if (!contactCheckRow.IsPrimary_TelephoneNull()) modContactRec["Primary Telephone"] = contactCheckRow.Primary_Telephone;
                                                    if (!contactCheckRow.IsDepartmentNull()) modContactRec["Department"] = contactCheckRow.Department;
                                                    if (!contactCheckRow.IsSpouse_NameNull()) modContactRec["Spouse Name"] = contactCheckRow.Spouse_Name;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }

            // Last phase: removes the queued sync categories from each contact that survived the
            // delete phase.
            foreach (DataRow dr in CategoryDeleteTable.Rows)
            {
                try
                {
                    // Contacts deleted in the first phase are skipped by the checks below, so only
                    // surviving contacts are edited.
                    if (dr.RowState == DataRowState.Deleted) continue;
                    if (dr.IsNull("DeleteCategories")) continue;

                    DataRow crtDelete = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(dr["ID"]);
                    if (crtDelete == null) continue;
                    if (crtDelete.RowState == DataRowState.Deleted) continue;

                    if (crtDelete.IsNull("Categories")) continue;
                    if ((string)crtDelete["Categories"] == string.Empty) continue;

                    ArrayList categories = CategoryManager.GetCategoriesFromContact(crtDelete);
                    ArrayList deleteCategories = (ArrayList)dr["DeleteCategories"];
                    // Repeats are merged first, because one contact can be queued by several
                    // accounts that share categories.
                    deleteCategories = CategoryManager.TrimAndUnique(ref deleteCategories);
                    int index = -1;
                    foreach (object cat in deleteCategories)
                    {
                        // Each queued category removes its first match. Example: contact [A, B, C]
                        // with queue [A, B] ends as [C].
                        index = categories.IndexOf(cat);
                        if (index >= 0)
                        {
                            categories.RemoveAt(index);                            
                        }

                    }
                    // The string is rebuilt from the remaining list, so a contact that loses every
                    // category is written with whatever GetCategoryStringFromArrayList makes of an
                    // empty list.
                    crtDelete["Categories"] = CategoryManager.GetCategoryStringFromArrayList(ref categories);
                }
                catch { }
            }
        }


        /// <summary>
        /// Per-contact queue of categories to strip, keyed by People ID, holding an ArrayList in an
        /// object column. DeletePermission fills it and the last phase of SyncWebMailToProspector
        /// reads it.
        /// </summary>
        private DataTable InitCategoryDeleteTable()
        {
            DataTable categoryDeleteTable = new DataTable();
            categoryDeleteTable.Columns.Add("ID", typeof(long));
            categoryDeleteTable.Columns.Add("DeleteCategories", typeof(System.Object));
            DataColumn[] categoryDeleteTablePK = new DataColumn[1];
            categoryDeleteTablePK[0] = categoryDeleteTable.Columns["ID"];
            categoryDeleteTable.PrimaryKey = categoryDeleteTablePK;

            return categoryDeleteTable;
        }

        /// <summary>
        /// Decides whether a Prospector contact whose webmail copy vanished may be deleted, and
        /// queues category removal as a side effect. A missing or deleted settings row refuses.
        /// Then the same unassigned, null and empty rules as SyncPermission apply. Otherwise the
        /// account's sync categories are appended to the contact's queue, and true is returned only
        /// if every contact category is one of them. Example: filter [A, B] with contact [A] gives
        /// true; with contact [A, C] it gives false, and A and B are still queued.
        /// </summary>
        private bool DeletePermission(long WebMailID, string UserName, DataRow customerContactsRow, ref DataTable CategoryDeleteTable)
        {
            // If WebSync For WebMail with WebMailID and UserName is Unsubscribed (i.e. No rows in WebSyncSettings) 
            WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow =
                webSyncSettings.FindByWebMailIDUserName(WebMailID, UserName);
            // With no settings row the account counts as unsubscribed, so nothing is deleted and
            // nothing is queued.
            if (webSyncSettingsRow == null) return false;
            if (webSyncSettingsRow.RowState == DataRowState.Deleted) return false;

            // If the customerContactsRow has no categories.
            if (customerContactsRow["Categories"] == DBNull.Value) return webSyncSettingsRow.SyncUnassigned;
            if (((string)customerContactsRow["Categories"]).Trim() == String.Empty) return webSyncSettingsRow.SyncUnassigned;

            // If SyncCategories is null, then no contacts should be synced, so return false
            if (webSyncSettingsRow.IsSyncCategoriesNull())
            {
                return false;
            }

            // If (WebMailID, UserName) is subscribed with "Sync all Prospector contacts",
            // then all contacts will be synced, so return true
            if (webSyncSettingsRow.SyncCategories == String.Empty)
            {
                return true;
            }

            // If the ProspectorRow has Categories, check to see if allowed synchronization categories are subscribed.
            ArrayList syncCategories = GetSyncCategoriesList(WebMailID, UserName);
            ArrayList contactCategories = CategoryManager.GetCategoriesFromContact(customerContactsRow);
            ArrayList dCategories = null;

            // The queue is keyed by People ID, the same ID the last phase looks up in Customer
            // Contacts.
            DataRow catDelRow = CategoryDeleteTable.Rows.Find(customerContactsRow["People ID"]);
            if (catDelRow == null)
            {
                catDelRow = CategoryDeleteTable.NewRow();
                catDelRow["ID"] = (long)customerContactsRow["People ID"];
                CategoryDeleteTable.Rows.Add(catDelRow);
            }
            else if (!catDelRow.IsNull("DeleteCategories"))
            {
                dCategories = (ArrayList)catDelRow["DeleteCategories"];
            }
            if (dCategories == null)
            {
                dCategories = new ArrayList();
            }
            // Categories are queued before the subset test, so they are removed even when the
            // contact is kept.
            dCategories.AddRange(syncCategories);
            catDelRow["DeleteCategories"] = dCategories;
            
            // Unlike SyncPermission, which needs one shared category, deletion needs every contact
            // category to lie inside the account's filter.
            foreach (object category in contactCategories)
            {
                if (!syncCategories.Contains(category)) return false;
            }
            return true;
        }


        /// <summary>
        /// Decides whether a cache row may add or update a Prospector contact. A null filter with
        /// SyncUnassigned off refuses; an empty filter accepts all. Otherwise the webmail
        /// categories are tested against the parsed filter. A contact with null categories passes
        /// only when the default category is in the filter; blank categories pass on that or on
        /// SyncUnassigned; any other list needs one category in common. Example: filter [A],
        /// default A, webmail categories null gives true.
        /// </summary>
        private bool AllowAdds(WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow, WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow)
        {
            // With a null filter and SyncUnassigned on, the checks below run against an empty
            // filter, so only contacts with blank categories pass.
            if (webSyncSettingsRow.IsSyncCategoriesNull() && !webSyncSettingsRow.SyncUnassigned) return false;
            if (!webSyncSettingsRow.IsSyncCategoriesNull() && webSyncSettingsRow.SyncCategories == String.Empty) return true;

            ArrayList subscribedCategories = GetSyncCategoriesList(webSyncSettingsRow.WebMailID, webSyncSettingsRow.UserName);
            // A missing parsed list is treated as an empty filter rather than as "accept all".
            if (subscribedCategories == null) subscribedCategories = new ArrayList();

            if (webContactsMasterRow.IsCategoriesNull())
                return subscribedCategories.Contains(webSyncSettingsRow.DefaultCategory);
            // Blank categories pass on the default category or on SyncUnassigned, while null
            // categories above pass only on the default category.
            if (webContactsMasterRow.Categories.Trim() == String.Empty)
                return subscribedCategories.Contains(webSyncSettingsRow.DefaultCategory) || webSyncSettingsRow.SyncUnassigned;

            ArrayList webMailCategories = CategoryManager.GetCategoriesFromCSV(webContactsMasterRow.Categories);

            foreach (object category in webMailCategories)
            {
                // The first category found in the filter is enough.
                if (subscribedCategories.Contains(category)) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the two category CSVs hold different sets, ignoring order and repeats.
        /// Example: "A,B" against "B,A" gives false; "A" against "A,B" gives true. When both parse
        /// to null it gives false, and when only one does it gives true.
        /// </summary>
        private bool ComprehensiveCategoryCheck(string webContactsMasterCategories, string prospectorCategories)
        {
            ArrayList webContactsMasterCategoriesList = CategoryManager.GetCategoriesFromCSV(webContactsMasterCategories);
            ArrayList prospectorCategoriesList = CategoryManager.GetCategoriesFromCSV(prospectorCategories);

            // A null parse is treated as a distinct state, so null on one side and a list on the
            // other always counts as a change, even if the list is empty.
            if (webContactsMasterCategoriesList == null && prospectorCategoriesList != null)
            {
                return true;
            }
            else if (webContactsMasterCategoriesList != null && prospectorCategoriesList == null)
            {
                return true;
            }
            else if (webContactsMasterCategoriesList == null && prospectorCategoriesList == null) return false;

            // Both directions are checked, because either side may hold a category the other
            // lacks.
            foreach (object c in webContactsMasterCategoriesList)
            {
                if (!prospectorCategoriesList.Contains(c)) return true;
            }
            foreach (object c in prospectorCategoriesList)
            {
                if (!webContactsMasterCategoriesList.Contains(c)) return true;
            }
            return false;
        }

        internal void SyncProspectorToWebMail(Prospector.dataSetHolderType dataSetHolder)
        {
            // STOP THIS METHOD IF OCTOPUS FAILED TO LOAD
            if (octopusAssembly == null) return;

            // GET ROOT FOLDER ID
            GlobalFunctions.GetRootFolderID(dataSetHolder);
            // The folder IDs go to DeleteUnlinkedContacts, which limits its email search to
            // contacts in these folders.
            long webMailFolderID = GlobalFunctions.GetWebMailFolderID(dataSetHolder);
            ArrayList webMailFolderIDs = GlobalFunctions.GetWebMailFolderIDs(webMailFolderID, dataSetHolder);
            long userID = dataSetHolder.settings.UserID;

            // One try covers every contact and the unlinked delete, so the first exception shows a
            // message box and skips the rest of both steps. UpdateCategories still runs
            // afterwards.
            try
            {
                // FOR EACH CUSTOMER CONTACT OF THE USER, UPDATE THE WEBMAIL CONTACTS
                foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
                {
                    // Only the current user's live contacts are pushed; rows marked Deleted would
                    // throw on field access.
                    if (dr.RowState != DataRowState.Deleted && (long)dr["Users ID"] == userID)
                    {
                        // SyncContact writes into webContactsMaster and the mapping tables;
                        // nothing reaches the webmail server until UpdateFromProspector.
                        SyncContact(dr, ref dataSetHolder);
                    }
                }

                // DELETE UNLINKED CONTACTS
                DeleteUnlinkedContacts(ref dataSetHolder, ref webMailFolderIDs);
            }
            catch (Exception x)
            {
                string errorMessage = x.ToString();
                // The full exception text is shown to the user instead of being logged.
                MessageBox.Show(errorMessage);
            }

            // UPDATE CATEGORIES == UPDATE WEBMAIL FROM CONTACTS
            UpdateCategories(dataSetHolder);

        }

        private void UpdateCategories(Prospector.dataSetHolderType dataSetHolder)
        {
            // GET ROOT FOLDER ID
            GlobalFunctions.GetRootFolderID(dataSetHolder);
            long webMailFolderID = GlobalFunctions.GetWebMailFolderID(dataSetHolder);
            long userID = dataSetHolder.settings.UserID;

            // List of WebMail contacts linked to the contact
            ArrayList updatedCategoriesToBeAdded = new ArrayList();
            // Categories to be added (Web) from contact
            ArrayList webCategoriesToBeAdded = new ArrayList();
            // Categories to be removed (Web) from contact
            ArrayList webCategoriesToBeRemoved = new ArrayList();
            // Categories to be added to the data set
            ArrayList prospectorCategoriesToBeUpdated = new ArrayList();

            // For each contact of logged in user, iterate through WebSyncSettings to see
            // if contact exists in each WebMail.  If it does, then get category difference
            // and do sync.
            foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
            {
                // The three lists are reset for each contact; prospectorCategoriesToBeUpdated is
                // not, so it collects default categories across all contacts.
                updatedCategoriesToBeAdded.Clear();
                webCategoriesToBeAdded.Clear();
                webCategoriesToBeRemoved.Clear();
                if (dr.RowState != DataRowState.Deleted && (long)dr["Users ID"] == userID)
                {
                    // For each account with a WebMailID below 5000, Sync on and a successful
                    // fetch, the account's default category is marked for adding when the contact
                    // has a cache row in it, and for removing when it has none.
                    foreach (WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow in webSyncSettings.Rows)
                    {
                        if (webSyncSettingsRow.WebMailID < 5000
                                            && webSyncSettingsRow.Sync
                                            && !fetchExceptionWebMails.Contains(webSyncSettingsRow.UserName))
                        {
                            WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow = GetWebContactFromID((long)dr["People ID"],
                                webSyncSettingsRow.UserName, webSyncSettingsRow.WebMailID);
                            // A cache row that DeleteUnlinkedContacts just marked Deleted counts
                            // as absent, so the contact loses that account's default category.
                            if (webContactsMasterRow == null || webContactsMasterRow.RowState == DataRowState.Deleted)
                            {
                                webCategoriesToBeRemoved.Add(webSyncSettingsRow.DefaultCategory);
                            }
                            else
                            {
                                updatedCategoriesToBeAdded.Add(webContactsMasterRow);
                                webCategoriesToBeAdded.Add(webSyncSettingsRow.DefaultCategory);
                            }
                        }
                    }
                    // A contact with no live cache row in any account is left untouched, so queued
                    // removals alone never change it.
                    if (updatedCategoriesToBeAdded.Count != 0)
                    {
                        // The added default categories are registered in the dataset's category
                        // list at the end of the method.
                        prospectorCategoriesToBeUpdated.AddRange(webCategoriesToBeAdded);

                        string prospectorContactCategories = dr.IsNull("Categories") ? "" : (string)dr["Categories"];
                        string updatedProspectorContactCategories = String.Empty;

                        ArrayList prospectorContactCategoriesList = CategoryManager.GetCategoriesFromCSV(
                                                        prospectorContactCategories);
                        // A contact without categories starts from an empty list.
                        if (prospectorContactCategoriesList == null) prospectorContactCategoriesList = new ArrayList();

                        // Add Category to prospectorContactCategories
                        foreach (object o in webCategoriesToBeAdded)
                        {
                            if (!prospectorContactCategoriesList.Contains(o)) prospectorContactCategoriesList.Add(o);
                        }
                        // Remove Category from prospectorContactCategories
                        foreach (object o in webCategoriesToBeRemoved)
                        {
                            // Removals run after additions, so when two accounts share a default
                            // category and only one holds the contact, the category is removed.
                            // Example: accounts X and Y both default to D, contact linked only in
                            // X: D is added, then removed.
                            int i = prospectorContactCategoriesList.IndexOf(o);
                            if (i >= 0)
                            {
                                prospectorContactCategoriesList.RemoveAt(i);
                            }
                        }
                        
                        updatedProspectorContactCategories = CategoryManager.GetCategoryStringFromArrayList(ref prospectorContactCategoriesList);

                        // The contact row is written only when the rebuilt string differs, which
                        // avoids marking unchanged rows Modified.
                        if (prospectorContactCategories != updatedProspectorContactCategories)
                        {
                            dr["Categories"] = updatedProspectorContactCategories;
                        }

                        // Update Webmail Contacts
                        foreach (WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow in updatedCategoriesToBeAdded)
                        {
                            // Cache rows with null categories are not updated, and rows whose
                            // category set already matches are not rewritten, so they do not show
                            // up in GetChanges.
                            if (!webContactsMasterRow.IsCategoriesNull() 
                                && ComprehensiveCategoryCheck(webContactsMasterRow.Categories, 
                                updatedProspectorContactCategories))
                            {
                                webContactsMasterRow.Categories = updatedProspectorContactCategories;
                            }
                        }
                    }
                }
            }

            // Registers every default category added in this pass so it exists in the dataset's
            // category list.
            CategoryManager.AddCategoriesToDataSet(prospectorCategoriesToBeUpdated, dataSetHolder);
        }

        internal void UpdateFromProspector()
        {
            // STOP THIS METHOD IF OCTOPUS FAILED TO LOAD
            if (octopusAssembly == null) return;

            // Takes only the cache rows added, changed or deleted since the last AcceptChanges;
            // GetChanges returns null when there are none.
            DataTable WCMTable = webContactsMaster.GetChanges();

            string websyncType = "WebSyncLib.WebSync";
            Type t = octopusAssembly.GetType(websyncType);

            foreach (WebSyncSettingsDataSet.WebSyncSettingsRow webSyncRow in webSyncSettings.Rows)
            {
                if (webSyncRow.RowState == DataRowState.Deleted) continue;

                long webMailID = webSyncRow.WebMailID;
                string userName = webSyncRow.UserName;
                if (webMailID > 5000) continue;
                if (!webSyncRow.Sync) continue;

                if (fetchExceptionWebMails.Contains(userName)) continue;

                // With nothing to send, each eligible account is granted AllowModify without any
                // library call.
                if (WCMTable == null)
                {
                    SetAllowModify(webMailID, userName, true);
                    continue;
                }

                // Single quotes are doubled so the user name is safe inside the Select filter
                // string. Example: a'b becomes a''b.
                string filterUserName = userName == null ? null : userName.Replace("'", "''");
                DataRow[] dr = WCMTable.Select("WebMailID=" + webMailID.ToString() + " AND UserName='" + filterUserName + "'");
                // A second Select with DataViewRowState.Deleted is needed, because the default
                // Select does not return deleted rows. The library gets the deleted rows first,
                // then the added and modified ones.
                DataRow[] deletedDr = WCMTable.Select("WebMailID=" + webMailID.ToString() + " AND UserName='" + filterUserName + "'", "WebMailID ASC", DataViewRowState.Deleted);

                ArrayList dataList = new ArrayList();
                foreach (DataRow r1 in deletedDr)
                {
                    dataList.Add(r1);
                }
                foreach (DataRow r2 in dr)
                {
                    dataList.Add(r2);
                }
                try
                {
                    // The library's static UpdateFromProspector gets the account and its list of
                    // changed rows; the result decides AllowModify for the next run.
                    object returnObject = t.InvokeMember("UpdateFromProspector", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, new object[] { webMailID, userName, dataList });
                    // Only a bool result is taken at its value; any other result, or an exception,
                    // sets AllowModify to false.
                    if (returnObject is bool)
                    {
                        SetAllowModify(webMailID, userName, (bool)returnObject);
                        continue;
                    }
                    else
                    {
                        SetAllowModify(webMailID, userName, false);
                        continue;
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.ToString());
                    SetAllowModify(webMailID, userName, false);
                    continue;
                }
            }
        }

        /// <summary>
        /// Sets AllowModify on one settings row without accepting it. The row stays Modified until
        /// LogOff accepts the dataset. The next Init's SetAllowModifyAll reads this flag, so
        /// webmail changes can modify Prospector in a run only if the previous push for that
        /// account worked. A missing row is ignored.
        /// </summary>
        internal void SetAllowModify(long WebMailID, string UserName, bool value)
        {
            WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow =
                webSyncSettings.FindByWebMailIDUserName(WebMailID, UserName);
            if (webSyncSettingsRow == null) return;
            webSyncSettingsRow.AllowModify = value;
        }


        internal void DeleteUnlinkedContacts(ref Prospector.dataSetHolderType dataSetHolder, ref ArrayList webMailFolderIDs)
        {
            // THIS FUNCTION WILL DELETE ALL WEBMAIL CONTACTS
            // WHOSE PROSPECTOR CONTACTS HAVE BEEN DELETED

            DataTable emailSearchTable;
            // Built from the live dataset and limited to the given webmail folders, so a contact
            // still present there protects its webmail copy from deletion.
            GlobalFunctions.InitEmailSearchTable(out emailSearchTable, false,
                                 webMailFolderIDs, dataSetHolder);

            // The loop runs backwards because deleting mapping rows added in this run removes them
            // from Rows.
            for (int i = web2ProspectorMap.Rows.Count - 1; i >= 0; i--)
            {
                WebSyncMappingDataSet.Web2ProspectorMapRow web2ProspectorRow = (WebSyncMappingDataSet.Web2ProspectorMapRow)web2ProspectorMap.Rows[i];
                if (web2ProspectorRow.RowState == DataRowState.Deleted) continue;
                // Accounts whose fetch failed keep their mappings and cache rows untouched.
                if (fetchExceptionWebMails.Contains(web2ProspectorRow.UserName)) continue;

                long ProspectorID = web2ProspectorRow.ProspectorID;
                string Email = web2ProspectorRow.Email;

                bool origRowDelete = false;
                // A contact still present in the live table is not touched here; only links to
                // contacts removed from Prospector are handled.
                DataRow contactCheckRow = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(ProspectorID);


                if (contactCheckRow == null)
                {
                    // Falls back to the snapshot, which SyncWebMailToProspector must have stored;
                    // the contact may be absent there as well.
                    contactCheckRow = origCustomerContacts.Rows.Find(web2ProspectorRow.ProspectorID);
                    origRowDelete = true;
                }

                if (origRowDelete)
                {
                    try
                    {
                        // If another live contact in the webmail folders still uses this email,
                        // the webmail contact is kept. This continue still runs the finally, so
                        // the mapping rows are dropped anyway.
                        if (emailSearchTable.Rows.Find(Email) != null) continue;

                        WebSyncContactsMasterDataSet.WebContactsMasterRow contactRow =
                            webContactsMaster.FindByWebMailIDUserNameEmail(
                            web2ProspectorRow.WebMailID, web2ProspectorRow.UserName, web2ProspectorRow.Email);
                        
                        if (contactRow != null)
                        {
                            // A contact absent from the snapshot is deleted from the cache
                            // outright; one found in the snapshot is deleted only if it fell
                            // inside the account's sync filter.
                            if (contactCheckRow == null)
                            {
                                contactRow.Delete();
                            }
                            else if (SyncPermission(contactRow.WebMailID, contactRow.UserName, contactCheckRow))
                            {
                                contactRow.Delete();
                            }
                        }
                    }
                    catch (Exception err) { Debug.WriteLine(err.ToString()); }
                    finally
                    {
                        // Both directions of the link are removed whether or not the cache row was
                        // deleted, and even when an exception was logged.
                        WebSyncMappingDataSet.Prospector2WebMapRow p2wRow = prospector2WebMap.FindByWebMailIDUserNameProspectorID(
                            web2ProspectorRow.WebMailID, web2ProspectorRow.UserName, web2ProspectorRow.ProspectorID);

                        if (p2wRow != null)
                        {
                            p2wRow.Delete();
                        }
                        web2ProspectorRow.Delete();
                    }
                }
            }

            // Accepting drops the deleted mapping rows for good. The cache's deleted rows are left
            // pending so UpdateFromProspector can send them.
            web2ProspectorMap.AcceptChanges();
            prospector2WebMap.AcceptChanges();
        }


        /// <summary>
        /// Formats a Prospector location as up to three street lines, a "City, State Zip" line and
        /// a country line, joined by newlines. It uses the same layout as GetWebMailAddressString,
        /// so equal addresses give equal strings. Example: Street "Street1", City "CityA", no
        /// state, zip or country gives "Street1\nCityA": the city line "CityA,  " is trimmed to
        /// "CityA,", its trailing comma is removed, and the final newline is cut.
        /// </summary>
        internal string GetProspectorAddressString(ref DataRow locationRec, AddressType addressType)
        {
            string fullAddress = "";

            // Null columns become empty strings, so missing and blank fields format the same way.
            string Street = locationRec.IsNull("Street") ? "" : (string)locationRec["Street"];
            string Street2 = locationRec.IsNull("Street2") ? "" : (string)locationRec["Street2"];
            string Street3 = locationRec.IsNull("Street3") ? "" : (string)locationRec["Street3"];
            string cityStateZIP = locationRec.IsNull("City") ? "" : (string)locationRec["City"];
            string cityStateZIPState = locationRec.IsNull("State/Province") ? "" : (string)locationRec["State/Province"];
            string Zip = locationRec.IsNull("ZIP/Postal Code") ? "" : (string)locationRec["ZIP/Postal Code"];
            string Country = locationRec.IsNull("Country/Region") ? "" : (string)locationRec["Country/Region"];

            if (Street != "") fullAddress = Street + "\n";

            if (Street2 != "") fullAddress += Street2 + "\n";

            if (Street3 != "") fullAddress += Street3 + "\n";
            if (cityStateZIP != "" || cityStateZIPState != "" || Zip != "")
            {
                // The Trim also removes spaces left by an empty state or zip, so the comma test
                // below sees the real end of the line.
                fullAddress += cityStateZIP + ", " + cityStateZIPState + " " + Zip;
                fullAddress = fullAddress.Trim();
                // Check to see if last value in fullAddress is ","
                if (fullAddress.EndsWith(",")) fullAddress = fullAddress.Remove(fullAddress.Length - 1);
                fullAddress += "\n";
            }

            if (Country != "") fullAddress = fullAddress + Country + "\n";
            // Check to see if last value in fullAddress is "\n"
            if (fullAddress.EndsWith("\n")) fullAddress = fullAddress.Remove(fullAddress.Length - 1);
            return fullAddress.Trim();
        }


        internal void FieldByFieldAddressCheck(ref WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow,
                                               ref DataRow locationRow, AddressType addressType, out bool locationChanged)
        {
            // Reports a change when any webmail field that is not null differs from the location's
            // value, with null location fields read as "". Comparisons are exact and
            // case-sensitive, so "Town" against "town" counts as changed. Webmail nulls never
            // count, so a webmail contact without address data never reports a change.
            locationChanged = false;
            string Street = locationRow.IsNull("Street") ? "" : (string)locationRow["Street"];
            string Street2 = locationRow.IsNull("Street2") ? "" : (string)locationRow["Street2"];
            string Street3 = locationRow.IsNull("Street3") ? "" : (string)locationRow["Street3"];
            string cityStateZIP = locationRow.IsNull("City") ? "" : (string)locationRow["City"];
            string cityStateZIPState = locationRow.IsNull("State/Province") ? "" : (string)locationRow["State/Province"];
            string Zip = locationRow.IsNull("ZIP/Postal Code") ? "" : (string)locationRow["ZIP/Postal Code"];
            string Country = locationRow.IsNull("Country/Region") ? "" : (string)locationRow["Country/Region"];

            switch (addressType)
            {
                case AddressType.Business:
                    // && binds tighter than ||, so the first clause groups the same way as the
                    // bracketed ones.
                    if (!webContactsMasterRow.IsBizStreetNull() && webContactsMasterRow.BizStreet != Street
                                || (!webContactsMasterRow.IsBizStreet2Null() && webContactsMasterRow.BizStreet2 != Street2)
                                || (!webContactsMasterRow.IsBizStreet3Null() && webContactsMasterRow.BizStreet3 != Street3)
                                || (!webContactsMasterRow.IsBizCityNull() && webContactsMasterRow.BizCity != cityStateZIP)
                                || (!webContactsMasterRow.Is_BizState_ProvinceNull() && webContactsMasterRow._BizState_Province != cityStateZIPState)
                                || (!webContactsMasterRow.Is_BizZIP_Postal_CodeNull() && webContactsMasterRow._BizZIP_Postal_Code != Zip)
                                || (!webContactsMasterRow.Is_BizCountry_RegionNull() && webContactsMasterRow._BizCountry_Region != Country))
                    {
                        locationChanged = true; break;
                    }
                    break;
                case AddressType.Home:
                    if (!webContactsMasterRow.IsHmeStreetNull() && webContactsMasterRow.HmeStreet != Street
                                || (!webContactsMasterRow.IsHmeStreet2Null() && webContactsMasterRow.HmeStreet2 != Street2)
                                || (!webContactsMasterRow.IsHmeStreet3Null() && webContactsMasterRow.HmeStreet3 != Street3)
                                || (!webContactsMasterRow.IsHmeCityNull() && webContactsMasterRow.HmeCity != cityStateZIP)
                                || (!webContactsMasterRow.Is_HmeState_ProvinceNull() && webContactsMasterRow._HmeState_Province != cityStateZIPState)
                                || (!webContactsMasterRow.Is_HmeZIP_Postal_CodeNull() && webContactsMasterRow._HmeZIP_Postal_Code != Zip)
                                || (!webContactsMasterRow.Is_HmeCountry_RegionNull() && webContactsMasterRow._HmeCountry_Region != Country))
                    {
                        locationChanged = true;
                    }
                    break;
            }
        }


        internal void ComprehensiveAddressCheck(string prospectorAddress, string webMailAddress, out bool locationChanged)
        {
            locationChanged = false;
            // BREAK UP THE ADDRESSES FIRST
            string[] originalAddress =
                prospectorAddress.Split(new string[] { ",", "\r\n", "\n", "-", " " }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] newAddress =
                webMailAddress.Split(new string[] { ",", "\r\n", "\n", "-", " " }, System.StringSplitOptions.RemoveEmptyEntries);

            foreach (string s in originalAddress)
            {
                if (!webMailAddress.Contains(s))
                {
                    locationChanged = true; break;
                }
            }

            // The second direction runs only if the first found nothing; both must pass for the
            // addresses to count as equal.
            if (locationChanged == false)
            {
                foreach (string s in newAddress)
                {
                    if (!prospectorAddress.Contains(s))
                    {
                        locationChanged = true;
                        break;
                    }
                }
            }
        }

        internal void FieldByFieldNameCheck(ref WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow,
            ref DataRow peopleRec, out bool nameChanged)
        {
            nameChanged = false;
            // Null Prospector name parts are read as "" so they compare cleanly with webmail
            // strings.
            string pPrefix = peopleRec.IsNull("Prefix") ? "" : (string)peopleRec["Prefix"];
            string pFirstName = peopleRec.IsNull("First Name") ? "" : (string)peopleRec["First Name"];
            string pMiddleName = peopleRec.IsNull("Middle Name") ? "" : (string)peopleRec["Middle Name"];
            string pLastName = peopleRec.IsNull("Last Name") ? "" : (string)peopleRec["Last Name"];
            string pSuffix = peopleRec.IsNull("Suffix") ? "" : (string)peopleRec["Suffix"];

            // Any webmail name part that is not null and differs exactly, including case and
            // spaces, sets nameChanged; webmail nulls are ignored.
            if (!webContactsMasterRow.IsPrefixNull() && webContactsMasterRow.Prefix != pPrefix
                || (!webContactsMasterRow.IsFirst_NameNull() && webContactsMasterRow.First_Name != pFirstName)
                || (!webContactsMasterRow.IsMiddle_NameNull() && webContactsMasterRow.Middle_Name != pMiddleName)
                || (!webContactsMasterRow.IsLast_NameNull() && webContactsMasterRow.Last_Name != pLastName)
                || (!webContactsMasterRow.IsSuffixNull() && webContactsMasterRow.Suffix != pSuffix))
            {
                nameChanged = true;
            }
        }
        internal string GetWebMailAddressString(ref WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow,
                                                AddressType addressType, out bool addressSyncSupported)
        {
            // Builds the webmail address in the same layout as GetProspectorAddressString.
            // addressSyncSupported is set when at least one field of the chosen type is not null,
            // even if every value is empty; with none set it stays false and the method returns
            // "".
            addressSyncSupported = false;
            // GET THE ADDRESS FROM THE WEBMAIL DATASET
            string webMailFullAddress = "";
            switch (addressType)
            {
                case AddressType.Business:
                    // Null and empty differ here: a field holding "" still counts as the webmail
                    // side supporting addresses of this type.
                    if (!webContactsMasterRow.IsBizStreetNull() || !webContactsMasterRow.IsBizStreet2Null()
                                || !webContactsMasterRow.IsBizStreet3Null() || !webContactsMasterRow.IsBizCityNull()
                                || !webContactsMasterRow.Is_BizState_ProvinceNull() || !webContactsMasterRow.Is_BizZIP_Postal_CodeNull()
                                || !webContactsMasterRow.Is_BizCountry_RegionNull())
                    {
                        string webMailStreet = webContactsMasterRow.IsBizStreetNull() ? "" : webContactsMasterRow.BizStreet;
                        string webMailStreet2 = webContactsMasterRow.IsBizStreet2Null() ? "" : webContactsMasterRow.BizStreet2;
                        string webMailStreet3 = webContactsMasterRow.IsBizStreet3Null() ? "" : webContactsMasterRow.BizStreet3;
                        string webCityStateZIP = webContactsMasterRow.IsBizCityNull() ? "" : webContactsMasterRow.BizCity;
                        string webCityStateZIPState = webContactsMasterRow.Is_BizState_ProvinceNull() ? "" : webContactsMasterRow._BizState_Province;
                        string webZip = webContactsMasterRow.Is_BizZIP_Postal_CodeNull() ? "" : webContactsMasterRow._BizZIP_Postal_Code;
                        string webCountry = webContactsMasterRow.Is_BizCountry_RegionNull() ? "" : webContactsMasterRow._BizCountry_Region;

                        if (webMailStreet != "") webMailFullAddress = webMailStreet + "\n";

                        if (webMailStreet2 != "") webMailFullAddress += webMailStreet2 + "\n";

                        if (webMailStreet3 != "") webMailFullAddress += webMailStreet3 + "\n";
                        if (webCityStateZIP != "" || webCityStateZIPState != "" || webZip != "")
                        {
                            webMailFullAddress += webCityStateZIP + ", " + webCityStateZIPState + " " + webZip;
                            webMailFullAddress = webMailFullAddress.Trim();
                            // Check to see if last value in fullAddress is ","
                            if (webMailFullAddress.EndsWith(",")) webMailFullAddress = webMailFullAddress.Remove(webMailFullAddress.Length - 1);
                            webMailFullAddress += "\n";
                        }

                        if (webCountry != "") webMailFullAddress = webMailFullAddress + webCountry + "\n";
                        // Check to see if last value in fullAddress is "\n"
                        if (webMailFullAddress.EndsWith("\n")) webMailFullAddress = webMailFullAddress.Remove(webMailFullAddress.Length - 1);

                        // Set only after the string is built, so callers can trust the string
                        // whenever this flag is true.
                        addressSyncSupported = true;
                    }
                    break;
                case AddressType.Home:
                    if (!webContactsMasterRow.IsHmeStreetNull() || !webContactsMasterRow.IsHmeStreet2Null()
                                || !webContactsMasterRow.IsHmeStreet3Null() || !webContactsMasterRow.IsHmeCityNull()
                                || !webContactsMasterRow.Is_HmeState_ProvinceNull() || !webContactsMasterRow.Is_HmeZIP_Postal_CodeNull()
                                || !webContactsMasterRow.Is_HmeCountry_RegionNull())
                    {
                        string webMailStreet = webContactsMasterRow.IsHmeStreetNull() ? "" : webContactsMasterRow.HmeStreet;
                        string webMailStreet2 = webContactsMasterRow.IsHmeStreet2Null() ? "" : webContactsMasterRow.HmeStreet2;
                        string webMailStreet3 = webContactsMasterRow.IsHmeStreet3Null() ? "" : webContactsMasterRow.HmeStreet3;
                        string webCityStateZIP = webContactsMasterRow.IsHmeCityNull() ? "" : webContactsMasterRow.HmeCity;
                        string webCityStateZIPState = webContactsMasterRow.Is_HmeState_ProvinceNull() ? "" : webContactsMasterRow._HmeState_Province;
                        string webZip = webContactsMasterRow.Is_HmeZIP_Postal_CodeNull() ? "" : webContactsMasterRow._HmeZIP_Postal_Code;
                        string webCountry = webContactsMasterRow.Is_HmeCountry_RegionNull() ? "" : webContactsMasterRow._HmeCountry_Region;

                        if (webMailStreet != "") webMailFullAddress = webMailStreet + "\n";

                        if (webMailStreet2 != "") webMailFullAddress += webMailStreet2 + "\n";

                        if (webMailStreet3 != "") webMailFullAddress += webMailStreet3 + "\n";
                        if (webCityStateZIP != "" || webCityStateZIPState != "" || webZip != "")
                        {
                            webMailFullAddress += webCityStateZIP + ", " + webCityStateZIPState + " " + webZip;
                            webMailFullAddress = webMailFullAddress.Trim();
                            // Check to see if last value in fullAddress is ","
                            if (webMailFullAddress.EndsWith(",")) webMailFullAddress = webMailFullAddress.Remove(webMailFullAddress.Length - 1);
                            webMailFullAddress += "\n";
                        }

                        if (webCountry != "") webMailFullAddress = webMailFullAddress + webCountry + "\n";
                        // Check to see if last value in fullAddress is "\n"
                        if (webMailFullAddress.EndsWith("\n")) webMailFullAddress = webMailFullAddress.Remove(webMailFullAddress.Length - 1);
                        addressSyncSupported = true;
                    }
                    break;
            }
            return webMailFullAddress.Trim();
        }
        internal bool IsWebMailAddressSyncSupported(
                                    ref WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow,
                                    AddressType addressType)
        {
            // Same test as the opening checks of GetWebMailAddressString, but without building the
            // string; it returns true as soon as one field of the chosen type is not null.
            bool retValue = false;
            switch (addressType)
            {
                case AddressType.Business:
                    if (!webContactsMasterRow.IsBizStreetNull() || !webContactsMasterRow.IsBizStreet2Null()
                                || !webContactsMasterRow.IsBizStreet3Null() || !webContactsMasterRow.IsBizCityNull()
                                || !webContactsMasterRow.Is_BizState_ProvinceNull() || !webContactsMasterRow.Is_BizZIP_Postal_CodeNull()
                                || !webContactsMasterRow.Is_BizCountry_RegionNull())
                    {
                        return true;
                    }
                    break;
                case AddressType.Home:
                    if (!webContactsMasterRow.IsHmeStreetNull() || !webContactsMasterRow.IsHmeStreet2Null()
                                || !webContactsMasterRow.IsHmeStreet3Null() || !webContactsMasterRow.IsHmeCityNull()
                                || !webContactsMasterRow.Is_HmeState_ProvinceNull() || !webContactsMasterRow.Is_HmeZIP_Postal_CodeNull()
                                || !webContactsMasterRow.Is_HmeCountry_RegionNull())
                    {
                        return true;
                    }
                    break;
            }
            return retValue;
        }
        internal string GetProspectorNameString(ref DataRow peopleRow)
        {
            // Joins the trimmed prefix, first, middle, last and suffix with no separator and then
            // removes the inner spaces. The result depends only on the letters, not on how they
            // are split across fields. Example: First "A B", Last "C" gives "A BC", which becomes
            // "ABC". GetWebMailNameString builds the webmail side the same way for comparison.
            string pPrefix = peopleRow.IsNull("Prefix") ? "" : ((string)peopleRow["Prefix"]).Trim();
            string pFirstName = peopleRow.IsNull("First Name") ? "" : ((string)peopleRow["First Name"]).Trim();
            string pMiddleName = peopleRow.IsNull("Middle Name") ? "" : ((string)peopleRow["Middle Name"]).Trim();
            string pLastName = peopleRow.IsNull("Last Name") ? "" : ((string)peopleRow["Last Name"]).Trim();
            string pSuffix = peopleRow.IsNull("Suffix") ? "" : ((string)peopleRow["Suffix"]).Trim();

            string nameWhole = pPrefix + pFirstName + pMiddleName + pLastName + pSuffix;
            // Split with RemoveEmptyEntries and rejoining without a separator removes every space;
            // a name with no letters stays "".
            string[] arrPeopleName = nameWhole.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            if (arrPeopleName != null && arrPeopleName.Length > 0)
            {
                nameWhole = "";
                foreach (string ArrStr in arrPeopleName)
                {
                    if (ArrStr.Trim() == "") continue;
                    nameWhole += ArrStr.Trim();
                }
            }
            return nameWhole;
        }
        internal string GetWebMailNameString(ref WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow)
        {
            // Mirror of GetProspectorNameString for the webmail row, with nulls read as "".
            string pPrefix = webContactsMasterRow.IsPrefixNull() ? "" : webContactsMasterRow.Prefix.Trim();
            string pFirstName = webContactsMasterRow.IsFirst_NameNull() ? "" : webContactsMasterRow.First_Name.Trim();
            string pMiddleName = webContactsMasterRow.IsMiddle_NameNull() ? "" : webContactsMasterRow.Middle_Name.Trim();
            string pLastName = webContactsMasterRow.IsLast_NameNull() ? "" : webContactsMasterRow.Last_Name.Trim();
            string pSuffix = webContactsMasterRow.IsSuffixNull() ? "" : webContactsMasterRow.Suffix.Trim();

            string nameWhole = pPrefix + pFirstName + pMiddleName + pLastName + pSuffix;
            string[] arrPeopleName = nameWhole.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            if (arrPeopleName != null && arrPeopleName.Length > 0)
            {
                nameWhole = "";
                foreach (string ArrStr in arrPeopleName)
                {
                    if (ArrStr.Trim() == "") continue;
                    nameWhole += ArrStr.Trim();
                }
            }
            return nameWhole;
        }

        /// <summary>
        /// Pushes one Prospector contact into the webmail cache for each account whose sync filter
        /// it passes. It stops early when the person, a non-blank email, the business location or
        /// the customer is missing. With no linked cache row, a new one is created and mapped,
        /// unless the account already has a cache row with this email. With a linked row, the same
        /// change tests as the opposite pass run, and any difference overwrites every cache field
        /// with Prospector's values.
        /// </summary>
        public void SyncContact(DataRow dr, ref Prospector.dataSetHolderType dataSetHolder)
        {
            long contactCheckID = (long)dr["People ID"];
            long contactID = (long)dr["People ID"];
            // The People row is found by the link row's People ID; contacts without a person or an
            // email are never pushed.
            DataRow contactRecord = dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(contactID);
            if (contactRecord == null) return;
            if (contactRecord["Email"] == DBNull.Value) return;
            if (((string)contactRecord["Email"]).Trim() == "") return;

            // Business Address is cast without a DBNull check, so the contact must have one; a
            // missing location ends the method quietly.
            DataRow origLocationRec = dataSetHolder.dataSetProspector.Tables["Locations"]
                                      .Rows.Find((long)contactRecord["Business Address"]);

            if (origLocationRec == null) return;

            DataRow customerRecord = dataSetHolder.dataSetProspector.Tables["Customers"]
                                     .Rows.Find((long)dr["Customers ID"]);

            if (customerRecord == null) return;

            string bizStreet = origLocationRec.IsNull("Street") ? "" : (string)origLocationRec["Street"];
            string bizStreet2 = origLocationRec.IsNull("Street2") ? "" : (string)origLocationRec["Street2"];
            string bizStreet3 = origLocationRec.IsNull("Street3") ? "" : (string)origLocationRec["Street3"];
            string bizCity = origLocationRec.IsNull("City") ? "" : (string)origLocationRec["City"];
            string bizState = origLocationRec.IsNull("State/Province") ? "" : (string)origLocationRec["State/Province"];
            string bizZip = origLocationRec.IsNull("ZIP/Postal Code") ? "" : (string)origLocationRec["ZIP/Postal Code"];
            string bizCountry = origLocationRec.IsNull("Country/Region") ? "" : (string)origLocationRec["Country/Region"];
            string hmeStreet = "";
            string hmeStreet2 = "";
            string hmeStreet3 = "";
            string hmeCity = "";
            string hmeState = "";
            string hmeZip = "";
            string hmeCountry = "";

            DataRow HmeLocationRec = null;

            // When Home Address is set, the location it points to must exist, because its fields
            // are read without a null check. An exception here goes up to
            // SyncProspectorToWebMail's catch.
            if (!contactRecord.IsNull("Home Address"))
            {
                HmeLocationRec = dataSetHolder.dataSetProspector.Tables["Locations"]
                    .Rows.Find((long)contactRecord["Home Address"]);
                hmeStreet = HmeLocationRec.IsNull("Street") ? "" : (string)HmeLocationRec["Street"];
                hmeStreet2 = HmeLocationRec.IsNull("Street2") ? "" : (string)HmeLocationRec["Street2"];
                hmeStreet3 = HmeLocationRec.IsNull("Street3") ? "" : (string)HmeLocationRec["Street3"];
                hmeCity = HmeLocationRec.IsNull("City") ? "" : (string)HmeLocationRec["City"];
                hmeState = HmeLocationRec.IsNull("State/Province") ? "" : (string)HmeLocationRec["State/Province"];
                hmeZip = HmeLocationRec.IsNull("ZIP/Postal Code") ? "" : (string)HmeLocationRec["ZIP/Postal Code"];
                hmeCountry = HmeLocationRec.IsNull("Country/Region") ? "" : (string)HmeLocationRec["Country/Region"];
            }

            string firstName = (contactRecord.IsNull("First Name") ? "" : (string)contactRecord["First Name"]).Trim();
            string middleName = (contactRecord.IsNull("Middle Name") ? "" : (string)contactRecord["Middle Name"]).Trim();
            string lastName = (contactRecord.IsNull("Last Name") ? "" : (string)contactRecord["Last Name"]).Trim();
            string email = (contactRecord.IsNull("Email") ? "" : (string)contactRecord["Email"]).Trim();
            string title = (contactRecord.IsNull("Title") ? "" : (string)contactRecord["Title"]).Trim();
            string bizTelephone = (contactRecord.IsNull("Business Telephone") ? "" : (string)contactRecord["Business Telephone"]).Trim();
            string bizFax = (contactRecord.IsNull("Business Fax") ? "" : (string)contactRecord["Business Fax"]).Trim();
            string mobileTelephone = (contactRecord.IsNull("Mobile Telephone") ? "" : (string)contactRecord["Mobile Telephone"]).Trim();
            string hmeTelephone = (contactRecord.IsNull("Home Telephone") ? "" : (string)contactRecord["Home Telephone"]).Trim();
            string description = (contactRecord.IsNull("Description") ? "" : (string)contactRecord["Description"]).Trim();
            string prefix = (contactRecord.IsNull("Prefix") ? "" : (string)contactRecord["Prefix"]).Trim();
            string suffix = (contactRecord.IsNull("Suffix") ? "" : (string)contactRecord["Suffix"]).Trim();
            string email2 = (contactRecord.IsNull("Email2") ? "" : (string)contactRecord["Email2"]).Trim();
            string email3 = (contactRecord.IsNull("Email3") ? "" : (string)contactRecord["Email3"]).Trim();
            string iMAddress = (contactRecord.IsNull("IM Address") ? "" : (string)contactRecord["IM Address"]).Trim();
            string nickname = (contactRecord.IsNull("Nickname") ? "" : (string)contactRecord["Nickname"]).Trim();
            string assistantTelephone = (contactRecord.IsNull("Assistant Telephone") ? "" : (string)contactRecord["Assistant Telephone"]).Trim();
            string busTelephone = (contactRecord.IsNull("Business2 Telephone") ? "" : (string)contactRecord["Business2 Telephone"]).Trim();
            string homeTelephone = (contactRecord.IsNull("Home2 Telephone") ? "" : (string)contactRecord["Home2 Telephone"]).Trim();
            string homeFax = (contactRecord.IsNull("Home Fax") ? "" : (string)contactRecord["Home Fax"]).Trim();
            string otherTelephone = (contactRecord.IsNull("Other Telephone") ? "" : (string)contactRecord["Other Telephone"]).Trim();
            string pagerTelephone = (contactRecord.IsNull("Pager Telephone") ? "" : (string)contactRecord["Pager Telephone"]).Trim();
            string primaryTelephone = (contactRecord.IsNull("Primary Telephone") ? "" : (string)contactRecord["Primary Telephone"]).Trim();
            string department = (contactRecord.IsNull("Department") ? "" : (string)contactRecord["Department"]).Trim();
            string office = (contactRecord.IsNull("Office") ? "" : (string)contactRecord["Office"]).Trim();
            string profession = (contactRecord.IsNull("Profession") ? "" : (string)contactRecord["Profession"]).Trim();
            string spouseName = (contactRecord.IsNull("Spouse Name") ? "" : (string)contactRecord["Spouse Name"]).Trim();
            // A null date becomes DateTime.MinValue. That value is compared and written to the
            // cache on updates, and the webmail-to-Prospector pass treats MinValue as "no date".
            DateTime birthday = contactRecord.IsNull("Birthday") ? DateTime.MinValue : Convert.ToDateTime(contactRecord["Birthday"]);
            DateTime anniversary = contactRecord.IsNull("Anniversary") ? DateTime.MinValue : Convert.ToDateTime(contactRecord["Anniversary"]);
            string accountName = (customerRecord.IsNull("Name") ? "" : (string)customerRecord["Name"]).Trim();
            // The placeholder company is sent to webmail as an empty Account_Name; CompanyUpdated
            // treats that empty name as matching the placeholder.
            if (accountName == GlobalConstants.unAssignedCompanyString) accountName = "";
            string WebpageName = (customerRecord.IsNull("WebPage") ? "" : (string)customerRecord["WebPage"]).Trim();
            string categories = (dr.IsNull("Categories") ? "" : (string)dr["Categories"]).Trim();

            foreach (WebSyncSettingsDataSet.WebSyncSettingsRow webSyncRow in webSyncSettings.Rows)
            {
                // Only live rows of accounts with IDs up to 5000 are pushed, matching the accounts
                // InitWebMailCache logs in.
                if (webSyncRow.RowState == DataRowState.Deleted)  continue;
                if (webSyncRow.WebMailID > 5000) continue;
                long webMailID = webSyncRow.WebMailID;
                string userName = webSyncRow.UserName;
                if (webSyncRow.Sync)
                {
                    // Accounts whose fetch failed are skipped, because their cache is incomplete
                    // and a new row could duplicate a contact that already exists.
                    if (fetchExceptionWebMails.Contains(userName)) continue;
                    // The overload with the settings row is used, since the row is already in
                    // hand.
                    if (!SyncPermission(webSyncRow.WebMailID, webSyncRow.UserName, dr, webSyncRow)) continue;

                    // The link is found through prospector2WebMap, then the mapped email; null
                    // means no cache row is linked to this contact in this account.
                    WebSyncContactsMasterDataSet.WebContactsMasterRow contactCheck =
                        GetWebContactFromID(contactID, userName, webMailID);

                    if (contactCheck == null)
                    {
                        try
                        {
                            WebSyncContactsMasterDataSet.WebContactsMasterRow tmpCheck;
                            // If the account already has a cache row with this email, nothing is
                            // created or linked here; the webmail-to-Prospector pass links such
                            // rows through the email search.
                            tmpCheck = webContactsMaster.FindByWebMailIDUserNameEmail(webMailID, userName, email);
                            if (tmpCheck != null) continue;

                            // The default category is added to the Prospector contact first, and
                            // categories is read again so the new cache row carries it.
                            CategoryManager.AddCategoryToContact(ref dr, webSyncRow.DefaultCategory, dataSetHolder, false);
                            categories = (dr.IsNull("Categories") ? "" : (string)dr["Categories"]).Trim();


                            // A new cache row gets every field, with "" for missing values; only
                            // Birthday and Anniversary stay null when Prospector has none.
                            contactCheck = webContactsMaster.NewWebContactsMasterRow();
                            contactCheck.Categories = categories;
                            contactCheck.BizStreet = bizStreet;
                            contactCheck.BizStreet2 = bizStreet2;
                            contactCheck.BizStreet3 = bizStreet3;
                            contactCheck.BizCity = bizCity;
                            contactCheck._BizState_Province = bizState;
                            contactCheck._BizZIP_Postal_Code = bizZip;
                            contactCheck._BizCountry_Region = bizCountry;
                            contactCheck.HmeStreet = hmeStreet;
                            contactCheck.HmeStreet2 = hmeStreet2;
                            contactCheck.HmeStreet3 = hmeStreet3;
                            contactCheck.HmeCity = hmeCity;
                            contactCheck._HmeState_Province = hmeState;
                            contactCheck._HmeZIP_Postal_Code = hmeZip;
                            contactCheck._HmeCountry_Region = hmeCountry;
                            contactCheck.First_Name = firstName;
                            contactCheck.Last_Name = lastName;
                            contactCheck.Middle_Name = middleName;
                            contactCheck.Prefix = prefix;
                            contactCheck.Suffix = suffix;
                            contactCheck.Title = title;
                            contactCheck.Business_Telephone = bizTelephone;
                            contactCheck.Business_Fax = bizFax;
                            contactCheck.Mobile_Telephone = mobileTelephone;
                            contactCheck.Home_Telephone = hmeTelephone;
                            contactCheck.Description = description;
                            contactCheck.Account_Name = accountName;
                            contactCheck.WebPage = WebpageName;
                            contactCheck.Title = title;
                            contactCheck.Email2 = email2;
                            contactCheck.Email3 = email3;
                            contactCheck.IM_Address = iMAddress;
                            contactCheck.Nickname = nickname;
                            contactCheck.Assistant_Telephone = assistantTelephone;
                            contactCheck.Business2_Telephone = busTelephone;
                            contactCheck.Home2_Telephone = homeTelephone;
                            contactCheck.Home_Fax = homeFax;
                            contactCheck.Other_Telephone = otherTelephone;
                            contactCheck.Pager_Telephone = pagerTelephone;
                            contactCheck.Primary_Telephone = primaryTelephone;
                            contactCheck.Department = department;
                            contactCheck.Profession = profession;
                            contactCheck.Spouse_Name = spouseName;

                            if (!contactRecord.IsNull("Birthday"))
                            {
                                contactCheck.Birthday = (DateTime)contactRecord["Birthday"];
                            }
                            if (!contactRecord.IsNull("Anniversary"))
                            {
                                contactCheck.Anniversary = (DateTime)contactRecord["Anniversary"];
                            }

                            contactCheck.Email = email;
                            contactCheck.UserName = userName;
                            contactCheck.WebMailID = webMailID;

                            // The added row is in Added state, so UpdateFromProspector sends it as
                            // a new contact.
                            webContactsMaster.AddWebContactsMasterRow(contactCheck);

                            // Links both ways by Prospector ID and email, so the next run finds
                            // this cache row through GetWebContactFromID.
                            UpdateMapTable(contactID, contactCheck);

                            continue;
                        }
                        catch (Exception err)
                        {
                            Debug.WriteLine(err.ToString());
                            continue;
                        }
                    }
                    bool changedNameFields = false;

                    #region --== FieldByFieldNameCheck ==--
                    // Here the cache row is compared with the live Prospector values, the reverse
                    // of the webmail-to-Prospector pass, which compares against the snapshot.
                    FieldByFieldNameCheck(ref contactCheck, ref contactRecord, out changedNameFields);
                    #endregion

                    if (changedNameFields)
                    {
                        string prospectorNameString = GetProspectorNameString(ref contactRecord);
                        string webMailNameString = GetWebMailNameString(ref contactCheck);

                        if (webMailNameString == prospectorNameString) changedNameFields = false;
                    }

                    #region --== Synchronize Categories ==--
                    bool changeCategory = false;
                    // Only a real set difference counts, so reordered categories do not trigger a
                    // rewrite.
                    if (!contactCheck.IsCategoriesNull() && contactCheck.Categories != categories)
                    {

                        if (ComprehensiveCategoryCheck(contactCheck.Categories, categories))
                        {
                            changeCategory = true;
                        }
                    }
                    #endregion
                    
                    #region --== Synchronize Addresses ==--
                    // BUSINESS ADDRESS
                    // GET THE ADDRESS FROM THE PROSPECTOR DATASET
                    bool locationChanged = false;

                    #region --== FieldByFieldAddressCheck ==--
                    // Same three-step business address test as in SyncWebMailToProspector, using
                    // the live business location.
                    FieldByFieldAddressCheck(ref contactCheck, ref origLocationRec, AddressType.Business, out locationChanged);
                    #endregion

                    if (locationChanged)
                    {
                        string prospectorFullAddress = GetProspectorAddressString(ref origLocationRec, AddressType.Business);
                        bool WMAddressSyncSupported;
                        string webMailFullAddress = GetWebMailAddressString(ref contactCheck, AddressType.Business, out WMAddressSyncSupported);

                        if (WMAddressSyncSupported && webMailFullAddress == prospectorFullAddress) locationChanged = false;
                        
                        if (WMAddressSyncSupported)
                        {
                            if (locationChanged)
                            {
                                #region --== ComprehensiveAddressCheck ==--
                                ComprehensiveAddressCheck(prospectorFullAddress, webMailFullAddress, out locationChanged);
                                #endregion
                            }
                        }
                    }
                    
                    // HOME ADDRESS
                    // GET THE ADDRESS FROM THE PROSPECTOR DATASET
                    bool nameChanged = false;
                    // nameChanged is reused here as the home address change flag; the home test
                    // runs only when the contact has a home location.
                    if (HmeLocationRec != null)
                    {
                        #region --== FieldByFieldAddressCheck ==--
                        FieldByFieldAddressCheck(ref contactCheck, ref HmeLocationRec, AddressType.Home, out nameChanged);
                        #endregion
                        if (nameChanged)
                        {
                            string prospectorFullAddress = GetProspectorAddressString(ref HmeLocationRec, AddressType.Home);
                            bool WMAddressSyncSupported;
                            string webMailFullAddress = GetWebMailAddressString(ref contactCheck, AddressType.Home, out WMAddressSyncSupported);

                            if (WMAddressSyncSupported && webMailFullAddress == prospectorFullAddress) nameChanged = false;
                            if (WMAddressSyncSupported)
                            {
                                if (nameChanged)
                                {
                                    #region --== ComprehensiveAddressCheck ==--
                                    ComprehensiveAddressCheck(prospectorFullAddress, webMailFullAddress, out nameChanged);
                                    #endregion
                                }
                            }
                        }
                    }
                    #endregion

                    // Any one difference rewrites the whole cache row from Prospector, which marks
                    // it Modified so GetChanges picks it up. The tests skip fields that are null
                    // in the cache, except Email, and the dates are compared against MinValue when
                    // Prospector has none.
                    if (changedNameFields || locationChanged || nameChanged || changeCategory
                        || (!contactCheck.IsTitleNull() && contactCheck.Title != title)
                        || (!contactCheck.IsBusiness_TelephoneNull() && contactCheck.Business_Telephone != bizTelephone)
                        || (!contactCheck.IsBusiness_FaxNull() && contactCheck.Business_Fax != bizFax)
                        || (!contactCheck.IsMobile_TelephoneNull() && contactCheck.Mobile_Telephone != mobileTelephone)
                        || (!contactCheck.IsHome_TelephoneNull() && contactCheck.Home_Telephone != hmeTelephone)
                        || contactCheck.Email != email
                        || (!contactCheck.IsDescriptionNull() && contactCheck.Description != description)
                        || CompanyUpdated(ref contactCheck, accountName, firstName, lastName)
                        || (!contactCheck.IsWebPageNull() && contactCheck.WebPage != WebpageName)
                        || (!contactCheck.IsEmail2Null() && contactCheck.Email2 != email2)
                        || (!contactCheck.IsEmail3Null() && contactCheck.Email3 != email3)
                        || (!contactCheck.IsIM_AddressNull() && contactCheck.IM_Address != iMAddress)
                        || (!contactCheck.IsNicknameNull() && contactCheck.Nickname != nickname)
                        || (!contactCheck.IsAssistant_TelephoneNull() && contactCheck.Assistant_Telephone != assistantTelephone)
                        || (!contactCheck.IsBusiness2_TelephoneNull() && contactCheck.Business2_Telephone != busTelephone)
                        || (!contactCheck.IsHome2_TelephoneNull() && contactCheck.Home2_Telephone != homeTelephone)
                        || (!contactCheck.IsHome_FaxNull() && contactCheck.Home_Fax != homeFax)
                        || (!contactCheck.IsOther_TelephoneNull() && contactCheck.Other_Telephone != otherTelephone)
                        || (!contactCheck.IsPager_TelephoneNull() && contactCheck.Pager_Telephone != pagerTelephone)
                        || (!contactCheck.IsPrimary_TelephoneNull() && contactCheck.Primary_Telephone != primaryTelephone)
                        || (!contactCheck.IsDepartmentNull() && contactCheck.Department != department)
                        || (!contactCheck.IsProfessionNull() && contactCheck.Profession != profession)
                        || (!contactCheck.IsSpouse_NameNull() && contactCheck.Spouse_Name != spouseName)
                        || (!contactCheck.IsBirthdayNull() && contactCheck.Birthday != birthday)
                        || (!contactCheck.IsAnniversaryNull() && contactCheck.Anniversary != anniversary))
                    {
                        // Every field is overwritten, including ones that were null in the cache,
                        // so the row fully matches Prospector after the update.
                        contactCheck.Categories = categories;
                        contactCheck.BizStreet = bizStreet;
                        contactCheck.BizStreet2 = bizStreet2;
                        contactCheck.BizStreet3 = bizStreet3;
                        contactCheck.BizCity = bizCity;
                        contactCheck._BizState_Province = bizState;
                        contactCheck._BizZIP_Postal_Code = bizZip;
                        contactCheck._BizCountry_Region = bizCountry;
                        contactCheck.HmeStreet = hmeStreet;
                        contactCheck.HmeStreet2 = hmeStreet2;
                        contactCheck.HmeStreet3 = hmeStreet3;
                        contactCheck.HmeCity = hmeCity;
                        contactCheck._HmeState_Province = hmeState;
                        contactCheck._HmeZIP_Postal_Code = hmeZip;
                        contactCheck._HmeCountry_Region = hmeCountry;
                        contactCheck.First_Name = firstName;
                        contactCheck.Last_Name = lastName;
                        contactCheck.Middle_Name = middleName;
                        contactCheck.Prefix = prefix;
                        contactCheck.Suffix = suffix;
                        contactCheck.Title = title;
                        contactCheck.Business_Telephone = bizTelephone;
                        contactCheck.Business_Fax = bizFax;
                        contactCheck.Mobile_Telephone = mobileTelephone;
                        contactCheck.Home_Telephone = hmeTelephone;
                        contactCheck.Email = email;
                        contactCheck.Description = description;
                        contactCheck.Account_Name = accountName;
                        contactCheck.WebPage = WebpageName;
                        contactCheck.Title = title;
                        contactCheck.Email2 = email2;
                        contactCheck.Email3 = email3;
                        contactCheck.IM_Address = iMAddress;
                        contactCheck.Nickname = nickname;
                        contactCheck.Assistant_Telephone = assistantTelephone;
                        contactCheck.Business2_Telephone = busTelephone;
                        contactCheck.Home2_Telephone = homeTelephone;
                        contactCheck.Home_Fax = homeFax;
                        contactCheck.Other_Telephone = otherTelephone;
                        contactCheck.Pager_Telephone = pagerTelephone;
                        contactCheck.Primary_Telephone = primaryTelephone;
                        contactCheck.Department = department;
                        contactCheck.Profession = profession;
                        contactCheck.Spouse_Name = spouseName;
                        // Missing dates are written as DateTime.MinValue.
                        contactCheck.Birthday = birthday;
                        contactCheck.Anniversary = anniversary;
                    }
                }
            }
        }

        internal bool CompanyUpdated(ref WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow,
            string ProspectorCompany, string FirstName, string LastName)
        {
            // A null webmail company never counts as a change.
            if (webContactsMasterRow.IsAccount_NameNull()) return false;
            string webMailCompany = webContactsMasterRow.Account_Name;
            webMailCompany = webMailCompany.Trim();
            ProspectorCompany = ProspectorCompany.Trim();
            // An empty webmail company matches a Prospector company that is only the fallback
            // "First Last" or the placeholder name. Example: webmail "" with Prospector "A C",
            // First "A", Last "C" gives false; Prospector "Foo Ltd" gives true.
            if (webMailCompany == "")
            {
                if (ProspectorCompany == (FirstName + " " + LastName).Trim() || ProspectorCompany == GlobalConstants.unAssignedCompanyString)
                    return false;
                else return true;
            }
            // A filled webmail company is compared exactly with the trimmed Prospector name, with
            // case counted.
            return webMailCompany != ProspectorCompany;
        }

        internal void UpdateMapTable(long ID, WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow)
        {
            WebSyncMappingDataSet.Prospector2WebMapRow p2wr = null;
            WebSyncMappingDataSet.Web2ProspectorMapRow w2pr = null;

            try
            {
                // A new Prospector-to-web row is added only when none exists for (WebMailID,
                // UserName, ID); an existing one keeps its stored email.
                p2wr = prospector2WebMap.FindByWebMailIDUserNameProspectorID(
                        webContactsMasterRow.WebMailID, webContactsMasterRow.UserName, ID);
                if (p2wr == null)
                {
                    p2wr = prospector2WebMap.NewProspector2WebMapRow();
                    p2wr.ProspectorID = ID;
                    p2wr.UserName = webContactsMasterRow.UserName;
                    p2wr.WebMailID = webContactsMasterRow.WebMailID;
                    p2wr.Email = webContactsMasterRow.Email;

                    prospector2WebMap.AddProspector2WebMapRow(p2wr);
                }

                // The web-to-Prospector row is keyed by email; an existing one is repointed to
                // this Prospector ID.
                w2pr = web2ProspectorMap.FindByWebMailIDUserNameEmail(
                    webContactsMasterRow.WebMailID, webContactsMasterRow.UserName, webContactsMasterRow.Email);
                if (w2pr == null)
                {
                    w2pr = web2ProspectorMap.NewWeb2ProspectorMapRow();
                    w2pr.ProspectorID = ID;
                    w2pr.UserName = webContactsMasterRow.UserName;
                    w2pr.WebMailID = webContactsMasterRow.WebMailID;
                    w2pr.Email = webContactsMasterRow.Email;

                    web2ProspectorMap.AddWeb2ProspectorMapRow(w2pr);
                }
                else
                {
                    w2pr.ProspectorID = ID;
                }

            }
            catch (Exception e)
            {
                // On failure, whichever of the two rows is still in Added state is deleted; Delete
                // on an Added row removes it outright. The error is then shown in a message box.
                if (p2wr != null)
                {
                    if (p2wr.RowState == DataRowState.Added)
                    {
                        p2wr.Delete();
                    }
                }
                if (w2pr != null)
                {
                    if (w2pr.RowState == DataRowState.Added)
                    {
                        w2pr.Delete();
                    }
                }
                string str = e.ToString();
                MessageBox.Show(str);
            }
        }

        /// <summary>
        /// Links an unmapped cache row to the Prospector contact that shares its email. It returns
        /// that contact's ID, or 0 when no contact has the email.
        /// </summary>
        internal long GetIDFromEmailSearch(WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow)
        {
            string Email = webContactsMasterRow.Email;
            DataRow contactCheck = emailSearchTable.Rows.Find(Email);
            if (contactCheck == null) return 0L;

            long ID = Convert.ToInt64(contactCheck["ID"]);

            WebSyncMappingDataSet.Prospector2WebMapRow p2wr = null;
            WebSyncMappingDataSet.Web2ProspectorMapRow w2pr = null;
            // Both mapping rows are added without looking for existing ones. If a key is already
            // taken, Add throws, the rows this call added are removed, and 0 is returned.
            try
            {
                p2wr = prospector2WebMap.NewProspector2WebMapRow();
                p2wr.ProspectorID = ID;
                p2wr.WebMailID = webContactsMasterRow.WebMailID;
                p2wr.UserName = webContactsMasterRow.UserName;
                p2wr.Email = webContactsMasterRow.Email;

                prospector2WebMap.AddProspector2WebMapRow(p2wr);

                w2pr = web2ProspectorMap.NewWeb2ProspectorMapRow();
                w2pr.ProspectorID = ID;
                w2pr.WebMailID = webContactsMasterRow.WebMailID;
                w2pr.UserName = webContactsMasterRow.UserName;
                w2pr.Email = webContactsMasterRow.Email;

                web2ProspectorMap.AddWeb2ProspectorMapRow(w2pr);

                return ID;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                if (p2wr != null)
                {
                    if (p2wr.RowState == DataRowState.Added)
                    {
                        p2wr.Delete();
                    }
                }
                if (w2pr != null)
                {
                    if (w2pr.RowState == DataRowState.Added)
                    {
                        w2pr.Delete();
                    }
                }
                return 0L;
            }
        }

        /// <summary>
        /// Returns the Prospector ID linked to a cache row by its email, or 0 when there is no link
        /// or the lookup throws.
        /// </summary>
        internal long GetIDFromWebContact(WebSyncContactsMasterDataSet.WebContactsMasterRow webContactsMasterRow)
        {
            try
            {
                WebSyncMappingDataSet.Web2ProspectorMapRow w2pr = web2ProspectorMap.FindByWebMailIDUserNameEmail(
                    webContactsMasterRow.WebMailID, webContactsMasterRow.UserName, webContactsMasterRow.Email);
                if(w2pr != null)
                {
                    return w2pr.ProspectorID;
                }
                return 0L;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                return 0L;
            }
        }

        internal WebSyncContactsMasterDataSet.WebContactsMasterRow GetWebContactFromID(long ID, string UserName, long WebMailID)
        {
            try
            {
                // Two steps: the contact's mapping row gives the webmail email, which then selects
                // the cache row. Null means either the link or the cache row is missing.
                WebSyncMappingDataSet.Prospector2WebMapRow p2wRow =
                    prospector2WebMap.FindByWebMailIDUserNameProspectorID(WebMailID, UserName, ID);

                if (p2wRow == null) return null;

                // The cache row is found by the mapped email, so a webmail email change without a
                // matching mapping update leaves the contact unlinked.
                return webContactsMaster.FindByWebMailIDUserNameEmail(WebMailID, p2wRow.UserName, p2wRow.Email);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                return null;
            }
        }

        internal bool allowModify(long webMailID, string UserName)
        {
            // A failed fetch overrides the permission captured in Init; otherwise permission
            // depends only on whether the user name was collected into allowModifyWebMails.
            if (fetchExceptionWebMails.Contains(UserName)) return false;
            if (allowModifyWebMails.Contains(UserName))
            {
                return true;
            }
            return false;
        }

        internal void LogOff()
        {
            if (octopusAssembly == null) return;

            // Commits the mapping and settings datasets, including the AllowModify flags set by
            // UpdateFromProspector, which the next Init reads. When the library never loaded, the
            // method has already returned and these changes stay pending.
            _webSyncMappingDataSet.AcceptChanges();
            _webSyncSettingsDataSet.AcceptChanges();

            // INVOKE LOGOFF METHOD
            string websyncType = "WebSyncLib.WebSync";
            Type t = octopusAssembly.GetType(websyncType);
            try
            {
                // Errors during logoff are only logged, since the datasets are already committed.
                t.InvokeMember("LogOff", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
            }
            catch (Exception e) { Debug.WriteLine(e.ToString()); }
        }

        #endregion

    }
}
