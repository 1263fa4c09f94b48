/*
 * Reads the form's local data files from the "data" folder under the application's startup path
 * into DataSets, translates the menu text, and sets up the form when it loads. ReadDataFiles is
 * the shared reader that the other methods call. It handles binary-serialized DataSets, which may
 * sit in a password-protected zip, and it also handles an XML schema paired with DiffGram XML.
 * ReadStoredSettings and ReadQualaDor each build a default row first and then overlay one saved
 * row through a keyed merge, so the holder gets a row even when the file is missing or unreadable.
 * ReadQualaDor uses the password from the settings row, so ReadStoredSettings must run before it,
 * and Prospector_Load reads the qualaDor row that ReadQualaDor hands on. LegacyDataRead loads
 * older per-table XML files into dataSetProspector and reshapes their tables and columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Globalization;
using Microsoft.Win32;
using Microsoft.Web.Services3;

using ProspectorCommon;

namespace ProspectorOffline
{
    public partial class Prospector : Form
    {
        /// <summary>
        /// Walks a menu item's dropdown depth-first, replacing each child's text with its
        /// translation and then descending into that child, so every nesting level is reached.
        /// </summary>
        private void TranslateMenu(ToolStripItem item)
        {
            // The exact type is compared, so separators, text boxes and any subclass of
            // ToolStripMenuItem are neither walked nor descended into.
            if (item.GetType() != typeof(ToolStripMenuItem)) return;
            foreach (ToolStripItem ci in ((ToolStripMenuItem)item).DropDownItems)
            {
                ci.Text = Translation.Translate(ci.Text, m_dataSetHolder);
                TranslateMenu(ci);
            }
        }

        private void Translate()
        {
            // Translates the controls on the left panel of the splitter, then the top-level menu
            // items, and through TranslateMenu the items under each one.
            Translation.TranslateSpliterPanel(splitContainer1.Panel1, m_dataSetHolder);

            foreach (ToolStripItem i in menuStrip1.Items)
            {
                i.Text = Translation.Translate(i.Text, m_dataSetHolder);
                // The top-level text is translated here, and TranslateMenu translates only the
                // children, so each item is translated once per call to Translate.
                TranslateMenu(i);
            }
        }

        /// <summary>
        /// Runs when the form loads and uses the qualaDor and settings rows already placed in
        /// m_dataSetHolder. It swaps the image and labels for some user types, hooks the idle
        /// handlers, loads the data, adjusts which menu items are visible, and shows the home view.
        /// </summary>
        private void Prospector_Load(object sender, EventArgs e)
        {
            // ReadQualaDor sets UserType to 0 when the prospector schema file exists and to 2 when
            // it doesn't, and a saved qualaDor row merged in afterwards can replace that value.
            if (m_dataSetHolder.qualaDor.UserType != 2)
            {
                FileStream fs = new FileStream(Application.StartupPath + "\\images\\octopus.jpg", FileMode.Open, FileAccess.Read);
                // The image is copied into a new Bitmap so that the button's image does not depend
                // on the file stream, which is closed on the next lines.
                using (Image img = Image.FromStream(fs))
                    button3.Image = new Bitmap(img);
                fs.Close();
                label3.Text = "Network";
                homeToolStripMenuItem.Text = "Network";
            }

            // These three handlers are added once, here, and then run every time the message loop
            // goes idle; adding them again would make each one run twice per idle.
            Application.Idle += new EventHandler(ProcessInternalMessages);
            Application.Idle += new EventHandler(CheckTerminate);
            Application.Idle += new EventHandler(CheckSendReceiveComplete);

            GlobalFunctions.InitOutlookObjects();

            // Default folders are created, and the sweep runs, only when LoadData reports success.
            // The add-in menu is built either way.
            if (LoadData())
            {
                GlobalFunctions.CreateDefaultFoldersAndSweep(m_dataSetHolder);
            }
            InitAddinMenu();

            // Unregistered users do not see this menu item.
            if (!m_dataSetHolder.qualaDor.Registered)
            {
                this.toolStripMenuItem3.Visible = false;
            }

            // The restore-backup item stays visible only for UserType 0.
            if (m_dataSetHolder.qualaDor.UserType != 0)
            {
                restoreBackupToolStripMenuItem.Visible = false;
            }

            flowLayoutPanel1.Visible = true;

            // The qualaDor control is shown before the home view is selected.
            this.qualaDor1.ShowControl();
            ShowControl(ProspectorControlType.Home);
        }

        /// <summary>
        /// Fills the passed DataSet in place: every read goes through Merge or ReadXml on ds, so
        /// rows and tables from earlier calls stay in it. In binary mode the schema-file argument
        /// is ignored. If "&lt;XMLFile&gt;.zip" exists in dataPath, that archive is used; otherwise
        /// the plain file named XMLFile is deserialized directly. For example, with XMLFile "x",
        /// "data\x.zip" is tried first and "data\x" is used only if the zip is absent. Exceptions
        /// from missing files, bad archives or failed deserialization are not caught here, so they
        /// reach the caller.
        /// </summary>
        private void ReadDataFiles(string dataPath, string XMLSchemaFile, string XMLFile, ref DataSet ds, bool binary, string Password)
        {
            if (binary)
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter b = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                if (File.Exists(dataPath + XMLFile + ".zip"))
                {
                    FileStream fs = new FileStream(dataPath + XMLFile + ".zip", FileMode.Open, FileAccess.Read);
                    // The whole archive is read into memory, because the unzip call works on a
                    // byte buffer and not on a stream.
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    fs.Close();
                    Zip z = new Zip();
                    // The archive key is the caller's password followed by dataFileConst, so the
                    // same file opens only with the same password it was written with.
                    byte[] unzipped = z.UnZipFromBuffer(buffer, Password + dataFileConst);
                    MemoryStream ms = new MemoryStream(unzipped);
                    // The deserialized DataSet is merged into ds, not assigned to it, so ds keeps
                    // any tables it already had.
                    ds.Merge((DataSet)b.Deserialize(ms));
                    ms.Close();
                }
                else
                {
                    FileStream fs = new FileStream(dataPath + XMLFile, FileMode.Open, FileAccess.Read);
                    ds.Merge((DataSet)b.Deserialize(fs));
                    fs.Close();
                }
            }
            else
            {
                // The schema is loaded before the DiffGram, because DiffGram reading does not
                // infer tables or columns. Rows come back with the Added, Modified or Deleted
                // states stored in the file, which LegacyDataRead depends on later.
                ds.ReadXmlSchema(dataPath + XMLSchemaFile);
                ds.ReadXml(dataPath + XMLFile, XmlReadMode.DiffGram);
            }
        }

        /// <summary>
        /// Builds a single settings row with default values, then overlays the first row of the
        /// saved settings file, if one exists, and hands that row to m_dataSetHolder. If the file
        /// is missing or any step throws, the defaults are kept.
        /// </summary>
        private void ReadStoredSettings()
        {
            string dataPath = Application.StartupPath + "\\data\\";
            // Clearing first ensures that the default row added below becomes row 0, which is the
            // row that is keyed, merged and handed on.
            storedSettings1.settings.Clear();
            StoredSettings.settingsRow sRow = storedSettings1.settings.NewsettingsRow();
            sRow.Accounting = false;
            sRow.AccountingAccess = 0;
            sRow.Attachments = false;
            sRow.Case_CF = "";
            sRow.Case_CF2 = "";
            sRow.Case_Columns = "";
            sRow.Case_Item_CF = "";
            sRow.Case_Item_Columns = "";
            sRow.ColorBackCalendar = "";
            sRow.ColorBackCase = "";
            sRow.ColorBackContact = "";
            sRow.ColorBackHome = "";
            sRow.ColorBackOrder = "";
            sRow.Contact_CF = "";
            sRow.Contact_CF2 = "";
            sRow.Contact_Columns = "";
            sRow.ContactsOnly = true;
            sRow.CustomerService = false;
            sRow.CustomProducts = false;
            sRow.LicenseID = 0;
            sRow.LinkAvailable = false;
            sRow.Order_CF = "";
            sRow.Order_CF2 = "";
            sRow.Order_Columns = "";
            sRow.Order_Item_CF = "";
            sRow.Order_Item_Columns = "";
            sRow.OutlookCalendar = false;
            sRow.OutlookContacts = false;
            sRow.Password = "";
            sRow.SalesLocationsID = 0;
            sRow.SavePassword = false;
            sRow.TranslationID = 0;
            sRow.UserID = 0;
            sRow.Version = "";
            sRow.SyncID = 0;
            sRow.DefaultContactFolderID = 0;
            sRow.ContactEntryID = "";
            sRow.CategoryUnassigned = true;
            // The default request length is 16384, used unless the saved file supplies another
            // value.
            sRow.MaxRequestLength = 16384;
            sRow.ProxyServer = false;
            sRow.ProxyServerAddress = "";
            sRow.ProxyServerAddressSecure = "";
            sRow.OfflineURL = "";
            sRow.UpgradeURL = "";
            storedSettings1.settings.AddsettingsRow(sRow);
            // Accepting the defaults marks the row Unchanged before the saved values are merged
            // over it.
            storedSettings1.AcceptChanges();
            try
            {
                DataSet ds = new DataSet();
                // b records whether a settings file was found. The zipped form is checked first,
                // and the plain XML form is used only when no zip exists.
                bool b = false;
                if (File.Exists(dataPath + storedSettingsFileXML + ".zip"))
                {
                    // The settings file is read with an empty user password, since the password
                    // itself is stored inside these settings. Only dataFileConst forms the archive
                    // key here.
                    ReadDataFiles(dataPath, "", storedSettingsFileXML, ref ds, true, "");
                    b = true;
                }
                else if (File.Exists(dataPath + storedSettingsFileXML))
                {
                    // The plain file carries its own schema (ReadSchema), so no separate schema
                    // file is needed.
                    ds.ReadXml(dataPath + storedSettingsFileXML, XmlReadMode.ReadSchema);
                    b = true;
                }
                if (b)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Copies the saved UserID into the default row and keys both tables on
                            // UserID, so that Merge matches the saved row to row 0 and updates it
                            // rather than appending a second row. For example, if the file holds
                            // UserID 42, row 0 is changed from 0 to 42, the merge finds key 42,
                            // and the saved values overwrite the defaults. The cast throws if the
                            // column is missing or is not an Int64; the empty catch then leaves
                            // every default in place.
                            storedSettings1.settings[0].UserID = (Int64)ds.Tables[0].Rows[0]["UserID"];
                            storedSettings1.settings.PrimaryKey = new DataColumn[] { storedSettings1.settings.UserIDColumn };
                            storedSettings1.AcceptChanges();
                            ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns["UserID"] };
                            // preserveChanges is false, so the saved values replace the defaults.
                            // MissingSchemaAction.Ignore drops file columns that the typed table
                            // lacks, and columns absent from the file keep their defaults. Any
                            // further rows in the file with other UserIDs would be appended, but
                            // only row 0 is handed on.
                            storedSettings1.Merge(ds, false, MissingSchemaAction.Ignore);
                            // The key is removed again after the merge, and the result is accepted
                            // so the loaded settings start out Unchanged.
                            storedSettings1.settings.PrimaryKey = null;
                            storedSettings1.AcceptChanges();
                        }
                    }
                }
            }
            catch
            {
            }
            // Row 0 always exists here, because the default row is added before the try block.
            m_dataSetHolder.settings = storedSettings1.settings[0];
        }

        /// <summary>
        /// Builds a default qualaDor row and overlays the saved one from the zipped qualaDor file,
        /// decrypted with the password from the settings row. The resulting row is stored in
        /// m_dataSetHolder.qualaDor, and Prospector_Load reads it.
        /// </summary>
        private void ReadQualaDor()
        {
            string dataPath = Application.StartupPath + "\\data\\";
            bool loadQualaDor = false;
            // The existence of the prospector schema file determines only the default UserType set
            // below.
            if (File.Exists(dataPath + prospectorFileXSD))
            {
                loadQualaDor = true;
            }
            // Clearing first makes the default row row 0, the row that is keyed and handed on.
            qualaDorDS1.QualaDor.Clear();
            QualaDorDS.QualaDorRow srow = qualaDorDS1.QualaDor.NewQualaDorRow();
            srow.Registered = false;
            srow.Email = "";
            srow.Email2 = "";
            srow.Email3 = "";
            srow.Company = "";
            srow.WebPage = "";
            srow.First_Name = "";
            srow.Middle_Name = "";
            srow.Last_Name = "";
            srow.Title = "";
            srow.Business_Telephone = "";
            srow.Business_Fax = "";
            srow.Mobile_Telephone = "";
            srow.Home_Telephone = "";
            srow.Prefix = "";
            srow.Suffix = "";
            srow.Assistant_Telephone = "";
            srow.Business2_Telephone = "";
            srow.Callback_Telephone = "";
            srow.Car_Telephone = "";
            srow.Company_Telephone = "";
            srow.Home2_Telephone = "";
            srow.Home_Fax = "";
            srow.ISDN_Telephone = "";
            srow.Other_Telephone = "";
            srow.Other_Fax = "";
            srow.Pager_Telephone = "";
            srow.Primary_Telephone = "";
            srow.Radio_Telephone = "";
            srow.Telex_Telephone = "";
            srow._TTY_TDD_Telephone = "";
            srow.IM_Address = "";
            srow.Department = "";
            srow.Office = "";
            srow.Profession = "";
            srow.Manager_Name = "";
            srow.Assistant_Name = "";
            srow.Nickname = "";
            srow.Spouse_Name = "";
            // The dates are set to null rather than given a value, so they stay empty unless the
            // saved row has them.
            srow.SetBirthdayNull();
            srow.SetAnniversaryNull();
            srow.Business_Street = "";
            srow.Business_Street2 = "";
            srow.Business_Street3 = "";
            srow.Business_City = "";
            srow._Business_State_Province = "";
            srow._Business_ZIP_Postal_Code = "";
            srow._Business_Country_Region = "";
            srow.Home_Street = "";
            srow.Home_Street2 = "";
            srow.Home_Street3 = "";
            srow.Home_City = "";
            srow._Home_State_Province = "";
            srow._Home_ZIP_Postal_Code = "";
            srow._Home_Country_Region = "";
            srow.Other_Street = "";
            srow.Other_Street2 = "";
            srow.Other_Street3 = "";
            srow.Other_City = "";
            srow._Other_State_Province = "";
            srow._Other_ZIP_Postal_Code = "";
            srow._Other_Country_Region = "";
            // Mailing_Address defaults to -1, not 0.
            srow.Mailing_Address = -1;
            if (loadQualaDor)
            {
                srow.UserType = 0;
            }
            else
            {
                srow.UserType = 2;
            }
            srow.PhotoPath = "";
            srow.SyncID = 0;
            srow.SetupWizardBookmark = "";
            qualaDorDS1.QualaDor.AddQualaDorRow(srow);
            qualaDorDS1.AcceptChanges();

            try
            {
                // Only the zipped form is read here; unlike the settings file, there is no
                // plain-XML fallback.
                if (File.Exists(dataPath + qualaDorFileXML + ".zip"))
                {
                    DataSet ds = new DataSet();
                    // This reads m_dataSetHolder.settings.Password, so ReadStoredSettings must
                    // have run first. Otherwise the access throws inside this try block and the
                    // defaults are kept.
                    ReadDataFiles(dataPath, "", qualaDorFileXML, ref ds, true, m_dataSetHolder.settings.Password);

                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The same keyed-merge step as in ReadStoredSettings, keyed on Email:
                            // the saved Email is copied into row 0 so that Merge updates that row
                            // instead of adding one. A missing Email column, or a null value,
                            // makes the cast throw and leaves the defaults.
                            qualaDorDS1.QualaDor[0].Email = (string)ds.Tables[0].Rows[0]["Email"];
                            qualaDorDS1.QualaDor.PrimaryKey = new DataColumn[] { qualaDorDS1.QualaDor.EmailColumn };
                            qualaDorDS1.AcceptChanges();
                            ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns["Email"] };
                            // Saved columns override the defaults, including UserType when the
                            // file carries it. Columns the typed table lacks are ignored.
                            qualaDorDS1.Merge(ds, false, MissingSchemaAction.Ignore);
                            qualaDorDS1.QualaDor.PrimaryKey = null;
                            qualaDorDS1.AcceptChanges();
                        }
                    }
                }
            }
            catch
            {
            }
            // Row 0 always exists, because the default row is added before the try block.
            m_dataSetHolder.qualaDor = qualaDorDS1.QualaDor[0];
        }

        /// <summary>
        /// Loads the older layout, with one XSD and one DiffGram XML file per table, into the
        /// dataSetProspector field. It then renames some tables, adds the Folders and Categories
        /// tables and the newer columns, and removes EntryID columns. It returns false as soon as
        /// any step throws, and true otherwise.
        /// </summary>
        private bool LegacyDataRead()
        {
            try
            {
                string ordersXML = "orders.xml";
                string ordersXSD = "orders.xsd";
                string usersXML = "users.xml";
                string usersXSD = "users.xsd";
                string orderItemsXML = "orderItems.xml";
                string orderItemsXSD = "orderItems.xsd";
                string prospectConversationsXML = "prospectConversations.xml";
                string prospectConversationsXSD = "prospectConversations.xsd";
                string tasksXML = "tasks.xml";
                string tasksXSD = "tasks.xsd";
                string calendarXML = "calendar.xml";
                string calendarXSD = "calendar.xsd";
                string prospectStepDaysXML = "prospectStepDays.xml";
                string prospectStepDaysXSD = "prospectStepDays.xsd";
                string attachmentsXML = "attachments.xml";
                string attachmentsXSD = "attachments.xsd";
                string salesLocationsXML = "salesLocations.xml";
                string salesLocationsXSD = "salesLocations.xsd";
                string customersXML = "customers.xml";
                string customersXSD = "customers.xsd";
                string customerLocationsXML = "customerLocations.xml";
                string customerLocationsXSD = "customerLocations.xsd";
                string customerContactsXML = "customerContacts.xml";
                string customerContactsXSD = "customerContacts.xsd";
                string licensesXML = "licenses.xml";
                string licensesXSD = "licenses.xsd";
                string salesCycleTypesXML = "salesCycleTypes.xml";
                string salesCycleTypesXSD = "salesCycleTypes.xsd";
                string salesCycleItemsXML = "salesCycleItems.xml";
                string salesCycleItemsXSD = "salesCycleItems.xsd";
                string prospectSourcesXML = "prospectSources.xml";
                string prospectSourcesXSD = "prospectSources.xsd";
                string reasonsXML = "reasons.xml";
                string reasonsXSD = "reasons.xsd";
                string peopleXML = "people.xml";
                string peopleXSD = "people.xsd";
                string locationsXML = "locations.xml";
                string locationsXSD = "locations.xsd";
                string attributeTypesXML = "attributeTypes.xml";
                string attributeTypesXSD = "attributeTypes.xsd";
                string attributesXML = "attributes.xml";
                string attributesXSD = "attributes.xsd";
                string productAttributesXML = "productAttributes.xml";
                string productAttributesXSD = "productAttributes.xsd";
                string productCategoriesXML = "productCategories.xml";
                string productCategoriesXSD = "productCategories.xsd";
                string productTypesXML = "productTypes.xml";
                string productTypesXSD = "productTypes.xsd";
                string productsXML = "products.xml";
                string productsXSD = "products.xsd";
                string productPricesXML = "productPrices.xml";
                string productPricesXSD = "productPrices.xsd";
                string productConfigurationsXML = "productConfigurations.xml";
                string productConfigurationsXSD = "productConfigurations.xsd";
                string productConfigurationItemsXML = "productConfigurationItems.xml";
                string productConfigurationItemsXSD = "productConfigurationItems.xsd";
                string attachmentCategoriesXML = "attachmentCategories.xml";
                string attachmentCategoriesXSD = "attachmentCategories.xsd";
                string prospectConversationCategoriesXML = "prospectConversationCategories.xml";
                string prospectConversationCategoriesXSD = "prospectConversationCategories.xsd";
                string distributorsXML = "distributors.xml";
                string distributorsXSD = "distributors.xsd";
                string vendorsXML = "vendors.xml";
                string vendorsXSD = "vendors.xsd";
                string masterUsersXML = "masterUsers.xml";
                string masterUsersXSD = "masterUsers.xsd";
                string customerUsersXML = "customerUsers.xml";
                string customerUsersXSD = "customerUsers.xsd";
                string attachmentServerSpaceXML = "attachmentServerSpace.xml";
                string attachmentServerSpaceXSD = "attachmentServerSpace.xsd";
                string casesXML = "cases.xml";
                string casesXSD = "cases.xsd";
                string caseReasonsXML = "caseReasons.xml";
                string caseReasonsXSD = "caseReasons.xsd";
                string caseCycleTypesXML = "caseCycleTypes.xml";
                string caseCycleTypesXSD = "caseCycleTypes.xsd";
                string caseCycleItemsXML = "caseCycleItems.xml";
                string caseCycleItemsXSD = "caseCycleItems.xsd";
                string customFieldTypesXML = "customFieldTypes.xml";
                string customFieldTypesXSD = "customFieldTypes.xsd";
                string customFieldOptionsXML = "customFieldOptions.xml";
                string customFieldOptionsXSD = "customFieldOptions.xsd";
                string customFieldDataXML = "customFieldData.xml";
                string customFieldDataXSD = "customFieldData.xsd";
                string customerGroupsXML = "customerGroups.xml";
                string customerGroupsXSD = "customerGroups.xsd";
                string workflowsXML = "workflows.xml";
                string workflowsXSD = "workflows.xsd";
                string workflowStepsXML = "workflowSteps.xml";
                string workflowStepsXSD = "workflowSteps.xsd";
                string workflowExecutionsXML = "workflowExecutions.xml";
                string workflowExecutionsXSD = "workflowExecutions.xsd";
                string workflowExecutionStepsXML = "workflowExecutionSteps.xml";
                string workflowExecutionStepsXSD = "workflowExecutionSteps.xsd";
                string customEmailsXML = "customEmails.xml";
                string customEmailsXSD = "customEmails.xsd";
                string changesXML = "changes.xml";
                string changesXSD = "changes.xsd";
                string deletesXML = "deletes.xml";
                string deletesXSD = "deletes.xsd";
                string translationItemsXML = "translationItems.xml";
                string translationItemsXSD = "translationItems.xsd";
                // Every file name below is relative to the "data" folder under the startup path.
                string dataPath = Application.StartupPath + "\\data\\";

                // Each call merges one more table's schema and rows into the same
                // dataSetProspector field, so tables accumulate across the calls. A missing file
                // throws and makes the method return false.
                ReadDataFiles(dataPath, prospectConversationsXSD, prospectConversationsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, locationsXSD, locationsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, prospectStepDaysXSD, prospectStepDaysXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, customFieldDataXSD, customFieldDataXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, caseReasonsXSD, caseReasonsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, caseCycleTypesXSD, caseCycleTypesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, caseCycleItemsXSD, caseCycleItemsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, orderItemsXSD, orderItemsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, attachmentsXSD, attachmentsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, salesCycleTypesXSD, salesCycleTypesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, salesCycleItemsXSD, salesCycleItemsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, prospectSourcesXSD, prospectSourcesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, reasonsXSD, reasonsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, attributeTypesXSD, attributeTypesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, attributesXSD, attributesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, productAttributesXSD, productAttributesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, productCategoriesXSD, productCategoriesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, productTypesXSD, productTypesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, productsXSD, productsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, productPricesXSD, productPricesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, productConfigurationsXSD, productConfigurationsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, productConfigurationItemsXSD, productConfigurationItemsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, attachmentCategoriesXSD, attachmentCategoriesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, prospectConversationCategoriesXSD, prospectConversationCategoriesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, customFieldTypesXSD, customFieldTypesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, customFieldOptionsXSD, customFieldOptionsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, customEmailsXSD, customEmailsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, attachmentServerSpaceXSD, attachmentServerSpaceXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, customerGroupsXSD, customerGroupsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, changesXSD, changesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, deletesXSD, deletesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, salesLocationsXSD, salesLocationsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, usersXSD, usersXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, ordersXSD, ordersXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, casesXSD, casesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, tasksXSD, tasksXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, calendarXSD, calendarXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, customersXSD, customersXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, customerLocationsXSD, customerLocationsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, customerContactsXSD, customerContactsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, licensesXSD, licensesXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, peopleXSD, peopleXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, workflowsXSD, workflowsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, workflowStepsXSD, workflowStepsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, workflowExecutionsXSD, workflowExecutionsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, workflowExecutionStepsXSD, workflowExecutionStepsXML, ref dataSetProspector, false, "");
                ReadDataFiles(dataPath, translationItemsXSD, translationItemsXML, ref dataSetProspector, false, "");
                // The four user-list files are read into a separate DataSet and each is renamed
                // right after its read. This depends on each read adding exactly one new table
                // after the earlier ones: index 0 becomes Distributors, 1 Vendors, 2 Master Users
                // and 3 Customer Users.
                DataSet userDS = new DataSet();
                ReadDataFiles(dataPath, distributorsXSD, distributorsXML, ref userDS, false, "");
                userDS.Tables[0].TableName = "Distributors";
                ReadDataFiles(dataPath, vendorsXSD, vendorsXML, ref userDS, false, "");
                userDS.Tables[1].TableName = "Vendors";
                ReadDataFiles(dataPath, masterUsersXSD, masterUsersXML, ref userDS, false, "");
                userDS.Tables[2].TableName = "Master Users";
                ReadDataFiles(dataPath, customerUsersXSD, customerUsersXML, ref userDS, false, "");
                userDS.Tables[3].TableName = "Customer Users";
                // The four renamed tables are then merged into the main DataSet under their new
                // names.
                dataSetProspector.Merge(userDS);

                // After this rename, the legacy deletes table can be reached only as "Deletes2". A
                // later lookup of "Deletes" will not find it.
                dataSetProspector.Tables["Deletes"].TableName = "Deletes2";

                // Creates an empty Folders table. Its ID is the primary key and auto-increments
                // from 1, so rows added later get IDs 1, 2, 3 and so on.
                DataTable dt = new DataTable("Folders");
                dt.Columns.Add(new DataColumn("ID", typeof(Int64)));
                dt.Columns.Add(new DataColumn("Licenses ID", typeof(Int64)));
                dt.Columns.Add(new DataColumn("Users ID", typeof(Int64)));
                dt.Columns.Add(new DataColumn("Name", typeof(String)));
                dt.Columns.Add(new DataColumn("Parent", typeof(Int64)));
                dt.Columns.Add(new DataColumn("Sync", typeof(Boolean)));
                dt.Columns.Add(new DataColumn("Type", typeof(Int32)));
                dt.Columns.Add(new DataColumn("IsDefault", typeof(Boolean)));
                dt.PrimaryKey = new DataColumn[] { dt.Columns["ID"] };
                dt.Columns["ID"].AutoIncrement = true;
                dt.Columns["ID"].AutoIncrementSeed = 1;
                // Merging a table whose name is not yet in the DataSet adds its schema, because
                // Merge defaults to MissingSchemaAction.Add.
                dataSetProspector.Merge(dt);

                // Categories gets the same setup: an empty table keyed on an ID that
                // auto-increments from 1.
                DataTable dt2 = new DataTable("Categories");
                dt2.Columns.Add(new DataColumn("ID", typeof(Int64)));
                dt2.Columns.Add(new DataColumn("Licenses ID", typeof(Int64)));
                dt2.Columns.Add(new DataColumn("Users ID", typeof(Int64)));
                dt2.Columns.Add(new DataColumn("Name", typeof(String)));
                dt2.Columns.Add(new DataColumn("Sync", typeof(Boolean)));
                dt2.PrimaryKey = new DataColumn[] { dt2.Columns["ID"] };
                dt2.Columns["ID"].AutoIncrement = true;
                dt2.Columns["ID"].AutoIncrementSeed = 1;
                dataSetProspector.Merge(dt2);

                // These columns are new, so existing People rows hold null in them. If a column
                // already exists, Add throws DuplicateNameException and the method returns false,
                // so data that has already been converted cannot go through this path a second
                // time.
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Prefix", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Suffix", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Business Address", typeof(Int64)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Other Address", typeof(Int64)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Mailing Address", typeof(Int64)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Email2", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Email3", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Assistant Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Business2 Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Callback Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Car Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Company Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Home2 Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Home Fax", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("ISDN Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Other Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Other Fax", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Pager Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Primary Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Radio Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Telex Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("TTY/TDD Telephone", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("IM Address", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Department", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Office", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Profession", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Manager Name", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Assistant Name", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Nickname", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Spouse Name", typeof(String)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Birthday", typeof(DateTime)));
                dataSetProspector.Tables["People"].Columns.Add(new DataColumn("Anniversary", typeof(DateTime)));
                // Moves Home Address into the new Business Address column and clears Home Address,
                // but only for rows loaded as Added or Modified. Unchanged rows keep their values.
                // Deleted rows must be skipped, because reading current values from a deleted row
                // throws.
                foreach (DataRow dr in dataSetProspector.Tables["People"].Rows)
                {
                    if (dr.RowState != DataRowState.Deleted && dr.RowState != DataRowState.Unchanged)
                    {
                        dr["Business Address"] = dr["Home Address"];
                        dr["Home Address"] = DBNull.Value;
                    }
                }
                // Customer Contacts, Calendar, Tasks and Attachments gain their newer columns and
                // lose EntryID. Removing a column that does not exist throws, and that makes the
                // method return false.
                dataSetProspector.Tables["Customer Contacts"].Columns.Add(new DataColumn("Folders ID", typeof(Int64)));
                dataSetProspector.Tables["Customer Contacts"].Columns.Add(new DataColumn("Categories", typeof(String)));
                dataSetProspector.Tables["Customer Contacts"].Columns.Add(new DataColumn("Last Modification Time", typeof(DateTime)));
                dataSetProspector.Tables["Customer Contacts"].Columns.Remove("EntryID");
                // These are the recurrence, reminder and note columns for calendar rows, all
                // starting as null in existing rows.
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Recurrence Type", typeof(Int32)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("DayOfWeekMask", typeof(Int32)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("DayOfMonth", typeof(Int32)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("MonthOfYear", typeof(Int32)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Interval", typeof(Int32)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Instance", typeof(Int32)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Recurrence Start Date", typeof(DateTime)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Recurrence End Date", typeof(DateTime)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Occurrences", typeof(Int32)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Reminder Time", typeof(DateTime)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Reminder Minutes", typeof(Int32)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Reminder Set", typeof(Boolean)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Note", typeof(String)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Categories", typeof(String)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Private", typeof(Boolean)));
                dataSetProspector.Tables["Calendar"].Columns.Add(new DataColumn("Last Modification Time", typeof(DateTime)));
                dataSetProspector.Tables["Calendar"].Columns.Remove("EntryID");
                // Task rows gain privacy, category, note, importance and modification-time
                // columns, all null in existing rows.
                dataSetProspector.Tables["Tasks"].Columns.Add(new DataColumn("Private", typeof(Boolean)));
                dataSetProspector.Tables["Tasks"].Columns.Add(new DataColumn("Categories", typeof(String)));
                dataSetProspector.Tables["Tasks"].Columns.Add(new DataColumn("Note", typeof(String)));
                dataSetProspector.Tables["Tasks"].Columns.Add(new DataColumn("Importance", typeof(Int32)));
                dataSetProspector.Tables["Tasks"].Columns.Add(new DataColumn("Last Modification Time", typeof(DateTime)));
                dataSetProspector.Tables["Tasks"].Columns.Remove("EntryID");
                dataSetProspector.Tables["Attachments"].Columns.Remove("EntryID");
            }
            catch
            {
                // At this point dataSetProspector may hold whichever tables and columns were
                // loaded before the failure, because nothing loaded so far is rolled back.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads one binary DataSet file, zipped or plain, decrypted with the given password, into
        /// ds. On any failure it removes every row from ds, including rows merged in earlier, but
        /// keeps its tables and columns. Callers therefore get an empty DataSet rather than an
        /// exception.
        /// </summary>
        private void ReadStandardDataSet(string dataPath, ref DataSet ds, string FileName, string Password)
        {
            try
            {
                ReadDataFiles(dataPath, "", FileName, ref ds, true, Password);
            }
            catch
            {
                ds.Clear();
                // AcceptChanges after Clear leaves the emptied DataSet with no pending changes.
                ds.AcceptChanges();
            }
        }

        /// <summary>
        /// Loads the prospector schema file into the DataSet that is passed in; the parameter
        /// shares its name with the field that LegacyDataRead fills. It returns false when the
        /// schema file is absent or cannot be read, and true once the schema is loaded.
        /// </summary>
        private bool ReadProspectorSchema(string dataPath, ref DataSet dataSetProspector)
        {
            try
            {
                // The missing-file case returns false without touching the DataSet.
                if (!File.Exists(dataPath + prospectorFileXSD))
                    return false;

                dataSetProspector.ReadXmlSchema(dataPath + prospectorFileXSD);

                return true;
            }
            catch
            {
                return false;
            }
        }

    }

}
