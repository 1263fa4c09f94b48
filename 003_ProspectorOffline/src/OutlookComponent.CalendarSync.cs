/*
 * Pushes calendar rows from the Prospector dataset into the Outlook default calendar through
 * Redemption RDO objects, and sends template e-mails to Prospector contacts. SyncCalendar pairs
 * each Prospector row with an Outlook item through the entry-ID table and the snapshot in
 * outlookAppointmentsDS1, then adds missing items or rewrites changed fields. A second pass
 * deletes snapshot items whose Prospector row no longer exists. EmailBlast calls SendOutlookEmail
 * for each contact, and SendOutlookEmail fills the template through ParseEmail. Every loop shares
 * the session in ns: it refreshes it often, and after each 100th counted change it also collects
 * garbage, stopping if the session is gone.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;
using ProspectorCommon;
using Redemption;
using System.Runtime.InteropServices;

namespace ProspectorOffline
{
	public partial class OutlookComponent : System.ComponentModel.Component
	{
        /// <summary>
        /// Pairs an RDO folder object with a 64-bit numeric ID so the two can travel together as
        /// one value.
        /// </summary>
        private struct folderRec 
        {
            public RDOFolder folder;
            public Int64 FolderID;
        }

		/// <summary>
		/// Makes the current user's Outlook calendar match the Prospector Calendar table in one
		/// direction, from Prospector to Outlook. Pass one adds or modifies Outlook items, pass two
		/// deletes Outlook items whose Prospector row is gone, and then the entry-ID table's
		/// changes are accepted. Any exception not caught by an inner try goes to OutlookError,
		/// which skips whatever is left of the run.
		/// </summary>
		public void SyncCalendar()
		{
            // With no RDO session there is nothing to write to, so the method returns before
            // touching any dataset.
            if (ns == null) return;
            try
            {
                // This table is passed to UpdateEntryID when items are created and read by
                // GetIDByEntryID in the deletion pass, so both passes see the same pairing of IDs.
                System.Data.DataTable outlookEntryIDs = GetEntryIDList(m_dataSetHolder.dataSetEntryID.Tables["Calendar"]);
                long userID = m_dataSetHolder.settings.UserID;
                int UpdateCount = 0;

                // download from Prospector
                RDORecurrencePattern RecPattern;
                // Fetched once and reused for every Add in the loop; both objects are released
                // after both passes finish.
                RDOFolder defaultCalendarFolder = ns.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                RDOItems defaultCalendarItems = defaultCalendarFolder.Items;

                // Change counting and the periodic cleanup happen once per row at the bottom of
                // this loop, whether or not the row led to a change.
                foreach (System.Data.DataRow calRec in m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows)
                {
                    // Reading fields of a Deleted DataRow throws in ADO.NET, so such rows are
                    // skipped, as are rows owned by other users.
                    if (calRec.RowState != System.Data.DataRowState.Deleted && (long)calRec["Users ID"] == userID)
                    {
                        // The Prospector row ID is turned into the stored Outlook entry ID, which
                        // is the primary key used to find the snapshot row; no snapshot row means
                        // the appointment is created.
                        string entryid = GetEntryIDByID(m_dataSetHolder.dataSetEntryID.Tables["Calendar"], (long)calRec["ID"]);
                        OutlookAppointmentsDS.OutlookAppointmentsRow OutlookApptRow = (OutlookAppointmentsDS.OutlookAppointmentsRow)this.outlookAppointmentsDS1.OutlookAppointments.Rows.Find(entryid);
                        // Add path: a new appointment is built from the Prospector row and its
                        // entry ID is recorded.
                        if (OutlookApptRow == null)
                        {
                            // The feedback text shows the subject so the user can see which row is
                            // being written.
                            SetFeedbackWindowText("Adding Appt..." + Environment.NewLine + calRec["Subject"]);
                            // UpdateCount counts adds, modifies and deletes together; it drives
                            // the cleanup every 100 changes.
                            UpdateCount++;
                            // The session is refreshed before every Outlook write, not just at the
                            // 100-change mark.
                            RefreshRDOSession();
                            // A failure while building one appointment is swallowed so the loop
                            // moves on; because UpdateEntryID comes last, a failed item gets no
                            // entry-ID record.
                            try
                            {
                                // "IPM.Appointment" is the message class, so the new item is a
                                // calendar appointment in the default calendar folder.
                                RDOAppointmentItem appt = (RDOAppointmentItem)defaultCalendarItems.Add("IPM.Appointment");
                                appt.AllDayEvent = Convert.ToBoolean(calRec["All Day Event"]);
                                // A null Note becomes an empty string, because the Body property
                                // takes a string; Location below follows the same rule.
                                string test = calRec.IsNull("Note") ? "" : (string)calRec["Note"];
                                appt.Body = test;
                                // Tags the appointment with the JaltelinProspector category value.
                                appt.Categories = JaltelinProspector;
                                appt.Subject = (string)calRec["Subject"];
                                appt.Location = calRec.IsNull("Location") ? "" : (string)calRec["Location"];
                                // A non-null Recurrence Type is what makes the appointment
                                // recurring; the rest of the recurrence columns are only read
                                // inside this branch.
                                if (!calRec.IsNull("Recurrence Type"))
                                {
                                    RecPattern = appt.GetRecurrencePattern();
                                    // The stored integer is cast straight to rdoRecurrenceType, so
                                    // the column must hold values numbered the same way as that
                                    // enum.
                                    RecPattern.RecurrenceType = (rdoRecurrenceType)Convert.ToInt32(calRec["Recurrence Type"]);
                                    // Each recurrence type sets only the fields it uses: Monthly
                                    // sets DayOfMonth, MonthNth sets Instance and DayOfWeekMask,
                                    // YearNth sets all three plus MonthOfYear. A type value not
                                    // listed leaves only RecurrenceType set. The same switch
                                    // appears again on the modify path.
                                    switch (Convert.ToInt32(calRec["Recurrence Type"]))
                                    {
                                        case (int)rdoRecurrenceType.olRecursDaily:
                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                            RecPattern.DayOfWeekMask = Convert.ToInt32(calRec["DayOfWeekMask"]);
                                            break;
                                        case (int)rdoRecurrenceType.olRecursWeekly:
                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                            RecPattern.DayOfWeekMask = Convert.ToInt32(calRec["DayOfWeekMask"]);
                                            break;
                                        case (int)rdoRecurrenceType.olRecursMonthly:
                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                            RecPattern.DayOfMonth = Convert.ToInt32(calRec["DayOfMonth"]);
                                            break;
                                        case (int)rdoRecurrenceType.olRecursMonthNth:
                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                            RecPattern.Instance = Convert.ToInt32(calRec["Instance"]);
                                            RecPattern.DayOfWeekMask = Convert.ToInt32(calRec["DayOfWeekMask"]);
                                            break;
                                        case (int)rdoRecurrenceType.olRecursYearly:
                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                            RecPattern.DayOfMonth = Convert.ToInt32(calRec["DayOfMonth"]);
                                            RecPattern.MonthOfYear = Convert.ToInt32(calRec["MonthOfYear"]);
                                            break;
                                        case (int)rdoRecurrenceType.olRecursYearNth:
                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                            RecPattern.Instance = Convert.ToInt32(calRec["Instance"]);
                                            RecPattern.MonthOfYear = Convert.ToInt32(calRec["MonthOfYear"]);
                                            RecPattern.DayOfWeekMask = Convert.ToInt32(calRec["DayOfWeekMask"]);
                                            break;
                                    }

                                    // calculate rec start time from RecStartDate
                                    appt.Start = CalcStartTime(calRec);
                                    // Either an end date or an occurrence count ends the series,
                                    // and the end date takes priority. For example, with a null
                                    // end date and Occurrences = 10, NoEndDate is false and the
                                    // series stops after 10 occurrences. With both null the series
                                    // runs with no end.
                                    if (!calRec.IsNull("Recurrence End Date") || !calRec.IsNull("Occurrences"))
                                    {
                                        RecPattern.NoEndDate = false;
                                        if (!calRec.IsNull("Recurrence End Date"))
                                        {
                                            // Only the date part is kept, so any time of day
                                            // stored in the column is dropped.
                                            RecPattern.PatternEndDate = ((DateTime)calRec["Recurrence End Date"]).Date;
                                        }
                                        else if (!calRec.IsNull("Occurrences"))
                                        {
                                            RecPattern.Occurrences = Convert.ToInt32(calRec["Occurrences"]);
                                        }
                                    }
                                    else
                                    {
                                        RecPattern.NoEndDate = true;
                                    }
                                    // The (int) cast unboxes the value, so the Duration column
                                    // must hold a boxed Int32 and not some other numeric type.
                                    appt.Duration = (int)calRec["Duration"];

                                    // SAVE has to occur before the entryid is grabbed so the conflicts collection is updated.
                                    appt.Save();
                                    // The freshly assigned EntryID is written back to the local
                                    // entryid, which is then recorded at the end of the try block.
                                    entryid = appt.EntryID;
                                    // The release is wrapped in its own try so that a failed
                                    // release cannot skip the UpdateEntryID call below.
                                    try { Marshal.ReleaseComObject(RecPattern); } catch {}
                                    RecPattern = null;
                                    try { Marshal.ReleaseComObject(appt); } catch {}
                                    appt = null;
                                }
                                else
                                {
                                    // A single appointment takes Start Time directly, while
                                    // recurring ones get their start from CalcStartTime.
                                    appt.Start = (DateTime)calRec["Start Time"];
                                    appt.Duration = (int)calRec["Duration"];

                                    // SAVE has to occur before the entryid is grabbed so the conflicts collection is updated.
                                    appt.Save();
                                    entryid = appt.EntryID;
                                    try { Marshal.ReleaseComObject(appt); } catch {}
                                    appt = null;
                                }
                                // Records the new entry ID against the Prospector row ID in the
                                // "Calendar" entry-ID data and in outlookEntryIDs, which the
                                // deletion pass reads.
                                this.UpdateEntryID((long)calRec["ID"], entryid, outlookEntryIDs, "Calendar");
                            }
                            catch (Exception) { }
                        }
                        else
                        {
                            // check to see if any fields have been changed. If so, update.
                            DateTime calStart = CalcStartTime(calRec);
                            // Modify path: every compared value is first normalized the same way
                            // the add path writes it, with null strings turned into "", so that
                            // equal data compares equal.
                            int calDuration = (int)calRec["Duration"];
                            string calSubject = calRec.IsNull("Subject") ? "" : (string)calRec["Subject"];
                            string calLocation = calRec.IsNull("Location") ? "" : (string)calRec["Location"];
                            string calNote = calRec.IsNull("Note") ? "" : (string)calRec["Note"];
                            // A direct unboxing cast, so the All Day Event column must be a
                            // non-null boolean here.
                            bool calAllDay = (bool)calRec["All Day Event"];

                            // The row counts as recurring whenever Recurrence Type is non-null,
                            // which matches the test used on the add path.
                            bool calRecur = (calRec.IsNull("Recurrence Type"))? false : true;
                            bool olRecur = OutlookApptRow.IsRecurring;
                            bool RecurChanged = false;

                            // Recurrence is compared only if one side recurs; when neither does,
                            // RecurChanged stays false.
                            if (olRecur || calRecur) // if either one is recurring
                            {
                                do // not really a 'do', but it's easy to break out of
                                {
                                    // A series that Prospector has made non-recurring is a change
                                    // with nothing more to compare.
                                    if (OutlookApptRow.IsRecurring && !calRecur)
                                    {
                                        RecurChanged = true;
                                        break;
                                    }
                                    if (calRecur) // if it's still recurring, check rec info
                                    {
                                        // A different recurrence type ends the comparison at once,
                                        // because the per-type fields below would not be
                                        // comparable.
                                        if (OutlookApptRow.RecurrenceType != Convert.ToInt32(calRec["Recurrence Type"]))
                                        {
                                            RecurChanged = true;
                                            break;
                                        }
                                        else
                                        {
                                            // The fields compared here for each type are exactly
                                            // the ones the add path writes for that type, so an
                                            // item the add path just created compares as
                                            // unchanged.
                                            switch (Convert.ToInt32(calRec["Recurrence Type"]))
                                            {
                                                case (int)rdoRecurrenceType.olRecursDaily:
                                                    if (OutlookApptRow.Interval != Convert.ToInt32(calRec["Interval"]) || OutlookApptRow.DayOfWeekMask != Convert.ToInt32(calRec["DayOfWeekMask"]))
                                                    {
                                                        RecurChanged = true;
                                                    }
                                                    break;
                                                case (int)rdoRecurrenceType.olRecursWeekly:
                                                    if (OutlookApptRow.Interval != Convert.ToInt32(calRec["Interval"]) || OutlookApptRow.DayOfWeekMask != Convert.ToInt32(calRec["DayOfWeekMask"]))
                                                    {
                                                        RecurChanged = true;
                                                    }
                                                    break;
                                                case (int)rdoRecurrenceType.olRecursMonthly:
                                                    if (OutlookApptRow.Interval != Convert.ToInt32(calRec["Interval"]) || OutlookApptRow.DayOfMonth != Convert.ToInt32(calRec["DayOfMonth"]))
                                                    {
                                                        RecurChanged = true;
                                                    }
                                                    break;
                                                case (int)rdoRecurrenceType.olRecursMonthNth:
                                                    if (OutlookApptRow.Interval != Convert.ToInt32(calRec["Interval"]) || OutlookApptRow.Instance != Convert.ToInt32(calRec["Instance"]) || OutlookApptRow.DayOfWeekMask != Convert.ToInt32(calRec["DayOfWeekMask"]))
                                                    {
                                                        RecurChanged = true;
                                                    }
                                                    break;
                                                case (int)rdoRecurrenceType.olRecursYearly:
                                                    // For the yearly types MonthOfYear is compared and
                                                    // also written on the add and update paths.
                                                    if (OutlookApptRow.Interval != Convert.ToInt32(calRec["Interval"]) || OutlookApptRow.DayOfMonth != Convert.ToInt32(calRec["DayOfMonth"]) || OutlookApptRow.MonthOfYear != Convert.ToInt32(calRec["MonthOfYear"]))
                                                    {
                                                        RecurChanged = true;
                                                    }
                                                    break;
                                                case (int)rdoRecurrenceType.olRecursYearNth:
                                                    if (OutlookApptRow.Interval != Convert.ToInt32(calRec["Interval"]) || OutlookApptRow.Instance != Convert.ToInt32(calRec["Instance"]) || OutlookApptRow.MonthOfYear != Convert.ToInt32(calRec["MonthOfYear"]) || OutlookApptRow.DayOfWeekMask != Convert.ToInt32(calRec["DayOfWeekMask"]))
                                                    {
                                                        RecurChanged = true;
                                                    }
                                                    break;
                                            }
                                            // Leaves the do-while(false) block as soon as a
                                            // per-type difference is found, skipping the date
                                            // checks.
                                            if (RecurChanged)
                                            {
                                                break;
                                            }
                                            // Exact DateTime equality is used, so the stored start
                                            // dates must match down to the time part.
                                            if (OutlookApptRow.RecStartDate != (DateTime)calRec["Recurrence Start Date"])
                                            {
                                                RecurChanged = true;
                                                break;
                                            }
                                            // This mirrors the add path's end rule: if Prospector
                                            // has an end, Outlook must not be open-ended. The end
                                            // date is compared first; Occurrences is compared only
                                            // when the end date is null.
                                            if (!calRec.IsNull("Recurrence End Date") || !calRec.IsNull("Occurrences"))
                                            {
                                                if (OutlookApptRow.NoEndDate)
                                                {
                                                    RecurChanged = true;
                                                }
                                                else if (!calRec.IsNull("Recurrence End Date") && OutlookApptRow.RecEndDate != (DateTime)calRec["Recurrence End Date"])
                                                {
                                                    RecurChanged = true;
                                                }
                                                else if (!calRec.IsNull("Occurrences") && OutlookApptRow.Occurrences != Convert.ToInt32(calRec["Occurrences"]))
                                                {
                                                    RecurChanged = true;
                                                }
                                                if (RecurChanged)
                                                {
                                                    break;
                                                    
                                                }
                                            }
                                            else if (!OutlookApptRow.NoEndDate)
                                            {
                                                RecurChanged = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                while (false);
                            }
                            // A modify happens if any of the six plain fields differs from the
                            // snapshot or the recurrence changed. Strings are compared with ==,
                            // which is ordinal, so a change only in letter case still counts as a
                            // change.
                            if (!((calStart == OutlookApptRow.Start) && 
                                (calDuration == OutlookApptRow.Duration) && 
                                (calSubject == OutlookApptRow.Subject) && 
                                (calLocation == OutlookApptRow.Location) && 
                                (calNote == OutlookApptRow.Note) && 
                                (calAllDay == OutlookApptRow.AllDayEvent) && 
                                (RecurChanged == false)))
                            {
                                    // From here on the live Outlook item is changed, and only the
                                    // fields that differ from the snapshot are written.
                                    SetFeedbackWindowText("Modifying Appt..." + calSubject);
                                    UpdateCount++;
                                    RefreshRDOSession();
                                    try
                                    {
                                        RDOAppointmentItem olAppt = null;
                                        // The live item is opened by its stored entry ID inside
                                        // the store given by m_storeEntryID.
                                        olAppt = (RDOAppointmentItem)ns.GetMessageFromID(OutlookApptRow.EntryID, (object)this.m_storeEntryID);
                                        if (olAppt != null)
                                        {
                                            if (calAllDay != OutlookApptRow.AllDayEvent)
                                            {
                                                olAppt.AllDayEvent = calAllDay;
                                            }
                                            // The note is written only when BodyFormat is 1, the
                                            // value SendOutlookEmail assigns for plain-text
                                            // bodies; otherwise the body is left as it is.
                                            if (calNote != OutlookApptRow.Note && olAppt.BodyFormat == 1)
                                            {
                                                    olAppt.Body = calNote;
                                            }
                                            if (calSubject != OutlookApptRow.Subject)
                                            {
                                                olAppt.Subject = calSubject;
                                            }
                                            if (calLocation != OutlookApptRow.Location)
                                            {
                                                olAppt.Location = calLocation;
                                            }
                                            // Start and Duration are always written together, so a
                                            // change in only one of them still sets both.
                                            if (!calStart.Equals(OutlookApptRow.Start) || calDuration != OutlookApptRow.Duration)
                                            {
                                                olAppt.Start = calStart;
                                                olAppt.Duration = calDuration;
                                            }
                                            // When RecurChanged is true, Save is called inside the
                                            // branch that handles it; in every other case the
                                            // single Save below is used.
                                            if (RecurChanged)
                                            {
                                                // Prospector dropped the recurrence, so the pattern
                                                // is cleared and saved, and the other field changes
                                                // are saved with it.
                                                if (olAppt.IsRecurring && !calRecur)
                                                {
                                                    olAppt.ClearRecurrencePattern();
                                                    olAppt.Save();
                                                }
                                                else if (calRecur) // There is a possibility that IsRecurring is true and the rec info hasn't changed. 
                                                {
                                                    // The pattern is rebuilt from the Prospector row
                                                    // with the same per-type assignments as the add
                                                    // path.
                                                    RecPattern = olAppt.GetRecurrencePattern();
                                                    RecPattern.RecurrenceType = (rdoRecurrenceType)Convert.ToInt32(calRec["Recurrence Type"]);
                                                    switch (Convert.ToInt32(calRec["Recurrence Type"]))
                                                    {
                                                        case (int)rdoRecurrenceType.olRecursDaily:
                                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                                            RecPattern.DayOfWeekMask = Convert.ToInt32(calRec["DayOfWeekMask"]);
                                                            break;
                                                        case (int)rdoRecurrenceType.olRecursWeekly:
                                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                                            RecPattern.DayOfWeekMask = Convert.ToInt32(calRec["DayOfWeekMask"]);
                                                            break;
                                                        case (int)rdoRecurrenceType.olRecursMonthly:
                                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                                            RecPattern.DayOfMonth = Convert.ToInt32(calRec["DayOfMonth"]);
                                                            break;
                                                        case (int)rdoRecurrenceType.olRecursMonthNth:
                                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                                            RecPattern.Instance = Convert.ToInt32(calRec["Instance"]);
                                                            RecPattern.DayOfWeekMask = Convert.ToInt32(calRec["DayOfWeekMask"]);
                                                            break;
                                                        case (int)rdoRecurrenceType.olRecursYearly:
                                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                                            RecPattern.DayOfMonth = Convert.ToInt32(calRec["DayOfMonth"]);
                                                            RecPattern.MonthOfYear = Convert.ToInt32(calRec["MonthOfYear"]);
                                                            break;
                                                        case (int)rdoRecurrenceType.olRecursYearNth:
                                                            RecPattern.Interval = Convert.ToInt32(calRec["Interval"]);
                                                            RecPattern.Instance = Convert.ToInt32(calRec["Instance"]);
                                                            RecPattern.MonthOfYear = Convert.ToInt32(calRec["MonthOfYear"]);
                                                            RecPattern.DayOfWeekMask = Convert.ToInt32(calRec["DayOfWeekMask"]);
                                                            break;
                                                    }
                                                    // Start is set after the pattern fields and before
                                                    // the end condition, the same order the add path
                                                    // uses.
                                                    olAppt.Start = calStart;
                                                    if (!calRec.IsNull("Recurrence End Date") || !calRec.IsNull("Occurrences"))
                                                    {
                                                        RecPattern.NoEndDate = false;
                                                        if (!calRec.IsNull("Recurrence End Date"))
                                                        {
                                                            RecPattern.PatternEndDate = ((DateTime)calRec["Recurrence End Date"]).Date;
                                                        }
                                                        else if (!calRec.IsNull("Occurrences"))
                                                        {
                                                            RecPattern.Occurrences = Convert.ToInt32(calRec["Occurrences"]);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        RecPattern.NoEndDate = true;
                                                    }
                                                    olAppt.Duration = calDuration;
                                                    // SAVE has to occur before the entryid is grabbed so the conflicts collection is updated.
                                                    olAppt.Save();
                                                    entryid = olAppt.EntryID;
                                                    // These releases are not wrapped in a try, so a
                                                    // failure here goes to the catch below. The item is
                                                    // set to null so the release at the end of the block
                                                    // is skipped for it.
                                                    Marshal.ReleaseComObject(RecPattern);
                                                    RecPattern = null;
                                                    Marshal.ReleaseComObject(olAppt);
                                                    olAppt = null;
                                                }
                                            }
                                            else
                                            {
                                                // Non-recurrence edits are saved here in one call.
                                                olAppt.Save();
                                            }
                                        }
                                        // Releases the item on every path except the recurrence
                                        // rebuild, which has already released it and set it to
                                        // null.
                                        if (olAppt != null)
                                        {
                                            Marshal.ReleaseComObject(olAppt);
                                            olAppt = null;
                                        }
                                    }
                                    catch (Exception) { }
                            }
                        }
                        // The check runs once per Prospector row, so while UpdateCount stays at a
                        // multiple of 100 it runs again on each unchanged row that follows. If the
                        // refresh leaves ns null, the method returns at once, skipping the
                        // deletion pass and AcceptChanges.
                        if (UpdateCount > 0 && UpdateCount % 100 == 0)
                        {
                            GarbageCollect();
                            this.RefreshRDOSession();
                            // there was a problem refreshing outlook. User probably cancelled a popup
                            if (ns == null)
                            {
                                return;
                            }
                        }
                    }
                }
                // Deletion pass: each snapshot appointment is mapped back to a Prospector ID, and
                // any appointment with no matching Calendar row is removed from Outlook.
                long dataSetID;
                foreach (OutlookAppointmentsDS.OutlookAppointmentsRow OutlookApptRow in this.outlookAppointmentsDS1.OutlookAppointments)
                {
                    // Turns the snapshot's entry ID back into a Prospector row ID by looking it up
                    // in outlookEntryIDs.
                    dataSetID = GetIDByEntryID(outlookEntryIDs, OutlookApptRow.EntryID);
                    DataRow dataSetRow = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(dataSetID);
                    // No Prospector row with this ID means the item is deleted, even when the
                    // appointment belongs to this calendar and was made outside Prospector.
                    if (dataSetRow == null)
                    {
                        UpdateCount++;
                        RefreshRDOSession();
                        // A failure while opening or deleting the Outlook item is ignored, and the
                        // entry-ID mapping row below is still deleted.
                        try
                        {
                            RDOAppointmentItem olAppt = null;
                            olAppt = (RDOAppointmentItem)ns.GetMessageFromID(OutlookApptRow.EntryID, (object)m_storeEntryID);
                            if (olAppt != null)
                            {
                                // Deletes the live Outlook item and then releases its COM
                                // reference.
                                olAppt.Delete(1);
                                Marshal.ReleaseComObject(olAppt);
                            }
                            olAppt = null;
                        }
                        catch
                        {
                        }
                        // The mapping row is only marked Deleted here; it is removed from the
                        // table by the AcceptChanges call after the loop.
                        DataRow row = m_dataSetHolder.dataSetEntryID.Tables["Calendar"].Rows.Find(dataSetID);
                        if (row != null)
                        {
                            row.Delete();
                        }
                    }
                    // Same periodic cleanup as in pass one, run once per snapshot row; a lost
                    // session returns before AcceptChanges.
                    if (UpdateCount > 0 && UpdateCount % 100 == 0)
                    {
                        GarbageCollect();
                        this.RefreshRDOSession();
                        // there was a problem refreshing outlook. User probably cancelled a popup
                        if (ns == null)
                        {
                            return;
                        }
                    }
                }
                // Commits all pending changes on the entry-ID Calendar table, so rows marked
                // Deleted above are removed and the row states are reset.
                m_dataSetHolder.dataSetEntryID.Tables["Calendar"].AcceptChanges();
                try
                {
                    // Releases the calendar folder and items collection taken before pass one; a
                    // failed release is ignored.
                    Marshal.ReleaseComObject(defaultCalendarItems);
                    Marshal.ReleaseComObject(defaultCalendarFolder);
                }
                catch
                {
                }
            }
            catch (Exception Ex)
            {
                // Any error that escaped the inner handlers is reported through OutlookError, and
                // the rest of the sync is skipped.
                this.OutlookError(Ex);
            }
		}

        /// <summary>
        /// Fills an e-mail template from one People row and the company name passed in as Account,
        /// and returns the filled text. Placeholders must appear HTML-escaped, like
        /// &amp;lt;FirstName&amp;gt;; a literal &lt;FirstName&gt; is left as it is. The trailing
        /// &amp;gt; keeps &amp;lt;Street&amp;gt; from matching inside &amp;lt;Street2&amp;gt;.
        /// </summary>
        private string ParseEmail(string fileContent, System.Data.DataRow peopleRec, String Account)
        {
            // Each null column becomes "", so its placeholder is removed, not left in the text.
            String firstName = peopleRec.IsNull("First Name")?"":(string)peopleRec["First Name"];
            String middleName = peopleRec.IsNull("Middle Name")?"":(string)peopleRec["Middle Name"];
            String lastName = peopleRec.IsNull("Last Name")?"":(string)peopleRec["Last Name"];
            String title = peopleRec.IsNull("Title")?"":(string)peopleRec["Title"];
            String businessNum = peopleRec.IsNull("Business Telephone")?"":(string)peopleRec["Business Telephone"];
            String faxNum = peopleRec.IsNull("Business Fax")?"":(string)peopleRec["Business Fax"];
            String cellNum = peopleRec.IsNull("Mobile Telephone")?"":(string)peopleRec["Mobile Telephone"];
            String homeNum = peopleRec.IsNull("Home Telephone")?"":(string)peopleRec["Home Telephone"];
            String emailAddr = peopleRec.IsNull("Email")? "" : (string)peopleRec["Email"];
            String notes = peopleRec.IsNull("Description") ? "" : (string)peopleRec["Description"];
            // The person must have a non-null Business Address whose key exists in Locations; if
            // not, an exception is thrown, and SendOutlookEmail catches it and returns false.
            DataRow AddressRow = this.m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)peopleRec["Business Address"]);
            String Street = AddressRow.IsNull("Street") ? "" : (string)AddressRow["Street"];
            String Street2 = AddressRow.IsNull("Street2") ? "" : (string)AddressRow["Street2"];
            String Street3 = AddressRow.IsNull("Street3") ? "" : (string)AddressRow["Street3"];
            String City = AddressRow.IsNull("City") ? "" : (string)AddressRow["City"];
            String State = AddressRow.IsNull("State/Province") ? "" : (string)AddressRow["State/Province"];
            String Zip = AddressRow.IsNull("ZIP/Postal Code") ? "" : (string)AddressRow["ZIP/Postal Code"];
            String Country = AddressRow.IsNull("Country/Region") ? "" : (string)AddressRow["Country/Region"];
            // Address joins the seven parts with single spaces and does not skip empty parts. For
            // example, Street "1 Main" and City "Springfield" with the rest empty give "1 Main
            // Springfield" followed by three trailing spaces.
            String Address = Street + " " + Street2 + " " + Street3 + " " + City + " " + State + " " + Zip + " " + Country;
                // Replace is ordinal and case-sensitive, and it changes every occurrence of a
                // placeholder. An unknown placeholder is left unchanged.
                fileContent = fileContent.Replace("&lt;Account&gt;", Account);
                fileContent = fileContent.Replace("&lt;FirstName&gt;", firstName);
                fileContent = fileContent.Replace("&lt;MiddleName&gt;", middleName);
                fileContent = fileContent.Replace("&lt;LastName&gt;", lastName);
                fileContent = fileContent.Replace("&lt;Title&gt;", title);
                fileContent = fileContent.Replace("&lt;BusinessPhone&gt;", businessNum);
                fileContent = fileContent.Replace("&lt;BusinessFax&gt;", faxNum);
                fileContent = fileContent.Replace("&lt;MobilePhone&gt;", cellNum);
                fileContent = fileContent.Replace("&lt;HomePhone&gt;", homeNum);
                fileContent = fileContent.Replace("&lt;Email&gt;", emailAddr);
                fileContent = fileContent.Replace("&lt;Street&gt;", Street);
                fileContent = fileContent.Replace("&lt;Street2&gt;", Street2);
                fileContent = fileContent.Replace("&lt;Street3&gt;", Street3);
                fileContent = fileContent.Replace("&lt;City&gt;", City);
                fileContent = fileContent.Replace("&lt;State&gt;", State);
                fileContent = fileContent.Replace("&lt;Zip&gt;", Zip);
                fileContent = fileContent.Replace("&lt;Country&gt;", Country);
                fileContent = fileContent.Replace("&lt;Address&gt;", Address);
                fileContent = fileContent.Replace("&lt;Notes&gt;", notes);
            return fileContent;
        }

        /// <summary>
        /// Sends one filled template to one person and returns true only if Send was reached. Any
        /// exception, such as a missing Customer Contacts or Customers row, returns false, which
        /// EmailBlast counts as not sent.
        /// </summary>
        private bool SendOutlookEmail(string fileContent, string subject, Int64 PeopleID, bool HTMLFile)
        {
            try
            {
                string ValidEmailList;
                DataRow PeopleRow = this.m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(PeopleID);
                // The Customer Contacts row is found with the same PeopleID key, and its Customers
                // ID leads to the company name used for the Account placeholder.
                DataRow CustomerContactsRow = this.m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(PeopleID);
                DataRow CompanyRow = this.m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find((long)CustomerContactsRow["Customers ID"]);
                // People with no e-mail, or whose address list fails GetValidEmailList, are
                // skipped before any Outlook item is made.
                if (PeopleRow.IsNull("Email")) return false;
                if (!GlobalFunctions.GetValidEmailList((string)PeopleRow["Email"], out ValidEmailList)) return false;
                fileContent = ParseEmail(fileContent, PeopleRow, (string)CompanyRow["Name"]);
                // The message is created in the Drafts folder and then sent from there.
                RDOFolder folderItems = ns.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
                RDOItems items = folderItems.Items;
                RDOMail mail = (RDOMail)items.Add("IPM.Note");

                mail.Subject = subject;
                // BodyFormat 2 goes with HTMLBody and 1 goes with plain Body; the calendar modify
                // path checks for the value 1 before writing a body.
                if (HTMLFile)
                {
                    mail.BodyFormat = 2;
                    mail.HTMLBody = fileContent;
                }
                else
                {
                    mail.BodyFormat = 1;
                    mail.Body = fileContent;
                }
                // The recipient comes from the checked list GetValidEmailList returned, not from
                // the raw Email column.
                mail.To = ValidEmailList;
                mail.Send();
                try
                {
                    Marshal.ReleaseComObject(mail);
                    Marshal.ReleaseComObject(items);
                    Marshal.ReleaseComObject(folderItems);
                }
                catch
                { }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the template to each People ID in the list and returns how many sends succeeded.
        /// The list must hold boxed Int64 values, or the foreach cast throws. The session is opened
        /// at the start and closed before returning, including when the loop stops early.
        /// </summary>
        public int EmailBlast(System.Collections.ArrayList peopleSearchArrayList, String fileContent, String subject, Boolean HTMLFile)
        {
            this.InitOutlookObjects();
            // Without a session no mail can be sent, so the count is 0.
            if (ns == null) 
            { 
                return 0; 
            }
            int i = 0;
            foreach (Int64 ContactID in peopleSearchArrayList)
            {
                // The session is refreshed before every send.
                this.RefreshRDOSession();
                if (this.SendOutlookEmail(fileContent, subject, ContactID, HTMLFile))
                {
                    i++;
                }
                // Only successful sends advance i, so after a failure the check runs again while i
                // stays at a multiple of 100. A session lost during refresh stops the loop, but
                // CloseOutlookObjects still runs.
                if (i > 0 && i % 100 == 0)
                {
                    GarbageCollect();
                    this.RefreshRDOSession();
                    if (ns == null) 
                    { 
                        break; 
                    }
                }
            }
            this.CloseOutlookObjects();
            return i;
        }

        /// <summary>
        /// Looks up the folder's EntryID in the primary key of m_DefaultFolderEntryIDs; the folder
        /// is a default folder only if a row is found.
        /// </summary>
        public bool IsDefaultFolder(RDOFolder folder)
		{
            if (m_DefaultFolderEntryIDs.Rows.Find(folder.EntryID) != null) 
            {
                return true;
            }
            return false;
		}
	}
}
