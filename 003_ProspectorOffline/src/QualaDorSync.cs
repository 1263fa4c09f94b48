using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Microsoft.Win32;
using System.Web.Services.Protocols;
using ProspectorCommon;
using ProspectorOffline.localhost2;

namespace ProspectorOffline
{
	internal class QualaDorSync
	{

		private enum ProfileUpdateType
		{
			Full,
			Business
		}


        public const string unAssigned = "[Company Unassigned]";


		private Prospector.dataSetHolderType m_dataSetHolder;

        private string m_AppStartupPath;


		public QualaDorSync(
			Prospector.dataSetHolderType dataSetHolder
            , string AppStartupPath)
		{
			m_dataSetHolder = dataSetHolder;
			m_AppStartupPath = AppStartupPath;
		}
	


		/// <summary>
		/// Builds two tables for upload: one row per calendar entry with pending invites, and one
		/// row per recipient address in CalendarItems, linked by "Calendar ID". Start Time is sent
		/// in UTC together with the local time and the zone name, so the receiver can show either
		/// one.
		/// </summary>
		private DataTable GetCalendarEmails(out DataTable CalendarItems)
		{

			DataTable t = new DataTable("Calendar");

			DataColumn c;
			c = new DataColumn("ID", typeof(System.Int64));
			t.Columns.Add(c);
			c = new DataColumn("Subject", typeof(System.String));
			t.Columns.Add(c);
			c = new DataColumn("Location", typeof(System.String));
			t.Columns.Add(c);
			c = new DataColumn("Start Time", typeof(System.DateTime));
			c.DateTimeMode = System.Data.DataSetDateTime.Utc;
			t.Columns.Add(c);
			c = new DataColumn("Local Time", typeof(System.DateTime));
			c.DateTimeMode = System.Data.DataSetDateTime.Utc;
			t.Columns.Add(c);
			c = new DataColumn("Time Zone Name", typeof(System.String));
			t.Columns.Add(c);
			c = new DataColumn("Duration", typeof(System.Int32));
			t.Columns.Add(c);
			c = new DataColumn("All Day Event", typeof(System.Boolean));
			t.Columns.Add(c);
			c = new DataColumn("Recurrence Type", typeof(System.Int32));
			t.Columns.Add(c);
			c = new DataColumn("DayOfWeekMask", typeof(System.Int32));
			t.Columns.Add(c);
			c = new DataColumn("DayOfMonth", typeof(System.Int32));
			t.Columns.Add(c);
			c = new DataColumn("MonthOfYear", typeof(System.Int32));
			t.Columns.Add(c);
			c = new DataColumn("Interval", typeof(System.Int32));
			t.Columns.Add(c);
			c = new DataColumn("Instance", typeof(System.Int32));
			t.Columns.Add(c);
			c = new DataColumn("Recurrence Start Date", typeof(System.DateTime));
			c.DateTimeMode = System.Data.DataSetDateTime.Utc;
			t.Columns.Add(c);
			c = new DataColumn("Recurrence End Date", typeof(System.DateTime));
			c.DateTimeMode = System.Data.DataSetDateTime.Utc;
			t.Columns.Add(c);
			c = new DataColumn("Occurrences", typeof(System.Int32));
			t.Columns.Add(c);
			c = new DataColumn("Note", typeof(System.String));
			t.Columns.Add(c);

			CalendarItems = new DataTable("CalendarItems");
			c = new DataColumn("Calendar ID", typeof(System.Int64));
			CalendarItems.Columns.Add(c);
			c = new DataColumn("Email", typeof(System.String));
			CalendarItems.Columns.Add(c);
			c = new DataColumn("Email2", typeof(System.String));
			CalendarItems.Columns.Add(c);
			c = new DataColumn("Email3", typeof(System.String));
			CalendarItems.Columns.Add(c);

			DataSet ds = m_dataSetHolder.dataSetProspector;
			DataTable dt = ds.Tables["Calendar"];
            DataRow drNew;

            string Addresses;
            string[] addrArray;

            foreach (DataRow dr in dt.Rows)
            {
                // Only this user's live entries that are flagged for invite and have a recipient
                // list are exported.
                if (dr.RowState != DataRowState.Deleted
                    && (long)dr["Users ID"] == m_dataSetHolder.settings.UserID
                    && (!dr.IsNull("Invite Email") && (bool)dr["Invite Email"] == true)
                    && !dr.IsNull("Invite"))
                {
                    Addresses = ((string)dr["Invite"]).Replace("\n", ";");
                    Addresses = Addresses.Replace("\r", "");
                    // GetValidEmailList rewrites Addresses in place; when it returns false the
                    // entry is skipped and its flag stays set, so it is tried again on the next
                    // sync.
                    if (GlobalFunctions.GetValidEmailList(Addresses, out Addresses))
                    {
                        addrArray = Addresses.Split(";".ToCharArray());
                        if (addrArray.Length > 0)
                        {
                            foreach (string addr in addrArray)
                            {
                                drNew = CalendarItems.NewRow();
                                drNew["Calendar ID"] = dr["ID"];
                                drNew["Email"] = addr.Trim();
                                drNew["Email2"] = "";
                                drNew["Email3"] = "";
                                CalendarItems.Rows.Add(drNew);
                            }

                            drNew = t.NewRow();
                            drNew["ID"] = dr["ID"];
                            drNew["Subject"] = dr["Subject"];
                            drNew["Location"] = dr["Location"];
                            drNew["Start Time"] = ((DateTime)dr["Start Time"]).ToUniversalTime();
                            drNew["Local Time"] = (DateTime)dr["Start Time"];
                            // The zone name follows daylight saving at the meeting's own start
                            // time, not at the current time, so a winter meeting booked in summer
                            // gets the standard name.
                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime((DateTime)dr["Start Time"]))
                                drNew["Time Zone Name"] =
                                    TimeZone.CurrentTimeZone.DaylightName;
                            else
                                drNew["Time Zone Name"] =
                                    TimeZone.CurrentTimeZone.StandardName;
                            drNew["Duration"] = dr["Duration"];
                            drNew["All Day Event"] = dr["All Day Event"];
                            if (dr.IsNull("Recurrence Type"))
                                drNew["Recurrence Type"] = DBNull.Value;
                            else
                                drNew["Recurrence Type"] = dr["Recurrence Type"];
                            if (dr.IsNull("DayOfWeekMask"))
                                drNew["DayOfWeekMask"] = DBNull.Value;
                            else
                                drNew["DayOfWeekMask"] = dr["DayOfWeekMask"];
                            if (dr.IsNull("DayOfMonth"))
                                drNew["DayOfMonth"] = DBNull.Value;
                            else
                                drNew["DayOfMonth"] = dr["DayOfMonth"];
                            if (dr.IsNull("MonthOfYear"))
                                drNew["MonthOfYear"] = DBNull.Value;
                            else
                                drNew["MonthOfYear"] = dr["MonthOfYear"];
                            if (dr.IsNull("Interval"))
                                drNew["Interval"] = DBNull.Value;
                            else
                                drNew["Interval"] = dr["Interval"];
                            if (dr.IsNull("Instance"))
                                drNew["Instance"] = DBNull.Value;
                            else
                                drNew["Instance"] = dr["Instance"];
                            if (dr.IsNull("Recurrence Start Date"))
                                drNew["Recurrence Start Date"] = DBNull.Value;
                            else
                                drNew["Recurrence Start Date"] =
                                    (DateTime)dr["Recurrence Start Date"];
                            if (dr.IsNull("Recurrence End Date"))
                                drNew["Recurrence End Date"] = DBNull.Value;
                            else
                                drNew["Recurrence End Date"] =
                                    (DateTime)dr["Recurrence End Date"];
                            if (dr.IsNull("Occurrences"))
                                drNew["Occurrences"] = DBNull.Value;
                            else
                                drNew["Occurrences"] = dr["Occurrences"];
                            if (dr.IsNull("Note"))
                                drNew["Note"] = DBNull.Value;
                            else
                                drNew["Note"] = dr["Note"];
                            t.Rows.Add(drNew);
                            // The flag is cleared only after the row is queued, which marks the
                            // invite as handled in the local dataset.
                            dr["Invite Email"] = false;
                        }
                    }
                }
            }
            return t;
		}

