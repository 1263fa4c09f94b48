/*
 * Pushes prospect records from the in-memory Prospector data sets into an Outlook store through
 * Redemption RDO objects, and keeps the store's folder tree in step with the Folders table.
 * SyncContact resolves a sync row to its person, addresses, company and target folder. It then
 * either creates a new contact item in the default contact folder and moves it, or compares the
 * values against a cached snapshot row and writes only the changed fields to the existing item.
 * Entry IDs link data-set rows to store items and folders: they are read with GetEntryIDByID and
 * recorded after each creation. CreateOutlookFolder adds folders with GUID names under the root,
 * and MapFolders can later move each child folder under its parent and restore its name, retrying
 * through AssignParent when a name clashes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using static ProspectorOffline.Prospector;
using Redemption;
using System.Data;

namespace ProspectorOffline
{
    public partial class OutlookComponent : System.ComponentModel.Component
    {
        /// <summary>
        /// Syncs one contact row. dr supplies People ID, Folders ID, Customers ID and Categories,
        /// and the method can change it: its folder may be reset to the default, and CategoriesOK
        /// receives it by ref. counter goes up by one for each attempted add and each attempted
        /// modification. It stays unchanged when the row is skipped or nothing differs. EntryIDList
        /// receives the new item's entry ID after a create.
        /// </summary>
        public void SyncContact(System.Data.DataRow dr, ref int counter, DataTable EntryIDList, ArrayList SyncCategories, RDOFolder defaultContactFolder)
        {
            // The person's stored entry ID selects the cached snapshot row. ocr is null when no
            // snapshot row has that key, which sends the contact down the create path below.
            string drEntryID = GetEntryIDByID(m_dataSetHolder.dataSetEntryID.Tables["Contacts"], (long)dr["People ID"]);
            OutlookContactsDS.OutlookContactsRow ocr = (OutlookContactsDS.OutlookContactsRow)outlookContactsDS1.OutlookContacts.Rows.Find(drEntryID);
            // A null folder id becomes 0, which then goes through the same lookup and fallback as
            // any id that has no Folders row.
            long FolderID = 0;
            if (!dr.IsNull("Folders ID")) FolderID = (long)dr["Folders ID"];
            DataRow folderRow = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(FolderID);
            // A missing folder row falls back to the configured default contact folder. The
            // fallback id is written into dr, so the source row points at an existing folder from
            // then on.
            if (folderRow == null)
            {
                FolderID = m_dataSetHolder.settings.DefaultContactFolderID;
                folderRow = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(FolderID);
                dr["Folders ID"] = FolderID;
            }
            // The row is skipped silently, with counter unchanged, in three cases: when even the
            // default folder row is missing, when the folder's Sync flag is false, or when
            // CategoriesOK rejects the row.
            if (folderRow == null)
            {
                return;
            }
            if (folderRow != null && !(bool)folderRow["Sync"])
            {
                return;
            }
            // CategoriesOK receives the row by ref and is checked before any person, address or
            // company lookup is made.
            if (!CategoriesOK(ref dr, SyncCategories))
                return;
            // This is the target folder's entry ID. It is compared later with the item's current
            // folder to decide whether a move is needed.
            string folderEntryID = GetEntryIDByID(m_dataSetHolder.dataSetEntryID.Tables["Folders"], FolderID);
            long r_PeopleID = (long)dr["People ID"];
            // A missing person, business address or company row ends the sync for this contact.
            // The business address and company are required, while the home and other addresses
            // are optional.
            DataRow drPeople = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(r_PeopleID);
            if (drPeople == null)
                return;
            DataRow drBusinessAddress = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)drPeople["Business Address"]);
            if (drBusinessAddress == null)
                return;
            DataRow drCompany = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find((long)dr["Customers ID"]);
            if (drCompany == null)
                return;

            // Null columns become empty strings throughout. The snapshot comparisons below are
            // therefore plain string compares, and an absent value equals an empty cached value.
            string s_Street = drBusinessAddress.IsNull("Street") ? "" : (string)drBusinessAddress["Street"];
            string s_Street2 = drBusinessAddress.IsNull("Street2") ? "" : (string)drBusinessAddress["Street2"];
            string s_Street3 = drBusinessAddress.IsNull("Street3") ? "" : (string)drBusinessAddress["Street3"];
            // The street lines are joined with CRLF, and empty extra lines are skipped. Street 1
            // Main, an empty Street2 and Street3 Suite 4 give two lines, 1 Main and Suite 4. The
            // separate parts are kept for comparison with the snapshot.
            string stxBusinessStreet = s_Street;
            if (s_Street2 != "")
                stxBusinessStreet += "\r\n" + s_Street2;
            if (s_Street3 != "")
                stxBusinessStreet += "\r\n" + s_Street3;
            string stxBusinessCity = drBusinessAddress.IsNull("City") ? "" : (string)drBusinessAddress["City"];
            string stxBusinessState = drBusinessAddress.IsNull("State/Province") ? "" : (string)drBusinessAddress["State/Province"];
            string stxBusinessPostalCode = drBusinessAddress.IsNull("ZIP/Postal Code") ? "" : (string)drBusinessAddress["ZIP/Postal Code"];
            string stxBusinessCountry = drBusinessAddress.IsNull("Country/Region") ? "" : (string)drBusinessAddress["Country/Region"];

            // Home fields default to empty, so a person without a home address clears them on the
            // item. stxHomeStreet1 is the joined multi-line street written to the item; the other
            // three street values are the raw parts used for comparison.
            string stxHomeStreet = "";
            string stxHomeStreet2 = "";
            string stxHomeStreet3 = "";
            string stxHomeStreet1 = "";
            string stxHomeCity = "";
            string stxHomeState = "";
            string stxHomePostalCode = "";
            string stxHomeCountry = "";
            // The Home Address column is checked for null before the cast, so a missing home
            // address yields a null row instead of a lookup.
            DataRow drHomeAddress = drPeople.IsNull("Home Address") ? null : m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)drPeople["Home Address"]);
            if (drHomeAddress != null)
            {
                stxHomeStreet = drHomeAddress.IsNull("Street") ? "" : (string)drHomeAddress["Street"];
                stxHomeStreet2 = drHomeAddress.IsNull("Street2") ? "" : (string)drHomeAddress["Street2"];
                stxHomeStreet3 = drHomeAddress.IsNull("Street3") ? "" : (string)drHomeAddress["Street3"];
                stxHomeStreet1 = stxHomeStreet;
                if (stxHomeStreet2 != "")
                    stxHomeStreet1 += "\r\n" + stxHomeStreet2;
                if (stxHomeStreet3 != "")
                    stxHomeStreet1 += "\r\n" + stxHomeStreet3;
                stxHomeCity = drHomeAddress.IsNull("City") ? "" : (string)drHomeAddress["City"];
                stxHomeState = drHomeAddress.IsNull("State/Province") ? "" : (string)drHomeAddress["State/Province"];
                stxHomePostalCode = drHomeAddress.IsNull("ZIP/Postal Code") ? "" : (string)drHomeAddress["ZIP/Postal Code"];
                stxHomeCountry = drHomeAddress.IsNull("Country/Region") ? "" : (string)drHomeAddress["Country/Region"];
            }

            // The other address follows the same pattern as home: empty defaults, raw parts for
            // comparison and a joined street for the item.
            string stxOtherStreet = "";
            string stxOtherStreet2 = "";
            string stxOtherStreet3 = "";
            string stxOtherStreet1 = "";
            string stxOtherCity = "";
            string stxOtherState = "";
            string stxOtherPostalCode = "";
            string stxOtherCountry = "";
            DataRow drOtherAddress = drPeople.IsNull("Other Address") ? null : m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)drPeople["Other Address"]);
            if (drOtherAddress != null)
            {
                stxOtherStreet = drOtherAddress.IsNull("Street") ? "" : (string)drOtherAddress["Street"];
                stxOtherStreet2 = drOtherAddress.IsNull("Street2") ? "" : (string)drOtherAddress["Street2"];
                stxOtherStreet3 = drOtherAddress.IsNull("Street3") ? "" : (string)drOtherAddress["Street3"];
                stxOtherStreet1 = stxOtherStreet;
                if (stxOtherStreet2 != "")
                    stxOtherStreet1 += "\r\n" + stxOtherStreet2;
                if (stxOtherStreet3 != "")
                    stxOtherStreet1 += "\r\n" + stxOtherStreet3;
                stxOtherCity = drOtherAddress.IsNull("City") ? "" : (string)drOtherAddress["City"];
                stxOtherState = drOtherAddress.IsNull("State/Province") ? "" : (string)drOtherAddress["State/Province"];
                stxOtherPostalCode = drOtherAddress.IsNull("ZIP/Postal Code") ? "" : (string)drOtherAddress["ZIP/Postal Code"];
                stxOtherCountry = drOtherAddress.IsNull("Country/Region") ? "" : (string)drOtherAddress["Country/Region"];
            }
            // The mailing address is chosen by matching its Locations id against the person's
            // address ids in the order business, home, other. If it equals both the business and
            // home ids, business wins. A null mailing address, or an id that matches none of them,
            // gives olNone.
            rdoMailingAddress stxMailingAddress;
            if (drPeople.IsNull("Mailing Address"))
                stxMailingAddress = rdoMailingAddress.olNone;
            else if ((long)drPeople["Mailing Address"] == (long)drPeople["Business Address"])
                stxMailingAddress = rdoMailingAddress.olBusiness;
            else if (!drPeople.IsNull("Home Address") && (long)drPeople["Mailing Address"] == (long)drPeople["Home Address"])
                stxMailingAddress = rdoMailingAddress.olHome;
            else if (!drPeople.IsNull("Other Address") && (long)drPeople["Mailing Address"] == (long)drPeople["Other Address"])
                stxMailingAddress = rdoMailingAddress.olOther;
            else
                stxMailingAddress = rdoMailingAddress.olNone;

            // All person fields are read as strings here. The contact item later receives the same
            // values, apart from the two dates.
            string stxFirstName = drPeople.IsNull("First Name") ? "" : (string)drPeople["First Name"];
            string stxMiddleName = drPeople.IsNull("Middle Name") ? "" : (string)drPeople["Middle Name"];
            string stxLastName = drPeople.IsNull("Last Name") ? "" : (string)drPeople["Last Name"];
            string stxEmail = drPeople.IsNull("Email") ? "" : (string)drPeople["Email"];
            string stxJobTitle = drPeople.IsNull("Title") ? "" : (string)drPeople["Title"];
            string stxBusinessTelephoneNumber = drPeople.IsNull("Business Telephone") ? "" : (string)drPeople["Business Telephone"];
            string stxBusinessFaxNumber = drPeople.IsNull("Business Fax") ? "" : (string)drPeople["Business Fax"];
            string stxMobileTelephoneNumber = drPeople.IsNull("Mobile Telephone") ? "" : (string)drPeople["Mobile Telephone"];
            string stxHomeTelephoneNumber = drPeople.IsNull("Home Telephone") ? "" : (string)drPeople["Home Telephone"];
            string stxBody = drPeople.IsNull("Description") ? "" : (string)drPeople["Description"];
            string stxTitle = drPeople.IsNull("Prefix") ? "" : (string)drPeople["Prefix"];
            string stxSuffix = drPeople.IsNull("Suffix") ? "" : (string)drPeople["Suffix"];
            string stxEmail2 = drPeople.IsNull("Email2") ? "" : (string)drPeople["Email2"];
            string stxEmail3 = drPeople.IsNull("Email3") ? "" : (string)drPeople["Email3"];
            string stxAssistantPhone = drPeople.IsNull("Assistant Telephone") ? "" : (string)drPeople["Assistant Telephone"];
            string stxBusiness2Phone = drPeople.IsNull("Business2 Telephone") ? "" : (string)drPeople["Business2 Telephone"];
            string stxCallbackPhone = drPeople.IsNull("Callback Telephone") ? "" : (string)drPeople["Callback Telephone"];
            string stxCarPhone = drPeople.IsNull("Car Telephone") ? "" : (string)drPeople["Car Telephone"];
            string stxCompanyPhone = drPeople.IsNull("Company Telephone") ? "" : (string)drPeople["Company Telephone"];
            string stxHome2Phone = drPeople.IsNull("Home2 Telephone") ? "" : (string)drPeople["Home2 Telephone"];
            string stxHomeFaxPhone = drPeople.IsNull("Home Fax") ? "" : (string)drPeople["Home Fax"];
            string stxISDNPhone = drPeople.IsNull("ISDN Telephone") ? "" : (string)drPeople["ISDN Telephone"];
            string stxOtherPhone = drPeople.IsNull("Other Telephone") ? "" : (string)drPeople["Other Telephone"];
            string stxOtherFaxPhone = drPeople.IsNull("Other Fax") ? "" : (string)drPeople["Other Fax"];
            string stxPagerPhone = drPeople.IsNull("Pager Telephone") ? "" : (string)drPeople["Pager Telephone"];
            string stxPrimaryPhone = drPeople.IsNull("Primary Telephone") ? "" : (string)drPeople["Primary Telephone"];
            string stxRadioPhone = drPeople.IsNull("Radio Telephone") ? "" : (string)drPeople["Radio Telephone"];
            string stxTelexTelephone = drPeople.IsNull("Telex Telephone") ? "" : (string)drPeople["Telex Telephone"];
            string stxTTYTelephone = drPeople.IsNull("TTY/TDD Telephone") ? "" : (string)drPeople["TTY/TDD Telephone"];
            string stxIMAddress = drPeople.IsNull("IM Address") ? "" : (string)drPeople["IM Address"];
            string stxDepartment = drPeople.IsNull("Department") ? "" : (string)drPeople["Department"];
            string stxOffice = drPeople.IsNull("Office") ? "" : (string)drPeople["Office"];
            string stxProfession = drPeople.IsNull("Profession") ? "" : (string)drPeople["Profession"];
            string stxManager = drPeople.IsNull("Manager Name") ? "" : (string)drPeople["Manager Name"];
            string stxAssistant = drPeople.IsNull("Assistant Name") ? "" : (string)drPeople["Assistant Name"];
            string stxNickName = drPeople.IsNull("Nickname") ? "" : (string)drPeople["Nickname"];
            string stxSpouse = drPeople.IsNull("Spouse Name") ? "" : (string)drPeople["Spouse Name"];
            // Birthday and Anniversary are turned into text with ToString only to compare them
            // with the snapshot. The item later receives the DateTime values directly. Because
            // ToString follows the current culture, equality with the snapshot's text depends on
            // both using the same format.
            string stxBirthday = drPeople.IsNull("Birthday") ? "" : drPeople["Birthday"].ToString();
            string stxAnniversary = drPeople.IsNull("Anniversary") ? "" : drPeople["Anniversary"].ToString();
            // A company whose name equals OutlookComponent.unAssigned is sent to the item as an
            // empty company name.
            string stxCompanyName = drCompany.IsNull("Name") ? "" : (string)drCompany["Name"];
            if (stxCompanyName == OutlookComponent.unAssigned)
                stxCompanyName = "";
            string stxWebPage = drCompany.IsNull("WebPage") ? "" : (string)drCompany["WebPage"];

            // Categories come from the sync row dr, not from the person row.
            string stxCategories = (dr.IsNull("Categories")) ? "" : (string)dr["Categories"];

            // When there is no snapshot row, no known store item exists for this person, so a new
            // contact is created; otherwise the existing item is updated.
            if (ocr == null)
            {
                //create a new on in the AllContacts folder.
                this.RefreshRDOSession();

                // The session is refreshed before any RDO work. Any exception from adding, saving
                // or moving is caught so that one contact cannot stop the caller's loop, and
                // counter still goes up afterwards.
                try
                {
                    SetFeedbackWindowText("Adding Contact..." + stxFirstName + " " + stxLastName);

                    // New items are always created in the default contact folder passed in by the
                    // caller, then moved if their target folder differs.
                    RDOItems itemsAllContacts = defaultContactFolder.Items;
                    RDOContactItem conItm = (RDOContactItem)itemsAllContacts.Add("IPM.Contact");
                    conItm.Categories = stxCategories;
                    conItm.BusinessAddressStreet = stxBusinessStreet;
                    conItm.BusinessAddressCity = stxBusinessCity;
                    conItm.BusinessAddressState = stxBusinessState;
                    conItm.BusinessAddressPostalCode = stxBusinessPostalCode;
                    conItm.BusinessAddressCountry = stxBusinessCountry;

                    // The home and other streets use the joined multi-line versions, as the
                    // business street does.
                    conItm.HomeAddressStreet = stxHomeStreet1;
                    conItm.HomeAddressCity = stxHomeCity;
                    conItm.HomeAddressState = stxHomeState;
                    conItm.HomeAddressPostalCode = stxHomePostalCode;
                    conItm.HomeAddressCountry = stxHomeCountry;

                    conItm.OtherAddressStreet = stxOtherStreet1;
                    conItm.OtherAddressCity = stxOtherCity;
                    conItm.OtherAddressState = stxOtherState;
                    conItm.OtherAddressPostalCode = stxOtherPostalCode;
                    conItm.OtherAddressCountry = stxOtherCountry;
                    conItm.SelectedMailingAddress = stxMailingAddress;
                    conItm.FirstName = stxFirstName;
                    conItm.MiddleName = stxMiddleName;
                    conItm.LastName = stxLastName;
                    conItm.JobTitle = stxJobTitle;
                    conItm.BusinessTelephoneNumber = stxBusinessTelephoneNumber;
                    conItm.BusinessFaxNumber = stxBusinessFaxNumber;
                    conItm.MobileTelephoneNumber = stxMobileTelephoneNumber;
                    conItm.HomeTelephoneNumber = stxHomeTelephoneNumber;
                    conItm.Email1Address = stxEmail;
                    conItm.Body = stxBody;
                    conItm.CompanyName = stxCompanyName;
                    conItm.WebPage = stxWebPage;

                    conItm.Title = stxTitle;
                    conItm.Suffix = stxSuffix;
                    conItm.Email2Address = stxEmail2;
                    conItm.Email3Address = stxEmail3;
                    conItm.AssistantTelephoneNumber = stxAssistantPhone;
                    conItm.Business2TelephoneNumber = stxBusiness2Phone;
                    conItm.CallbackTelephoneNumber = stxCallbackPhone;
                    conItm.CarTelephoneNumber = stxCarPhone;
                    conItm.CompanyMainTelephoneNumber = stxCompanyPhone;
                    conItm.Home2TelephoneNumber = stxHome2Phone;
                    conItm.HomeFaxNumber = stxHomeFaxPhone;
                    conItm.ISDNNumber = stxISDNPhone;
                    conItm.OtherTelephoneNumber = stxOtherPhone;
                    conItm.OtherFaxNumber = stxOtherFaxPhone;
                    conItm.PagerNumber = stxPagerPhone;
                    conItm.PrimaryTelephoneNumber = stxPrimaryPhone;
                    conItm.RadioTelephoneNumber = stxRadioPhone;
                    conItm.TelexNumber = stxTelexTelephone;
                    conItm.TTYTDDTelephoneNumber = stxTTYTelephone;
                    conItm.IMAddress = stxIMAddress;
                    conItm.Department = stxDepartment;
                    conItm.OfficeLocation = stxOffice;
                    conItm.Profession = stxProfession;
                    conItm.ManagerName = stxManager;
                    conItm.AssistantName = stxAssistant;
                    conItm.NickName = stxNickName;
                    conItm.Spouse = stxSpouse;

                    // A null birthday is written as null through set_Fields with this raw field
                    // key, because the Birthday property takes only a DateTime. The anniversary
                    // below is handled the same way.
                    if (drPeople.IsNull("Birthday"))
                        conItm.set_Fields((object)0x3A420040, null);
                    else
                        conItm.Birthday = (DateTime)drPeople["Birthday"];

                    if (drPeople.IsNull("Anniversary"))
                        conItm.set_Fields((object)0x3A410040, null);
                    else
                        conItm.Anniversary = (DateTime)drPeople["Anniversary"];
                    // Save comes before UpdateEntryID, so the EntryID read here belongs to the
                    // stored item. The person id is then linked to it in EntryIDList under
                    // Contacts.
                    conItm.Save();
                    UpdateEntryID((long)dr["People ID"], conItm.EntryID, EntryIDList, "Contacts");
                    //The new contact is added to the default folder, so it 
                    //needs to be moved to the correct folder if it is not there.
                    RDOFolder itemFolder = (RDOFolder)conItm.Parent;
                    // createIn stays null when the item already sits in its target folder. The
                    // release step below relies on that to skip it.
                    RDOFolder createIn = null;
                    // Folders are compared by entry ID string. A different one triggers a lookup
                    // of the target folder in the store identified by m_storeEntryID, followed by
                    // a move.
                    if (itemFolder.EntryID != folderEntryID)
                    {
                        createIn = (RDOFolder)GetFolderFromEntryID(folderEntryID, ns, m_storeEntryID);
                        conItm.Move(createIn);
                    }

                    // COM references are released explicitly and the locals nulled in finally, so
                    // the RDO objects do not wait for garbage collection. Errors during release
                    // are caught and ignored.
                    try
                    {
                        Marshal.ReleaseComObject(conItm);
                        Marshal.ReleaseComObject(itemsAllContacts);
                        Marshal.ReleaseComObject(itemFolder);
                        if (createIn != null)
                            Marshal.ReleaseComObject(createIn);
                    }
                    catch (System.Exception ex)
                    {
                        ex.ToString();
                    }
                    finally
                    {
                        conItm = null;
                        itemsAllContacts = null;
                        itemFolder = null;
                        createIn = null;
                    }

                }
                catch (System.Exception ex)
                {
                    ex.ToString();
                }
                // This runs once per create attempt, outside the try, so failed adds are counted
                // too.
                counter += 1;
            }
            else
            {
                //Update existing Contact item..
                string OCRbirthday = (ocr.Birthday == "") ? "" : ocr.Birthday.ToString();
                // Snapshot dates are already strings. They are compared as text against the
                // ToString forms built above.
                string OCRanniversary = (ocr.Anniversary == "") ? "" : ocr.Anniversary.ToString();
                // Every cached field is compared with the freshly read value, and the item is
                // opened only when at least one differs. A fully matching contact costs no RDO
                // calls and leaves counter unchanged. The three street groups are compared part by
                // part, not as joined text. A folder change alone is enough to enter this branch.
                if (ocr.Street1 != s_Street ||
                ocr.Street2 != s_Street2 ||
                ocr.Street3 != s_Street3 ||
                ocr.City != stxBusinessCity ||
                ocr.State != stxBusinessState ||
                ocr.Zip != stxBusinessPostalCode ||
                ocr.Country != stxBusinessCountry ||
                ocr.First_Name != stxFirstName ||
                ocr.Middle_Name != stxMiddleName ||
                ocr.Last_Name != stxLastName ||
                ocr.Title != stxJobTitle ||
                ocr.Business_Telephone != stxBusinessTelephoneNumber ||
                ocr.Business_Fax != stxBusinessFaxNumber ||
                ocr.Mobile_Telephone != stxMobileTelephoneNumber ||
                ocr.Home_Telephone != stxHomeTelephoneNumber ||
                ocr.Email != stxEmail ||
                ocr.Description != stxBody ||
                this.CompanyUpdated(ocr.Company, stxCompanyName, stxFirstName, stxLastName) ||
                ocr.WebPage != stxWebPage ||
                ocr.FolderEntryID != folderEntryID ||
                ocr.Categories != stxCategories ||
                ocr.Mailing_Address != (int)stxMailingAddress ||

                ocr.Home_Street != stxHomeStreet ||
                ocr.Home_Street2 != stxHomeStreet2 ||
                ocr.Home_Street3 != stxHomeStreet3 ||
                ocr.Home_City != stxHomeCity ||
                ocr.Home_State != stxHomeState ||
                ocr.Home_Zip != stxHomePostalCode ||
                ocr.Home_Country != stxHomeCountry ||

                ocr.Other_Street != stxOtherStreet ||
                ocr.Other_Street2 != stxOtherStreet2 ||
                ocr.Other_Street3 != stxOtherStreet3 ||
                ocr.Other_City != stxOtherCity ||
                ocr.Other_State != stxOtherState ||
                ocr.Other_Zip != stxOtherPostalCode ||
                ocr.Other_Country != stxOtherCountry ||

                ocr.Prefix != stxTitle ||
                ocr.Suffix != stxSuffix ||
                ocr.Email2 != stxEmail2 ||
                ocr.Email3 != stxEmail3 ||
                ocr.Assistant_Tel != stxAssistantPhone ||
                ocr.Business2_Tel != stxBusiness2Phone ||
                ocr.Callback_Tel != stxCallbackPhone ||
                ocr.Car_Tel != stxCarPhone ||
                ocr.Company_Tel != stxCompanyPhone ||
                ocr.Home2_Tel != stxHome2Phone ||
                ocr.Home_Fax != stxHomeFaxPhone ||
                ocr.ISDN_Tel != stxISDNPhone ||
                ocr.Other_Tel != stxOtherPhone ||
                ocr.Other_Fax != stxOtherFaxPhone ||
                ocr.Pager != stxPagerPhone ||
                ocr.Primary_Tel != stxPrimaryPhone ||
                ocr.Radio_Tel != stxRadioPhone ||
                ocr.Telex_Tel != stxTelexTelephone ||
                ocr._TTY_TDD != stxTTYTelephone ||
                ocr.IM_Address != stxIMAddress ||
                ocr.Department != stxDepartment ||
                ocr.Office != stxOffice ||
                ocr.Profession != stxProfession ||
                ocr.Manager_Name != stxManager ||
                ocr.Assistant_Name != stxAssistant ||
                ocr.Nick_Name != stxNickName ||
                ocr.Spouse_Name != stxSpouse ||
                OCRbirthday != stxBirthday ||
                OCRanniversary != stxAnniversary
                )
                {
                    // As on the create path, the session is refreshed first and every failure
                    // inside is caught.
                    this.RefreshRDOSession();

                    try
                    {
                        SetFeedbackWindowText("Modifying Contact..." + stxFirstName + " " + stxLastName);
                        // The existing item is fetched by the snapshot's entry ID within the store
                        // identified by m_storeEntryID.
                        RDOContactItem cItm = (RDOContactItem)this.ns.GetMessageFromID(ocr.EntryID, this.m_storeEntryID);


                        // Each field below is written only if it changed, so unchanged item
                        // properties keep their store values. A change in any of the three street
                        // parts rewrites the whole joined street.
                        if (ocr.Street1 != s_Street || ocr.Street2 != s_Street2 || ocr.Street3 != s_Street3)
                            cItm.BusinessAddressStreet = stxBusinessStreet;
                        if (ocr.City != stxBusinessCity)
                            cItm.BusinessAddressCity = stxBusinessCity;
                        if (ocr.State != stxBusinessState)
                            cItm.BusinessAddressState = stxBusinessState;
                        if (ocr.Zip != stxBusinessPostalCode)
                            cItm.BusinessAddressPostalCode = stxBusinessPostalCode;
                        if (ocr.Country != stxBusinessCountry)
                            cItm.BusinessAddressCountry = stxBusinessCountry;

                        if (ocr.Home_Street != stxHomeStreet || ocr.Home_Street2 != stxHomeStreet2 || ocr.Home_Street3 != stxHomeStreet3)
                            cItm.HomeAddressStreet = stxHomeStreet1;
                        if (ocr.Home_City != stxHomeCity)
                            cItm.HomeAddressCity = stxHomeCity;
                        if (ocr.Home_State != stxHomeState)
                            cItm.HomeAddressState = stxHomeState;
                        if (ocr.Home_Zip != stxHomePostalCode)
                            cItm.HomeAddressPostalCode = stxHomePostalCode;
                        if (ocr.Home_Country != stxHomeCountry)
                            cItm.HomeAddressCountry = stxHomeCountry;

                        if (ocr.Other_Street != stxOtherStreet || ocr.Other_Street2 != stxOtherStreet2 || ocr.Other_Street3 != stxOtherStreet3)
                            cItm.OtherAddressStreet = stxOtherStreet1;
                        if (ocr.Other_City != stxOtherCity)
                            cItm.OtherAddressCity = stxOtherCity;
                        if (ocr.Other_State != stxOtherState)
                            cItm.OtherAddressState = stxOtherState;
                        if (ocr.Other_Zip != stxOtherPostalCode)
                            cItm.OtherAddressPostalCode = stxOtherPostalCode;
                        if (ocr.Other_Country != stxOtherCountry)
                            cItm.OtherAddressCountry = stxOtherCountry;

                        // The mailing address is compared with the snapshot as its integer value.
                        if (ocr.Mailing_Address != (int)stxMailingAddress)
                            cItm.SelectedMailingAddress = stxMailingAddress;

                        if (ocr.Categories != stxCategories)
                            cItm.Categories = stxCategories;
                        if (ocr.First_Name != stxFirstName)
                            cItm.FirstName = stxFirstName;
                        if (ocr.Middle_Name != stxMiddleName)
                            cItm.MiddleName = stxMiddleName;
                        if (ocr.Last_Name != stxLastName)
                            cItm.LastName = stxLastName;
                        if (ocr.Title != stxJobTitle)
                            cItm.JobTitle = stxJobTitle;
                        if (ocr.Business_Telephone != stxBusinessTelephoneNumber)
                            cItm.BusinessTelephoneNumber = stxBusinessTelephoneNumber;
                        if (ocr.Business_Fax != stxBusinessFaxNumber)
                            cItm.BusinessFaxNumber = stxBusinessFaxNumber;
                        if (ocr.Mobile_Telephone != stxMobileTelephoneNumber)
                            cItm.MobileTelephoneNumber = stxMobileTelephoneNumber;
                        if (ocr.Home_Telephone != stxHomeTelephoneNumber)
                            cItm.HomeTelephoneNumber = stxHomeTelephoneNumber;
                        if (ocr.Email != stxEmail)
                            cItm.Email1Address = stxEmail;
                        // The description is written to Body only when BodyFormat equals 1. An
                        // item in any other format keeps its body even when the description
                        // changed.
                        if (ocr.Description != stxBody)
                        {
                            if (cItm.BodyFormat == 1)
                                cItm.Body = stxBody;
                        }
                        // CompanyUpdated, which also receives the first and last names, decides
                        // whether the company name is rewritten. The same call also takes part in
                        // deciding whether the item is opened at all.
                        if (this.CompanyUpdated(ocr.Company, stxCompanyName, stxFirstName, stxLastName))
                            cItm.CompanyName = stxCompanyName;
                        if (ocr.WebPage != stxWebPage)
                            cItm.WebPage = stxWebPage;

                        if (ocr.Prefix != stxTitle)
                            cItm.Title = stxTitle;
                        if (ocr.Suffix != stxSuffix)
                            cItm.Suffix = stxSuffix;
                        if (ocr.Email2 != stxEmail2)
                            cItm.Email2Address = stxEmail2;
                        if (ocr.Email3 != stxEmail3)
                            cItm.Email3Address = stxEmail3;
                        if (ocr.Assistant_Tel != stxAssistantPhone)
                            cItm.AssistantTelephoneNumber = stxAssistantPhone;
                        if (ocr.Business2_Tel != stxBusiness2Phone)
                            cItm.Business2TelephoneNumber = stxBusiness2Phone;
                        if (ocr.Callback_Tel != stxCallbackPhone)
                            cItm.CallbackTelephoneNumber = stxCallbackPhone;
                        if (ocr.Car_Tel != stxCarPhone)
                            cItm.CarTelephoneNumber = stxCarPhone;
                        if (ocr.Company_Tel != stxCompanyPhone)
                            cItm.CompanyMainTelephoneNumber = stxCompanyPhone;
                        if (ocr.Home2_Tel != stxHome2Phone)
                            cItm.Home2TelephoneNumber = stxHome2Phone;
                        if (ocr.Home_Fax != stxHomeFaxPhone)
                            cItm.HomeFaxNumber = stxHomeFaxPhone;
                        if (ocr.ISDN_Tel != stxISDNPhone)
                            cItm.ISDNNumber = stxISDNPhone;
                        if (ocr.Other_Tel != stxOtherPhone)
                            cItm.OtherTelephoneNumber = stxOtherPhone;
                        if (ocr.Other_Fax != stxOtherFaxPhone)
                            cItm.OtherFaxNumber = stxOtherFaxPhone;
                        if (ocr.Pager != stxPagerPhone)
                            cItm.PagerNumber = stxPagerPhone;
                        if (ocr.Primary_Tel != stxPrimaryPhone)
                            cItm.PrimaryTelephoneNumber = stxPrimaryPhone;
                        if (ocr.Radio_Tel != stxRadioPhone)
                            cItm.RadioTelephoneNumber = stxRadioPhone;
                        if (ocr.Telex_Tel != stxTelexTelephone)
                            cItm.TelexNumber = stxTelexTelephone;
                        if (ocr._TTY_TDD != stxTTYTelephone)
                            cItm.TTYTDDTelephoneNumber = stxTTYTelephone;
                        if (ocr.IM_Address != stxIMAddress)
                            cItm.IMAddress = stxIMAddress;
                        if (ocr.Department != stxDepartment)
                            cItm.Department = stxDepartment;
                        if (ocr.Office != stxOffice)
                            cItm.OfficeLocation = stxOffice;
                        if (ocr.Profession != stxProfession)
                            cItm.Profession = stxProfession;
                        if (ocr.Manager_Name != stxManager)
                            cItm.ManagerName = stxManager;
                        if (ocr.Assistant_Name != stxAssistant)
                            cItm.AssistantName = stxAssistant;
                        if (ocr.Nick_Name != stxNickName)
                            cItm.NickName = stxNickName;
                        if (ocr.Spouse_Name != stxSpouse)
                            cItm.Spouse = stxSpouse;
                        // A date that changed to null is cleared through set_Fields with null. A
                        // date that changed to a value is set from the row's DateTime.
                        if (OCRbirthday != stxBirthday)
                        {
                            if (drPeople.IsNull("Birthday"))
                                cItm.set_Fields((object)0x3A420040, null);
                            else
                                cItm.Birthday = (DateTime)drPeople["Birthday"];
                        }
                        if (OCRanniversary != stxAnniversary)
                        {
                            if (drPeople.IsNull("Anniversary"))
                                cItm.set_Fields((object)0x3A410040, null);
                            else
                                cItm.Anniversary = (DateTime)drPeople["Anniversary"];
                        }
                        // The item is saved before the move, so the field changes land on it in
                        // its current folder and then travel with it.
                        cItm.Save();

                        //Move item to a different folder if needed
                        RDOFolder moveTo = null;
                        // The folder check uses the snapshot's folder entry ID. A contact whose
                        // folder changed in the data set is therefore moved even when no other
                        // field differs.
                        if (ocr.FolderEntryID != folderEntryID)
                        {
                            moveTo = (RDOFolder)GetFolderFromEntryID(folderEntryID, ns, m_storeEntryID);
                            cItm.Move(moveTo);
                        }
                        // Releases the item and, when a move happened, the target folder. Failures
                        // during release are ignored.
                        try
                        {
                            Marshal.ReleaseComObject(cItm);
                            if (moveTo != null)
                                Marshal.ReleaseComObject(moveTo);
                        }
                        catch (System.Exception ex)
                        {
                            ex.ToString();
                        }
                        finally
                        {
                            cItm = null;
                        }

                    }
                    catch (System.Exception ex)
                    {
                        ex.ToString();
                    }
                    // This counts once per modification attempt, including failed ones, and only
                    // when some field differed.
                    counter += 1;
                }
            }
        }


        /// <summary>
        /// Maps a Prospector folder type to the container class string used when creating a store
        /// folder. Document, mail and smart folders, and any unknown type, all map to IPF.Note,
        /// while notes map to IPF.StickyNote.
        /// </summary>
        private string GetFolderTypeString(int folderType)
        {
            switch (folderType)
            {
                case (int)ProspectorFolderTypes.Appointment:
                    return "IPF.Appointment";
                case (int)ProspectorFolderTypes.Contact:
                    return "IPF.Contact";
                case (int)ProspectorFolderTypes.DocumentFile:
                    return "IPF.Note";
                case (int)ProspectorFolderTypes.Journal:
                    return "IPF.Journal";
                case (int)ProspectorFolderTypes.Mail:
                    return "IPF.Note";
                case (int)ProspectorFolderTypes.Note:
                    return "IPF.StickyNote";
                case (int)ProspectorFolderTypes.SmartFolders:
                    return "IPF.Note";
                case (int)ProspectorFolderTypes.Task:
                    return "IPF.Task";
                default:
                    return "IPF.Note";
            }
        }

        /// <summary>
        /// Creates a store folder for a Folders row directly under the IPM root of the default
        /// store. The folder is named with a fresh GUID, so it cannot clash with existing sibling
        /// names, and its entry ID is recorded against the row's ID. Any failure is caught and the
        /// method returns normally; nothing is recorded when the add itself throws.
        /// </summary>
        private void CreateOutlookFolder(System.Data.DataRow folderRec)
        {
            try
            {
                string folderEntryId = GetEntryIDByID(m_dataSetHolder.dataSetEntryID.Tables["Folders"], (long)folderRec["ID"]);

                RDOStores rdoStores = ns.Stores;
                RDOStore rdoStore = rdoStores.DefaultStore;
                RDOFolder rdoFolder = rdoStore.IPMRootFolder;
                // Type is cast to int straight from the row, and GetFolderTypeString picks the
                // container class from it.
                RDOFolder newFolder = rdoFolder.Folders.Add(Guid.NewGuid().ToString(), GetFolderTypeString((int)folderRec["Type"]));
                AddEntryIDIntoIDList((long)folderRec["ID"], newFolder.EntryID, m_dataSetHolder.dataSetEntryID.Tables["Folders"]);
                // References are released from the new folder back up to the stores collection.
                // Failures during release are ignored.
                try
                {
                    Marshal.ReleaseComObject(newFolder);
                    Marshal.ReleaseComObject(rdoFolder);
                    Marshal.ReleaseComObject(rdoStore);
                    Marshal.ReleaseComObject(rdoStores);
                }
                catch
                { }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Walks every Folders row that has a parent. For each one, it moves the matching store
        /// folder under the parent's store folder and brings the folder's name in line with the
        /// row. Rows without a parent are left where they are. Rows whose store folder is not found
        /// are skipped.
        /// </summary>
        public void MapFolders()
        {
            // The loop goes by index over Rows. Deleted rows stay in the collection until changes
            // are accepted, so they are checked and skipped, since reading their fields would
            // throw.
            for (int i = 0; i < m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Count; i++)
            {
                DataRow folderRec = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows[i];
                if (folderRec != null && folderRec.RowState != DataRowState.Deleted)
                {
                    if (!folderRec.IsNull("Parent"))
                    {
                        string folderEntryId = GetEntryIDByID(m_dataSetHolder.dataSetEntryID.Tables["Folders"], (long)folderRec["ID"]);
                        RDOFolder folder = GetFolderFromEntryID(folderEntryId, ns, m_storeEntryID);
                        RDOFolder rdoParent = null;
                        if (folder != null)
                        {
                            // Any exception here, including one rethrown by AssignParent, is
                            // caught by the empty handler, and the loop moves on to the next
                            // folder row.
                            try
                            {
                                string parentEntryId = GetEntryIDByID(m_dataSetHolder.dataSetEntryID.Tables["Folders"], (long)folderRec["Parent"]);
                                // When the parent folder is not found, the move is skipped, but
                                // the rename check below still runs.
                                rdoParent = GetFolderFromEntryID(parentEntryId, ns, m_storeEntryID);
                                if (rdoParent != null)
                                    AssignParent(folder, rdoParent);

                                // When the store name differs from the row name, GetUniqueString
                                // produces the name to use and receives the row by ref. The folder
                                // is saved only in that case.
                                if (folder.Name != (string)folderRec["Name"])
                                {
                                    folder.Name = GetUniqueString(ref folderRec, folder);
                                    folder.Save();
                                }
                            }
                            catch { }
                            finally
                            {
                                // Both references are released in finally, even when the move or
                                // rename failed. A null rdoParent makes ReleaseComObject throw,
                                // and the inner catch absorbs that.
                                try
                                {
                                    Marshal.ReleaseComObject(folder);
                                    Marshal.ReleaseComObject(rdoParent);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Moves the folder under the given parent and keeps retrying with a numbered name until
        /// the move succeeds, or until a name clash with the parent's folders cannot explain the
        /// failure.
        /// </summary>
        public void AssignParent(RDOFolder folder, RDOFolder parent)
        {
            // The base name is captured once, so each retry appends a single suffix to it. Clients
            // becomes Clients(1), then Clients(2), never Clients(1)(2).
            string undecoratedName = folder.Name;
            bool sucess = false;
            int counter = 0;
            do
            {
                counter = counter + 1;
                try
                {
                    // When the folder already sits under this parent, no move is made and the loop
                    // ends on the first pass.
                    if (parent.EntryID != ((RDOFolder)folder.Parent).EntryID)
                        folder.MoveTo(parent);

                    sucess = true;
                }
                catch
                {
                    // The retry budget is the parent's subfolder count, read again after each
                    // failure. With 3 subfolders, a failing move is tried with the base name and
                    // with suffixes 1 to 3, and the fourth failure is rethrown. With no
                    // subfolders, the first failure is rethrown immediately.
                    if (counter > parent.Folders.Count)
                        throw;
                    // The numbered name is set on the folder object before the next MoveTo
                    // attempt, so the retry moves the folder under that name.
                    folder.Name = undecoratedName + "(" + counter + ")";
                }
            }
            while (!sucess);
        }

    }
}
