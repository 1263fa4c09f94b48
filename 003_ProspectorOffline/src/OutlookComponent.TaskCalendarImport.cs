/*
 * Imports Outlook tasks and appointments into the Prospector Tasks and Calendar tables. It also
 * deletes Outlook contacts whose Prospector contact is gone, builds a contact body text, and
 * checks company-name changes. Each import first drops entry-ID mappings whose Outlook item has
 * disappeared. It then walks the Outlook rows, resolving each to a Prospector ID, adding new rows
 * or overwriting changed ones. Change detection compares Outlook values with the pre-sync snapshot
 * in m_preSyncDataSetHolder, not the live tables. The session ns must be set before an import does
 * anything, and the member lists categoryArrayList and removeIndexList are reused as scratch space
 * by UpdateCategoryString.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProspectorCommon; 
using System.Collections;


namespace ProspectorOffline
{
    /// <summary>
    /// Summary description for OutlookComponent.
    /// </summary>
    public partial class OutlookComponent : System.ComponentModel.Component
    {
        /// <summary>
        /// Rewrites a ", "-separated category list: names found in deletedCategories are dropped,
        /// and names keyed in modifiedCategories are replaced by that row's "Current" value. The
        /// original string comes back untouched when nothing matched. Example: "A, B, C" with B
        /// deleted and C mapped to D gives indices 1 and 2 to remove and D appended, so [A,B,C,D]
        /// becomes [A,D].
        /// </summary>
        private string UpdateCategoryString(string categoryString, DataSet ModifiedCategoriesDS)
        {
            bool matchfound = false;
            if (categoryString == null)
            {
                return "";
            }
            // An empty string, a null data set, or both tables empty means there is nothing to
            // rewrite. Both named tables must exist in the data set, since they are indexed before
            // the row counts are read.
            if ((categoryString == "") || (ModifiedCategoriesDS == null) || ((ModifiedCategoriesDS.Tables["modifiedCategories"].Rows.Count == 0) && (ModifiedCategoriesDS.Tables["deletedCategories"].Rows.Count == 0)))
            {
                return categoryString;
            }
            // Both lists are shared members, so they are cleared here; leftovers from an earlier
            // call would otherwise corrupt the index removal below.
            categoryArrayList.Clear();
            removeIndexList.Clear();
            string[] seperator = {", "};
            // RemoveEmptyEntries drops blanks from doubled separators. Names keep any surrounding
            // spaces until TrimAndUnique.
            categoryArrayList.AddRange(categoryString.Split(seperator, StringSplitOptions.RemoveEmptyEntries));
            // Count is re-read on every pass, so replacement names appended below are also visited
            // and can themselves be matched against both tables.
            for (int i = 0; i < categoryArrayList.Count; i++ )
            {
                Object tempObject = categoryArrayList[i];
                // Rows.Find looks the name up by the table's primary key; deletion is checked
                // first, so a name in both tables is removed, not replaced.
                if (ModifiedCategoriesDS.Tables["deletedCategories"].Rows.Find(tempObject.ToString()) != null)
                {
                    removeIndexList.Add(i);
                    matchfound = true;
                }
                else
                {
                    DataRow tempRow = ModifiedCategoriesDS.Tables["modifiedCategories"].Rows.Find(tempObject.ToString());
                    // Rows already marked Deleted in modifiedCategories are ignored, so a
                    // withdrawn rename leaves the name as it was.
                    if ((tempRow != null) && (tempRow.RowState != DataRowState.Deleted))
                    {
                        removeIndexList.Add(i);
                        // The replacement is appended rather than written in place, so the
                        // recorded index still points at the old name for removal.
                        categoryArrayList.Add(tempRow["Current"]);
                        matchfound = true;
                    }
                }
            }
            // Skips re-sorting and re-joining when nothing changed, so an untouched list keeps its
            // original order and spacing.
            if (matchfound == false)
            {
                return categoryString;
            }
            // Indices were added in ascending order; reversing removes from the highest first so
            // each RemoveAt leaves the lower indices still valid.
            removeIndexList.Reverse();
            foreach (int i in removeIndexList)
            {
                categoryArrayList.RemoveAt(i);
            }
            // Sorting happens before trimming, so names with leading spaces may sort differently
            // than their trimmed form would.
            categoryArrayList.Sort();
            categoryArrayList = TrimAndUnique(ref categoryArrayList);
            return GetCategoryString(categoryArrayList.ToArray()); 
        }

        /// <summary>
        /// Returns a new list of the trimmed strings with duplicates removed, keeping first-seen
        /// order; comparison is case-sensitive, so "a" and "A" both survive. Every element must be
        /// a string or the foreach cast throws.
        /// </summary>
        private ArrayList TrimAndUnique(ref ArrayList categoryArrayList)
        {
            ArrayList newAL = new ArrayList();
            foreach (string tStr in categoryArrayList)
            {
                if (newAL.Contains(tStr.Trim()) == false)
                {
                    newAL.Add(tStr.Trim());
                }
            }
            return newAL;
        }

        /// <summary>
        /// Drops task entry-ID mappings whose EntryID is neither in the current Outlook task rows
        /// nor in m_arrLstEntryIDTasks. When allowModify is true, the linked Prospector task is
        /// marked completed rather than deleted.
        /// </summary>
        private void DeleteProspectorTasks(bool allowModify)
        {
            // Iterates backwards because Delete removes newly added rows from the collection
            // outright, which would shift later indices in a forward loop.
            for (int i = m_dataSetHolder.dataSetEntryID.Tables["Tasks"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr_entryID = m_dataSetHolder.dataSetEntryID.Tables["Tasks"].Rows[i];

                // An Outlook item counts as gone only when both sources lack its EntryID; either
                // one alone keeps the mapping.
                if ((dr_entryID.RowState != DataRowState.Deleted) && (outlookTasksDS1.OutlookTasks.Rows.Find((string)dr_entryID["EntryID"]) == null) && (m_arrLstEntryIDTasks.Contains((string)dr_entryID["EntryID"]) == false))
                {
                    if (allowModify)
                    {
                        DataRow dr_p = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find((long)dr_entryID["ID"]);
                        // A Prospector task already marked deleted is skipped entirely, and this
                        // mapping row is kept rather than deleted.
                        if ((dr_p != null) && (dr_p.RowState == DataRowState.Deleted))
                        {
                            continue;
                        }

                        // Only an open task is flipped; an already completed one is left as is,
                        // avoiding a needless modified row state.
                        if ((dr_p != null) && ((bool)dr_p["Completed"] == false))
                        {
                            dr_p["Completed"] = true;
                        }
                    }
                    // The mapping is removed whether or not allowModify let the Prospector task be
                    // touched.
                    dr_entryID.Delete();
                }
            }
            // Commits the mapping deletions so the removed rows are gone before the import loop
            // looks up entry IDs.
            m_dataSetHolder.dataSetEntryID.Tables["Tasks"].AcceptChanges();
        }

        /// <summary>
        /// Must be paired with EndTaskRead; BeginLoadData suspends notifications, index maintenance
        /// and constraints on the Prospector Tasks table while rows are added.
        /// </summary>
        private void InitTaskRead()
        {
            m_dataSetHolder.dataSetProspector.Tables["Tasks"].BeginLoadData();
        }

        /// <summary>
        /// TruncStrings is run while constraints are still off, and EndLoadData then restores them;
        /// constraint violations surface here, not at Rows.Add.
        /// </summary>
        private void EndTaskRead()
        {
            GlobalFunctions.TruncStrings(m_dataSetHolder.dataSetProspector.Tables["Tasks"]);
            m_dataSetHolder.dataSetProspector.Tables["Tasks"].EndLoadData();
        }

        /// <summary>
        /// Imports Outlook tasks into Prospector Tasks. Unknown items are added, and known items
        /// are updated only when allowModify holds and they differ from the pre-sync snapshot.
        /// Errors inside the loop go to OutlookError, and the load-data state is always restored in
        /// finally.
        /// </summary>
        public void UpdateFromTasks(bool allowModify)
        {            
            // Without an open session nothing is read and the table is not put into load mode.
            if (ns == null)
            {
                return; 
            }         
            InitTaskRead();
            try
            {               
                // When m_OutlookChanged is set, existing Prospector tasks are neither completed
                // nor overwritten; new Outlook tasks are still added.
                if (m_OutlookChanged)
                {
                    allowModify = false;
                }

                // entryIDList is the lookup passed to GetIDByEntryID and UpdateEntryID; the
                // pre-sync table supplies the values that changes are detected against.
                DataTable entryIDList = GetEntryIDList(m_dataSetHolder.dataSetEntryID.Tables["Tasks"]);               
                DataTable prePrsDataSetTasksTbl = m_preSyncDataSetHolder.dataSetProspector.Tables["Tasks"];

                // The task cache is prepared before any FindTaskByLookup call in the loop.
                m_ons.InitTaskCache();

                // Stale mappings are removed before the loop, so their IDs cannot be matched to
                // Outlook rows below.
                DeleteProspectorTasks(allowModify);

                foreach (OutlookTasksDS.OutlookTasksRow drowOutlook in outlookTasksDS1.OutlookTasks)
                {
                    // An ID of 0 means no mapping exists. A lookup by content then tries to link
                    // an existing Prospector task and records its EntryID, so it is not added
                    // twice.
                    long id = GetIDByEntryID(entryIDList, drowOutlook.EntryID);
                    if (id == 0)
                    {
                        id = m_ons.FindTaskByLookup(drowOutlook);
                        if (id > 0)
                        {
                            UpdateEntryID(id, drowOutlook.EntryID, entryIDList, "Tasks");
                        }
                    }
                    // Still unresolved, so the task is new. It is owned and sent by the current
                    // user, and email sending is off.
                    if (id == 0)
                    {

                        SetFeedbackWindowText("Adding Task..." + Environment.NewLine + drowOutlook.Description);
                        DataRow prspTaskDr = m_dataSetHolder.dataSetProspector.Tables["Tasks"].NewRow();
                        prspTaskDr["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                        prspTaskDr["Users ID"] = m_dataSetHolder.settings.UserID;
                        prspTaskDr["Sender ID"] = m_dataSetHolder.settings.UserID; 
                        prspTaskDr["Send Email"] = false;

                        prspTaskDr["Date"] = drowOutlook.Date;
                        prspTaskDr["Description"] = drowOutlook.Description;
                        prspTaskDr["Completed"] = drowOutlook.Completed;
                        m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Add(prspTaskDr);
                        // The row's ID is read back after Rows.Add and stored against the Outlook
                        // EntryID, so the next import finds it through GetIDByEntryID.
                        UpdateEntryID((long)prspTaskDr["ID"], drowOutlook.EntryID, entryIDList, "Tasks");
                    }
                    else if (allowModify)
                    {                       
                        // The lookup uses the pre-sync copy; a task with no snapshot row is left
                        // unchanged even when its values differ.
                        DataRow preSyncDr = prePrsDataSetTasksTbl.Rows.Find(id);

                        if (preSyncDr != null)
                        {
                            DateTime cachedDate = (DateTime)preSyncDr["Date"];
                            string cachedDescription = (string)preSyncDr["Description"];
                            bool cachedCompleted = (bool)preSyncDr["Completed"];
                                
                            DateTime outlookDate = drowOutlook.Date;
                            string outlookDescription = drowOutlook.Description;
                            bool outlookCompleted = drowOutlook.Completed;

                            // A task is rewritten only if date, description or completion differs
                            // from the snapshot. Example: only Completed going false to true still
                            // rewrites all three fields.
                            if ((outlookDate.Equals(cachedDate) == false) || (outlookDescription != cachedDescription) || (outlookCompleted != cachedCompleted))
                            {
                                SetFeedbackWindowText("Modifying Task..." + Environment.NewLine + drowOutlook.Description);
                                // The live row is found by the snapshot's ID, which equals id; it
                                // may be missing if deleted meanwhile, and then nothing is
                                // written.
                                DataRow prspTaskDr = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find((long)preSyncDr["ID"]);
                                if (prspTaskDr != null)
                                {
                                    prspTaskDr["Date"] = outlookDate;
                                    prspTaskDr["Description"] = outlookDescription;
                                    prspTaskDr["Completed"] = outlookCompleted;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception exce)
            {
                // An exception aborts the remaining Outlook rows; rows added before it stay in the
                // table.
                OutlookError(exce);
            }
            finally
            {
                // Runs even after an error so the table always leaves load-data mode.
                EndTaskRead();
            }
                // Sits outside finally, so it runs only when EndTaskRead did not throw; it commits
                // the EntryID mappings added by UpdateEntryID.
                m_dataSetHolder.dataSetEntryID.Tables["Tasks"].AcceptChanges();
        }


        /// <summary>
        /// Calendar counterpart of DeleteProspectorTasks, except that with allowModify the linked
        /// Prospector appointment is deleted rather than marked completed.
        /// </summary>
        private void DeleteProspectorCalendar(bool allowModify)
        {
            for (int i = m_dataSetHolder.dataSetEntryID.Tables["Calendar"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr_entryID = m_dataSetHolder.dataSetEntryID.Tables["Calendar"].Rows[i];
                // A mapping is stale only when its EntryID is absent from both the current Outlook
                // appointments and m_arrLstEntryIDCalendar.
                if ((dr_entryID.RowState != DataRowState.Deleted) && (outlookAppointmentsDS1.OutlookAppointments.Rows.Find((string)dr_entryID["EntryID"]) == null) && (m_arrLstEntryIDCalendar.Contains((string)dr_entryID["EntryID"]) == false))
                {
                    if (allowModify)
                    {
                        DataRow dr_p = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find((long)dr_entryID["ID"]);
                        // Already deleted appointments are skipped and their mapping row is kept,
                        // as in the task version.
                        if ((dr_p != null) && (dr_p.RowState == DataRowState.Deleted))
                        {
                            continue;
                        }
                        if (dr_p != null)
                        {
                            dr_p.Delete();
                        }
                    }
                    // Deleted even when allowModify is false, so the Prospector appointment then
                    // stays but loses its link to Outlook.
                    dr_entryID.Delete();
                }
            }
            m_dataSetHolder.dataSetEntryID.Tables["Calendar"].AcceptChanges();
        }


        private void InitCalendarRead()
        {
            m_dataSetHolder.dataSetProspector.Tables["Calendar"].BeginLoadData();
        }

        private void EndCalendarRead()
        {
            GlobalFunctions.TruncStrings(m_dataSetHolder.dataSetProspector.Tables["Calendar"]);
            m_dataSetHolder.dataSetProspector.Tables["Calendar"].EndLoadData();
        }

        /// <summary>
        /// Imports Outlook appointments into Prospector Calendar using the same
        /// resolve-then-add-or-modify flow as UpdateFromTasks. It also compares recurrence settings
        /// and skips edits to appointments owned by another organizer. Recurrence fields are
        /// written only for recurring items.
        /// </summary>
        public void UpdateFromCalendar(bool allowModify)
        {
            if (ns == null)
            {
                return; 
            }         
            InitCalendarRead();
            
            try
            {              
                // Any pending Outlook change disables overwriting and deleting existing
                // appointments for this run.
                if (m_OutlookChanged)
                {
                    allowModify = false;
                }
                DataTable prePrsDataSetCalendarTbl = m_preSyncDataSetHolder.dataSetProspector.Tables["Calendar"];
                DataTable entryIDList = GetEntryIDList(m_dataSetHolder.dataSetEntryID.Tables["Calendar"]); 

                // Prepares the lookup used by FindAppointmentByLookup before stale mappings are
                // removed and the loop starts.
                m_ons.InitCalendarCache();
                DeleteProspectorCalendar(allowModify);

                foreach (OutlookAppointmentsDS.OutlookAppointmentsRow drowOutlook in outlookAppointmentsDS1.OutlookAppointments)
                {
                    long id = GetIDByEntryID(entryIDList, drowOutlook.EntryID);
                    if (id == 0)
                    {
                        id = m_ons.FindAppointmentByLookup(drowOutlook);
                        if (id > 0)
                        {
                            UpdateEntryID(id, drowOutlook.EntryID, entryIDList, "Calendar");
                        }
                    }
                    // New appointment: fields are copied from Outlook, and a non-recurring item
                    // leaves every recurrence column at its default.
                    if (id == 0)
                    {
                        DataRow prspCalendarDr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();
                        prspCalendarDr["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                        prspCalendarDr["Users ID"] = m_dataSetHolder.settings.UserID;
                        prspCalendarDr["Start Time"] = drowOutlook.Start;
                        prspCalendarDr["Duration"] = drowOutlook.Duration;
                        prspCalendarDr["Subject"] = drowOutlook.Subject;
                        prspCalendarDr["Location"] = drowOutlook.Location;
                        prspCalendarDr["Note"] = drowOutlook.Note;
                        prspCalendarDr["All Day Event"] = drowOutlook.AllDayEvent;
                        prspCalendarDr["Send Email"] = false;

                        if (drowOutlook.IsRecurring)
                        {
                            prspCalendarDr["Recurrence Start Date"] = drowOutlook.RecStartDate;
                            prspCalendarDr["Recurrence Type"] = drowOutlook.RecurrenceType;

                            prspCalendarDr["Instance"] = drowOutlook.Instance;
                            prspCalendarDr["Interval"] = drowOutlook.Interval;
                            prspCalendarDr["DayOfWeekMask"] = drowOutlook.DayOfWeekMask;
                            prspCalendarDr["DayOfMonth"] = drowOutlook.DayOfMonth;
                            prspCalendarDr["MonthOfYear"] = drowOutlook.MonthOfYear;
                            // An end is stored only as an occurrence count; Recurrence End Date is
                            // never set when adding.
                            if (drowOutlook.NoEndDate == false)
                            {
                                prspCalendarDr["Occurrences"] = drowOutlook.Occurrences;
                            }
                        }
                        m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(prspCalendarDr);
                        // Reading ID after Rows.Add links the new row to its Outlook EntryID; the
                        // feedback text is set after the add here, unlike the task import.
                        UpdateEntryID((long)prspCalendarDr["ID"], drowOutlook.EntryID, entryIDList, "Calendar");
                        SetFeedbackWindowText("Adding Appointment..." + Environment.NewLine + drowOutlook.Subject);
                    }
                    else if (allowModify)
                    {                        
                        // As with tasks, a missing snapshot row means no modification check
                        // happens for this appointment.
                        DataRow preSyncDr = prePrsDataSetCalendarTbl.Rows.Find(id);

                        if (preSyncDr != null)
                        {
                            DateTime cachedStart = (DateTime)preSyncDr["Start Time"];
                            int cachedDuration = (int)preSyncDr["Duration"];
                            string cachedSubject = (string)preSyncDr["Subject"];
                            string cachedLocation = (string)preSyncDr["Location"];
                            // A null snapshot note becomes "" so that an Outlook empty note does
                            // not count as a change.
                            string cachedNote = (preSyncDr.IsNull("Note") ? "" : (string)preSyncDr["Note"]);
                            bool cachedAllDayEvent = (bool)preSyncDr["All Day Event"];
                            bool recurrenceChanged = false;

                            // -1 and MinValue mark recurrence fields absent in the snapshot. They
                            // only matter when the snapshot has a recurrence type, since otherwise
                            // the comparison stops early.
                            DateTime cachedRecurrenceStartDate = DateTime.MinValue;
                            DateTime cachedRecurrenceEndDate = DateTime.MinValue;
                            bool cachedRecurrenceNoEnd = false;
                            int cachedOccurrence = -1;
                            int cachedRecurrenceType = -1;


                            int cachedInstance = -1;
                            int cachedInterval = -1;
                            int cachedDayOfWeekMask = -1;
                            int cachedDayOfMonth = -1;
                            int cachedMonthOfYear = -1;

                            // Despite its name, true means the recurrence differs from the
                            // snapshot, and it forces the recurrence columns to be rewritten
                            // below.
                            bool containsRecurrence = false;

                            // When Outlook is not recurring this whole block is skipped and the
                            // flag stays false, so only the plain fields decide whether to update.
                            if (drowOutlook.IsRecurring == true)
                            {
                                // The loop body runs once. It serves as a block that each
                                // differing check leaves early through break, and the final break
                                // exits it unconditionally.
                                while (containsRecurrence == false)
                                {
                                    // A snapshot with no recurrence type while Outlook is
                                    // recurring means recurrence was added, so it counts as a
                                    // change at once.
                                    if (preSyncDr.IsNull("Recurrence Type"))
                                    {
                                        containsRecurrence = true;
                                        break;
                                    }
                                    cachedRecurrenceType = (int)preSyncDr["Recurrence Type"];
                                    cachedRecurrenceStartDate = (DateTime)preSyncDr["Recurrence Start Date"];

                                    cachedInstance = (preSyncDr.IsNull("Instance") ? -1 : (int)preSyncDr["Instance"]);
                                    cachedInterval = (preSyncDr.IsNull("Interval") ? -1 : (int)preSyncDr["Interval"]);
                                    cachedDayOfWeekMask = (preSyncDr.IsNull("DayOfWeekMask") ? -1 : (int)preSyncDr["DayOfWeekMask"]);
                                    cachedDayOfMonth = (preSyncDr.IsNull("DayOfMonth") ? -1 : (int)preSyncDr["DayOfMonth"]);
                                    cachedMonthOfYear = (preSyncDr.IsNull("MonthOfYear") ? -1 : (int)preSyncDr["MonthOfYear"]);

                                    // The snapshot is treated as having no end only when both end
                                    // date and occurrence count are null; either one set means a
                                    // bounded series.
                                    if ((preSyncDr.IsNull("Recurrence End Date") == true) && (preSyncDr.IsNull("Occurrences") == true))
                                    {
                                        cachedRecurrenceNoEnd = true;
                                    }
                                    else
                                    {
                                        cachedRecurrenceNoEnd = false;
                                        if (preSyncDr.IsNull("Recurrence End Date") == false)
                                        {
                                            cachedRecurrenceEndDate = (DateTime)preSyncDr["Recurrence End Date"];
                                        }
                                        if (preSyncDr.IsNull("Occurrences") == false)
                                        {
                                            cachedOccurrence = (int)preSyncDr["Occurrences"];
                                        }
                                    }

                                    // A switch between bounded and unbounded is a change without
                                    // comparing the end values.
                                    if (drowOutlook.NoEndDate != cachedRecurrenceNoEnd)
                                    {
                                        containsRecurrence = true;
                                        break;
                                    }

                                    // End date and count are each compared only when the snapshot
                                    // holds that value. Example: snapshot Occurrences 10 with
                                    // Outlook 12 flags a change, while a snapshot with only an end
                                    // date never checks the count.
                                    if (drowOutlook.NoEndDate == false)
                                    {
                                        if (preSyncDr.IsNull("Recurrence End Date") == false)
                                        {
                                            if (drowOutlook.RecEndDate != cachedRecurrenceEndDate)
                                            {
                                                containsRecurrence = true;
                                                break;
                                            }
                                        }
                                        if (preSyncDr.IsNull("Occurrences") == false)
                                        {
                                            if (drowOutlook.Occurrences != cachedOccurrence)
                                            {
                                                containsRecurrence = true;
                                                break;
                                            }
                                        }
                                    }

                                    // Type and series start are compared for every recurrence type
                                    // before the type-specific fields.
                                    if (drowOutlook.RecurrenceType != cachedRecurrenceType)
                                    {
                                        containsRecurrence = true;
                                        break;
                                    }

                                    if (drowOutlook.RecStartDate != cachedRecurrenceStartDate)
                                    {
                                        containsRecurrence = true;
                                        break;
                                    }

                                    // The case numbers follow the labels beside them; each case
                                    // compares only the fields its pattern uses. A type with no
                                    // case here, such as 4, gets no further checks.
                                    switch (drowOutlook.RecurrenceType)
                                    {
                                        case 0: //rcDaily
                                            if ((drowOutlook.Interval != cachedInterval) || (drowOutlook.DayOfWeekMask != cachedDayOfWeekMask))
                                            {
                                                containsRecurrence = true;
                                            }
                                            break;
                                        case 1: //rcWeekly
                                            if ((drowOutlook.Interval != cachedInterval) || (drowOutlook.DayOfWeekMask != cachedDayOfWeekMask))
                                            {
                                                containsRecurrence = true;
                                            }
                                            break;
                                        case 2: //rcMonthly
                                            if ((drowOutlook.Interval != cachedInterval) || (drowOutlook.DayOfMonth != cachedDayOfMonth))
                                            {
                                                containsRecurrence = true;
                                            }
                                            break;
                                        case 3: //rcMonthNth
                                            if ((drowOutlook.Interval != cachedInterval) || (drowOutlook.DayOfWeekMask != cachedDayOfWeekMask) || (drowOutlook.Instance != cachedInstance))
                                            {
                                                containsRecurrence = true;
                                            }
                                            break;
                                        case 5: //rcYearly
                                            if ((drowOutlook.Interval != cachedInterval) || (drowOutlook.DayOfMonth != cachedDayOfMonth) || (drowOutlook.MonthOfYear != cachedMonthOfYear))
                                            {
                                                containsRecurrence = true;
                                            }
                                            break;
                                        case 6: //rcYearNth:
                                            if ((drowOutlook.Interval != cachedInterval) || (drowOutlook.Instance != cachedInstance) || (drowOutlook.MonthOfYear != cachedMonthOfYear) || (drowOutlook.DayOfWeekMask != cachedDayOfWeekMask))
                                            {
                                                containsRecurrence = true;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    // Inner breaks leave only the switch; this break ends the
                                    // one-pass loop.
                                    break;
                                }
                            }
                            // Any single difference, including a recurrence change, rewrites the
                            // appointment.
                            if ((drowOutlook.Start.Equals(cachedStart) == false) || (drowOutlook.Duration != cachedDuration) || (drowOutlook.Subject != cachedSubject) || (drowOutlook.Location != cachedLocation) || (drowOutlook.Note != cachedNote)|| (drowOutlook.AllDayEvent != cachedAllDayEvent) || (containsRecurrence))
                            {
                                SetFeedbackWindowText("Modifying Appt..." + Environment.NewLine + drowOutlook.Subject);
                                DataRow prspCalendarDr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find((long)preSyncDr["ID"]);
                                if (prspCalendarDr != null)
                                {
                                    // A null organizer reads as 0. The row is edited only when it
                                    // has no organizer or is its own organizer, so appointments
                                    // owned by another organizer are left as they are.
                                    long organizerID = (prspCalendarDr.IsNull("Organizer ID") ? 0 : (long)prspCalendarDr["Organizer ID"]);
                                    if ((organizerID == 0) || (organizerID == (long)prspCalendarDr["ID"]))
                                    {
                                        prspCalendarDr["Start Time"] = drowOutlook.Start;
                                        prspCalendarDr["Duration"] = drowOutlook.Duration;
                                        prspCalendarDr["Subject"] = drowOutlook.Subject;
                                        prspCalendarDr["Location"] = drowOutlook.Location;
                                        prspCalendarDr["Note"] = drowOutlook.Note;
                                        prspCalendarDr["All Day Event"] = drowOutlook.AllDayEvent;
                                        // Recurrence columns are written only when a difference
                                        // was detected, so an unchanged series keeps its stored
                                        // end date.
                                        if (containsRecurrence)
                                        {
                                            prspCalendarDr["Recurrence Start Date"] = drowOutlook.RecStartDate;
                                            prspCalendarDr["Recurrence Type"] = drowOutlook.RecurrenceType;

                                            prspCalendarDr["Instance"] = drowOutlook.Instance;
                                            prspCalendarDr["Interval"] = drowOutlook.Interval;
                                            prspCalendarDr["DayOfWeekMask"] = drowOutlook.DayOfWeekMask;
                                            prspCalendarDr["DayOfMonth"] = drowOutlook.DayOfMonth;
                                            prspCalendarDr["MonthOfYear"] = drowOutlook.MonthOfYear;
                                            // A bounded series keeps only the count and clears the
                                            // end date; an unbounded one clears both, matching the
                                            // no-end rule used in the comparison.
                                            if (drowOutlook.NoEndDate == false)
                                            {
                                                prspCalendarDr["Occurrences"] = drowOutlook.Occurrences;
                                                prspCalendarDr["Recurrence End Date"] = DBNull.Value;
                                            }
                                            else
                                            {
                                                prspCalendarDr["Occurrences"] = DBNull.Value;
                                                prspCalendarDr["Recurrence End Date"] = DBNull.Value;
                                            }
                                        }
                                        // Attendee rows get the same values. The recurrence type
                                        // is passed as -1 for a non-recurring item, and the flag
                                        // before the final false is true when the series has an
                                        // end.
                                        GlobalFunctions.UpdateCalendarAttendees((long)prspCalendarDr["ID"], drowOutlook.Start, drowOutlook.Duration, drowOutlook.Subject, drowOutlook.Location, drowOutlook.Note, drowOutlook.AllDayEvent, m_dataSetHolder, (drowOutlook.IsRecurring ? drowOutlook.RecurrenceType : -1), drowOutlook.Instance, drowOutlook.Interval, drowOutlook.DayOfWeekMask, drowOutlook.DayOfMonth, drowOutlook.MonthOfYear, drowOutlook.Occurrences, drowOutlook.RecStartDate, drowOutlook.RecEndDate, (drowOutlook.NoEndDate == false), false);
                                    }
                                }
                            }
                        }                        
                    }
                }
            }
            catch (Exception exce)
            {               
                OutlookError(exce);
            }
            finally
            {
                EndCalendarRead();
            }
            // Runs only if EndCalendarRead did not throw; it commits the entry-ID mappings
            // recorded during the loop.
            m_dataSetHolder.dataSetEntryID.Tables["Calendar"].AcceptChanges();
        }

        /// <summary>
        /// Builds a plain-text body of company name, person name, "Tel: " and "Email: " lines, each
        /// separated by "\n" with a blank line after the company. An empty string comes back when
        /// the customer or the contact row is missing.
        /// </summary>
        private string CreateOutlookBody(long CustomerID, long PeopleID)
        {
            string bodyString = "";

            DataRow customerDr = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(CustomerID);
            if (customerDr == null)
            {
                return bodyString; 
            }
            DataRow customerContactDr = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(PeopleID);
            if (customerContactDr == null)
            {
                return bodyString;
            }

            string company = "";
            if (customerDr != null)
            {
                company = (string)customerDr["Name"];
            }

            string person = "";
            string telephone = "";
            string email = "";
            
            // If the People row is missing, the person, telephone and email parts stay empty,
            // giving the company followed by four newlines.
            DataRow peopleDr;
            if (customerContactDr != null)
            {
                peopleDr = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)customerContactDr["People ID"]);
                if (peopleDr != null)
                {
                    string firstname = "";
                    if (peopleDr.IsNull("First Name") == false)
                    {
                        firstname = (string)peopleDr["First Name"];
                    }
                    string lastname = "";
                    if (peopleDr.IsNull("Last Name") == false)
                    {
                        lastname = (string)peopleDr["Last Name"];
                    }
                    // Missing name parts are empty strings, so a lone last name yields a leading
                    // space, and no names yield a single space.
                    person = firstname + " " + lastname;
                    if (peopleDr.IsNull("Business Telephone") == false)
                    {
                        telephone = "Tel: " + (string)peopleDr["Business Telephone"];
                    }
                    if (peopleDr.IsNull("Email") == false)
                    {
                        email = "Email: " + (string)peopleDr["Email"];
                    }
                }
            }
            // Empty telephone or email values still keep their "\n" separators, so the line count
            // is fixed.
            bodyString = company + "\n\n" + person + "\n" + telephone + "\n" + email;
            return bodyString;
        }

        /// <summary>
        /// Reopens the session through GlobalFunctions.GetRDOSession when ns is null or reports it
        /// is not logged on. A failure is passed to OutlookError and ns is left as it was.
        /// </summary>
        private void RefreshRDOSession()
        {
            try
            {
                if (ns == null || !ns.LoggedOn)
                {
                    ns = GlobalFunctions.GetRDOSession(); 
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                OutlookError(ex);
            }
        }

        /// <summary>
        /// Forces a full garbage collection; DeleteUnlinkedContacts calls it after every hundred
        /// deletions along with a session refresh.
        /// </summary>
        private void GarbageCollect()
        {
            System.GC.Collect();
        }


        /// <summary>
        /// Deletes Outlook contacts whose mapped Prospector ID no longer exists in Customer
        /// Contacts, and removes their entry-ID mapping rows. The counter is passed by reference,
        /// so the caller's running count, and the every-hundred cadence below, carry across calls.
        /// </summary>
        public void DeleteUnlinkedContacts(ref int counter, DataTable entryIDList)
        {
            foreach (OutlookContactsDS.OutlookContactsRow drowOutlook in outlookContactsDS1.OutlookContacts)
            {
                // Each contact is wrapped in its own try, so a failure on one item is swallowed
                // and the loop moves on.
                try
                {

                    long id = GetIDByEntryID(entryIDList, drowOutlook.EntryID);
                    // An ID of 0 means no mapping exists, and such contacts are never deleted
                    // here; only mapped contacts whose Prospector row is gone qualify.
                    if ((id > 0) && (m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(id) == null))
                    {
                        counter++;
                        // The session is checked before each deletion so a dropped logon is
                        // reopened before GetMessageFromID is called.
                        RefreshRDOSession();
                        try
                        {
                            // The message is looked up by EntryID within the store m_storeEntryID,
                            // and the COM object is released right after Delete.
                            Redemption.RDOMail olMail = ns.GetMessageFromID(drowOutlook.EntryID, m_storeEntryID, Missing.Value);
                            if (olMail != null)
                            {
                                olMail.Delete(1); 
                                Marshal.ReleaseComObject(olMail);
                            }
                            olMail = null;

                        }
                        catch (Exception lex)
                        {
                            lex.ToString();
                        }
                        // The mapping table is keyed by Prospector ID, not EntryID; the removal is
                        // committed by the AcceptChanges after the loop.
                        DataRow contId = m_dataSetHolder.dataSetEntryID.Tables["Contacts"].Rows.Find(id);
                        if (contId != null)
                        {
                            contId.Delete();
                        }
                    }
                    // Runs whenever the counter is a positive multiple of 100 when this check is
                    // reached, not only right after a deletion.
                    if ((counter > 0) && ((counter % 100) == 0))
                    {
                        GarbageCollect();
                        RefreshRDOSession();
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            m_dataSetHolder.dataSetEntryID.Tables["Contacts"].AcceptChanges();
        }

        /// <summary>
        /// Reports whether the Outlook company name differs from the Prospector one after trimming
        /// both, with a null Outlook value read as empty. The comparison is case-sensitive.
        /// </summary>
        private bool CompanyUpdated(string OutlookCompany, string ProspectorCompany, string FirstName, string LastName)
        {
            if (OutlookCompany == null)
            {
                OutlookCompany = "";
            }
            OutlookCompany = OutlookCompany.Trim();
            ProspectorCompany = ProspectorCompany.Trim();

            // An empty Outlook company is not a change when Prospector holds the contact's own
            // "First Last" name or the unassigned placeholder. Example: first name "A" with a null
            // last name gives "A " trimmed to "A", so Prospector "A" returns false.
            if (OutlookCompany == "")
            {
                if (FirstName == null)
                {
                    FirstName = "";
                }
                if (LastName == null)
                {
                    LastName = "";
                }
                if ((ProspectorCompany == (FirstName + " " + LastName).Trim()) || (ProspectorCompany == GlobalConstants.unAssignedCompanyString))
                {
                    return false;
                }
                else
                {
                    return true;                    
                }
            }
            else
            {
				// With a non-empty Outlook company, any difference from the trimmed Prospector
				// name counts as an update.
				return OutlookCompany != ProspectorCompany;
            }
        }


    }
}