		/// <summary>
		/// Sets "Invite Email" again on the local entries listed in the upload table, so they are
		/// sent on the next sync.
		/// </summary>
		private void RestoreInviteFlags(DataTable sent)
		{
			if (sent == null)
				return;
			foreach (DataRow dr in sent.Rows)
			{
				DataRow drCal = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(dr["ID"]);
				if (drCal != null)
					drCal["Invite Email"] = true;
			}
		}



		/// <summary>
		/// Lists the email addresses of the chosen network contacts along with their pending
		/// QualaDor status. Contacts that are missing, deleted, belong to another user, or have
		/// a null or None status are skipped. A null list gives an empty table.
		/// </summary>
		private DataTable GetOCContactEmails(ArrayList NetworkIDList)
		{

			DataTable dt = new DataTable("ContactEmails");

			DataColumn c;
			c = new DataColumn("Email", typeof(System.String));
			dt.Columns.Add(c);
			c = new DataColumn("Email2", typeof(System.String));
			dt.Columns.Add(c);
			c = new DataColumn("Email3", typeof(System.String));
			dt.Columns.Add(c);
			c = new DataColumn("UpdateType", typeof(System.Int32));
			dt.Columns.Add(c);


			// Add Networks

			DataRow drNew, drPeople, drContact;

            if (NetworkIDList != null)
            {
                foreach (long ID in NetworkIDList)
                {
                    drContact = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(ID);
                    if (drContact != null)
                    {

                        if (drContact.RowState != DataRowState.Deleted
                            && (long)drContact["Users ID"] == m_dataSetHolder.settings.UserID
                            && !drContact.IsNull("QualaDor Status")
                            && (int)drContact["QualaDor Status"] != (int)Prospector.QualaDorUpdateType.None)
                        {

                            // This assumes every contact has a People row; a missing one throws,
                            // and the caller's catch then aborts the sync.
                            drPeople = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)drContact["People ID"]);

                            drNew = dt.NewRow();
                            drNew["Email"] = drPeople.IsNull("Email") ? "" : (string)drPeople["Email"];
                            drNew["Email2"] = drPeople.IsNull("Email2") ? "" : (string)drPeople["Email2"];
                            drNew["Email3"] = drPeople.IsNull("Email3") ? "" : (string)drPeople["Email3"];
                            drNew["UpdateType"] = drContact["QualaDor Status"];

                            dt.Rows.Add(drNew);
                        }
                    }
                }

