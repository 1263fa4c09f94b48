/*
 * Imports Outlook contact rows into the local Prospector data set, adding new people with their
 * locations and customer links, and updating ones already linked when changes are allowed. Each
 * Outlook row is matched to a local ID through the entry-ID mapping table or, failing that, by
 * name, and is placed in its mapped folder or the default contact folder. The pre-sync data set is
 * the baseline for spotting changes, and every write goes to the current data set in
 * m_dataSetHolder. InitContactRead and EndContactRead bracket the whole pass, and the Contacts
 * entry-ID table is accepted at the end so that new mappings count as unchanged.
 */
using static ProspectorOffline.Prospector;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
    public partial class OutlookComponent : System.ComponentModel.Component
    {
        /// <summary>
        /// Walks the Outlook contact rows and adds or updates matching People, Locations and
        /// Customer Contacts rows in m_dataSetHolder. allowModify gates every change to existing
        /// records, SyncCategories limits which rows are imported, and ModifiedCategoriesDS is used
        /// to rewrite each row's category string before it is stored.
        /// </summary>
        public void UpdateFromContacts(bool allowModify, ArrayList SyncCategories, DataSet ModifiedCategoriesDS)
        {
            // Returns before InitContactRead when ns is null, so there is nothing to end in the
            // finally block and the Contacts entry-ID table is not accepted on this path.
            if (ns == null)
                return;

            // Must be paired with EndContactRead; the finally block makes sure it runs even when a
            // row throws part way through the loop.
            InitContactRead();
            try
            {

                // When m_OutlookChanged is set, existing records are left untouched for the whole
                // pass. The override happens before DeleteProspectorContacts, so deletion receives
                // the same false value and new contacts can still be added.
                if (m_OutlookChanged)
                    allowModify = false;

                // Runs before the import loop, so the mapping and data tables read below already
                // reflect its deletions.
                DeleteProspectorContacts(allowModify, SyncCategories);

                // Re-look for Prospector contacts in MAPIFolderContacts, that's not under current Profile
                SweepProspectorContactsDefaultFolder();

                // Lookup tables built from the stored entry-ID mappings for contacts and folders.
                // GetIDByEntryID searches them, and a result of 0 is treated below as "no mapped
                // record".
                DataTable ContactDT = GetEntryIDList(m_dataSetHolder.dataSetEntryID.Tables["Contacts"]);
                // Folder mappings resolve each Outlook row's FolderEntryID to a local folder ID,
                // which is then looked up in the current Folders table.
                DataTable FolderDT = GetEntryIDList(m_dataSetHolder.dataSetEntryID.Tables["Folders"]);
                // These three pre-sync tables are only read. They give the values from before the
                // sync, so a change is detected by comparing Outlook data against them and never
                // against rows this pass may already have edited.
                DataTable CustomerContacts = m_preSyncDataSetHolder.dataSetProspector.Tables["Customer Contacts"];
                DataTable People = m_preSyncDataSetHolder.dataSetProspector.Tables["People"];
                DataTable Locations = m_preSyncDataSetHolder.dataSetProspector.Tables["Locations"];
                DataTable CompanyNameCheck;
                // The company name check table is built once here and passed to every
                // AssignCompany call, for both new and existing contacts.
                GetCustomerNameCheck(out CompanyNameCheck);
                DataTable LocationNameCheck;
                // LocationNameCheck is filled here but is not passed to any call in this method.
                GetCustomerLocationNameCheck(out LocationNameCheck);

                // Sets up the contact cache before the loop, ahead of any FindContactByName call
                // that matches unmapped rows by name.
                m_ons.InitProspectorContactCache();

                // Each Outlook row takes one of these routes: skipped (no folder, sync off,
                // category filtered, or an orphaned mapping), added as a new contact, or compared
                // and updated when allowModify is true.
                foreach (OutlookContactsDS.OutlookContactsRow row in outlookContactsDS1.OutlookContacts)
                {

                    // Gives 0 when the Outlook entry ID has no stored mapping; the name match
                    // below then gets a chance to supply an ID.
                    long ID = GetIDByEntryID(ContactDT, row.EntryID);
                    long folderID = GetIDByEntryID(FolderDT, row.FolderEntryID);

                    // When the folder entry ID is unmapped, folderID is 0 here and the Find
                    // normally fails, which sends the row to the default contact folder.
                    DataRow folder = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(folderID);

                    // Falls back to the settings' default contact folder. folderID is overwritten
                    // as well, so a new contact is filed under that default folder, and an
                    // existing one compared against it.
                    if (folder == null)
                    {
                        folderID = m_dataSetHolder.settings.DefaultContactFolderID;
                        folder = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(folderID);
                    }


                    // When even the default folder is missing, the row is silently skipped: no
                    // add, no update, no mapping.
                    if (folder != null)
                    {

                        // Name matching is tried only for rows without an entry-ID mapping and is
                        // scoped to the resolved folder.
                        if (ID == 0)
                        {
                            // Try to find by name matching.
                            ID = m_ons.FindContactByName(row, folderID);
                            // Only a positive ID counts as a match. The entry-ID mapping is
                            // recorded right away, so the next sync finds this contact by entry ID
                            // without matching by name again.
                            if (ID > 0)
                                UpdateEntryID(ID, row.EntryID, ContactDT, "Contacts");
                        }



                        // Both gates must pass: the folder's Sync flag must be true and
                        // CategoriesOK must accept the row's categories under the SyncCategories
                        // filter. Otherwise a matched row still keeps the mapping recorded above,
                        // but no data is written.
                        if ((bool)folder["Sync"] && CategoriesOK(row.Categories, SyncCategories))
                        {

                            DataRow cc = null;
                            // A mapped ID whose Customer Contacts row is gone from the current
                            // data set is skipped with continue. It is neither re-added nor
                            // updated, because ID stays non-zero.
                            if (ID > 0)
                            {
                                cc = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(ID);
                                if (cc == null)
                                    continue;
                            }

                            // Derives the company name through a chain of fallbacks. For example,
                            // a null Company with First_Name "Ann" and Last_Name "Lee" becomes
                            // "Ann Lee". With both names empty the join is " ", which trims to
                            // empty, so unAssigned is used.
                            string company = row.Company;
                            if (company == null)
                                company = "";

                            if (company.Trim() == "")
                                company = row.First_Name + " " + row.Last_Name;
                            if (company.Trim() == "")
                                company = unAssigned;




                            // For an existing contact, the company is reassigned only when the
                            // derived name differs from the pre-sync customer's Name after
                            // trimming and upper-casing. "Acme " and "ACME" count as equal, so no
                            // reassignment happens.
                            if (cc != null)
                            {
                                // The customer is looked up in the pre-sync Customers table using
                                // the Customers ID taken from the current contact row. When that
                                // customer is not found, the company is left as it is.
                                DataRow myExistingCustomer = m_preSyncDataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(cc["Customers ID"]);
                                if (myExistingCustomer != null)
                                {
                                    // Assign Current Company for Update
                                    if (allowModify && company.Trim().ToUpper() != ((string)myExistingCustomer["Name"]).Trim().ToUpper())
                                        GlobalFunctions.AssignCompany(false, cc, company, row.WebPage, row.First_Name + " " + row.Last_Name, CompanyNameCheck, m_dataSetHolder);
                                }
                            }

                            // ID is still 0 only when neither the entry-ID mapping nor the name
                            // match found a record, so this branch creates a full new contact.
                            if (ID == 0)
                            {
                                // Add a new contact
                                SetFeedbackWindowText("Adding Contact..." + row.First_Name + " " + row.Last_Name);
                                // A business location is created for every new contact, even when
                                // all of its address fields are empty, so the Business Address
                                // link is always filled on this path.
                                DataRow newrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                                newrow["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                                newrow["Street"] = row.Street1;
                                newrow["Street2"] = row.Street2;
                                newrow["Street3"] = row.Street3;
                                newrow["City"] = row.City;
                                newrow["State/Province"] = row.State;
                                newrow["ZIP/Postal Code"] = row.Zip;
                                newrow["Country/Region"] = row.Country;
                                // Lat and Long start as empty strings on new locations.
                                newrow["Lat"] = "";
                                newrow["Long"] = "";
                                m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newrow);
                                // The ID is read only after Rows.Add, and the value the table
                                // holds at that point becomes the People row's Business Address
                                // key.
                                long businessLocationID = (long)newrow["ID"];


                                long homeLocationID = 0;
                                // A home location is created when any home field is non-empty or
                                // when home is the chosen mailing address (Mailing_Address 1).
                                // That way the mailing switch below never points at a missing home
                                // location.
                                if (row.Home_Street != "" || row.Home_Street2 != "" || row.Home_Street3 != "" || row.Home_City != "" || row.Home_State != "" || row.Home_Zip != "" || row.Home_Country != "" || row.Mailing_Address == 1)
                                {
                                    newrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                                    newrow["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                                    newrow["Street"] = row.Home_Street;
                                    newrow["Street2"] = row.Home_Street2;
                                    newrow["Street3"] = row.Home_Street3;
                                    newrow["City"] = row.Home_City;
                                    newrow["State/Province"] = row.Home_State;
                                    newrow["ZIP/Postal Code"] = row.Home_Zip;
                                    newrow["Country/Region"] = row.Home_Country;
                                    newrow["Lat"] = "";
                                    newrow["Long"] = "";
                                    m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newrow);
                                    homeLocationID = (long)newrow["ID"];
                                }

                                // Stays 0 when no other location is made, and 0 leaves the People
                                // "Other Address" column unset.
                                long otherLocationID = 0;
                                // Follows the same rule as the home block, with Mailing_Address 3
                                // forcing an other location. For example, a contact with all other
                                // fields empty but mailing set to 3 still gets an empty other
                                // location to point at.
                                if (row.Other_Street != "" || row.Other_Street2 != "" || row.Other_Street3 != "" || row.Other_City != "" || row.Other_State != "" || row.Other_Zip != "" || row.Other_Country != "" || row.Mailing_Address == 3)
                                {
                                    newrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                                    newrow["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                                    newrow["Street"] = row.Other_Street;
                                    newrow["Street2"] = row.Other_Street2;
                                    newrow["Street3"] = row.Other_Street3;
                                    newrow["City"] = row.Other_City;
                                    newrow["State/Province"] = row.Other_State;
                                    newrow["ZIP/Postal Code"] = row.Other_Zip;
                                    newrow["Country/Region"] = row.Other_Country;
                                    newrow["Lat"] = "";
                                    newrow["Long"] = "";
                                    m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newrow);
                                    otherLocationID = (long)newrow["ID"];
                                }

                                DataRow peopleRecord = m_dataSetHolder.dataSetProspector.Tables["People"].NewRow();
                                peopleRecord["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                                peopleRecord["First Name"] = row.First_Name;
                                peopleRecord["Middle Name"] = row.Middle_Name;
                                peopleRecord["Last Name"] = row.Last_Name;
                                peopleRecord["Title"] = row.Title;
                                peopleRecord["Business Telephone"] = row.Business_Telephone;
                                peopleRecord["Business Fax"] = row.Business_Fax;
                                peopleRecord["Mobile Telephone"] = row.Mobile_Telephone;
                                peopleRecord["Home Telephone"] = row.Home_Telephone;
                                peopleRecord["Email"] = row.Email;
                                peopleRecord["Business Address"] = businessLocationID;
                                if (homeLocationID != 0)
                                    peopleRecord["Home Address"] = homeLocationID;
                                if (otherLocationID != 0)
                                    peopleRecord["Other Address"] = otherLocationID;
                                // Maps Outlook's mailing selector to a location ID: 1 is home, 2
                                // is business and 3 is other, and any other value leaves Mailing
                                // Address null. Because of the creation rules above, cases 1 and 3
                                // always have a non-zero location ID here.
                                switch (row.Mailing_Address)
                                {
                                    case 2:
                                        peopleRecord["Mailing Address"] = businessLocationID;
                                        break;
                                    case 1:
                                        peopleRecord["Mailing Address"] = homeLocationID;
                                        break;
                                    case 3:
                                        peopleRecord["Mailing Address"] = otherLocationID;
                                        break;
                                    default:
                                        peopleRecord["Mailing Address"] = System.DBNull.Value;
                                        break;
                                }
                                peopleRecord["Description"] = row.Description;
                                peopleRecord["Prefix"] = row.Prefix;
                                peopleRecord["Suffix"] = row.Suffix;
                                peopleRecord["Email2"] = row.Email2;
                                peopleRecord["Email3"] = row.Email3;
                                peopleRecord["Assistant Telephone"] = row.Assistant_Tel;
                                peopleRecord["Business2 Telephone"] = row.Business2_Tel;
                                peopleRecord["Callback Telephone"] = row.Callback_Tel;
                                peopleRecord["Car Telephone"] = row.Car_Tel;
                                peopleRecord["Company Telephone"] = row.Company_Tel;
                                peopleRecord["Home2 Telephone"] = row.Home2_Tel;
                                peopleRecord["Home Fax"] = row.Home_Fax;
                                peopleRecord["ISDN Telephone"] = row.ISDN_Tel;
                                peopleRecord["Other Telephone"] = row.Other_Tel;
                                peopleRecord["Other Fax"] = row.Other_Fax;
                                peopleRecord["Pager Telephone"] = row.Pager;
                                peopleRecord["Primary Telephone"] = row.Primary_Tel;
                                peopleRecord["Radio Telephone"] = row.Radio_Tel;
                                peopleRecord["Telex Telephone"] = row.Telex_Tel;
                                peopleRecord["TTY/TDD Telephone"] = row._TTY_TDD;
                                peopleRecord["IM Address"] = row.IM_Address;
                                peopleRecord["Department"] = row.Department;
                                peopleRecord["Office"] = row.Office;
                                peopleRecord["Profession"] = row.Profession;
                                peopleRecord["Manager Name"] = row.Manager_Name;
                                peopleRecord["Assistant Name"] = row.Assistant_Name;
                                peopleRecord["Nickname"] = row.Nick_Name;
                                peopleRecord["Spouse Name"] = row.Spouse_Name;
                                // An empty date string leaves the column unset. Otherwise
                                // Convert.ToDateTime parses the text with the current culture, and
                                // text it cannot parse throws, which ends the whole loop through
                                // the catch block below.
                                if (row.Birthday != "")
                                    peopleRecord["Birthday"] = Convert.ToDateTime(row.Birthday);
                                if (row.Anniversary != "")
                                    peopleRecord["Anniversary"] = Convert.ToDateTime(row.Anniversary);
                                m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Add(peopleRecord);


                                // The new person's ID is used both as the People ID on the
                                // customer link and as the key stored in the entry-ID mapping.
                                long personID = (long)peopleRecord["ID"];

                                DataRow custcont = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].NewRow();
                                custcont["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                                custcont["Users ID"] = m_dataSetHolder.settings.UserID;
                                // Fills in the customer side of the new Customer Contacts row from
                                // the derived company name, the Outlook web page and the contact's
                                // full name, checking against the company name table built
                                // earlier.
                                GlobalFunctions.AssignCompany(true, custcont, company, row.WebPage, row.First_Name + " " + row.Last_Name, CompanyNameCheck, m_dataSetHolder);
                                custcont["People ID"] = personID;
                                // New contacts imported from Outlook are stored with Private set
                                // to true and filed under the resolved folder.
                                custcont["Private"] = true;
                                custcont["Folders ID"] = folderID;
                                // Categories are stored in the form returned by
                                // UpdateCategoryString, which takes ModifiedCategoriesDS into
                                // account, and not as Outlook's raw string.
                                custcont["Categories"] = UpdateCategoryString(row.Categories, ModifiedCategoriesDS);
                                m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Add(custcont);

                                // The mapping is keyed by personID. On a later sync this same
                                // value is looked up in both Customer Contacts and People, so the
                                // update path below depends on it.
                                UpdateEntryID(personID, row.EntryID, ContactDT, "Contacts");
                            }
                            else
                            {
                                // Existing contacts are compared and updated only when
                                // modification is allowed. With allowModify false, a matched row
                                // changes nothing apart from an entry-ID mapping added by name
                                // matching.
                                if (allowModify)
                                {

                                    // The pre-sync Customer Contacts and People rows are both
                                    // found with the same ID. If either is missing, the contact is
                                    // left unchanged.
                                    DataRow dRow = CustomerContacts.Rows.Find(ID);
                                    if (dRow != null)
                                    {
                                        DataRow dpRow = People.Rows.Find(ID);
                                        if (dpRow != null)
                                        {
                                            // A pre-sync person with a null Business Address has
                                            // no business location, so this contact is not
                                            // modified.
                                            DataRow dpLocRow = dpRow.IsNull("Business Address") ? null : Locations.Rows.Find((long)dpRow["Business Address"]);
                                            if (dpLocRow != null)
                                            {
                                                // A null folder reads as 0 and null categories as
                                                // empty, so a stored null can be compared directly
                                                // with the resolved folder and with Outlook's
                                                // category text.
                                                long origFolderID = dRow.IsNull("Folders ID") ? 0 : (long)dRow["Folders ID"];
                                                string origCategories = dRow.IsNull("Categories") ? "" : (string)dRow["Categories"];

                                                // Outlook's raw category string is compared with the
                                                // stored value, and any difference in either folder
                                                // or categories rewrites both columns on the current
                                                // row.
                                                if (folderID != origFolderID || row.Categories != origCategories)
                                                {
                                                    // Writes go to the current data set's row, not to
                                                    // the pre-sync row used for the comparison, so the
                                                    // baseline stays fixed for the rest of the pass.
                                                    DataRow rr = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(ID);
                                                    if (rr != null)
                                                    {
                                                        rr["Folders ID"] = folderID;
                                                        rr["Categories"] = UpdateCategoryString(row.Categories, ModifiedCategoriesDS);
                                                    }
                                                }

                                                // The current People row is the target for address
                                                // and field updates. Its address keys come from here
                                                // and may differ from the pre-sync row's once a
                                                // location has been created during this pass.
                                                DataRow rr2 = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(ID);
                                                if (rr2 != null)
                                                {

                                                    // A null address link reads as 0 here. A 0 that
                                                    // survives to the People update below is written
                                                    // back as DBNull.
                                                    long businessAddressID = rr2.IsNull("Business Address") ? 0 : (long)rr2["Business Address"];
                                                    long homeAddressID = rr2.IsNull("Home Address") ? 0 : (long)rr2["Home Address"];
                                                    long otherAddressID = rr2.IsNull("Other Address") ? 0 : (long)rr2["Other Address"];

                                                    // The business baseline comes from the pre-sync
                                                    // location, with each null column read as empty.
                                                    // This lets an empty Outlook field match a null
                                                    // column instead of counting as a change.
                                                    string businessStreet = dpLocRow.IsNull("Street") ? "" : (string)dpLocRow["Street"];
                                                    string businessStreet2 = dpLocRow.IsNull("Street2") ? "" : (string)dpLocRow["Street2"];
                                                    string businessStreet3 = dpLocRow.IsNull("Street3") ? "" : (string)dpLocRow["Street3"];
                                                    string businessCity = dpLocRow.IsNull("City") ? "" : (string)dpLocRow["City"];
                                                    string businessState = dpLocRow.IsNull("State/Province") ? "" : (string)dpLocRow["State/Province"];
                                                    string businessZip = dpLocRow.IsNull("ZIP/Postal Code") ? "" : (string)dpLocRow["ZIP/Postal Code"];
                                                    string businessCountry = dpLocRow.IsNull("Country/Region") ? "" : (string)dpLocRow["Country/Region"];

                                                    // Any single field difference, compared
                                                    // case-sensitively, overwrites all seven address
                                                    // fields on the current location at
                                                    // businessAddressID. When that location cannot be
                                                    // found, nothing is written.
                                                    if (row.Street1 != businessStreet || row.Street2 != businessStreet2 || row.Street3 != businessStreet3 || row.City != businessCity || row.State != businessState || row.Zip != businessZip || row.Country != businessCountry)
                                                    {
                                                        DataRow dlRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(businessAddressID);
                                                        if (dlRow != null)
                                                        {
                                                            dlRow["Street"] = row.Street1;
                                                            dlRow["Street2"] = row.Street2;
                                                            dlRow["Street3"] = row.Street3;
                                                            dlRow["City"] = row.City;
                                                            dlRow["State/Province"] = row.State;
                                                            dlRow["ZIP/Postal Code"] = row.Zip;
                                                            dlRow["Country/Region"] = row.Country;
                                                        }
                                                    }

                                                    // With no current home link, a new home location is
                                                    // created only under the same rule as the add path:
                                                    // some home data exists, or home is the mailing
                                                    // choice. homeAddressID then holds the new key.
                                                    if (rr2.IsNull("Home Address"))
                                                    {
                                                        if (row.Home_Street != "" || row.Home_Street2 != "" || row.Home_Street3 != "" || row.Home_City != "" || row.Home_State != "" || row.Home_Zip != "" || row.Home_Country != "" || row.Mailing_Address == 1)
                                                        {
                                                            DataRow newlocrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                                                            newlocrow["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                                                            newlocrow["Street"] = row.Home_Street;
                                                            newlocrow["Street2"] = row.Home_Street2;
                                                            newlocrow["Street3"] = row.Home_Street3;
                                                            newlocrow["City"] = row.Home_City;
                                                            newlocrow["State/Province"] = row.Home_State;
                                                            newlocrow["ZIP/Postal Code"] = row.Home_Zip;
                                                            newlocrow["Country/Region"] = row.Home_Country;
                                                            m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newlocrow);
                                                            // The new key differs from the pre-sync Home
                                                            // Address, which forces the People update below even
                                                            // when no other field changed, so the new location
                                                            // gets linked.
                                                            homeAddressID = (long)newlocrow["ID"];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The baseline for the home address comes from the
                                                        // pre-sync People row's home link, while the update
                                                        // target is the current row's homeAddressID.
                                                        DataRow homeLocRowPre = null;
                                                        if (!dpRow.IsNull("Home Address"))
                                                            homeLocRowPre = Locations.Rows.Find((long)dpRow["Home Address"]);
                                                        if (homeLocRowPre != null)
                                                        {
                                                            string homeStreet = homeLocRowPre.IsNull("Street") ? "" : (string)homeLocRowPre["Street"];
                                                            string homeStreet2 = homeLocRowPre.IsNull("Street2") ? "" : (string)homeLocRowPre["Street2"];
                                                            string homeStreet3 = homeLocRowPre.IsNull("Street3") ? "" : (string)homeLocRowPre["Street3"];
                                                            string homeCity = homeLocRowPre.IsNull("City") ? "" : (string)homeLocRowPre["City"];
                                                            string homeState = homeLocRowPre.IsNull("State/Province") ? "" : (string)homeLocRowPre["State/Province"];
                                                            string homeZip = homeLocRowPre.IsNull("ZIP/Postal Code") ? "" : (string)homeLocRowPre["ZIP/Postal Code"];
                                                            string homeCountry = homeLocRowPre.IsNull("Country/Region") ? "" : (string)homeLocRowPre["Country/Region"];

                                                            // Same rule as the business address: any
                                                            // case-sensitive difference rewrites every home
                                                            // field, and only when the current home location
                                                            // exists.
                                                            if (row.Home_Street != homeStreet || row.Home_Street2 != homeStreet2 || row.Home_Street3 != homeStreet3 || row.Home_City != homeCity || row.Home_State != homeState || row.Home_Zip != homeZip || row.Home_Country != homeCountry)
                                                            {
                                                                DataRow homelocrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(homeAddressID);
                                                                if (homelocrow != null)
                                                                {
                                                                    homelocrow["Street"] = row.Home_Street;
                                                                    homelocrow["Street2"] = row.Home_Street2;
                                                                    homelocrow["Street3"] = row.Home_Street3;
                                                                    homelocrow["City"] = row.Home_City;
                                                                    homelocrow["State/Province"] = row.Home_State;
                                                                    homelocrow["ZIP/Postal Code"] = row.Home_Zip;
                                                                    homelocrow["Country/Region"] = row.Home_Country;
                                                                }
                                                            }
                                                        }
                                                        else if (row.Home_Street != "" || row.Home_Street2 != "" || row.Home_Street3 != "" || row.Home_City != "" || row.Home_State != "" || row.Home_Zip != "" || row.Home_Country != "" || row.Mailing_Address == 1)
                                                        {
                                                            DataRow homelocrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(homeAddressID);
                                                            homelocrow["Street"] = row.Home_Street;
                                                            homelocrow["Street2"] = row.Home_Street2;
                                                            homelocrow["Street3"] = row.Home_Street3;
                                                            homelocrow["City"] = row.Home_City;
                                                            homelocrow["State/Province"] = row.Home_State;
                                                            homelocrow["ZIP/Postal Code"] = row.Home_Zip;
                                                            homelocrow["Country/Region"] = row.Home_Country;
                                                        }
                                                    }

                                                    // Mirrors the home handling for the other address,
                                                    // with Mailing_Address 3 as the value that forces a
                                                    // location.
                                                    if (rr2.IsNull("Other Address"))
                                                    {
                                                        if (row.Other_Street != "" || row.Other_Street2 != "" || row.Other_Street3 != "" || row.Other_City != "" || row.Other_State != "" || row.Other_Zip != "" || row.Other_Country != "" || row.Mailing_Address == 3)
                                                        {
                                                            DataRow newlocrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                                                            newlocrow["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                                                            newlocrow["Street"] = row.Other_Street;
                                                            newlocrow["Street2"] = row.Other_Street2;
                                                            newlocrow["Street3"] = row.Other_Street3;
                                                            newlocrow["City"] = row.Other_City;
                                                            newlocrow["State/Province"] = row.Other_State;
                                                            newlocrow["ZIP/Postal Code"] = row.Other_Zip;
                                                            newlocrow["Country/Region"] = row.Other_Country;
                                                            m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(newlocrow);
                                                            otherAddressID = (long)newlocrow["ID"];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The other address baseline comes from the pre-sync
                                                        // People row, and the current row's otherAddressID
                                                        // receives the write.
                                                        DataRow otherLocRowPre = null;
                                                        if (!dpRow.IsNull("Other Address"))
                                                            otherLocRowPre = Locations.Rows.Find((long)dpRow["Other Address"]);
                                                        if (otherLocRowPre != null)
                                                        {
                                                            string otherStreet = otherLocRowPre.IsNull("Street") ? "" : (string)otherLocRowPre["Street"];
                                                            string otherStreet2 = otherLocRowPre.IsNull("Street2") ? "" : (string)otherLocRowPre["Street2"];
                                                            string otherStreet3 = otherLocRowPre.IsNull("Street3") ? "" : (string)otherLocRowPre["Street3"];
                                                            string otherCity = otherLocRowPre.IsNull("City") ? "" : (string)otherLocRowPre["City"];
                                                            string otherState = otherLocRowPre.IsNull("State/Province") ? "" : (string)otherLocRowPre["State/Province"];
                                                            string otherZip = otherLocRowPre.IsNull("ZIP/Postal Code") ? "" : (string)otherLocRowPre["ZIP/Postal Code"];
                                                            string otherCountry = otherLocRowPre.IsNull("Country/Region") ? "" : (string)otherLocRowPre["Country/Region"];

                                                            if (row.Other_Street != otherStreet || row.Other_Street2 != otherStreet2 || row.Other_Street3 != otherStreet3 || row.Other_City != otherCity || row.Other_State != otherState || row.Other_Zip != otherZip || row.Other_Country != otherCountry)
                                                            {
                                                                DataRow otherlocrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(otherAddressID);
                                                                if (otherlocrow != null)
                                                                {
                                                                    otherlocrow["Street"] = row.Other_Street;
                                                                    otherlocrow["Street2"] = row.Other_Street2;
                                                                    otherlocrow["Street3"] = row.Other_Street3;
                                                                    otherlocrow["City"] = row.Other_City;
                                                                    otherlocrow["State/Province"] = row.Other_State;
                                                                    otherlocrow["ZIP/Postal Code"] = row.Other_Zip;
                                                                    otherlocrow["Country/Region"] = row.Other_Country;
                                                                }
                                                            }
                                                        }
                                                        else if (row.Other_Street != "" || row.Other_Street2 != "" || row.Other_Street3 != "" || row.Other_City != "" || row.Other_State != "" || row.Other_Zip != "" || row.Other_Country != "" || row.Mailing_Address == 3)
                                                        {
                                                            DataRow otherlocrow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(otherAddressID);
                                                            otherlocrow["Street"] = row.Other_Street;
                                                            otherlocrow["Street2"] = row.Other_Street2;
                                                            otherlocrow["Street3"] = row.Other_Street3;
                                                            otherlocrow["City"] = row.Other_City;
                                                            otherlocrow["State/Province"] = row.Other_State;
                                                            otherlocrow["ZIP/Postal Code"] = row.Other_Zip;
                                                            otherlocrow["Country/Region"] = row.Other_Country;
                                                        }
                                                    }

                                                    // Uses the same 1, 2 and 3 mapping as the add path,
                                                    // but with the current address IDs. The default 0 is
                                                    // stored as DBNull in the People update.
                                                    long mailingID;
                                                    switch (row.Mailing_Address)
                                                    {
                                                        case 2:
                                                            mailingID = businessAddressID;
                                                            break;
                                                        case 1:
                                                            mailingID = homeAddressID;
                                                            break;
                                                        case 3:
                                                            mailingID = otherAddressID;
                                                            break;
                                                        default:
                                                            mailingID = 0;
                                                            break;
                                                    }


                                                    // Builds the pre-sync baseline for every mirrored
                                                    // People field, reading null as empty or 0 so it
                                                    // compares directly against Outlook's strings and
                                                    // the current IDs.
                                                    string firstname = dpRow.IsNull("First Name") ? "" : (string)dpRow["First Name"];
                                                    string middlename = dpRow.IsNull("Middle Name") ? "" : (string)dpRow["Middle Name"];
                                                    string lastname = dpRow.IsNull("Last Name") ? "" : (string)dpRow["Last Name"];
                                                    string title = dpRow.IsNull("Title") ? "" : (string)dpRow["Title"];
                                                    string business = dpRow.IsNull("Business Telephone") ? "" : (string)dpRow["Business Telephone"];
                                                    string fax = dpRow.IsNull("Business Fax") ? "" : (string)dpRow["Business Fax"];
                                                    string mobile = dpRow.IsNull("Mobile Telephone") ? "" : (string)dpRow["Mobile Telephone"];
                                                    string homephone = dpRow.IsNull("Home Telephone") ? "" : (string)dpRow["Home Telephone"];
                                                    string email = dpRow.IsNull("Email") ? "" : (string)dpRow["Email"];
                                                    string desc = dpRow.IsNull("Description") ? "" : (string)dpRow["Description"];
                                                    long home = dpRow.IsNull("Home Address") ? 0 : (long)dpRow["Home Address"];
                                                    long other = dpRow.IsNull("Other Address") ? 0 : (long)dpRow["Other Address"];
                                                    long mailing = dpRow.IsNull("Mailing Address") ? 0 : (long)dpRow["Mailing Address"];

                                                    // Pre-sync dates are turned into text with
                                                    // DateTime.ToString, while Outlook's date text is
                                                    // used as it is. The two count as equal only when
                                                    // Outlook's text matches that formatting exactly;
                                                    // any other form counts as a change and rewrites the
                                                    // row.
                                                    string birthday = dpRow.IsNull("Birthday") ? "" : dpRow["Birthday"].ToString();
                                                    string anniversary = dpRow.IsNull("Anniversary") ? "" : dpRow["Anniversary"].ToString();
                                                    // Calling ToString on a string gives back the same
                                                    // text, so these are simply Outlook's date strings,
                                                    // with empty meaning no date.
                                                    string eBirthday = (row.Birthday == "") ? "" : row.Birthday.ToString();
                                                    string eAnniversary = (row.Anniversary == "") ? "" : row.Anniversary.ToString();

                                                    string ePrefix = dpRow.IsNull("Prefix") ? "" : (string)dpRow["Prefix"];
                                                    string eSuffix = dpRow.IsNull("Suffix") ? "" : (string)dpRow["Suffix"];
                                                    string eEmail2 = dpRow.IsNull("Email2") ? "" : (string)dpRow["Email2"];
                                                    string eEmail3 = dpRow.IsNull("Email3") ? "" : (string)dpRow["Email3"];
                                                    string eAssistant_Tel = dpRow.IsNull("Assistant Telephone") ? "" : (string)dpRow["Assistant Telephone"];
                                                    string eBusiness2_Tel = dpRow.IsNull("Business2 Telephone") ? "" : (string)dpRow["Business2 Telephone"];
                                                    string eCallback_Tel = dpRow.IsNull("Callback Telephone") ? "" : (string)dpRow["Callback Telephone"];
                                                    string eCar_Tel = dpRow.IsNull("Car Telephone") ? "" : (string)dpRow["Car Telephone"];
                                                    string eCompany_Tel = dpRow.IsNull("Company Telephone") ? "" : (string)dpRow["Company Telephone"];
                                                    string eHome2_Tel = dpRow.IsNull("Home2 Telephone") ? "" : (string)dpRow["Home2 Telephone"];
                                                    string eHome_Fax = dpRow.IsNull("Home Fax") ? "" : (string)dpRow["Home Fax"];
                                                    string eISDN_Tel = dpRow.IsNull("ISDN Telephone") ? "" : (string)dpRow["ISDN Telephone"];
                                                    string eOther_Tel = dpRow.IsNull("Other Telephone") ? "" : (string)dpRow["Other Telephone"];
                                                    string eOther_Fax = dpRow.IsNull("Other Fax") ? "" : (string)dpRow["Other Fax"];
                                                    string ePager = dpRow.IsNull("Pager Telephone") ? "" : (string)dpRow["Pager Telephone"];
                                                    string ePrimary_Tel = dpRow.IsNull("Primary Telephone") ? "" : (string)dpRow["Primary Telephone"];
                                                    string eRadio_Tel = dpRow.IsNull("Radio Telephone") ? "" : (string)dpRow["Radio Telephone"];
                                                    string eTelex_Tel = dpRow.IsNull("Telex Telephone") ? "" : (string)dpRow["Telex Telephone"];
                                                    string e_TTY_TDD = dpRow.IsNull("TTY/TDD Telephone") ? "" : (string)dpRow["TTY/TDD Telephone"];
                                                    string eIM_Address = dpRow.IsNull("IM Address") ? "" : (string)dpRow["IM Address"];
                                                    string eDepartment = dpRow.IsNull("Department") ? "" : (string)dpRow["Department"];
                                                    string eOffice = dpRow.IsNull("Office") ? "" : (string)dpRow["Office"];
                                                    string eProfession = dpRow.IsNull("Profession") ? "" : (string)dpRow["Profession"];
                                                    string eManager_Name = dpRow.IsNull("Manager Name") ? "" : (string)dpRow["Manager Name"];
                                                    string eAssistant_Name = dpRow.IsNull("Assistant Name") ? "" : (string)dpRow["Assistant Name"];
                                                    string eNick_Name = dpRow.IsNull("Nickname") ? "" : (string)dpRow["Nickname"];
                                                    string eSpouse_Name = dpRow.IsNull("Spouse Name") ? "" : (string)dpRow["Spouse Name"];


                                                    // A single difference in any field, address link or
                                                    // date triggers a rewrite of every mirrored People
                                                    // column. The comparisons are ordinal and
                                                    // case-sensitive, so a change in letter case alone
                                                    // is enough.
                                                    if (row.First_Name != firstname || row.Middle_Name != middlename || row.Last_Name != lastname || row.Title != title || row.Business_Telephone != business || row.Business_Fax != fax || row.Mobile_Telephone != mobile || row.Home_Telephone != homephone || row.Email != email || row.Description != desc || homeAddressID != home || otherAddressID != other || mailingID != mailing || eBirthday != birthday || eAnniversary != anniversary || row.Prefix != ePrefix || row.Suffix != eSuffix || row.Email2 != eEmail2 || row.Email3 != eEmail3 || row.Assistant_Tel != eAssistant_Tel || row.Business2_Tel != eBusiness2_Tel || row.Callback_Tel != eCallback_Tel || row.Car_Tel != eCar_Tel || row.Company_Tel != eCompany_Tel || row.Home2_Tel != eHome2_Tel || row.Home_Fax != eHome_Fax || row.ISDN_Tel != eISDN_Tel || row.Other_Tel != eOther_Tel || row.Other_Fax != eOther_Fax || row.Pager != ePager || row.Primary_Tel != ePrimary_Tel || row.Radio_Tel != eRadio_Tel || row.Telex_Tel != eTelex_Tel || row._TTY_TDD != e_TTY_TDD || row.IM_Address != eIM_Address || row.Department != eDepartment || row.Office != eOffice || row.Profession != eProfession || row.Manager_Name != eManager_Name || row.Assistant_Name != eAssistant_Name || row.Nick_Name != eNick_Name || row.Spouse_Name != eSpouse_Name)
                                                    {

                                                        // Progress text is shown only when a modification
                                                        // actually happens; unchanged contacts produce no
                                                        // feedback.
                                                        SetFeedbackWindowText("Modifying Contact..." + row.First_Name + " " + row.Last_Name);
                                                        if (rr2 != null)
                                                        {
                                                            rr2["First Name"] = row.First_Name;
                                                            rr2["Middle Name"] = row.Middle_Name;
                                                            rr2["Last Name"] = row.Last_Name;
                                                            rr2["Title"] = row.Title;
                                                            rr2["Business Telephone"] = row.Business_Telephone;
                                                            rr2["Business Fax"] = row.Business_Fax;
                                                            rr2["Mobile Telephone"] = row.Mobile_Telephone;
                                                            rr2["Home Telephone"] = row.Home_Telephone;
                                                            rr2["Email"] = row.Email;
                                                            rr2["Description"] = row.Description;
                                                            // A 0 address key is stored as DBNull, so an address
                                                            // link that had no location clears the column
                                                            // instead of pointing at ID 0.
                                                            if (homeAddressID == 0)
                                                                rr2["Home Address"] = System.DBNull.Value;
                                                            else
                                                                rr2["Home Address"] = homeAddressID;
                                                            if (otherAddressID == 0)
                                                                rr2["Other Address"] = System.DBNull.Value;
                                                            else
                                                                rr2["Other Address"] = otherAddressID;
                                                            if (mailingID == 0)
                                                                rr2["Mailing Address"] = System.DBNull.Value;
                                                            else
                                                                rr2["Mailing Address"] = mailingID;
                                                            // An empty Outlook date clears the stored date.
                                                            // Non-empty text goes through Convert.ToDateTime,
                                                            // and text that cannot be parsed throws into the
                                                            // catch below.
                                                            if (row.Birthday == "")
                                                                rr2["Birthday"] = System.DBNull.Value;
                                                            else
                                                                rr2["Birthday"] = Convert.ToDateTime(row.Birthday);
                                                            if (row.Anniversary == "")
                                                                rr2["Anniversary"] = System.DBNull.Value;
                                                            else
                                                                rr2["Anniversary"] = Convert.ToDateTime(row.Anniversary);

                                                            rr2["Prefix"] = row.Prefix;
                                                            rr2["Suffix"] = row.Suffix;
                                                            rr2["Email2"] = row.Email2;
                                                            rr2["Email3"] = row.Email3;
                                                            rr2["Assistant Telephone"] = row.Assistant_Tel;
                                                            rr2["Business2 Telephone"] = row.Business2_Tel;
                                                            rr2["Callback Telephone"] = row.Callback_Tel;
                                                            rr2["Car Telephone"] = row.Car_Tel;
                                                            rr2["Company Telephone"] = row.Company_Tel;
                                                            rr2["Home2 Telephone"] = row.Home2_Tel;
                                                            rr2["Home Fax"] = row.Home_Fax;
                                                            rr2["ISDN Telephone"] = row.ISDN_Tel;
                                                            rr2["Other Telephone"] = row.Other_Tel;
                                                            rr2["Other Fax"] = row.Other_Fax;
                                                            rr2["Pager Telephone"] = row.Pager;
                                                            rr2["Primary Telephone"] = row.Primary_Tel;
                                                            rr2["Radio Telephone"] = row.Radio_Tel;
                                                            rr2["Telex Telephone"] = row.Telex_Tel;
                                                            rr2["TTY/TDD Telephone"] = row._TTY_TDD;
                                                            rr2["IM Address"] = row.IM_Address;
                                                            rr2["Department"] = row.Department;
                                                            rr2["Office"] = row.Office;
                                                            rr2["Profession"] = row.Profession;
                                                            rr2["Manager Name"] = row.Manager_Name;
                                                            rr2["Assistant Name"] = row.Assistant_Name;
                                                            rr2["Nickname"] = row.Nick_Name;
                                                            rr2["Spouse Name"] = row.Spouse_Name;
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

                }
            }
            catch (Exception e)
            {
                // One failing row stops the rest of the loop. Rows already added or changed in the
                // data sets before the exception are kept as they are, since nothing here rejects
                // them.
                OutlookError(e);
            }
            finally
            {
                // Ends the contact read opened at the start, whether the loop finished or threw.
                EndContactRead();
            }
            // Runs after both success and a caught error, marking every entry-ID mapping written
            // during this pass, including those from name matching, as unchanged in the Contacts
            // table.
            m_dataSetHolder.dataSetEntryID.Tables["Contacts"].AcceptChanges();
        }
    }
}
