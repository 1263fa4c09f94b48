/*
 * Builds the offline contact cache from an Outlook store and supports the lookups used when
 * syncing it with the Prospector data set. InitContactsCacheFolder is the main path: it reads
 * every row of a folder through a MAPI table, reshapes each raw row into the column order of
 * OutlookContacts and adds it to outlookContactsDS1, and records each contact's hex entry ID in
 * m_arrLstEntryIDContacts. Along the way it calls GetExchangeEmail for Exchange-type addresses,
 * GetCategoryString for categories, and ToByteArray and ToHexString for entry IDs. For the default
 * contacts folder it first adds a throwaway contact with AddRdoTstContact, then deletes that
 * contact and its cached row once reading ends. The remaining helpers build keyed DataTable copies
 * (customers, locations, entry-ID maps, contacts referenced by orders or cases) and do Find-based
 * lookups on them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
    public partial class OutlookComponent : System.ComponentModel.Component
    {

        #region Private Methods

        /// <summary>
        /// Returns the text of one field on the resolved address entry for email slot EmailNum (1
        /// to 3) of the contact with EntryID in StoreID, or an empty string if any step throws. Any
        /// other EmailNum leaves the recipient null, so Resolve throws and the catch returns "".
        /// </summary>
        private string GetExchangeEmail(string EntryID, string StoreID, int EmailNum)
        {
            string retString;
            Redemption.RDOMail document = null;
            Redemption.SafeContactItem oSafeContact1 = null;
            Redemption.SafeRecipient oSafeRecipient1 = null;
            // Counts calls across the component's lifetime; the count is used only by the forced
            // collection at the end.
            countExchangeEmails += 1;
            try
            {
                // Opens the item with the shared session ns, then wraps it in a COM contact object
                // created from a ProgID.
                document = ns.GetMessageFromID(EntryID, StoreID, Type.Missing);
                Type safeContactType = Redemption.ProgIDs.GetTypeFromProgID("Octopus2.SafeContactItem");
                oSafeContact1 =
                                (Redemption.SafeContactItem) (System.Activator.CreateInstance(safeContactType));
                oSafeContact1.AuthKey = "exKey3";
                oSafeContact1.Item = document;
                switch (EmailNum)
                {
                    case 1:
                        // A recipient is added from the display name of the chosen slot, so it can
                        // be resolved to an address entry.
                        oSafeRecipient1 = oSafeContact1.Recipients.Add(oSafeContact1.Email1DisplayName);
                        break;
                    case 2:
                        oSafeRecipient1 = oSafeContact1.Recipients.Add(oSafeContact1.Email2DisplayName);
                        break;
                    case 3:
                        oSafeRecipient1 = oSafeContact1.Recipients.Add(oSafeContact1.Email3DisplayName);
                        break;
                }
                // Resolve(false) resolves the recipient without showing a dialog; the field read
                // next needs a resolved AddressEntry.
                oSafeRecipient1.Resolve(false);
                // Reads one property by its numeric tag from the address entry's Fields collection
                // and turns it into a string.
                string objTemp1 = (oSafeRecipient1.AddressEntry.Fields[0x39FE001F]).ToString();
                if (objTemp1 == null)
                {
                    retString = "";
                }
                else
                {
                    retString = objTemp1.ToString();
                }
            }
            catch
            {
                // Swallowing the error keeps one bad contact from stopping the caller's row loop.
                retString = "";
            }
            // Releases the COM wrappers in the reverse of their creation order. Release errors are
            // ignored so that the result is still returned.
            try
            {
                if (oSafeRecipient1 != null) Marshal.ReleaseComObject(oSafeRecipient1);
                if (oSafeContact1 != null) Marshal.ReleaseComObject(oSafeContact1);
                if (document != null) Marshal.ReleaseComObject(document);
            }
            catch
            {
            }
            // Forces a collection on every 100th call (calls 100, 200, ...) so COM wrappers that
            // were released but not yet collected do not build up over a large folder.
            if (countExchangeEmails%100 == 0) GC.Collect();
            return retString;
        }

        /// <summary>
        /// Joins category strings with ", " into the field categoryString and returns it without
        /// the trailing separator. Null input gives "". Items are appended only while the running
        /// length plus the next item's length stays under 255. A non-string element makes the cast
        /// throw, and the catch returns "".
        /// </summary>
        private string GetCategoryString(object[] objArray)
        {
            try
            
            {
            int iCount = 0;
            categoryString = "";
            if (objArray == null) return categoryString;
            for (iCount = 0; iCount <= objArray.Length - 1; iCount++)
            {
                // Example: if categoryString is 250 characters long and the next item is 5
                // characters, 255 >= 255, so the loop stops and that item and all later ones are
                // dropped.
                if (categoryString.Length + ((string)(objArray[iCount])).Length >= 255)
                    break;
                categoryString = categoryString + (string)objArray[iCount] + ", ";
            }
            // Example: ["A","B"] builds "A, B, ". The last comma is at index 4, and Remove(4)
            // gives "A, B". An empty result has no comma and returns "".
            iCount = categoryString.LastIndexOf(",");
            if (iCount != -1)
                return (categoryString.Remove(iCount));
            return ("");
            }
            catch
            {return ("");}
        }

        /// <summary>
        /// Reads every row of folder into outlookContactsDS1 using the property tags placed in
        /// cols. Returns false if there is no session or no contact item is found. An empty folder
        /// returns true, except the default contacts folder, which returns false. For the default
        /// folder the result is true only if the temporary test contact was found in the cache and
        /// deleted. cols is filled in place, and its indexes set the raw row layout the loop below
        /// depends on.
        /// </summary>
        private bool InitContactsCacheFolder(ref Redemption.RDOFolder folder, ref object[] cols)
        {
            if (ns == null) return false;

            bool returnBool = true;
            string strNewContactEntryID = string.Empty;
            try
            {
                // On the default contacts folder, a test contact is added before reading. It is
                // picked out of the cache later by its entry ID and deleted.
                if (folder.EntryID == m_defaultContactFolderEntryID)
                {
                    strNewContactEntryID = AddRdoTstContact(folder);
                }
            }
            catch
            {
                // A failed test-contact add is reported through OutlookError, but reading
                // continues with an empty test entry ID.
                OutlookError(new Exception(m_strDirtyReadContacts));
            }
            Redemption.RDOItems items; items = folder.Items;
            if (items.Count > 0)
            {
                SetFeedbackWindowText("Reading Folder..." + folder.Name);
                Redemption.RDOContactItem contact;                
                contact = null;
                // Items is 1-based; this finds the first item that is a contact, because
                // named-property IDs can only be resolved through a contact object.
                for (int p = 1; p <= folder.Items.Count; p++)
                    {
                        contact = folder.Items[p] as Redemption.RDOContactItem;
                        if (contact != null) break;
                    }
                if (contact == null) return false;
                // The ansi flag sets the string type bits of the tags that are resolved here: 30
                // and PT_MV_STRING8 in this branch, 31 and PT_MV_UNICODE in the other. The fixed
                // tags are set only in this branch.
                if (ansi)
                {
                    cols[0] = 974520350;
                    cols[1] = 974585886;
                    cols[2] = 973471774;
                    cols[3] = 977535006;
                    cols[4] = 974192670;
                    cols[9] = 973602846;
                    cols[10] = 975437854;
                    cols[11] = 974913566;
                    cols[12] = 973668382;
                    cols[13] = 978386974;
                    cols[14] = 977600542;
                    cols[15] = 973406238;
                    cols[16] = 976093214;
                    cols[17] = 974848030;
                    cols[18] = 973209630;
                    cols[19] = 975044638;
                    cols[20] = 978780190;
                    cols[21] = 976158750;
                    cols[22] = 975503390;
                    cols[23] = 976027678;
                    cols[24] = 975110174;
                    cols[25] = 975372318;
                    cols[26] = 975241246;
                    cols[27] = 974782494;
                    cols[28] = 974979102;
                    cols[29] = 975962142;
                    cols[30] = 977993758;
                    cols[32] = 974651422;
                    cols[33] = 974716958;
                    cols[34] = 977666078;
                    cols[35] = 978190366;
                    cols[36] = 976224286;
                    cols[37] = 977797150;
                    cols[40] = 978911262;
                    cols[41] = 979107870;
                    cols[42] = 979042334;
                    cols[43] = 978976798;
                    cols[44] = 979304478;
                    cols[45] = 979501086;
                    cols[46] = 979435550;
                    cols[47] = 979370014;
                    cols[48] = 978255902;
                    cols[51] = 979173406;
                    cols[52] = 979566622;
                    cols[61] = 268435486;

                    // Named properties are resolved through the first contact, because their
                    // numeric IDs depend on the store. OR-ing in the type code turns each ID into
                    // a full property tag. cols[13] was set just above and is overwritten here.
                    cols[5] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32838) | 30;
                    cols[6] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32839) | 30;
                    cols[7] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32840) | 30;
                    cols[8] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32841) | 30;
                    cols[13] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32811) | 30;
                    cols[31] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32866) | 30;
                    cols[50] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32837) | 30;
                    cols[55] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32898) | 30;
                    cols[56] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32899) | 30;
                    cols[57] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32914) | 30;
                    cols[58] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32915) | 30;
                    cols[59] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32930) | 30;
                    cols[60] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32931) | 30;
                    cols[62] = utils.GetIDsFromNames(contact.MAPIOBJECT, "{00020329-0000-0000-C000-000000000046}", "Keywords", false) | GlobalConstants.PT_MV_STRING8;
                }
                else
                {
                    cols[5] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32838) | 31;
                    cols[6] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32839) | 31;
                    cols[7] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32840) | 31;
                    cols[8] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32841) | 31;
                    cols[13] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32811) | 31;
                    cols[31] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32866) | 31;
                    cols[50] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32837) | 31;
                    cols[55] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32898) | 31;
                    cols[56] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32899) | 31;
                    cols[57] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32914) | 31;
                    cols[58] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32915) | 31;
                    cols[59] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32930) | 31;
                    cols[60] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32931) | 31;
                    cols[62] = utils.GetIDsFromNames(contact.MAPIOBJECT, "{00020329-0000-0000-C000-000000000046}", "Keywords", false) | GlobalConstants.PT_MV_UNICODE;
                }
                // cols[49] is set the same way in both branches and uses a different type code
                // from the string columns.
                cols[49] = contact.GetIDsFromNames("{00062004-0000-0000-C000-000000000046}", 32802) | 3;
                try { Marshal.ReleaseComObject(contact); } catch {}
            }
            else
            {
                // For an empty folder, nothing is read into the cache and items is released before
                // returning.
                try
                {
                    Marshal.ReleaseComObject(items);
                }
                catch
                {
                }

                if (folder.EntryID == m_defaultContactFolderEntryID) return false;
                return true;
            }
            // The MAPI table reads the folder's items with the columns in cols, in that order.
            // GetRow returns one object[] per item and null when no rows are left.
            Type mapiTableType = Redemption.ProgIDs.GetTypeFromProgID("Octopus2.MAPITable");
            Redemption.MAPITable table = (Redemption.MAPITable)(Activator.CreateInstance(mapiTableType));
            table.Item = items;
            table.Columns = cols;

            object[] objArr;
            // Padding used when a phone-list column is empty or has an unexpected number of lines,
            // so each list always adds exactly three values.
            object[] objArrNullCategory = new object[] { "", "", "" };
            object[] objArrNullSelect = new object[] { "", "" };

            {
                #region Calculate Field

                string[] splitStrings = new string[3];
                string tempString;
                const string separator2 = "\r\n";

                #endregion

                // entryId is the folder's own entry ID, appended to each row as its last value;
                // storeId is passed to GetExchangeEmail.
                string entryId = folder.EntryID;
                string storeId = folder.StoreID;

                Redemption.RDOContactItem oSafeContact;
                // Reused for each row. It is cleared at the start of every pass, then extended
                // with calculated values and trimmed before it becomes the row's ItemArray.
                ArrayList objArrList = new ArrayList(78);


                objArr = (object[])(table.GetRow());
                while (objArr != null)
                {
                    // Any exception in this block drops only the current row; the finally below
                    // still fetches the next one.
                    try {

                    objArrList.Clear();
                    string entryIDString;
                    OutlookContactsDS.OutlookContactsRow newRow = outlookContactsDS1.OutlookContacts.NewOutlookContactsRow();

                    int nullPosition = 0;
                    string c;
                    string dist;

                    //Replace null to empty string
                    objArrList.AddRange(objArr);
                    try
                    {
                    // Replaces every mapiNull marker with "", searching from the last hit, so
                    // later casts to string and checks against "" work on missing properties.
                    while (nullPosition != -1)
                        {
                            nullPosition = objArrList.IndexOf(mapiNull, nullPosition);
                            if (nullPosition != -1)
                                objArrList[nullPosition] = "";
                        }
                    // Columns 38 and 39 keep only the date part when they hold a DateTime;
                    // anything else becomes "".
                    if (!(objArrList[38] is DateTime))
                    {
                        objArrList[38] = "";
                    }
                    else
                    {
                        objArrList[38] = ((DateTime) (objArrList[38])).Date;
                    }
                    if (!(objArrList[39] is DateTime))
                    {
                        objArrList[39] = "";
                    }
                    else
                    {
                        objArrList[39] = ((DateTime) (objArrList[39])).Date;
                    }
                    // Column 49 gets 0 instead of "", so it still holds a numeric value after the
                    // null pass.
                    if (objArrList[49].ToString() == "") objArrList[49] = 0;

                    #region Select phone list
                    // Each of columns 50, 51 and 52 is split into up to three lines, and exactly
                    // three values are appended for each, nine in all.
                    c = (string)(objArrList[50]);
                        if (c == "")
                        {
                            objArrList.AddRange(objArrNullCategory);
                        }
                        else
                        {
                            c = c.Replace("\r", "");
                            // Carriage returns are removed first, so splitting on '\r' or '\n'
                            // splits on line feeds. Example: "a\r\nb" becomes "a\nb", then
                            // ["a","b"], which appends "a", "b", "".
                            splitStrings = c.Split(separator2.ToCharArray());
                            int length = splitStrings.Length;
                            // Four or more lines fall to the default case and append three empty
                            // strings, so none of the lines is kept.
                            switch (length)
                            {
                                case 1:
                                    objArrList.Add(splitStrings[0]);
                                    objArrList.AddRange(objArrNullSelect);
                                    break;
                                case 2:
                                    objArrList.Add(splitStrings[0]);
                                    objArrList.Add(splitStrings[1]);
                                    objArrList.Add("");
                                    break;
                                case 3:
                                    objArrList.AddRange(splitStrings);
                                    break;
                                default:
                                    objArrList.AddRange(objArrNullCategory);
                                    break;
                            }
                        }
                        // Same three-value expansion as column 50, for column 51.
                        c = (string)(objArrList[51]);
                        if (c == "")
                        {
                            objArrList.AddRange(objArrNullCategory);
                        }
                        else
                        {
                            c = c.Replace("\r", "");
                            splitStrings = c.Split(separator2.ToCharArray());
                            int length = splitStrings.Length;
                            switch (length)
                            {
                                case 1:
                                    objArrList.Add(splitStrings[0]);
                                    objArrList.AddRange(objArrNullSelect);
                                    break;
                                case 2:
                                    objArrList.Add(splitStrings[0]);
                                    objArrList.Add(splitStrings[1]);
                                    objArrList.Add("");
                                    break;
                                case 3:
                                    objArrList.AddRange(splitStrings);
                                    break;
                                default:
                                    objArrList.AddRange(objArrNullCategory);
                                    break;
                            }
                        }
                        // Same three-value expansion, for column 52.
                        c = (string)(objArrList[52]);
                        if (c == "")
                        {
                            objArrList.AddRange(objArrNullCategory);
                        }
                        else
                        {
                            c = c.Replace("\r", "");
                            splitStrings = c.Split(separator2.ToCharArray());
                            switch (splitStrings.Length)
                            {
                                case 1:
                                    objArrList.Add(splitStrings[0]);
                                    objArrList.AddRange(objArrNullSelect);
                                    break;
                                case 2:
                                    objArrList.Add(splitStrings[0]);
                                    objArrList.Add(splitStrings[1]);
                                    objArrList.Add("");
                                    break;
                                case 3:
                                    objArrList.AddRange(splitStrings);
                                    break;
                                default:
                                    objArrList.AddRange(objArrNullCategory);
                                    break;
                            }
                        } 
                    #endregion

                    }
                    catch{}
                    finally
                    {
                        // Runs even if the null or phone processing threw, so every row that
                        // reaches this point gets an entry ID. Column 54 is used when it holds an
                        // array, and column 53 otherwise.
                        if (objArrList[54] is object[])
                        {
                            #region Calculate Field
                            Array arr = (Array)objArrList[54];
                            byte[] byteArray;
                            ToByteArray(ref arr, out byteArray);
                            entryIDString = ToHexString(byteArray);
                            objArrList.Add(entryIDString);
                            #endregion
                        }
                        else
                        {
                            #region Calculate Field
                            // If column 53 is not an array either, this cast throws, and the outer
                            // catch drops the row.
                            Array arr = (Array)objArrList[53];
                            byte[] byteArray;
                            ToByteArray(ref arr, out byteArray);
                            entryIDString = ToHexString(byteArray);
                            objArrList.Add(entryIDString);
                            #endregion
                        }
                        // The hex entry ID is recorded in m_arrLstEntryIDContacts even if the row
                        // later fails to reach the DataTable.
                        m_arrLstEntryIDContacts.Add(entryIDString);
                    }

                    #region Select email list
                        /** 55 57 59 **/
                        tempString = (string)(objArrList[55]);
                        // Columns 55, 57 and 59 hold the address type of email slots 1 to 3, and
                        // 56, 58 and 60 hold the address. An empty type appends "". The type "EX"
                        // is resolved through GetExchangeEmail. Any other type copies the stored
                        // address.
                        if (tempString == "")
                        {
                            objArrList.Add("");
                        }
                        else
                        {
                            if (tempString == "EX")
                            {
                                objArrList.Add(GetExchangeEmail(entryIDString, storeId, 1));
                            }
                            else
                            {
                                objArrList.Add(objArrList[56]);
                            }
                        }
                        /** Email 2 **/
                        tempString = (string)(objArrList[57]);
                        if (tempString == "")
                        {
                            objArrList.Add("");
                        }
                        else
                        {
                            if (tempString == "EX")
                            {
                                objArrList.Add(GetExchangeEmail(entryIDString, storeId, 2));
                            }
                            else
                            {
                                objArrList.Add(objArrList[58]);
                            }
                        }
                        /** Email 3 **/
                        tempString = (string)(objArrList[59]);
                        if (tempString == "")
                        {
                            objArrList.Add("");
                        }
                        else
                        {
                            if (tempString == "EX")
                            {
                                objArrList.Add(GetExchangeEmail(entryIDString, storeId, 3));
                            }
                            else
                            {
                                objArrList.Add(objArrList[60]);
                            }
                        }
                    #endregion

                    #region Select comment
                    // Get Body
                        dist = (string)(objArrList[61]);
                        // A value exactly 255 characters long is treated as possibly cut off. The
                        // full Body is then read from the item, opened through m_storeEntryID
                        // rather than this folder's StoreID.
                        if (dist.Length == 255)
                        {
                            oSafeContact = (Redemption.RDOContactItem)ns.GetMessageFromID(entryIDString, m_storeEntryID, Type.Missing);
                            dist = oSafeContact.Body;
                            try
                            {
                                if (oSafeContact != null) Marshal.ReleaseComObject(oSafeContact);
                            }
                            catch
                            {
                            }
                            finally
                            {oSafeContact = null;}
                        }
                        if (dist == "")
                        {
                            objArrList.Add("");
                        }
                        else
                        {
                            // Trailing CR and LF characters are trimmed; other trailing whitespace
                            // is kept.
                            objArrList.Add(dist.TrimEnd(separator2.ToCharArray()));
                        }
                    #endregion

                    #region

                    //Set category string;
                    if ((objArrList[62].ToString() == ""))
                    {
                        // Column 62 holds "" after the null pass when there are no categories.
                        // Otherwise it is a multi-valued array that GetCategoryString joins.
                        objArrList.Add("");
                    }
                    else
                        objArrList.Add(GetCategoryString((object[])(objArrList[62])));
                    //set properties_key
                    objArrList.Add(entryId);
                    //Clean the extra element
                    objArrList.RemoveRange(50, 13);

                    //Save dataRow followed by the above steps.
                    newRow.ItemArray = objArrList.ToArray();
                    // The appended values are the nine phone values, the hex entry ID, three
                    // emails, the body, the categories and the folder entry ID. RemoveRange(50,
                    // 13) then drops raw columns 50 to 62, so this order must match the
                    // OutlookContacts columns that follow column 49.
                    outlookContactsDS1.OutlookContacts.AddOutlookContactsRow(newRow);
                    // Progress text only; the row is already added at this point.
                    SetFeedbackWindowText("Reading Contact..." + newRow.First_Name + " " + newRow.Last_Name);
                    #endregion


                    }catch{}finally
                    {
                        
                    // Fetching in finally guarantees the loop moves on after a failed row and ends
                    // when GetRow returns null.
                    objArr = (object[])(table.GetRow());
                    }
                    

                }
            }
            try
            {
                Marshal.ReleaseComObject(items);
                Marshal.ReleaseComObject(table);
            }
            catch
            {
            }

            // For the default folder, the result stays false unless the test contact is found in
            // the cache and deleted both from the store and from the table.
            if (folder.EntryID == m_defaultContactFolderEntryID)
            {
                returnBool = false;
                if (strNewContactEntryID.Trim() == string.Empty) return returnBool;
                OutlookContactsDS.OutlookContactsRow tstRow = null;
                // Scans backwards from the newest row, since the test contact's row is likely near
                // the end. Removing the row does not shift any index still to be visited.
                for (int i = outlookContactsDS1.OutlookContacts.Rows.Count - 1; i >= 0; i--)
                {
                    tstRow =
                    (OutlookContactsDS.OutlookContactsRow)(outlookContactsDS1.OutlookContacts.Rows[i]);
                    if (tstRow.EntryID == strNewContactEntryID)
                    {
                        try
                        {
                            Redemption.RDOMail tstEmail =
                                        ns.GetMessageFromID(strNewContactEntryID,
                                        m_storeEntryID, Type.Missing);
                            // Deletes the test contact from the store through m_storeEntryID, then
                            // removes its cached row and accepts the change so the removal is not
                            // left pending.
                            tstEmail.Delete(0);
                            outlookContactsDS1.OutlookContacts.Rows.Remove(tstRow);
                            outlookContactsDS1.AcceptChanges();
                            returnBool = true;
                        }
                        catch
                        {
                            // If the delete fails, the function returns false, and the test row
                            // stays in the cache.
                            returnBool = false;
                        }
                    }
                }
            }
            return returnBool;
        }

        /// <summary>
        /// Add a new contact to "Default Contacts" folder
        /// </summary>
        /// <param name="folder">folder: folder to be saved</param>
        /// <returns>created contact's entryId</returns>
        private string AddRdoTstContact(Redemption.RDOFolder folder)
        {
            // Remove(2) keeps the first two characters of the GUID (for example "3f"). That short
            // value fills almost every text field, with example-domain suffixes for the three
            // emails and the IM address. The full GUID goes into Body.
            string guidString = Guid.NewGuid().ToString();
            string microMicroGuidString = guidString.Remove(2);
            Redemption.RDOContactItem newContact = (Redemption.RDOContactItem)folder.Items.Add("IPM.Contact");
            newContact.Categories = microMicroGuidString;
            newContact.BusinessAddressStreet = microMicroGuidString;
            newContact.BusinessAddressCity = microMicroGuidString;
            newContact.BusinessAddressState = microMicroGuidString;
            newContact.BusinessAddressPostalCode = microMicroGuidString;
            newContact.BusinessAddressCountry = microMicroGuidString;
            newContact.HomeAddressStreet = microMicroGuidString;
            newContact.HomeAddressCity = microMicroGuidString;
            newContact.HomeAddressState = microMicroGuidString;
            newContact.HomeAddressPostalCode = microMicroGuidString;
            newContact.HomeAddressCountry = microMicroGuidString;
            newContact.OtherAddressStreet = microMicroGuidString;
            newContact.OtherAddressCity = microMicroGuidString;
            newContact.OtherAddressState = microMicroGuidString;
            newContact.OtherAddressPostalCode = microMicroGuidString;
            newContact.OtherAddressCountry = microMicroGuidString;
            newContact.FirstName = microMicroGuidString;
            newContact.MiddleName = microMicroGuidString;
            newContact.LastName = microMicroGuidString;
            newContact.JobTitle = microMicroGuidString;
            newContact.BusinessTelephoneNumber = microMicroGuidString;
            newContact.BusinessFaxNumber = microMicroGuidString;
            newContact.MobileTelephoneNumber = microMicroGuidString;
            newContact.HomeTelephoneNumber = microMicroGuidString;
            newContact.Email1Address = microMicroGuidString + "@tstcontact.example";
            newContact.Body = guidString;
            newContact.CompanyName = microMicroGuidString;
            newContact.WebPage = microMicroGuidString;
            newContact.Title = microMicroGuidString;
            newContact.Suffix = microMicroGuidString;
            newContact.Email2Address = microMicroGuidString + "@tstcontact2.example";
            newContact.Email3Address = microMicroGuidString + "@tstcontact3.example";
            newContact.AssistantTelephoneNumber = microMicroGuidString;
            newContact.Business2TelephoneNumber = microMicroGuidString;
            newContact.CallbackTelephoneNumber = microMicroGuidString;
            newContact.CarTelephoneNumber = microMicroGuidString;
            newContact.CompanyMainTelephoneNumber = microMicroGuidString;
            newContact.Home2TelephoneNumber = microMicroGuidString;
            newContact.HomeFaxNumber = microMicroGuidString;
            newContact.ISDNNumber = microMicroGuidString;
            newContact.OtherTelephoneNumber = microMicroGuidString;
            newContact.OtherFaxNumber = microMicroGuidString;
            newContact.PagerNumber = microMicroGuidString;
            newContact.PrimaryTelephoneNumber = microMicroGuidString;
            newContact.RadioTelephoneNumber = microMicroGuidString;
            newContact.TelexNumber = microMicroGuidString;
            newContact.TTYTDDTelephoneNumber = microMicroGuidString;
            newContact.IMAddress = microMicroGuidString + "@tstcontact4.example";
            newContact.Department = microMicroGuidString;
            newContact.OfficeLocation = microMicroGuidString;
            newContact.Profession = microMicroGuidString;
            newContact.ManagerName = microMicroGuidString;
            newContact.AssistantName = microMicroGuidString;
            newContact.NickName = microMicroGuidString;
            newContact.Spouse = microMicroGuidString;
            // Birthday and Anniversary are set to DateTime.MinValue instead of a real date.
            newContact.Birthday = DateTime.MinValue;
            newContact.Anniversary = DateTime.MinValue;
            // The contact must be saved before its EntryID is read; the caller compares that value
            // with the cached rows' EntryID.
            newContact.Save();
            return newContact.EntryID;
        }
        #region Convert byte array to Hex and Hex to Byte array
        /// <summary>
        /// Copies each element by unboxing it to byte; elements that are not boxed bytes make the
        /// cast throw.
        /// </summary>
        private void ToByteArray(ref Array inArray, out byte[] outArray)
        {
            outArray = new byte[inArray.Length];
            for (int i = 0; i < inArray.Length; i++)
            {
                outArray[i] = (byte)(inArray.GetValue(i));
            }
        }

        /// <summary>
        /// Encodes bytes as uppercase hex, two characters per byte: the high nibble (b &gt;&gt; 4)
        /// first, then the low nibble (b &amp; 0xF). Example: {0x0A, 0xFF} gives "0AFF". An empty
        /// array gives "".
        /// </summary>
        private string ToHexString(byte[] bytes)
            {
                char[] hexDigits = {
                                       '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'
                                   };
                char[] chars = new char[bytes.Length * 2];
                for (int i = 0; i < bytes.Length; i++)
                {
                    int b = bytes[i];
                    chars[i * 2] = hexDigits[b >> 4];
                    chars[i * 2 + 1] = hexDigits[b & 0xF];
                }
                string strTemp = new string(chars);
                return strTemp;
            }

        #endregion
        
        #region "Cust ID and Loc existence check"


        /// <summary>
        /// Checks whether a location row with this customer ID and city exists. The table must be
        /// keyed on (Customers ID, Name) in that order, as GetCustomerLocationNameCheck sets it.
        /// Cities longer than 50 characters are cut down to 50 so they match stored names.
        /// </summary>
        private bool CustLocExists(string city, long CustomerID, DataTable CustomerLocationCopy)
        {
            // Cut off the string if it exceeds the maximum length of a city
            if (city.Length > 50) city = city.Substring(0, 50);
            object[] objArray = new object[] {CustomerID, city};
            if (CustomerLocationCopy.Rows.Find(objArray) != null)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns a copy of Customers that holds only rows of the current LicenseID, keyed on Name
        /// for fast duplicate-name lookups. The source table is not changed.
        /// </summary>
        public void GetCustomerNameCheck(out DataTable CustomersCopy)
        {
            CustomersCopy = m_dataSetHolder.dataSetProspector.Tables["Customers"].Copy();
            for (int i = CustomersCopy.Rows.Count - 1; i >= 0; i--)
            {
                DataRow currentRow = CustomersCopy.Rows[i];
                // Copy keeps row states, and a Deleted row's values cannot be read, so such rows
                // are skipped here. The AcceptChanges below removes them along with the rows
                // deleted in this loop.
                if (currentRow.RowState != DataRowState.Deleted
                      && (long) currentRow["Licenses ID"] != m_dataSetHolder.settings.LicenseID)
                    currentRow.Delete();
            }
            CustomersCopy.AcceptChanges();
            DataColumn[] dataCols  = new DataColumn[]{CustomersCopy.Columns["Name"]};
            // Setting the key throws if two remaining customers share a Name.
            CustomersCopy.PrimaryKey = dataCols;
        }

        /// <summary>
        /// Same filtering as GetCustomerNameCheck, applied to Customer Locations, with a composite
        /// key of customer ID and name.
        /// </summary>
        public void GetCustomerLocationNameCheck(out DataTable CustomerLocationCopy)
        {
            CustomerLocationCopy =
                m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Copy();
            for (int i = CustomerLocationCopy.Rows.Count - 1; i >= 0; i--)
            {
                DataRow currentRow = CustomerLocationCopy.Rows[i];
                if (currentRow.RowState != DataRowState.Deleted
                      && (long) currentRow["Licenses ID"] != m_dataSetHolder.settings.LicenseID)
                    currentRow.Delete();
            }
            CustomerLocationCopy.AcceptChanges();
            DataColumn[] dataCols  = new DataColumn[]{CustomerLocationCopy.Columns["Customers ID"], CustomerLocationCopy.Columns["Name"]};
            CustomerLocationCopy.PrimaryKey = dataCols;
        }
        #endregion

        # region "EntryID operation"
        // Create a data table for entryIDList.
        private DataTable GetEntryIDList(DataTable inTable)
        {
            // Returns a copy of inTable with pending changes accepted, keyed on EntryID for the
            // EntryID lookups below. inTable needs an EntryID column.
            DataTable outTable = inTable.Copy();
            outTable.AcceptChanges();
            DataColumn[] outColumns = new DataColumn[] { outTable.Columns["EntryID"] };
            outTable.PrimaryKey = outColumns;
            return outTable;
        }

        // EntryID-ID lookup table operations
        private void AddEntryIDIntoIDList(long ID, string EntryID, DataTable EntryIDList)
        {
            // Upserts by ID: EntryIDList must be keyed on ID. An existing row gets its EntryID
            // replaced; otherwise a new row is added.
            DataRow dataRow = EntryIDList.Rows.Find(ID);
            if (dataRow != null)
            {
                dataRow["EntryID"] = EntryID;
                return;
            }
            dataRow = EntryIDList.NewRow();
            dataRow["ID"] = ID;
            dataRow["EntryID"] = EntryID;
            EntryIDList.Rows.Add(dataRow);
        }

        // Additional operation
        private void AddEntryIDIntoEntryIDList(long ID, string EntryID, DataTable EntryIDList)
        {
            // Upserts by EntryID: the table must be keyed on EntryID, as GetEntryIDList produces.
            // An existing row gets its ID replaced.
            DataRow dataRow = EntryIDList.Rows.Find(EntryID);
            if (dataRow != null)
            {
                dataRow["ID"] = ID;
                return;
            }
            dataRow = EntryIDList.NewRow();
            dataRow["ID"] = ID;
            dataRow["EntryID"] = EntryID;
            EntryIDList.Rows.Add(dataRow);
        }

        private void UpdateEntryID(long ID, string EntryID, DataTable EntryIDList, string TableName)
        {
            // Writes the same ID and EntryID pair into both maps: the data set's ID-keyed table
            // named TableName, and the EntryID-keyed list passed in.
            AddEntryIDIntoIDList(ID, EntryID, m_dataSetHolder.dataSetEntryID.Tables[TableName]);
            AddEntryIDIntoEntryIDList(ID, EntryID, EntryIDList);
        }

        // GetID from Table and EntryID.
        private string GetEntryIDByID(DataTable inTable, long ID)
        {
                // Returns "" when no row has this ID; the table must be keyed on ID.
                DataRow dataRow = inTable.Rows.Find(ID);
                string returnString = "";
                if (dataRow != null)
                    returnString =  (string) dataRow["EntryID"];
                return returnString;
        }
        private long GetIDByEntryID(DataTable inTable, string EntryID)
        {
                // Returns 0 when the EntryID is not found, so callers cannot tell a missing entry
                // from an ID of 0.
                DataRow dataRow = inTable.Rows.Find(EntryID);
                long returnLong = 0;
                if (dataRow != null)
                    returnLong = (long)dataRow["ID"];
                return returnLong;
        }
        #endregion


        /// <summary>
        /// Returns the distinct contact IDs referenced by live Orders and Cases rows. Contacts in
        /// this set are presumably not to be deleted. The primary key makes Find usable for
        /// removing duplicates.
        /// </summary>
        private DataTable GetNonDeletableContactTable()
        {
            DataTable outTable = new DataTable();
            outTable.Columns.Add(new DataColumn("ID", typeof(long)));
            DataColumn[] outColumns = new DataColumn[] { outTable.Columns["ID"] };
            outTable.PrimaryKey = outColumns;

            DataRow outRow;
            // Deleted rows and rows with a null contact ID are skipped; an ID already present is
            // not added again.
            foreach(DataRow dataRowOrders in m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows)
            {
                if ((dataRowOrders.RowState != DataRowState.Deleted) &&
                    (!dataRowOrders.IsNull("Customer Contacts ID")) &&
                    (outTable.Rows.Find((long) dataRowOrders["Customer Contacts ID"]) == null))
                {
                    outRow = outTable.NewRow();
                    outRow["ID"] = dataRowOrders["Customer Contacts ID"];
                    outTable.Rows.Add(outRow);
                }
            }

            // Cases are merged into the same table, so an ID referenced by both orders and cases
            // appears once.
            foreach(DataRow dataRowCases in m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows)
            {
                if ((dataRowCases.RowState != DataRowState.Deleted) &&
                    (!dataRowCases.IsNull("Customer Contacts ID")) &&
                    (outTable.Rows.Find((long) dataRowCases["Customer Contacts ID"]) == null))
                {
                    outRow = outTable.NewRow();
                    outRow["ID"] = dataRowCases["Customer Contacts ID"];
                    outTable.Rows.Add(outRow);
                }
            }
            return outTable;
        }
        #endregion

    }
}