                // The rows are accepted so the serialised XML carries them as unchanged rows and
                // not as inserts.
                dt.AcceptChanges();
            }

            return dt;
        }

        /// <summary>
        /// Serialises with the inline schema so the receiver can rebuild the column types, then
        /// compresses the XML text.
        /// </summary>
        internal static byte[] PackageInDataSet(DataSet ds)
        {
            StringWriter s = new StringWriter();
            ds.WriteXml(s, XmlWriteMode.WriteSchema);
            return Zip.CompressStringToBuffer(s.ToString());
        }

        internal static void BuildEmailLookup(Prospector.dataSetHolderType dataSetHolder
            , out DataTable dtFind, out DataTable dtSelect)
        {
            dtFind = new DataTable();
            dtFind.Columns.Add(new DataColumn("Email", typeof(System.String)));
            dtFind.Columns.Add(new DataColumn("ID", typeof(System.Int64)));
            // Cloned before the primary key is set, so dtSelect can hold duplicate addresses.
            dtSelect = dtFind.Clone();
            DataColumn[] dc = new DataColumn[] { dtFind.Columns["Email"] };
            dtFind.PrimaryKey = dc;

            DataRow dr, drPeople, drNew, drNew1, drNew2;
            string Email, Email2, Email3;
            foreach (DataRow dr1 in dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
            {

                if (dr1.RowState != DataRowState.Deleted && (long)dr1["Users ID"] == dataSetHolder.settings.UserID)
                {

                    drPeople = dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)dr1["People ID"]);
                    Email = drPeople.IsNull("Email") ? "" : (string)drPeople["Email"];
                    Email2 = drPeople.IsNull("Email2") ? "" : (string)drPeople["Email2"];
                    Email3 = drPeople.IsNull("Email3") ? "" : (string)drPeople["Email3"];

                    if (Email != "")
                    {
                        dr = dtFind.Rows.Find(Email);
                        if (dr == null)
                        {
                            drNew = dtFind.NewRow();
                            drNew["Email"] = Email;
                            drNew["ID"] = dr1["People ID"];
                            dtFind.Rows.Add(drNew);
                        }
                        else
                        {
                            drNew = dtSelect.NewRow();
                            drNew["Email"] = Email;
                            drNew["ID"] = dr1["People ID"];
                            dtSelect.Rows.Add(drNew);
                        }
                    }

                    if (Email2 != "")
                    {
                        dr = dtFind.Rows.Find(Email2);
                        if (dr == null)
                        {
                            drNew1 = dtFind.NewRow();
                            drNew1["Email"] = Email2;
                            drNew1["ID"] = dr1["People ID"];
                            dtFind.Rows.Add(drNew1);
                        }
                        else
                        {
                            drNew1 = dtSelect.NewRow();
                            drNew1["Email"] = Email2;
                            drNew1["ID"] = dr1["People ID"];
                            dtSelect.Rows.Add(drNew1);
                        }
                    }

                    if (Email3 != "")
                    {
                        dr = dtFind.Rows.Find(Email3);
                        if (dr == null)
                        {
                            drNew2 = dtFind.NewRow();
                            drNew2["Email"] = Email3;
                            drNew2["ID"] = dr1["People ID"];
                            dtFind.Rows.Add(drNew2);
                        }
                        else
                        {
                            drNew2 = dtSelect.NewRow();
                            drNew2["Email"] = Email3;
                            drNew2["ID"] = dr1["People ID"];
                            dtSelect.Rows.Add(drNew2);
                        }
                    }
                }
            }
            dtFind.AcceptChanges();
            dtSelect.AcceptChanges();
        }

        /// <summary>
        /// Returns every local person whose address matches any of the update's three addresses.
        /// The list can contain the same ID more than once, for example when one person matches on
        /// two addresses, so callers may process a person repeatedly. Requires all three Email
        /// fields to be non-null strings.
        /// </summary>
        internal static ArrayList GetContactsFromProfileUpdate(DataRow dr
            , DataTable LookupFind, DataTable LookupSelect)
        {
            ArrayList List = new ArrayList();

            DataRow drReturn;
            if ((string)dr["Email"] != "")
            {
                drReturn = LookupFind.Rows.Find((string)dr["Email"]);
                if (drReturn != null)
                    List.Add((long)drReturn["ID"]);
            }

            if ((string)dr["Email2"] != "")
            {
                drReturn = LookupFind.Rows.Find((string)dr["Email2"]);
                if (drReturn != null)
                    List.Add((long)drReturn["ID"]);
            }

            if ((string)dr["Email3"] != "")
            {
                drReturn = LookupFind.Rows.Find((string)dr["Email3"]);
                if (drReturn != null)
                    List.Add((long)drReturn["ID"]);
            }

            // Quotes are doubled so that addresses containing an apostrophe still parse as
            // RowFilter literals. An empty field adds Email='' to the filter, which never matches
            // because empty addresses are never indexed.
            DataRow[] foundRows = LookupSelect.Select("Email='" + ((string)dr["Email"]).Replace("'", "''")
                + "' or Email='" + ((string)dr["Email2"]).Replace("'", "''")
                + "' or Email='" + ((string)dr["Email3"]).Replace("'", "''") + "'");
            foreach (DataRow dr1 in foundRows)
                List.Add((long)dr1["ID"]);

            return List;
        }

		/// <summary>
		/// Copies a profile update onto a person. Business update fields always apply; Full also
		/// applies phones, names and the home and other addresses. ID is used as a People key.
		/// </summary>
		private void PopulateContactFromProfileUpdate(long ID
			, DataRow dr, ProfileUpdateType updateType)
		{
			// Update contact
			DataRow drPeople = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(ID);
			if (drPeople == null)
				return;  // contact not in this user workspace

			drPeople["Email"] = dr["Email"];
			drPeople["Email2"] = dr["Email2"];
			drPeople["Email3"] = dr["Email3"];
			drPeople["First Name"] = dr["First Name"];
			drPeople["Last Name"] = dr["Last Name"];
            drPeople["Middle Name"] = dr["Middle Name"];
            drPeople["Title"] = dr["Title"];
			drPeople["Business Telephone"] = dr["Business Telephone"];
			drPeople["Business Fax"] = dr["Business Fax"];
			drPeople["Prefix"] = dr["Prefix"];
			drPeople["Suffix"] = dr["Suffix"];
			drPeople["IM Address"] = dr["IM Address"];

            // Add to locations
            DataRow drLocation = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows
                .Find((long)drPeople["Business Address"]);
			drLocation["Street"] = dr["Business Street"];
			drLocation["Street2"] = dr["Business Street2"];
			drLocation["Street3"] = dr["Business Street3"];
			drLocation["City"] = dr["Business City"];
			drLocation["State/Province"] = dr["Business State/Province"];
			drLocation["ZIP/Postal Code"] = dr["Business ZIP/Postal Code"];
			drLocation["Country/Region"] = dr["Business Country/Region"];

			if (updateType == ProfileUpdateType.Business)
				return;

			drPeople["Mobile Telephone"] = dr["Mobile Telephone"];
			drPeople["Home Telephone"] = dr["Home Telephone"];
			drPeople["Assistant Telephone"] = dr["Assistant Telephone"];
			drPeople["Business2 Telephone"] = dr["Business2 Telephone"];
			drPeople["Callback Telephone"] = dr["Callback Telephone"];
			drPeople["Car Telephone"] = dr["Car Telephone"];
			drPeople["Company Telephone"] = dr["Company Telephone"];
			drPeople["Home2 Telephone"] = dr["Home2 Telephone"];
			drPeople["Home Fax"] = dr["Home Fax"];
			drPeople["ISDN Telephone"] = dr["ISDN Telephone"];
			drPeople["Other Telephone"] = dr["Other Telephone"];
			drPeople["Other Fax"] = dr["Other Fax"];
			drPeople["Pager Telephone"] = dr["Pager Telephone"];
			drPeople["Primary Telephone"] = dr["Primary Telephone"];
			drPeople["Radio Telephone"] = dr["Radio Telephone"];
			drPeople["Telex Telephone"] = dr["Telex Telephone"];
			drPeople["TTY/TDD Telephone"] = dr["TTY/TDD Telephone"];
			drPeople["Department"] = dr["Department"];
			drPeople["Office"] = dr["Office"];
			drPeople["Profession"] = dr["Profession"];
			drPeople["Manager Name"] = dr["Manager Name"];
			drPeople["Assistant Name"] = dr["Assistant Name"];
			drPeople["Nickname"] = dr["Nickname"];
			drPeople["Spouse Name"] = dr["Spouse Name"];
            // A home Location is created only when at least one field has text, so all-empty
            // updates don't leave blank address rows behind.
            if (drPeople.IsNull("Home Address"))
            {
                if ((string)dr["Home Street"] != ""
                    || (string)dr["Home Street2"] != ""
                    || (string)dr["Home Street3"] != ""
                    || (string)dr["Home City"] != ""
                    || (string)dr["Home State/Province"] != ""
                    || (string)dr["Home ZIP/Postal Code"] != ""
                    || (string)dr["Home Country/Region"] != "")
                {
                    DataRow drHomeLoc = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                    drHomeLoc["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                    drHomeLoc["Street"] = dr["Home Street"];
                    drHomeLoc["Street2"] = dr["Home Street2"];
                    drHomeLoc["Street3"] = dr["Home Street3"];
                    drHomeLoc["City"] = dr["Home City"];
                    drHomeLoc["State/Province"] = dr["Home State/Province"];
                    drHomeLoc["ZIP/Postal Code"] = dr["Home ZIP/Postal Code"];
                    drHomeLoc["Country/Region"] = dr["Home Country/Region"];
                    m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(drHomeLoc);
                    // Relies on the Locations table generating the ID when Rows.Add runs, so this
                    // must come after the Add.
                    drPeople["Home Address"] = drHomeLoc["ID"];
                }
            }
            else
            {
                DataRow drHomeLoc = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)drPeople["Home Address"]);
                drHomeLoc["Street"] = dr["Home Street"];
                drHomeLoc["Street2"] = dr["Home Street2"];
                drHomeLoc["Street3"] = dr["Home Street3"];
                drHomeLoc["City"] = dr["Home City"];
                drHomeLoc["State/Province"] = dr["Home State/Province"];
                drHomeLoc["ZIP/Postal Code"] = dr["Home ZIP/Postal Code"];
                drHomeLoc["Country/Region"] = dr["Home Country/Region"];
            }

            if (drPeople.IsNull("Other Address"))
            {
                if ((string)dr["Other Street"] != ""
                    || (string)dr["Other Street2"] != ""
                    || (string)dr["Other Street3"] != ""
                    || (string)dr["Other City"] != ""
                    || (string)dr["Other State/Province"] != ""
                    || (string)dr["Other ZIP/Postal Code"] != ""
                    || (string)dr["Other Country/Region"] != "")
                {
                    DataRow drOtherLoc = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
                    drOtherLoc["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                    drOtherLoc["Street"] = dr["Other Street"];
                    drOtherLoc["Street2"] = dr["Other Street2"];
                    drOtherLoc["Street3"] = dr["Other Street3"];
                    drOtherLoc["City"] = dr["Other City"];
                    drOtherLoc["State/Province"] = dr["Other State/Province"];
                    drOtherLoc["ZIP/Postal Code"] = dr["Other ZIP/Postal Code"];
                    drOtherLoc["Country/Region"] = dr["Other Country/Region"];
                    m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(drOtherLoc);
                    drPeople["Other Address"] = drOtherLoc["ID"];
                }
            }
            else
            {
                DataRow drOtherLoc = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)drPeople["Other Address"]);
                drOtherLoc["Street"] = dr["Other Street"];
                drOtherLoc["Street2"] = dr["Other Street2"];
                drOtherLoc["Street3"] = dr["Other Street3"];
                drOtherLoc["City"] = dr["Other City"];
                drOtherLoc["State/Province"] = dr["Other State/Province"];
                drOtherLoc["ZIP/Postal Code"] = dr["Other ZIP/Postal Code"];
                drOtherLoc["Country/Region"] = dr["Other Country/Region"];
            }

            // The profile codes -1, 0, 1 and 2 mean none, business, home and other. Any other
            // value leaves the mailing address unchanged. Picking home or other when that address
            // is not set gives a null mailing address.
            switch ((int)dr["Mailing Address"])
            {
                case -1:
                    drPeople["Mailing Address"] = DBNull.Value;
                    break;
                case 0:
                    drPeople["Mailing Address"] = drPeople["Business Address"];
                    break;
                case 1:
                    drPeople["Mailing Address"] = drPeople["Home Address"];
                    break;
                case 2:
                    drPeople["Mailing Address"] = drPeople["Other Address"];
                    break;
            }
        }

		/// <summary>
		/// Returns a copy of this licence's customers keyed by Name, used to find or create
		/// companies by name. Rows from other licences are deleted before the key is set, so names
		/// only need to be unique within the licence.
		/// </summary>
		private void GetCustomerNameCheck
			(out DataTable CustomersCopy)
		{
			CustomersCopy = m_dataSetHolder.dataSetProspector.Tables["Customers"].Copy();
			DataRow dr;
			// Walks backwards so deleting rows does not shift the rows still to be visited.
			for (int i = (CustomersCopy.Rows.Count - 1); i >= 0; i --)
			{
				dr = CustomersCopy.Rows[i];
				if (dr.RowState != DataRowState.Deleted
					&& (long)dr["Licenses ID"] != m_dataSetHolder.settings.LicenseID)
				{
					dr.Delete();
				}
			}
			CustomersCopy.AcceptChanges();

			DataColumn[] dc = new DataColumn[] { 
				CustomersCopy.Columns["Name"]};
			CustomersCopy.PrimaryKey = dc;
		}

		/// <summary>
		/// Only the file name part of the server value is kept, so the photo always lands in the
		/// local photos folder.
		/// </summary>
		private string GetPhotoPath(string photoFileName)
		{
			return m_AppStartupPath + "\\photos\\" + Path.GetFileName(photoFileName);
		}

		/// <summary>
		/// Fetches any photo that is not on disk yet. A failure stops the rest of the downloads
		/// without raising, and a later sync retries any file that is still missing.
		/// </summary>
		private void DownloadPhotos(Service1Wse svc, DataSet ds)
		{
            try
            {

                DataTable PhotoUpdates = ds.Tables["Photo Updates"];
                if (PhotoUpdates == null)
                    return;

                string filename, remotefilename;
                string PhotoAttachmentServer, PhotoAttachmentServerPassword;
                byte[] attachedData;
                FileStream fs;

                foreach (DataRow dr in PhotoUpdates.Rows)
                {

                    filename = GetPhotoPath((string)dr["PhotoFileName"]);
                    remotefilename = Path.GetFileName(filename);
                    PhotoAttachmentServer = (string)dr["PhotoAttachmentServer"];
                    PhotoAttachmentServerPassword = (string)dr["PhotoAttachmentServerPassword"];

                    if (!File.Exists(filename))
                    {

                        // create directory if not existing
                        if (!Directory.Exists(m_AppStartupPath + "\\photos"))
                        {
                            // create directory
                            Directory.CreateDirectory(m_AppStartupPath + "\\photos");
                        }

                        attachedData = svc.GetPhoto("YOUR_SERVICE_KEY", remotefilename,
                            PhotoAttachmentServer, PhotoAttachmentServerPassword);

                        fs = new FileStream(filename, FileMode.Create);
                        fs.Write(attachedData, 0, attachedData.Length);
                        fs.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Records each photo path and server details against every matching person in the photo
        /// dataset. When the path changes, the old file is removed as far as possible.
        /// </summary>
        private void ProcessPhotoUpdates(DataSet ds)
        {
            DataTable PhotoUpdates = ds.Tables["Photo Updates"];
            if (PhotoUpdates == null)
                return;

            DataTable LookupFind, LookupSelect;
            QualaDorSync.BuildEmailLookup(m_dataSetHolder, out LookupFind, out LookupSelect);

            foreach (DataRow dr in PhotoUpdates.Rows)
            {
                ArrayList CList = GetContactsFromProfileUpdate(dr, LookupFind, LookupSelect);
                foreach (long ID in CList)
                {
                    DataRow dr1 = m_dataSetHolder.dataSetPhotos.Tables["Photos"].Rows.Find(ID);
                    if (dr1 == null)
                    {
                        dr1 = m_dataSetHolder.dataSetPhotos.Tables["Photos"].NewRow();
                        dr1["ID"] = ID;
                        dr1["Path"] = GetPhotoPath((string)dr["PhotoFileName"]);
                        dr1["PhotoAttachmentServer"] = dr["PhotoAttachmentServer"];
                        dr1["PhotoAttachmentServerPassword"] = dr["PhotoAttachmentServerPassword"];
                        dr1["PhotoURL"] = dr["PhotoURL"];
                        m_dataSetHolder.dataSetPhotos.Tables["Photos"].Rows.Add(dr1);
                    }
                    else
                    {
                        string OldFile = (string)dr1["Path"];
                        string NewFile = GetPhotoPath((string)dr["PhotoFileName"]);
                        if (OldFile != NewFile)
                        {
                            dr1["Path"] = NewFile;
                            try
                            {
                                if (File.Exists(OldFile))
                                    File.Delete(OldFile);
                            }
                            catch
                            {
                            }
                        }
                        dr1["PhotoAttachmentServer"] = dr["PhotoAttachmentServer"];
                        dr1["PhotoAttachmentServerPassword"] = dr["PhotoAttachmentServerPassword"];
                        dr1["PhotoURL"] = dr["PhotoURL"];
                    }
                }
            }
            // The changes are accepted at once, which turns the photo dataset into the new
            // baseline.
            m_dataSetHolder.dataSetPhotos.AcceptChanges();
        }

        /// <summary>
        /// True when the update should be shown to the user: there is no matching contact, some
        /// field differs, or its photo has not been downloaded yet.
        /// </summary>
        private bool ContactChanged(DataRow updateRec, DataTable photoUpdates
            , DataTable LookupFind, DataTable LookupSelect)
        {
            ArrayList CList = GetContactsFromProfileUpdate(updateRec, LookupFind, LookupSelect);
            if (CList.Count == 0)
                return true;

            foreach (long ID in CList)
            {
                if (QualaDorContactComparison.ContactChanged(ID, updateRec, m_dataSetHolder))
                    return true;
            }

            DataRow dr1 = photoUpdates.Rows.Find((long)updateRec["GSID"]);
            if (dr1 != null)
            {
                string NewFile = GetPhotoPath((string)dr1["PhotoFileName"]);
                if (!File.Exists(NewFile))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Drops updates that would change nothing, together with their photo rows. Rows are
        /// deleted backwards and then accepted, so row counts reflect the removals right away.
        /// </summary>
        private void FilterUnchanged(DataTable fullUpdates, DataTable businessUpdates
            , DataTable photoUpdates)
        {
            DataTable LookupFind, LookupSelect;
            QualaDorSync.BuildEmailLookup(m_dataSetHolder, out LookupFind, out LookupSelect);

            for (int i = fullUpdates.Rows.Count - 1; i >= 0; i --)
            {
                DataRow dr = fullUpdates.Rows[i];

                if (!ContactChanged(dr, photoUpdates, LookupFind, LookupSelect))
                {
                    // Do not show this update, delete entry
                    DataRow dr1 = photoUpdates.Rows.Find((long)dr["GSID"]);
                    if (dr1 != null)
                        dr1.Delete();

                    dr.Delete();
                }
            }

            for (int i = businessUpdates.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = businessUpdates.Rows[i];

                if (!ContactChanged(dr, photoUpdates, LookupFind, LookupSelect))
                {
                    // Do not show this update, delete entry
                    DataRow dr1 = photoUpdates.Rows.Find((long)dr["GSID"]);
                    if (dr1 != null)
                        dr1.Delete();

                    dr.Delete();
                }
            }

            fullUpdates.AcceptChanges();
            businessUpdates.AcceptChanges();
            photoUpdates.AcceptChanges();
        }

		/// <summary>
		/// Shows new connections and changes to existing ones in separate dialogs, removes what the
		/// user rejected, merges the rest and reports replies back. Both forms are built before
		/// either is shown, so each one sees the same full set of updates.
		/// </summary>
		private void ProcessProfileUpdates(Service1Wse svc, string sid, DataSet ds)
		{
			DataTable fullUpdates = ds.Tables["FullUpdates"];
			DataTable businessUpdates = ds.Tables["BusinessUpdates"];
			DataTable contacts = ds.Tables["Contacts"];
			DataTable photoUpdates = ds.Tables["Photo Updates"];

            // If no pending updates, then finish
            if (fullUpdates.Rows.Count == 0 && businessUpdates.Rows.Count == 0)
                return;

            FilterUnchanged(fullUpdates, businessUpdates, photoUpdates);

            // If filtering of identical updates removed them all, then finish
            if (fullUpdates.Rows.Count == 0 && businessUpdates.Rows.Count == 0)
                return;


			QualaDorUpdates FormNewPrompt
				= new QualaDorUpdates(m_dataSetHolder,
					fullUpdates, businessUpdates, contacts, photoUpdates, true);

            QualaDorUpdates FormProfileUpdatePrompt
                = new QualaDorUpdates(m_dataSetHolder,
                    fullUpdates, businessUpdates, contacts, photoUpdates, false);

            if (UpdateTypeExists(fullUpdates, businessUpdates, contacts, true))
                FormNewPrompt.ShowDialog();

            if (UpdateTypeExists(fullUpdates, businessUpdates, contacts, false))
                FormProfileUpdatePrompt.ShowDialog();


			//////////////////////////////////////////////////////////////////
			// Delete rejects

			for (int i = (fullUpdates.Rows.Count - 1); i >= 0; i --)
			{
				DataRow dr = fullUpdates.Rows[i];
                if (FormNewPrompt.m_rejects.Rows.Find((long)dr["GSID"]) != null)
                    dr.Delete();
                else if (FormProfileUpdatePrompt.m_rejects.Rows.Find((long)dr["GSID"]) != null)
                    dr.Delete();
			}
			fullUpdates.AcceptChanges();
            

			for (int i = (businessUpdates.Rows.Count - 1); i >= 0; i --)
			{
				DataRow dr = businessUpdates.Rows[i];
                if (FormNewPrompt.m_rejects.Rows.Find((long)dr["GSID"]) != null)
                    dr.Delete();
                else if (FormProfileUpdatePrompt.m_rejects.Rows.Find((long)dr["GSID"]) != null)
                    dr.Delete();
			}
			businessUpdates.AcceptChanges();
			

			for (int i = (photoUpdates.Rows.Count - 1); i >= 0; i --)
			{
				DataRow dr = photoUpdates.Rows[i];
                if (FormNewPrompt.m_rejects.Rows.Find((long)dr["GSID"]) != null)
                    dr.Delete();
                else if (FormProfileUpdatePrompt.m_rejects.Rows.Find((long)dr["GSID"]) != null)
                    dr.Delete();
			}
			photoUpdates.AcceptChanges();

            ////////////////////////////////////////////////////////////////////

            if (fullUpdates.Rows.Count == 0 && businessUpdates.Rows.Count == 0)
                return;

            DataTable LookupFind, LookupSelect;
            QualaDorSync.BuildEmailLookup(m_dataSetHolder, out LookupFind, out LookupSelect);

			DataTable CustomersCopy;
			GetCustomerNameCheck(out CustomersCopy);

			// Both passes use the new-connection form's reply table for status, so status is set
			// only for connections that were answered there.
			ProcessProfileUpdatesTable(fullUpdates, ProfileUpdateType.Full, LookupFind, LookupSelect, CustomersCopy, FormNewPrompt.m_replies);
			ProcessProfileUpdatesTable(businessUpdates, ProfileUpdateType.Business, LookupFind, LookupSelect, CustomersCopy, FormNewPrompt.m_replies);

			if (FormNewPrompt.m_replies.Rows.Count > 0 || FormNewPrompt.m_newAccepts.Rows.Count > 0)
			{
				// Send reply to QualaDor
				DataSet ds1 = new DataSet();
				ds1.Tables.Add(FormNewPrompt.m_replies.Copy());
				ds1.Tables.Add(FormNewPrompt.m_newAccepts.Copy());

				try
				{
					svc.QualaDorReply("YOUR_SERVICE_KEY", sid, PackageInDataSet(ds1));
				}
				catch
				{
				}
			}
        }


        /// <summary>
        /// True when at least one update is of the requested kind; an update counts as new when its
        /// GSID is not in the server's contacts table.
        /// </summary>
        private bool UpdateTypeExists(DataTable fullUpdates
            , DataTable businessUpdates    
            , DataTable contacts, bool NewConnectionsOnly)
        {
            long ID;
            bool NewConnection;
            foreach (DataRow dr in fullUpdates.Rows)
            {
                ID = (long)dr["GSID"];
                NewConnection = (contacts.Rows.Find(ID) == null);
                if (NewConnection == NewConnectionsOnly)
                    return true;
            }
            foreach (DataRow dr in businessUpdates.Rows)
            {
                ID = (long)dr["GSID"];
                NewConnection = (contacts.Rows.Find(ID) == null);
                if (NewConnection == NewConnectionsOnly)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// For each update, either creates a private contact for this user with a business location
        /// and a person row, or updates every matched contact. Replies keyed by GSID supply the
        /// contact's status when present.
        /// </summary>
        private void ProcessProfileUpdatesTable(DataTable dt, ProfileUpdateType updateType
            , DataTable LookupFind, DataTable LookupSelect, DataTable CustomersCopy, DataTable Replies)
		{
			foreach (DataRow dr in dt.Rows)
			{
                ArrayList CList = GetContactsFromProfileUpdate(dr, LookupFind, LookupSelect);
                DataRow drUpdate = Replies.Rows.Find((long)dr["GSID"]);

				if (CList.Count == 0)
				{
					DataRow drLocationNew;
					// The location and person rows are added first so their generated IDs exist
					// before they are linked.
					drLocationNew = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
					drLocationNew["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
					m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(drLocationNew);

					DataRow drPeopleNew;
					drPeopleNew = m_dataSetHolder.dataSetProspector.Tables["People"].NewRow();
					drPeopleNew["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
					drPeopleNew["Business Address"] = drLocationNew["ID"];
					m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Add(drPeopleNew);

					DataRow drContact;
					drContact = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].NewRow();
					drContact["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
					drContact["Users ID"] = m_dataSetHolder.settings.UserID;
					drContact["Private"] = true;
					drContact["People ID"] = drPeopleNew["ID"];
					GlobalFunctions.AssignCompany(true
						, drContact, (string)dr["Company"], (string)dr["WebPage"]
						, (string)dr["First Name"] + " " + (string)dr["Last Name"]
						, CustomersCopy, m_dataSetHolder);
                    if (drUpdate != null)
                        drContact["QualaDor Status"] = drUpdate["UpdateType"];
                    else
                        drContact["QualaDor Status"] = Prospector.QualaDorUpdateType.None;
					m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Add(drContact);

					// New person created. Now populate with live data
					PopulateContactFromProfileUpdate((long)drContact["People ID"], dr, updateType);

				}
				else
				{
					foreach (long ID in CList)
					{
						DataRow drContact;
						drContact = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(ID);
						GlobalFunctions.AssignCompany(false
							, drContact, (string)dr["Company"], (string)dr["WebPage"]
							, (string)dr["First Name"] + " " + (string)dr["Last Name"]
							, CustomersCopy, m_dataSetHolder);
                        if (drUpdate != null)
                            drContact["QualaDor Status"] = drUpdate["UpdateType"];

						PopulateContactFromProfileUpdate(ID, dr, updateType);
					}
				}

			}
		}

        /// <summary>
        /// Indexes this user's calendar entries by a text key built from start time, duration,
        /// subject, location and all-day flag, upper-cased. First occurrences go to keyed
        /// CalendarFind; duplicates go to CalendarSelect.
        /// </summary>
        private void InitCalendarCache(out DataTable CalendarFind, out DataTable CalendarSelect)
        {
            CalendarFind = new DataTable("CalendarFind");
            CalendarFind.Columns.Add(new DataColumn("ID", typeof(System.Int64)));
            CalendarFind.Columns.Add(new DataColumn("CalendarMatch", typeof(System.String)));
            CalendarSelect = CalendarFind.Clone();

            DataColumn[] dcKey = { CalendarFind.Columns["CalendarMatch"] };
            CalendarFind.PrimaryKey = dcKey;

            string CalendarMatch;
            foreach (DataRow dr1 in m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows)
            {
                if (dr1.RowState != DataRowState.Deleted && (long)dr1["Users ID"] == m_dataSetHolder.settings.UserID)
                {
                    // Start Time is used as stored (local time), while GetCalendarList converts
                    // incoming UTC to local, so both sides format the same value. The format
                    // follows the current culture, so keys only match within one culture.
                    CalendarMatch = dr1["Start Time"].ToString() + dr1["Duration"].ToString()
                        + ((string)dr1["Subject"]).Trim() + ((string)dr1["Location"]).Trim()
                        + dr1["All Day Event"].ToString();
                    CalendarMatch = CalendarMatch.ToUpper();

                    if (CalendarFind.Rows.Find(CalendarMatch) == null)
                    {
                        DataRow dr = CalendarFind.NewRow();
                        dr["ID"] = dr1["ID"];
                        dr["CalendarMatch"] = CalendarMatch;
                        CalendarFind.Rows.Add(dr);
                    }
                    else
                    {
                        DataRow dr = CalendarSelect.NewRow();
                        dr["ID"] = dr1["ID"];
                        dr["CalendarMatch"] = CalendarMatch;
                        CalendarSelect.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Returns every local calendar ID whose match key equals that of the incoming entry, built
        /// the same way as in InitCalendarCache.
        /// </summary>
        private ArrayList GetCalendarList(DataRow dr, DataTable CalendarFind, DataTable CalendarSelect)
        {
            string CalendarMatch = ((DateTime)dr["Start Time"]).ToLocalTime().ToString() + dr["Duration"].ToString()
                + ((string)dr["Subject"]).Trim() + ((string)dr["Location"]).Trim()
                + dr["All Day Event"].ToString();
            CalendarMatch = CalendarMatch.ToUpper();

            ArrayList List = new ArrayList();

            DataRow dr1 = CalendarFind.Rows.Find(CalendarMatch);
            if(dr1 != null)
                List.Add(dr1["ID"]);

            DataRow[] foundRows = CalendarSelect.Select("CalendarMatch='" + CalendarMatch.Replace("'", "''") + "'");
            foreach (DataRow dr2 in foundRows)
                List.Add(dr2["ID"]);

            return List;
        }

        /// <summary>
        /// Copies incoming details onto a local row; the start is converted to local time. Null
        /// recurrence fields and a null note leave the existing local values as they are.
        /// </summary>
        private void PopulateCalendarItem(DataRow dr, DataRow row)
        {
            /////////////////////////////////////////////////
            // Update details in Prospector database

            row["Subject"] = dr["Subject"];
            row["Location"] = dr["Location"];
            row["Start Time"] = ((DateTime)dr["Start Time"]).ToLocalTime();
            row["Duration"] = dr["Duration"];
            row["All Day Event"] = dr["All Day Event"];

            if (!dr.IsNull("Recurrence Type"))
                row["Recurrence Type"] = dr["Recurrence Type"];
            if (!dr.IsNull("DayOfWeekMask"))
                row["DayOfWeekMask"] = dr["DayOfWeekMask"];
            if (!dr.IsNull("DayOfMonth"))
                row["DayOfMonth"] = dr["DayOfMonth"];
            if (!dr.IsNull("MonthOfYear"))
                row["MonthOfYear"] = dr["MonthOfYear"];
            if (!dr.IsNull("Interval"))
                row["Interval"] = dr["Interval"];
            if (!dr.IsNull("Instance"))
                row["Instance"] = dr["Instance"];
            if (!dr.IsNull("Recurrence Start Date"))
                row["Recurrence Start Date"] = (DateTime)dr["Recurrence Start Date"];
            if (!dr.IsNull("Recurrence End Date"))
                row["Recurrence End Date"] = (DateTime)dr["Recurrence End Date"];
            if (!dr.IsNull("Occurrences"))
                row["Occurrences"] = dr["Occurrences"];
            if (!dr.IsNull("Note"))
                row["Note"] = dr["Note"];

        }


        /// <summary>
        /// Lets the user review incoming calendar entries; the dialog may remove rows from dt. It
        /// then adds unmatched entries as new items and updates matched ones along with their
        /// attendees.
        /// </summary>
        private void ProcessCalendarUpdates(DataSet ds)
        {
            DataTable dt = ds.Tables["Calendar"];
            if (dt == null)
                return;
            if (dt.Rows.Count == 0)
                return;

            DataTable PhotoUpdates = ds.Tables["Photo Updates"];

            QualaDorUpdates FormNewPrompt = new QualaDorUpdates(m_dataSetHolder, dt, PhotoUpdates);
            FormNewPrompt.ShowDialog();


            if (dt.Rows.Count == 0)
                return;


            DataTable CalendarFind;
            DataTable CalendarSelect;
            InitCalendarCache(out CalendarFind, out CalendarSelect);

            DataTable LookupFind, LookupSelect;
            QualaDorSync.BuildEmailLookup(m_dataSetHolder, out LookupFind, out LookupSelect);

            foreach (DataRow dr in dt.Rows)
            {
                ArrayList CalendarList = GetCalendarList(dr, CalendarFind, CalendarSelect);

                if (CalendarList.Count == 0)
                {

                    // New

                    DataRow drCalendar = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();
                    drCalendar["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                    drCalendar["Users ID"] = m_dataSetHolder.settings.UserID;
                    drCalendar["Send Email"] = false;

                    // A new entry is linked to the first matching contact only; its People ID is
                    // used both as the contact key and as "Customer Contacts ID".
                    ArrayList List = GetContactsFromProfileUpdate(dr, LookupFind, LookupSelect);
                    if (List.Count > 0)
                    {
                        DataRow dr1 = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(List[0]);
                        if (dr1 != null)
                        {
                            drCalendar["Customers ID"] = dr1["Customers ID"];
                            drCalendar["Customer Contacts ID"] = dr1["People ID"];
                        }
                    }

                    PopulateCalendarItem(dr, drCalendar);
                    m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(drCalendar);
                    // The ID exists only after Rows.Add, so the item is set as its own organizer
                    // after that.
                    drCalendar["Organizer ID"] = drCalendar["ID"];
                }
                else
                {
                    // Update
                    foreach (long l in CalendarList)
                    {
                        DataRow dr1 = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(l);
                        if(dr1 != null)
                        {
                            PopulateCalendarItem(dr, dr1);

                            // Null recurrence values are passed as defaults: -1 type, 0 counts and
                            // MaxValue dates. The last two flags tell whether occurrences or an
                            // end date were actually given.
                            GlobalFunctions.UpdateCalendarAttendees(l, (DateTime)dr1["Start Time"], (int)dr1["Duration"]
                                , (string)dr1["Subject"], (string)dr1["Location"]
                                , (System.DBNull.Value == dr1["Note"]) ? "" : (string)dr1["Note"]
                                , (bool)dr1["All Day Event"], m_dataSetHolder
                                , (System.DBNull.Value == dr1["Recurrence Type"]) ? -1 : (int)dr1["Recurrence Type"]
                                , (System.DBNull.Value == dr1["Instance"]) ? 0 : (int)dr1["Instance"]
                                , (System.DBNull.Value == dr1["Interval"]) ? 0 : (int)dr1["Interval"]
                                , (System.DBNull.Value == dr1["DayOfWeekMask"]) ? 0 : (int)dr1["DayOfWeekMask"]
                                , (System.DBNull.Value == dr1["DayOfMonth"]) ? 0 : (int)dr1["DayOfMonth"]
                                , (System.DBNull.Value == dr1["MonthOfYear"]) ? 0 : (int)dr1["MonthOfYear"]
                                , (System.DBNull.Value == dr1["Occurrences"]) ? 0 : (int)dr1["Occurrences"]
                                , (System.DBNull.Value == dr1["Recurrence Start Date"]) ? DateTime.MaxValue : (DateTime)dr1["Recurrence Start Date"]
                                , (System.DBNull.Value == dr1["Recurrence End Date"]) ? DateTime.MaxValue : (DateTime)dr1["Recurrence End Date"]
                                , (System.DBNull.Value != dr1["Occurrences"]), (System.DBNull.Value != dr1["Recurrence End Date"]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a ping with a short 5-second timeout and one retry, then restores the caller's
        /// timeout so the 90-second sync calls keep their own limit.
        /// </summary>
        internal static bool QualaDorOnline(Service1Wse svc)
        {
            int savedTimeout = svc.Timeout;
            bool b = false;
            svc.Timeout = 5000;
            try
            {
                b = svc.PingServer();
            }
            catch
            {
                // ping server again if first attempt fails
                try
                {
                    b =svc.PingServer();
                }
                catch
                {
                    b = false;
                }
            }
            // Restored on every path, because the catches above swallow all exceptions.
            svc.Timeout = savedTimeout;
            return b;
        }

        /// <summary>
        /// Applies the server's profile to the local registration row. Only the columns present in
        /// the reply are copied, so a partial profile leaves the other fields as they were. Assumes
        /// the Profile table has at least one row.
        /// </summary>
        private void ProcessMyProfile(DataSet ds, byte[] photo, string PhotoFileName)
		{
			DataTable dtProfile = ds.Tables["Profile"];
			if (dtProfile != null)
			{
				DataRow dr = dtProfile.Rows[0];
				QualaDorDS.QualaDorRow drOC = m_dataSetHolder.qualaDor;

				drOC.Registered = true;

				if (dtProfile.Columns["Email"] != null)
					drOC.Email = (string)dr["Email"];
				if (dtProfile.Columns["Email2"] != null)
					drOC.Email2 = (string)dr["Email2"];
				if (dtProfile.Columns["Email3"] != null)
					drOC.Email3 = (string)dr["Email3"];
				if (dtProfile.Columns["Company"] != null)
					drOC.Company = (string)dr["Company"];
				if (dtProfile.Columns["WebPage"] != null)
					drOC.WebPage = (string)dr["WebPage"];
				if (dtProfile.Columns["First Name"] != null)
					drOC.First_Name = (string)dr["First Name"];
				if (dtProfile.Columns["Middle Name"] != null)
					drOC.Middle_Name = (string)dr["Middle Name"];
				if (dtProfile.Columns["Last Name"] != null)
					drOC.Last_Name = (string)dr["Last Name"];
				if (dtProfile.Columns["Title"] != null)
					drOC.Title = (string)dr["Title"];
				if (dtProfile.Columns["Business Telephone"] != null)
					drOC.Business_Telephone = (string)dr["Business Telephone"];
				if (dtProfile.Columns["Business Fax"] != null)
					drOC.Business_Fax = (string)dr["Business Fax"];
				if (dtProfile.Columns["Mobile Telephone"] != null)
					drOC.Mobile_Telephone = (string)dr["Mobile Telephone"];
				if (dtProfile.Columns["Home Telephone"] != null)
					drOC.Home_Telephone = (string)dr["Home Telephone"];
				if (dtProfile.Columns["Prefix"] != null)
					drOC.Prefix = (string)dr["Prefix"];
				if (dtProfile.Columns["Suffix"] != null)
					drOC.Suffix = (string)dr["Suffix"];
				if (dtProfile.Columns["Assistant Telephone"] != null)
					drOC.Assistant_Telephone = (string)dr["Assistant Telephone"];
				if (dtProfile.Columns["Business2 Telephone"] != null)
					drOC.Business2_Telephone = (string)dr["Business2 Telephone"];
				if (dtProfile.Columns["Callback Telephone"] != null)
					drOC.Callback_Telephone = (string)dr["Callback Telephone"];
				if (dtProfile.Columns["Car Telephone"] != null)
					drOC.Car_Telephone = (string)dr["Car Telephone"];
				if (dtProfile.Columns["Company Telephone"] != null)
					drOC.Company_Telephone = (string)dr["Company Telephone"];
				if (dtProfile.Columns["Home2 Telephone"] != null)
					drOC.Home2_Telephone = (string)dr["Home2 Telephone"];
				if (dtProfile.Columns["Home Fax"] != null)
					drOC.Home_Fax = (string)dr["Home Fax"];
				if (dtProfile.Columns["ISDN Telephone"] != null)
					drOC.ISDN_Telephone = (string)dr["ISDN Telephone"];
				if (dtProfile.Columns["Other Telephone"] != null)
					drOC.Other_Telephone = (string)dr["Other Telephone"];
				if (dtProfile.Columns["Other Fax"] != null)
					drOC.Other_Fax = (string)dr["Other Fax"];
				if (dtProfile.Columns["Pager Telephone"] != null)
					drOC.Pager_Telephone = (string)dr["Pager Telephone"];
				if (dtProfile.Columns["Primary Telephone"] != null)
					drOC.Primary_Telephone = (string)dr["Primary Telephone"];
				if (dtProfile.Columns["Radio Telephone"] != null)
					drOC.Radio_Telephone = (string)dr["Radio Telephone"];
				if (dtProfile.Columns["Telex Telephone"] != null)
					drOC.Telex_Telephone = (string)dr["Telex Telephone"];
				if (dtProfile.Columns["TTY/TDD Telephone"] != null)
					drOC._TTY_TDD_Telephone = (string)dr["TTY/TDD Telephone"];
				if (dtProfile.Columns["IM Address"] != null)
					drOC.IM_Address = (string)dr["IM Address"];
				if (dtProfile.Columns["Department"] != null)
					drOC.Department = (string)dr["Department"];
				if (dtProfile.Columns["Office"] != null)
					drOC.Office = (string)dr["Office"];
				if (dtProfile.Columns["Profession"] != null)
					drOC.Profession = (string)dr["Profession"];
				if (dtProfile.Columns["Manager Name"] != null)
					drOC.Manager_Name = (string)dr["Manager Name"];
				if (dtProfile.Columns["Assistant Name"] != null)
					drOC.Assistant_Name = (string)dr["Assistant Name"];
				if (dtProfile.Columns["Nickname"] != null)
					drOC.Nickname = (string)dr["Nickname"];
				if (dtProfile.Columns["Spouse Name"] != null)
					drOC.Spouse_Name = (string)dr["Spouse Name"];
				if (dtProfile.Columns["Business Street"] != null)
					drOC.Business_Street = (string)dr["Business Street"];
				if (dtProfile.Columns["Business Street2"] != null)
					drOC.Business_Street2 = (string)dr["Business Street2"];
				if (dtProfile.Columns["Business Street3"] != null)
					drOC.Business_Street3 = (string)dr["Business Street3"];
				if (dtProfile.Columns["Business City"] != null)
					drOC.Business_City = (string)dr["Business City"];
                if (dtProfile.Columns["Business State/Province"] != null)
					drOC._Business_State_Province = (string)dr["Business State/Province"];
                if (dtProfile.Columns["Business ZIP/Postal Code"] != null)
					drOC._Business_ZIP_Postal_Code = (string)dr["Business ZIP/Postal Code"];
                if (dtProfile.Columns["Business Country/Region"] != null)
					drOC._Business_Country_Region = (string)dr["Business Country/Region"];
				if (dtProfile.Columns["Home Street"] != null)
					drOC.Home_Street = (string)dr["Home Street"];
				if (dtProfile.Columns["Home Street2"] != null)
					drOC.Home_Street2 = (string)dr["Home Street2"];
				if (dtProfile.Columns["Home Street3"] != null)
					drOC.Home_Street3 = (string)dr["Home Street3"];
				if (dtProfile.Columns["Home City"] != null)
					drOC.Home_City = (string)dr["Home City"];
                if (dtProfile.Columns["Home State/Province"] != null)
					drOC._Home_State_Province = (string)dr["Home State/Province"];
                if (dtProfile.Columns["Home ZIP/Postal Code"] != null)
					drOC._Home_ZIP_Postal_Code = (string)dr["Home ZIP/Postal Code"];
                if (dtProfile.Columns["Home Country/Region"] != null)
					drOC._Home_Country_Region = (string)dr["Home Country/Region"];
				if (dtProfile.Columns["Other Street"] != null)
					drOC.Other_Street = (string)dr["Other Street"];
				if (dtProfile.Columns["Other Street2"] != null)
					drOC.Other_Street2 = (string)dr["Other Street2"];
				if (dtProfile.Columns["Other Street3"] != null)
					drOC.Other_Street3 = (string)dr["Other Street3"];
				if (dtProfile.Columns["Other City"] != null)
					drOC.Other_City = (string)dr["Other City"];
                if (dtProfile.Columns["Other State/Province"] != null)
					drOC._Other_State_Province = (string)dr["Other State/Province"];
                if (dtProfile.Columns["Other ZIP/Postal Code"] != null)
					drOC._Other_ZIP_Postal_Code = (string)dr["Other ZIP/Postal Code"];
                if (dtProfile.Columns["Other Country/Region"] != null)
                    drOC._Other_Country_Region = (string)dr["Other Country/Region"];
				if (dtProfile.Columns["Mailing Address"] != null)
					drOC.Mailing_Address = (int)dr["Mailing Address"];
				if (dtProfile.Columns["UserType"] != null)
					drOC.UserType = (int)dr["UserType"];
				if (dtProfile.Columns["Birthday"] != null)
					if (dr.IsNull("Birthday"))
						drOC.SetBirthdayNull();
					else
						drOC.Birthday = (DateTime)dr["Birthday"];
				if (dtProfile.Columns["Anniversary"] != null)
					if (dr.IsNull("Anniversary"))
						drOC.SetAnniversaryNull();
					else
						drOC.Anniversary = (DateTime)dr["Anniversary"];

				// Keep changes to prevent updates
				m_dataSetHolder.qualaDor.AcceptChanges();
			}
			
			if (photo != null)
			{
				string filename = GetPhotoPath(PhotoFileName);
				m_dataSetHolder.qualaDor.PhotoPath = filename;
				m_dataSetHolder.qualaDor.AcceptChanges();

				// An existing file of the same name is kept and not overwritten.
				if (!File.Exists(filename))
				{
					if (!Directory.Exists(m_AppStartupPath + "\\photos"))
						Directory.CreateDirectory(m_AppStartupPath + "\\photos");
					FileStream fs = new FileStream(filename, FileMode.Create);
					fs.Write(photo, 0, photo.Length);
					fs.Close();
				}
			}

		}

		/// <summary>
		/// Opens the network setup wizard when any of this user's contacts has an address but has
		/// never been given an QualaDor status.
		/// </summary>
		private void PromptNewContacts()
		{
			bool ContactsFound = false;
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{

				if (dr.RowState != DataRowState.Deleted
					&& (long)dr["Users ID"] == m_dataSetHolder.settings.UserID)
				{

					DataRow drPeople = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)dr["People ID"]);
					if (drPeople != null)
					{
						string Email, Email2, Email3;
						Email = drPeople.IsNull("Email") ? "" : (string)drPeople["Email"];
						Email2 = drPeople.IsNull("Email2") ? "" : (string)drPeople["Email2"];
						Email3 = drPeople.IsNull("Email3") ? "" : (string)drPeople["Email3"];
						if (Email != "" || Email2 != "" || Email3 != "")
                        {
                            if (dr.IsNull("QualaDor Status"))
                            {
								ContactsFound = true;
                                break;
                            }
						}
					}
				}
			}

			if (ContactsFound)
			{
                SetupWizard f = new SetupWizard(m_dataSetHolder, SetupWizard.SetupWizardType.Network);
                f.ShowDialog();
			}
		}

		/// <summary>
		/// Runs one full sync session: sends queued invites, network contacts and optionally the
		/// user's profile and photo, then applies the server's reply in a fixed order. Profile is
		/// applied first, then photos are downloaded before the network prompt so the prompt can
		/// show them, then contacts, calendars and finally the photo table. Any exception ends the
		/// whole run silently, but an opened session is always ended in the finally block.
		/// </summary>
		public void SyncQualaDor(string UserName, string Password, 
			bool UpdateProfile, ArrayList NetworkIDList)
		{
			if (!m_dataSetHolder.qualaDor.Registered)
				return;


			// Check URL
			if (Prospector.m_QualaDorHomeURL == "")
				return;

			Service1Wse svc = Prospector.GetWebService2(90000, m_dataSetHolder);
			if (!QualaDorOnline(svc))
				return;


			// Empty means no session was opened; the finally block relies on this to skip
			// EndSession.
			string sid = "";

			try
			{
				sid = svc.InitSession("YOUR_SERVICE_KEY", UserName, Password);
				if (sid == "")
					return;


				DataSet dsUpdate = new DataSet();

				// Network
				DataTable Calendar;
				// The contact and calendar tables are always sent, even when empty, so the server
				// always sees the same table names.
				dsUpdate.Tables.Add(GetOCContactEmails(NetworkIDList));
				// This also clears "Invite Email" on each exported calendar row, so an invite is
				// sent only once as long as the local dataset is saved afterwards.
				dsUpdate.Tables.Add(GetCalendarEmails(out Calendar));
				dsUpdate.Tables.Add(Calendar);

				// My Profile
				string PhotoFilename = "";
				byte[] PhotoData = null;
				if (UpdateProfile)
				{
					// The whole profile table is copied; the server receives every column, not
					// just the changed ones.
					dsUpdate.Tables.Add(m_dataSetHolder.qualaDor.Table.Copy());

					// Add Attachment
					if (m_dataSetHolder.qualaDor.PhotoPath != ""
						&& File.Exists(m_dataSetHolder.qualaDor.PhotoPath))
					{
						// A photo that cannot be read is dropped and the profile is still sent
						// without it.
						try
						{
							PhotoFilename = Path.GetFileName(m_dataSetHolder.qualaDor.PhotoPath);
							FileStream fs = new FileStream(m_dataSetHolder.qualaDor.PhotoPath, FileMode.Open);
							PhotoData = new byte[fs.Length];
							fs.Read(PhotoData, 0, PhotoData.Length);
							fs.Close();
						}
						catch
						{
							PhotoData = null;
							PhotoFilename = "";
						}
					}
				}

                // Sync with Server
                long LastUpdateID = m_dataSetHolder.qualaDor.SyncID;
                byte[] returnPhoto;
                string returnPhotoFileName;
                byte[] returnUpdate;
                try
                {
                    returnUpdate = svc.SyncQualaDor("YOUR_SERVICE_KEY", sid, PackageInDataSet(dsUpdate),
                        PhotoData, PhotoFilename, ref LastUpdateID, out returnPhoto, out returnPhotoFileName);
                }
                catch
                {
                    RestoreInviteFlags(dsUpdate.Tables["Calendar"]);
                    throw;
                }
                string s = Zip.DecompressBufferToString(returnUpdate);
                DataSet ds = new DataSet();
                // An empty reply leaves ds with no tables; each Process step below checks for its
                // own table, so they all do nothing in that case.
                if (s != "")
                {
                    StringReader sr = new StringReader(s);
                    ds.ReadXml(sr, XmlReadMode.ReadSchema);
                }

                // MyProfile
				ProcessMyProfile(ds, returnPhoto, returnPhotoFileName);

                // Download Photos from Server
                DownloadPhotos(svc, ds);

				// Update Network
				ProcessProfileUpdates(svc, sid, ds);

				// Update Calendars
				ProcessCalendarUpdates(ds);

                // Process Photo Updates

                ProcessPhotoUpdates(ds);

                // The sync ID moves on only once the whole reply is applied, so a reply that
                // fails part way is asked for again by the next sync.
                m_dataSetHolder.qualaDor.SyncID = LastUpdateID;
                m_dataSetHolder.qualaDor.AcceptChanges();

			}

            catch
			{
            }
			
			finally
			{
				if (sid != "")
					svc.EndSession("YOUR_SERVICE_KEY", sid);
			}
		}
	}
}
