/*
 * Runs a Windows Forms dialog that edits an appointment's start time, duration, recurrence pattern
 * (daily, weekly, monthly or yearly) and range. On OK it writes one row describing the pattern
 * into the public recurrenceTable, which the caller reads. The constructor stores the appointment
 * times and source rows. Init then builds the time, duration and lookup tables, binds the combos,
 * loads any existing pattern and finally enables SetRecEndDate. After that, control events go to
 * SetRecEndDate, which asks GlobalFunctions for the first occurrence and the series end date. The
 * flags m_initCalled and fromInitDates keep handlers quiet while controls are being rebuilt.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ProspectorCommon;

namespace ProspectorOffline
{
    /// <summary>
    /// Callers construct the form, show it as a dialog and, after it closes, read the single row
    /// added to recurrenceTable; a null Recurrence Type in that row means the pattern was removed.
    /// </summary>
    public class AppointmentRecurrence : Form
    {
        #region Enums

        #region MaskSelectedDays
        /// <summary>
        /// Day bits for DayOfWeekMask, with Sunday in the lowest bit; a set of days is the sum of
        /// their bits, e.g. Monday, Wednesday and Friday give 2 + 8 + 32 = 42.
        /// </summary>
        private const int mskSunday = 0x1;
        private const int mskMonday = 0x2;
        private const int mskTuesday = 0x4;
        private const int mskWednesday = 0x8;
        private const int mskThursday = 0x10;
        private const int mskFriday = 0x20;
        private const int mskSaturday = 0x40;
        #endregion

        #region LeapYears
        /// <summary>
        /// A year whose February has 28 days. IsDateValid uses it so that a yearly pattern on 29
        /// February is refused.
        /// </summary>
        private const int nonLeapYear = 2001;
        #endregion

        #region Days of Week
        /// <summary>
        /// Values equal the ID column of DayOfWeekTable, whose first three rows are the grouped
        /// choices, so Sunday is row 4 and Saturday row 10. The monthly and yearly weekday combos
        /// return these numbers as SelectedValue.
        /// </summary>
        private enum dayOfWeekIndex
        {
            Sunday = 4,
            Monday = 5,
            Tuesday = 6,
            Wednesday = 7,
            Thursday = 8,
            Friday = 9,
            Saturday = 10
        };
        #endregion

        #endregion

        /// <summary>
        /// False until Init has loaded every control. SetRecEndDate returns at once while it is
        /// false, so events raised by setting defaults do not call GlobalFunctions with half-bound
        /// combos.
        /// </summary>
        private bool m_initCalled = false;

        /// <summary>
        /// Set by the Process methods when validation fails, which keeps okBTN_Click from closing
        /// the dialog.
        /// </summary>
        private bool recurrenceException = false;
        /// <summary>
        /// Appointment start and end. The time-combo handlers move them, and InitTime2 and
        /// InitDuration rebuild their lists from them.
        /// </summary>
        private DateTime m_startDateTime;
        private DateTime m_endDateTime;

        /// <summary>
        /// Existing appointment row, used to prefill the pattern when no m_tmpRecTable is given.
        /// </summary>
        private DataRow m_calendarItem;

        /// <summary>
        /// Backing tables for the start-time, end-time and duration combos; the end-time and
        /// duration tables are rebuilt whenever the times change.
        /// </summary>
        private DataTable m_TimeTable1;
        private DataTable m_TimeTable2;
        private DataTable m_DurationTT;
        private Prospector.dataSetHolderType m_dataSetHolder;
        /// <summary>
        /// Lookup tables bound to the weekday, instance and month combos. The ID column of each
        /// gives the value the combo returns.
        /// </summary>
        private DataTable DayOfWeekTable;
        private DataTable weekInstanceTable;
        private DataTable MonthTable;
        private DataTable MonthTable1;

        /// <summary>
        /// A pending recurrence row. When this table is not null, its first row takes precedence
        /// over m_calendarItem in InitGUI.
        /// </summary>
        private DataTable m_tmpRecTable;
        /// <summary>
        /// Output of the dialog: after OK or Remove Recurrence it holds one row in the column
        /// layout built by InitRecurrenceTable.
        /// </summary>
        public DataTable recurrenceTable;

        /// <summary>
        /// Date of the first occurrence as computed by GlobalFunctions. AddCommonRecFields stores
        /// it as the series start in place of the date shown in recurrenceStartDate.
        /// </summary>
        private DateTime FirstRecurringDate;

        #region Form Initializations

        #region Construction
        /// <summary>
        /// calendarItem is taken by ref but only read. The fields are set before Init because
        /// Init's translations use m_dataSetHolder and its lists use the two times.
        /// FirstRecurringDate holds the start date until SetRecEndDate replaces it at the end of
        /// Init.
        /// </summary>
        public AppointmentRecurrence(ref DataRow calendarItem, DataTable tmpRecTable, DateTime startDate, DateTime endDate, Prospector.dataSetHolderType dataSetHolder)
        {
            InitializeComponent();

            m_startDateTime = startDate;
            m_endDateTime = endDate;

            m_dataSetHolder = dataSetHolder;

            m_calendarItem = calendarItem;

            m_tmpRecTable = tmpRecTable;

            FirstRecurringDate = m_startDateTime.Date;

            Init();
        }
        #endregion

        #region Init
        /// <summary>
        /// The order matters. The lookup tables must exist before the panels bind to them, and the
        /// combos must be bound before InitGUI sets SelectedValue. m_initCalled is raised only
        /// after that, so the closing SetRecEndDate call is the first one that does any work.
        /// Checking dailyRB raises its handler while m_initCalled is false, so that handler only
        /// switches the visible panel.
        /// </summary>
        private void Init()
        {
            m_initCalled = false;     
            
            SetVisibleFalse();

            dailyRB.Checked = true;

            InitTime1();
            InitDates();

            InitDataTables(); 

            InitWeeklyPanel();

            InitMonthlyPanel();

            InitYearlyPanel();          

            InitGUI();

            Prospector.SetCommonDisplayProperties(this);

            m_initCalled = true;

            SetRecEndDate();
        }
        #endregion

        #region InitDates
        /// <summary>
        /// fromInitDates stays raised while the end-time and duration combos are rebound, so their
        /// SelectedIndexChanged handlers ignore the rebinding instead of moving the times again.
        /// </summary>
        private void InitDates()
        {
            fromInitDates = true;
            InitTime2();
            InitDuration();
            fromInitDates = false;
        }
        #endregion

        #region InitDataTables
        /// <summary>
        /// Runs before the panel initializers, which bind combos to these tables, and before
        /// InitGUI, which selects values in them.
        /// </summary>
        private void InitDataTables()
        {
            InitDayOfWeekTable();
            InitWeekInstanceTable();
            InitMonthTable();
            InitRecurrenceTable();
        }
        #endregion

        #region InitWeeklyPanel
        // Sets the text value of the Weekly Recurrence Pattern Checkbox
        private void InitWeeklyPanel()
        {
            // 3 to 9 June 2007 run Sunday to Saturday, so "dddd" gives each weekday's name in the
            // current culture.
            weeklySunChk.Text = new DateTime(2007, 6, 3).ToString("dddd");
            weeklyMonChk.Text = new DateTime(2007, 6, 4).ToString("dddd");
            weeklyTueChk.Text = new DateTime(2007, 6, 5).ToString("dddd");
            weeklyWedChk.Text = new DateTime(2007, 6, 6).ToString("dddd");
            weeklyThuChk.Text = new DateTime(2007, 6, 7).ToString("dddd");
            weeklyFriChk.Text = new DateTime(2007, 6, 8).ToString("dddd");
            weeklySatChk.Text = new DateTime(2007, 6, 9).ToString("dddd");
        }
        #endregion

        #region GetDayOfWeekValue
        // Gets the value for the Day Of Week passed in
        private int GetDayOfWeekValue(DayOfWeek dayOfWeek)
        {
            // dayOfWeekIndex is an enum for the table index numbers for the Day Of Week information
            if (dayOfWeek == DayOfWeek.Sunday)
            {
                // Sunday maps to ID 4 and Saturday to 10, e.g. Wednesday gives 7, matching the
                // order of the weekday rows in DayOfWeekTable.
                return (int)dayOfWeekIndex.Sunday;
            }
            else if (dayOfWeek == DayOfWeek.Monday)
            {
                return (int)dayOfWeekIndex.Monday;
            }
            else if (dayOfWeek == DayOfWeek.Tuesday)
            {
                return (int)dayOfWeekIndex.Tuesday;
            }
            else if (dayOfWeek == DayOfWeek.Wednesday)
            {
                return (int)dayOfWeekIndex.Wednesday;
            }
            else if (dayOfWeek == DayOfWeek.Thursday)
            {
                return (int)dayOfWeekIndex.Thursday;
            }
            else if (dayOfWeek == DayOfWeek.Friday)
            {
                return (int)dayOfWeekIndex.Friday;
            }
            else if (dayOfWeek == DayOfWeek.Saturday)
            {
                return (int)dayOfWeekIndex.Saturday;
            }
            else
            {
                return (int)(dayOfWeekIndex.Monday);
            }
        }
        #endregion

        #region InitGUIFromStartDate
        /// <summary>
        /// Seeds every panel from the appointment's start date so that each pattern shows matching
        /// defaults when chosen. For example, a start on Tuesday 12 March gives month 3, day 12,
        /// weekday ID 6 and a ticked Tuesday box. InitGUIFromDataRow may then overwrite these
        /// values.
        /// </summary>
        private void InitGUIFromStartDate()
        {
            recurrenceStartDate.Value = m_startDateTime.Date;

            yearlyMonthCB.SelectedValue = m_startDateTime.Month;
            yearlyMonthCB1.SelectedValue = m_startDateTime.Month;
            yearlyDayOfMonthNB.Value = m_startDateTime.Day;
            yearlyDayOfWeekCB.SelectedValue = GetDayOfWeekValue(m_startDateTime.DayOfWeek);

            monthlyDayNB.Value = m_startDateTime.Day;
            monthlyDayOfWeekCB.SelectedValue = GetDayOfWeekValue(m_startDateTime.DayOfWeek);

            SetWeeklyChecks(m_startDateTime.DayOfWeek);
        }
        #endregion

        #region SetWeeklyChecks
        /// <summary>
        /// Only ticks the box for the given day; it clears none of the others.
        /// </summary>
        private void SetWeeklyChecks(DayOfWeek dayOfWeek)
        {
            if (dayOfWeek == DayOfWeek.Sunday)
            {
                weeklySunChk.Checked = true;
            }

            if (dayOfWeek == DayOfWeek.Monday)
            {
                weeklyMonChk.Checked = true;
            }

            if (dayOfWeek == DayOfWeek.Tuesday)
            {
                weeklyTueChk.Checked = true;
            }

            if (dayOfWeek == DayOfWeek.Wednesday)
            {
                weeklyWedChk.Checked = true;
            }

            if (dayOfWeek == DayOfWeek.Thursday)
            {
                weeklyThuChk.Checked = true;
            }

            if (dayOfWeek == DayOfWeek.Friday)
            {
                weeklyFriChk.Checked = true;
            }

            if (dayOfWeek == DayOfWeek.Saturday)
            {
                weeklySatChk.Checked = true;
            }
        }
        #endregion

        #region InitGUI
        // token for recurrence editing
        private void InitGUI()
        {
            // Start-date defaults are applied first, so fields the stored pattern does not cover
            // keep matching values. When m_tmpRecTable is not null it must hold at least one row,
            // because Rows[0] is read.
            InitGUIFromStartDate();

            if (m_tmpRecTable != null)
            {
                DataRow appointmentRow = m_tmpRecTable.Rows[0];
                InitGUIFromDataRow(appointmentRow);
            }
            else if (m_calendarItem != null)
            {
                InitGUIFromDataRow(m_calendarItem);
            }
        }
        #endregion

        #region InitGUIFromDataRow
        // initialize the controls from an existing recurrence row
        private void InitGUIFromDataRow(DataRow appointmentRow)
        {
            // A row with no recurrence type leaves the start-date defaults in place, including the
            // range controls.
            if (appointmentRow.IsNull("Recurrence Type"))
            {
                return;
            }

            int val;
            switch (Convert.ToInt32(appointmentRow["Recurrence Type"]))
            {
                #region Recurrence Type - Daily
                case (int)enumRecurrenceTypes.Daily:
                    {
                        dailyRB.Checked = true;
                        dailyIntervalNB.Value = Convert.ToInt32(appointmentRow["Interval"]);

                        // A daily row is told apart by its mask: the every-day mask selects the
                        // interval option and the weekday mask selects the weekday option. Any
                        // other mask leaves the radio set in the designer.
                        val = GetDayOfWeekMask((int)dailyRecurrences.EveryDay);

                        if (Convert.ToInt32(appointmentRow["DayOfWeekMask"]) == val)
                        {
                            dailyIntervalCB.Checked = true;
                        }
                        else
                        {
                            val = GetDayOfWeekMask((int)dailyRecurrences.EveryWeekDay);

                            if (Convert.ToInt32(appointmentRow["DayOfWeekMask"]) == val)
                            {
                                dailyWeekdayCB.Checked = true;
                            }
                        }

                        break;
                    }
                #endregion
                #region Recurrence Type - Weekly
                case (int)enumRecurrenceTypes.Weekly:
                    {
                        weeklyIntervalNB.Value = Convert.ToInt32(appointmentRow["Interval"]);
                        val = Convert.ToInt32(appointmentRow["DayOfWeekMask"]);
                        // SetDays adds the stored days to the ticked boxes. weeklyRB is checked
                        // afterwards; its handler's SetRecEndDate call does nothing here because
                        // m_initCalled is still false.
                        SetDays(val);
                        weeklyRB.Checked = true;

                        break;
                    }
                #endregion
                #region Recurrence Type - Monthly
                case (int)enumRecurrenceTypes.Monthly:
                    {
                        monthlyRB.Checked = true;

                        monthlyIntervalNB.Value = Convert.ToInt32(appointmentRow["Interval"]);
                        monthlyDayNB.Value = Convert.ToInt32(appointmentRow["DayOfMonth"]);

                        monthlyDayOfMonthRB.Checked = true;

                        break;
                    }
                #endregion
                #region Recurrence Type - Monthly Nth Day
                case (int)enumRecurrenceTypes.MonthNth:
                    {
                        monthlyRB.Checked = true;

                        monthlyIntervalNB1.Value = Convert.ToInt32(appointmentRow["Interval"]);
                        // Instance is a weekInstanceTable ID: 1 to 4 for first to fourth and 5 for
                        // last.
                        monthlyInstanceCB.SelectedValue = Convert.ToInt32(appointmentRow["Instance"]);

                        val = Convert.ToInt32(appointmentRow["DayOfWeekMask"]);
                        // SetDayOfWeek turns the stored mask back into a DayOfWeekTable ID, e.g.
                        // mask 8 gives Wednesday's 7; a mask that matches no ID gives -1.
                        monthlyDayOfWeekCB.SelectedValue = SetDayOfWeek(val);

                        monthlyInstanceRB.Checked = true;

                        break;
                    }
                #endregion
                #region Recurrence Type - Yealy
                case (int)enumRecurrenceTypes.Yearly:
                    {
                        yearlyRB.Checked = true;

                        // Yearly rows carry no interval to read back; ProcessYearlyDayOfYear
                        // writes 1.
                        yearlyMonthCB.SelectedValue = Convert.ToInt32(appointmentRow["MonthOfYear"]);
                        yearlyDayOfMonthNB.Value = Convert.ToInt32(appointmentRow["DayOfMonth"]);

                        yearlyDayOfYearRB.Checked = true;

                        break;
                    }
                #endregion
                #region Recurrence Type - Yearly Nth Day
                case (int)enumRecurrenceTypes.YearNth:
                    {
                        yearlyRB.Checked = true;

                        yearlyInstanceCB.SelectedValue = Convert.ToInt32(appointmentRow["Instance"]);

                        val = Convert.ToInt32(appointmentRow["DayOfWeekMask"]);
                        yearlyDayOfWeekCB.SelectedValue = SetDayOfWeek(val);

                        yearlyMonthCB1.SelectedValue = Convert.ToInt32(appointmentRow["MonthOfYear"]);

                        yearlyInstanceRB.Checked = true;

                        break;
                    }
                #endregion
            }

            // Recurrence Start Date must be present in any row that has a type, since it is
            // converted without a null check.
            recurrenceStartDate.Value = Convert.ToDateTime(appointmentRow["Recurrence Start Date"]);

            // With neither an end date nor a count the range is No end date. When both are stored,
            // the end date wins over the occurrence count.
            if (appointmentRow.IsNull("Recurrence End Date") && appointmentRow.IsNull("Occurrences"))
            {
                noEndRB.Checked = true;
            }

            else
            {
                if (!appointmentRow.IsNull("Recurrence End Date"))
                {
                    endByRB.Checked = true;
                    recurrenceEndDate.Value = Convert.ToDateTime(appointmentRow["Recurrence End Date"]);
                }
                else if (!appointmentRow.IsNull("Occurrences"))
                {
                    occurrencesRB.Checked = true;
                    occurrencesNB.Value = Convert.ToInt32(appointmentRow["Occurrences"]);
                }
            }
        }
        #endregion

        #region SetDays
        /// <summary>
        /// Tests each bit of the mask, e.g. 42 ticks Monday, Wednesday and Friday. Boxes whose bits
        /// are clear are left as they were.
        /// </summary>
        private void SetDays(int dayOfWeekMask)
        {
            if ((dayOfWeekMask & mskSunday) == mskSunday) { weeklySunChk.Checked = true; }
            if ((dayOfWeekMask & mskMonday) == mskMonday) { weeklyMonChk.Checked = true; }
            if ((dayOfWeekMask & mskTuesday) == mskTuesday) { weeklyTueChk.Checked = true; }
            if ((dayOfWeekMask & mskWednesday) == mskWednesday) { weeklyWedChk.Checked = true; }
            if ((dayOfWeekMask & mskThursday) == mskThursday) { weeklyThuChk.Checked = true; }
            if ((dayOfWeekMask & mskFriday) == mskFriday) { weeklyFriChk.Checked = true; }
            if ((dayOfWeekMask & mskSaturday) == mskSaturday) { weeklySatChk.Checked = true; }
        }
        #endregion

        #region InitRecurrenceTable
        /// <summary>
        /// Column names match those InitGUIFromDataRow reads. Fields a pattern does not set stay
        /// DBNull, e.g. both end fields under No end date.
        /// </summary>
        private void InitRecurrenceTable()
        {
            recurrenceTable = new DataTable();
            recurrenceTable.Columns.Add("Recurrence Start Date", typeof(DateTime));
            recurrenceTable.Columns.Add("Recurrence End Date", typeof(DateTime));
            recurrenceTable.Columns.Add("Occurrences", typeof(long));
            recurrenceTable.Columns.Add("StartTime", typeof(DateTime));
            recurrenceTable.Columns.Add("Duration", typeof(long));
            recurrenceTable.Columns.Add("Recurrence Type", typeof(long));
            recurrenceTable.Columns.Add("Interval", typeof(long));
            recurrenceTable.Columns.Add("Instance", typeof(long));
            recurrenceTable.Columns.Add("DayOfWeekMask", typeof(long));
            recurrenceTable.Columns.Add("DayOfMonth", typeof(long));
            recurrenceTable.Columns.Add("MonthOfYear", typeof(long));
        }
        #endregion

        #region InitMonthTable
        private void InitMonthTable()
        {
            MonthTable = new DataTable();
            // A column added by name alone is a string. Setting AutoIncrement on ID coerces it to
            // Int32, so rows get IDs 1 to 12, equal to the month numbers, and SelectedValue casts
            // to int.
            DataColumn dtcMonth = MonthTable.Columns.Add("Month");

            DataColumn monthIdColumn = MonthTable.Columns.Add("ID");
            monthIdColumn.AutoIncrement = true;
            monthIdColumn.AutoIncrementSeed = 1;

            DataColumn[] columnsPK = new DataColumn[1];
            columnsPK[0] = monthIdColumn;
            MonthTable.PrimaryKey = columnsPK;

            // Day 1 of each month in 2000 only supplies the localized month name through "MMMM".
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 1, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 2, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 3, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 4, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 5, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 6, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 7, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 8, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 9, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 10, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 11, 1).ToString("MMMM") });
            MonthTable.Rows.Add(new object[] { new DateTime(2000, 12, 1).ToString("MMMM") });

            MonthTable1 = new DataTable();
            // A separate copy for yearlyMonthCB1. Because it is a different data source from the
            // MonthTable behind yearlyMonthCB, the two month combos keep their own selections.
            MonthTable1 = MonthTable.Copy();

            DataColumn monthIdColumn1 = MonthTable1.Columns["ID"];
            monthIdColumn1.AutoIncrement = true;
            monthIdColumn1.AutoIncrementSeed = 1;

            DataColumn[] columnsPK1 = new DataColumn[1];
            columnsPK1[0] = monthIdColumn1;
            MonthTable1.PrimaryKey = columnsPK1;

        }
        #endregion

        #region InitWeekInstanceTable
        private void InitWeekInstanceTable()
        {
            weekInstanceTable = new DataTable();
            DataColumn dtcInstance = weekInstanceTable.Columns.Add("Instance");

            DataColumn weekInstanceIdColumn = weekInstanceTable.Columns.Add("ID");
            weekInstanceIdColumn.AutoIncrement = true;
            weekInstanceIdColumn.AutoIncrementSeed = 1;

            DataColumn[] columnsPK = new DataColumn[1];
            columnsPK[0] = weekInstanceIdColumn;
            weekInstanceTable.PrimaryKey = columnsPK;

            // IDs 1 to 5 follow the row order, so last is 5; these IDs are what the Instance
            // column stores.
            weekInstanceTable.Rows.Add(new object[] { Translation.Translate("first", m_dataSetHolder) });
            weekInstanceTable.Rows.Add(new object[] { Translation.Translate("second", m_dataSetHolder) });
            weekInstanceTable.Rows.Add(new object[] { Translation.Translate("third", m_dataSetHolder) });
            weekInstanceTable.Rows.Add(new object[] { Translation.Translate("fourth", m_dataSetHolder) });
            weekInstanceTable.Rows.Add(new object[] { Translation.Translate("last", m_dataSetHolder) });

        }
        #endregion

        #region InitDayOfWeekTable
        private void InitDayOfWeekTable()
        {
            DayOfWeekTable = new DataTable();
            DataColumn dtcDay = DayOfWeekTable.Columns.Add("Day");

            DataColumn dayofWeekIdColumn = DayOfWeekTable.Columns.Add("ID");
            dayofWeekIdColumn.AutoIncrement = true;
            dayofWeekIdColumn.AutoIncrementSeed = 1;
            // Primary Key Column
            DataColumn[] columnsPK = new DataColumn[1];
            columnsPK[0] = dayofWeekIdColumn;
            DayOfWeekTable.PrimaryKey = columnsPK;

            // The three grouped choices come first with IDs 1 to 3, then Sunday to Saturday take 4
            // to 10 as dayOfWeekIndex expects. Reordering these rows breaks that mapping and the
            // masks built from it.
            DayOfWeekTable.Rows.Add(new object[] { Translation.Translate("day", m_dataSetHolder) });
            DayOfWeekTable.Rows.Add(new object[] { Translation.Translate("weekday", m_dataSetHolder) });
            DayOfWeekTable.Rows.Add(new object[] { Translation.Translate("weekend day", m_dataSetHolder) });
            DayOfWeekTable.Rows.Add(new object[] { new DateTime(2007, 6, 3).ToString("dddd") });
            DayOfWeekTable.Rows.Add(new object[] { new DateTime(2007, 6, 4).ToString("dddd") });
            DayOfWeekTable.Rows.Add(new object[] { new DateTime(2007, 6, 5).ToString("dddd") });
            DayOfWeekTable.Rows.Add(new object[] { new DateTime(2007, 6, 6).ToString("dddd") });
            DayOfWeekTable.Rows.Add(new object[] { new DateTime(2007, 6, 7).ToString("dddd") });
            DayOfWeekTable.Rows.Add(new object[] { new DateTime(2007, 6, 8).ToString("dddd") });
            DayOfWeekTable.Rows.Add(new object[] { new DateTime(2007, 6, 9).ToString("dddd") });


        }
        #endregion

        #region InitYearlyPanel
        private void InitYearlyPanel()
        {
            // With ValueMember set to ID, SelectedValue is the month number for both month combos
            // and the table ID for the weekday and instance combos.
            yearlyMonthCB.DataSource = MonthTable;
            yearlyMonthCB.DisplayMember = "Month";
            yearlyMonthCB.ValueMember = "ID";

            yearlyMonthCB1.DataSource = MonthTable1;
            yearlyMonthCB1.DisplayMember = "Month";
            yearlyMonthCB1.ValueMember = "ID";

            yearlyDayOfWeekCB.DataSource = DayOfWeekTable;
            yearlyDayOfWeekCB.DisplayMember = "Day";
            yearlyDayOfWeekCB.ValueMember = "ID";

            yearlyInstanceCB.DataSource = weekInstanceTable;
            yearlyInstanceCB.DisplayMember = "Instance";
            yearlyInstanceCB.ValueMember = "ID";
        }
        #endregion

        #region InitMonthlyPanel
        private void InitMonthlyPanel()
        {
            monthlyInstanceCB.DataSource = weekInstanceTable;
            monthlyInstanceCB.DisplayMember = "Instance";
            monthlyInstanceCB.ValueMember = "ID";

            monthlyDayOfWeekCB.DataSource = DayOfWeekTable;
            monthlyDayOfWeekCB.DisplayMember = "Day";
            monthlyDayOfWeekCB.ValueMember = "ID";
        }
        #endregion

        #region   SetDayOfWeek
        /// <summary>
        /// Inverse of GetDayOfWeekMask over the combo IDs. It tries each ID from
        /// dailyRecurrences.EveryDay up to Saturday's 10 and returns the first whose mask equals
        /// the given one, or -1 if none does.
        /// </summary>
        private int SetDayOfWeek(int dayOfWeekMask)
        {
            for (int i = (int)dailyRecurrences.EveryDay; i <= (int)dayOfWeekIndex.Saturday; ++i)
            {
                if (dayOfWeekMask == GetDayOfWeekMask(i)) { return i; }
            }

            return -1;
        }
        #endregion


        #endregion

        #region UI

        #region Panel Checked Changed Event Handlers

        /// <summary>
        /// Each pattern radio handler hides all panels, fills the pattern area with its own panel
        /// and recomputes the end date. The event fires for the radio losing its check as well as
        /// for the one gaining it.
        /// </summary>
        private void dailyRB_CheckedChanged(object sender, EventArgs e)
        {
            SetVisibleFalse();
            dailyPanel.Visible = true;
            dailyPanel.Dock = DockStyle.Fill;

            SetRecEndDate();
        }

        private void SetVisibleFalse()
        {
            // masterPanel must contain only Panels; any other child makes this typed foreach
            // throw.
            foreach (Panel p in masterPanel.Controls)
            {
                p.Visible = false;
            }
        }

        private void weeklyRB_CheckedChanged(object sender, EventArgs e)
        {
            SetVisibleFalse();
            weeklyPanel.Visible = true;
            weeklyPanel.Dock = DockStyle.Fill;

            SetRecEndDate();
        }

        private void monthlyRB_CheckedChanged(object sender, EventArgs e)
        {
            SetVisibleFalse();
            monthlyPanel.Visible = true;
            monthlyPanel.Dock = DockStyle.Fill;

            SetRecEndDate();
        }

        private void yearlyRB_CheckedChanged(object sender, EventArgs e)
        {
            SetVisibleFalse();
            yearlyPanel.Visible = true;
            yearlyPanel.Dock = DockStyle.Fill;

            SetRecEndDate();
        }
        #endregion

        #region SetRecEndDate
        private void SetRecEndDate()
        {
            // Does nothing until Init has finished.
            if (!m_initCalled) { return; }

            // An end date chosen with End By is never overwritten. FirstRecurringDate is
            // recomputed below in every case, and the chosen end date is put back afterwards.
            DateTime endByDate = recurrenceEndDate.Value;

            // Only the chosen pattern is evaluated. Each Rec method sets FirstRecurringDate and
            // usually recurrenceEndDate.
            if (dailyRB.Checked) { RecDaily(); }
            else if (weeklyRB.Checked) { RecWeekly(); }
            else if (monthlyRB.Checked) { RecMonthly(); }
            else if (yearlyRB.Checked) { RecYearly(); }

            if (endByRB.Checked) { recurrenceEndDate.Value = endByDate; }
        }

        /// <summary>
        /// The end date is worked out from the occurrence count whichever range radio is chosen;
        /// SetRecEndDate puts a chosen End By date back afterwards. With neither daily option
        /// checked, both values stay as they were.
        /// </summary>
        private void RecDaily()
        {
            if (dailyIntervalCB.Checked)
            {
                FirstRecurringDate = GlobalFunctions.FirstRecurringDate(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Weekly, GetDayOfWeekMask((int)dailyRecurrences.EveryDay), 0, 0, (int)dailyIntervalNB.Value, 0);
                recurrenceEndDate.Value = GlobalFunctions.LastDateInRecurringSeries(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Daily, GetDayOfWeekMask((int)dailyRecurrences.EveryDay), 0, 0, (int)dailyIntervalNB.Value, 0, (int)occurrencesNB.Value);
            }
            else if (dailyWeekdayCB.Checked)
            {
                FirstRecurringDate = GlobalFunctions.FirstRecurringDate(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Weekly, GetDayOfWeekMask((int)dailyRecurrences.EveryWeekDay), 0, 0, (int)dailyIntervalNB.Value, 0);
                recurrenceEndDate.Value = GlobalFunctions.LastDateInRecurringSeries(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Daily, GetDayOfWeekMask((int)dailyRecurrences.EveryWeekDay), 0, 0, (int)dailyIntervalNB.Value, 0, (int)occurrencesNB.Value);
            }
        }

        private void RecWeekly()
        {
            FirstRecurringDate = GlobalFunctions.FirstRecurringDate(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Weekly, (GetDayOfWeekMask(0)), 0, 0, (int)weeklyIntervalNB.Value, 0);
            // With no weekday ticked (WeeklyCheckCount is 0), the end date is not recomputed and
            // keeps its previous value.
            if (WeeklyCheckCount > 0)
            {
                recurrenceEndDate.Value = GlobalFunctions.LastDateInRecurringSeries(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Weekly, (GetDayOfWeekMask(0)), 0, 0, (int)weeklyIntervalNB.Value, 0, (int)occurrencesNB.Value);
            }
        }

        private void RecMonthly()
        {
            // The day-of-month form passes no mask, the chosen day and monthlyIntervalNB. The
            // instance form instead passes the chosen weekday's mask, monthlyIntervalNB1 and the
            // instance ID.
            if (monthlyDayOfMonthRB.Checked)
            {
                FirstRecurringDate = GlobalFunctions.FirstRecurringDate(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Monthly, 0, (int)monthlyDayNB.Value, 0, (int)monthlyIntervalNB.Value, 0);
                recurrenceEndDate.Value = GlobalFunctions.LastDateInRecurringSeries(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Monthly, 0, (int)monthlyDayNB.Value, 0, (int)monthlyIntervalNB.Value, 0, (int)occurrencesNB.Value);
            }
            else if (monthlyInstanceRB.Checked)
            {
                // SelectedValue is cast to int, so both combos must be bound and have a selection
                // when this runs.
                FirstRecurringDate = GlobalFunctions.FirstRecurringDate(recurrenceStartDate.Value, (int)enumRecurrenceTypes.MonthNth, GetDayOfWeekMask((int)monthlyDayOfWeekCB.SelectedValue), 0, 0, (int)monthlyIntervalNB1.Value, (int)monthlyInstanceCB.SelectedValue);
                recurrenceEndDate.Value = GlobalFunctions.LastDateInRecurringSeries(recurrenceStartDate.Value, (int)enumRecurrenceTypes.MonthNth, GetDayOfWeekMask((int)monthlyDayOfWeekCB.SelectedValue), 0, 0, (int)monthlyIntervalNB1.Value, (int)monthlyInstanceCB.SelectedValue, (int)occurrencesNB.Value);
            }
        }

        private void RecYearly()
        {
            // Both yearly forms pass an interval of 1 and the selected month number. The
            // day-of-year form adds the day; the instance form adds the weekday mask and the
            // instance ID.
            if (yearlyDayOfYearRB.Checked)
            {
                FirstRecurringDate = GlobalFunctions.FirstRecurringDate(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Yearly, 0, (int)yearlyDayOfMonthNB.Value, (int)yearlyMonthCB.SelectedValue, 1, 0);
                recurrenceEndDate.Value = GlobalFunctions.LastDateInRecurringSeries(recurrenceStartDate.Value, (int)enumRecurrenceTypes.Yearly, 0, (int)yearlyDayOfMonthNB.Value, (int)yearlyMonthCB.SelectedValue, 1, 0, (int)occurrencesNB.Value);
            }
            else if (yearlyInstanceRB.Checked)
            {
                FirstRecurringDate = GlobalFunctions.FirstRecurringDate(recurrenceStartDate.Value, (int)enumRecurrenceTypes.YearNth, GetDayOfWeekMask((int)yearlyDayOfWeekCB.SelectedValue), 0, (int)yearlyMonthCB1.SelectedValue, 1, (int)yearlyInstanceCB.SelectedValue);
                recurrenceEndDate.Value = GlobalFunctions.LastDateInRecurringSeries(recurrenceStartDate.Value, (int)enumRecurrenceTypes.YearNth, GetDayOfWeekMask((int)yearlyDayOfWeekCB.SelectedValue), 0, (int)yearlyMonthCB1.SelectedValue, 1, (int)yearlyInstanceCB.SelectedValue, (int)occurrencesNB.Value);
            }
        }

        /// <summary>
        /// Counts the ticked weekday boxes, 0 to 7; RecWeekly uses zero to skip the end-date
        /// calculation.
        /// </summary>
        private decimal WeeklyCheckCount
        {
            get
            {
                decimal result = 0;

                if (weeklySunChk.Checked)
                {
                    result++;
                }

                if (weeklyMonChk.Checked)
                {
                    result++;
                }

                if (weeklyTueChk.Checked)
                {
                    result++;
                }

                if (weeklyWedChk.Checked)
                {
                    result++;
                }

                if (weeklyThuChk.Checked)
                {
                    result++;
                }

                if (weeklyFriChk.Checked)
                {
                    result++;
                }

                if (weeklySatChk.Checked)
                {
                    result++;
                }

                return result;
            }
        }
        #endregion

        #region InitTime2
        // this Method inititializes the seconds control, the value of it depends on the first one (see InitTime1)
        private void InitTime2()
        {
            bool sameDayOnly = false;
            int interval = 30;

            // Current duration in minutes. Each row's Value is the number of minutes from the
            // start to that end time, which EndTimeCB_SelectedIndexChanged relies on.
            TimeSpan ts = m_endDateTime.Subtract(m_startDateTime);

            int ttl_minutes = Convert.ToInt32(ts.TotalMinutes);

            // The first step moves the end to the next multiple of 30 minutes, e.g. a 45-minute
            // duration gives a step of 15, so the second row sits at 60. A duration already on the
            // half hour gets a full 30.
            int i = 30 - ttl_minutes % 30;
            DateTime dt = m_endDateTime;

            // Durations are added to the labels only when start and end fall on the same date, and
            // such a list stops a day after the start; otherwise 48 rows are built.
            if (m_startDateTime.Date == m_endDateTime.Date)
            {
                sameDayOnly = true;
            }

            this.EndTimeCB.DataSource = null;

            m_TimeTable2 = new DataTable("Time2");
            m_TimeTable2.Columns.Add("Name", typeof(System.String));
            m_TimeTable2.Columns.Add("Value", typeof(System.Int32));

            for (int j = 0; j < 48; j++)
            {
                String name = dt.ToShortTimeString();

                if (sameDayOnly)
                {
                    // Under an hour the label shows minutes; otherwise it shows hours to one
                    // decimal, e.g. a 90-minute end is labelled 1.5 with the translated hours.
                    if (ttl_minutes < 60)
                    {
                        name += " (" + ttl_minutes + " " + Translation.Translate("minutes", m_dataSetHolder) + ")";
                    }
                    else
                    {
                        double dDuration = ttl_minutes / 60.0;
                        name += " (" + dDuration.ToString("N1") + " " + Translation.Translate("hours", m_dataSetHolder) + ")";
                    }
                }

                int val = ttl_minutes;

                DataRow row = m_TimeTable2.NewRow();
                row["Name"] = name;
                row["Value"] = val;
                m_TimeTable2.Rows.Add(row);

                if (j == 0)
                {
                    ttl_minutes += i;
                    dt = dt.AddMinutes((double)i);
                }
                else
                {
                    ttl_minutes += interval;
                    dt = dt.AddMinutes((double)interval);
                }

                // For example, start 09:00 and end 10:00 give rows from 10:00 to 08:30 the next
                // day, 46 in all, before dt reaches 09:00 and the loop stops.
                if (sameDayOnly && dt >= m_startDateTime.AddHours(24))
                {
                    break;
                }
            }

            this.EndTimeCB.DataSource = m_TimeTable2;
            this.EndTimeCB.ValueMember = "Value";
            this.EndTimeCB.DisplayMember = "Name";
        }
        #endregion

        /// <summary>
        /// Raised while combos are rebound, so the time handlers ignore the selection changes that
        /// rebinding causes. It starts true so that binding startTimeCB in InitTime1 during Init is
        /// covered too.
        /// </summary>
        private bool fromInitDates = true;

        #region 2y+s
        // InitTime1: Initializes the first time control: which contains all possible start times
        private void InitTime1()
        {
            startTimeCB.DataSource = null;
            m_TimeTable1 = new DataTable("Time1");
            m_TimeTable1.Columns.Add("Name", typeof(System.String));
            m_TimeTable1.Columns.Add("Value", typeof(System.Int32));

            // 48 half-hour slots from midnight; Value is minutes after midnight, e.g. 09:30 is
            // 570.
            DateTime dt = m_startDateTime.Date;
            for (int i = 0; i < 48; i++)
            {
                int val = (i * 30);
                String name = dt.ToShortTimeString();

                DataRow row = m_TimeTable1.NewRow();
                row["Name"] = name;
                row["Value"] = val;
                m_TimeTable1.Rows.Add(row);

                dt = dt.AddMinutes(30);
            }

            startTimeCB.DataSource = m_TimeTable1;
            startTimeCB.ValueMember = "Value";
            startTimeCB.DisplayMember = "Name";

            // After the loop dt is midnight of the next day, so dt.AddDays(-1) is the start date's
            // midnight and the selection is the start time in minutes. A start that is not on a
            // half hour matches no row.
            startTimeCB.SelectedValue = Convert.ToInt32((m_startDateTime - dt.AddDays(-1)).TotalMinutes);
            dt = m_startDateTime;
        }
        #endregion

        #region functions

        #region HoursMinutesTime

        #region GetInterval
        /// <summary>
        /// Picks the largest unit that divides the span evenly: 90 minutes gives 1.5 hours, 36
        /// hours gives 1.5 days and 45 minutes stays 45 minutes. The number is formatted with
        /// double.ToString in the current culture.
        /// </summary>
        private string GetInterval(TimeSpan tspan)
        {
            // whole half days of at least 12 hours
            if ((tspan.TotalHours >= 12.0) && (tspan.TotalHours % 12 == 0))
            {
                double days = tspan.TotalDays;
                return days.ToString() + " " + Translation.Translate("days", m_dataSetHolder);
            }

            // at least one hour in whole half hours
            else if ((tspan.TotalMinutes >= 60.0) && (tspan.TotalMinutes % 30 == 0))
            {
                double hours = tspan.TotalHours;
                return hours.ToString() + " " + Translation.Translate("hours", m_dataSetHolder);
            }
            else
            {
                return tspan.TotalMinutes.ToString() + " " + Translation.Translate("minutes", m_dataSetHolder);
            }
        }
        #endregion

        #endregion

        #region IsDateValid
        /// <summary>
        /// For example, month 2 with day 29 fails against 28 days, and month 4 with day 31 fails
        /// against 30.
        /// </summary>
        private bool IsDateValid(int month, int day)
        {
            int nDaysInMonth = DateTime.DaysInMonth(nonLeapYear, month);

            if (day >= 1 && day <= nDaysInMonth) { return true; }

            return false;
        }
        #endregion

        #region InitDuration

        // this method initializes the interval control
        private void InitDuration()
        {
            fromInitDates = true;

            DurationCB.DataSource = null;
            m_DurationTT = new DataTable("DurationTT");
            m_DurationTT.Columns.Add("Name", typeof(System.String));
            DataColumn dc = m_DurationTT.Columns.Add("Value", typeof(System.Int32));

            DataColumn[] columnsPK = new DataColumn[1];
            columnsPK[0] = dc;
            // Value is the primary key, so Rows.Find can look up the current duration in minutes
            // and no two rows share a value.
            m_DurationTT.PrimaryKey = columnsPK;

            //here, what the interval is
            DateTime c1 = new DateTime(2004, 3, 15, 0, 0, 0);
            DateTime c2 = new DateTime(2004, 3, 15, 0, 5, 0);
            DateTime c3 = new DateTime(2004, 3, 15, 1, 0, 0);

            // Only the time of day of the three dates is used: 0, 5 and 60 minutes.
            TimeSpan ts1 = new TimeSpan(c1.Hour, c1.Minute, c1.Second);
            TimeSpan ts2 = new TimeSpan(c2.Hour, c2.Minute, c2.Second);
            TimeSpan ts3 = new TimeSpan(c3.Hour, c3.Minute, c3.Second);

            int i;
            // Builds 19 fixed choices: 0; then 5, 10 and 15 by adding 5 minutes; then 30, 60 and
            // 120 by doubling; then 180 to 720 by adding an hour; then 1440 and 2880 by doubling
            // again. GetInterval labels 720 as 0.5 days.
            for (i = 0; i < 19; i++)
            {
                DataRow row = m_DurationTT.NewRow();

                if (i < 1)
                {
                    row["Value"] = Convert.ToInt32(ts1.TotalMinutes);
                    row["Name"] = GetInterval(ts1);
                    m_DurationTT.Rows.Add(row);
                }

                else if ((i > 0) && (i < 4))
                {
                    ts1 = ts1 + ts2;
                    row["Value"] = Convert.ToInt32(ts1.TotalMinutes);
                    row["Name"] = GetInterval(ts1);
                    m_DurationTT.Rows.Add(row);
                }

                else if (((i > 3) && (i < 7)) || ((i > 16)))
                {
                    ts1 = ts1 + ts1;
                    row["Value"] = Convert.ToInt32(ts1.TotalMinutes);
                    row["Name"] = GetInterval(ts1);
                    m_DurationTT.Rows.Add(row);
                }

                else if ((i > 6) && (i < 17))
                {
                    ts1 = ts1 + ts3;
                    row["Value"] = Convert.ToInt32(ts1.TotalMinutes);
                    row["Name"] = GetInterval(ts1);
                    m_DurationTT.Rows.Add(row);
                }
            }

            // The current duration is selected. When it is not one of the fixed choices, e.g. 50
            // minutes, it is appended as an extra row so the combo can show it.
            TimeSpan diffSpan1 = m_endDateTime.Subtract(m_startDateTime);
            int val = Convert.ToInt32(diffSpan1.TotalMinutes);

            int selectIndex;
            DataRow dr = m_DurationTT.Rows.Find(val);

            if (dr != null) // if a match is found
            {
                selectIndex = m_DurationTT.Rows.IndexOf(dr);
            }
            else
            {
                TimeSpan t = new TimeSpan(0, val, 0);
                DataRow dri = m_DurationTT.NewRow();
                dri["Value"] = Convert.ToInt32(t.TotalMinutes);
                dri["Name"] = GetInterval(t);
                m_DurationTT.Rows.Add(dri);
                selectIndex = m_DurationTT.Rows.IndexOf(dri);
            }

            DurationCB.DataSource = m_DurationTT;
            DurationCB.ValueMember = "Value";
            DurationCB.DisplayMember = "Name";
            // Setting SelectedIndex raises DurationCB_SelectedIndexChanged, which returns because
            // fromInitDates is still true.
            DurationCB.SelectedIndex = selectIndex;

            fromInitDates = false;
        }

        #endregion
        #endregion

        #region OK=======================================================================
        private void okBTN_Click(object sender, EventArgs e)
        {
            // Validation in the Process methods raises recurrenceException and shows an alert; the
            // dialog then stays open and recurrenceTable gets no row.
            recurrenceException = false;

            if (dailyRB.Checked)
            {
                ProcessDailyRecurrence();
            }
            else if (weeklyRB.Checked)
            {
                ProcessWeeklyRecurrence();
            }
            else if (monthlyRB.Checked)
            {
                ProcessMonthlyRecurrence();
            }
            else if (yearlyRB.Checked)
            {
                ProcessYearlyRecurrence();
            }
            if (!recurrenceException)
            {
                CloseRecurrenceForm();
            }
        }
        #endregion

        #region CloseRecurrenceForm
        private void CloseRecurrenceForm()
        {
            // Setting DialogResult before Close lets the caller of ShowDialog see OK.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region ProcessDailyRecurrence
        private void ProcessDailyRecurrence()
        {
            DataRow recRow = recurrenceTable.NewRow(); // Type: Daily

            int dayOfWeekMask = 0;

            recRow["Recurrence Type"] = (int)enumRecurrenceTypes.Daily; // 0

            // Under the weekday option the interval is fixed at 1 and the interval box is ignored.
            // With neither option checked, a Daily row with no interval or mask is written.
            if (dailyIntervalCB.Checked)
            {
                recRow["Interval"] = (int)dailyIntervalNB.Value; // every 1 day
                dayOfWeekMask = GetDayOfWeekMask((int)dailyRecurrences.EveryDay);
                recRow["DayOfWeekMask"] = dayOfWeekMask; // every day 127
            }
            else if (dailyWeekdayCB.Checked)
            {
                recRow["Interval"] = 1; // every 1 weekday day
                dayOfWeekMask = GetDayOfWeekMask((int)dailyRecurrences.EveryWeekDay);
                recRow["DayOfWeekMask"] = dayOfWeekMask; // every weekday MTWThF 62
            }

            AddCommonRecFields(ref recRow);

            recurrenceTable.Rows.Add(recRow);
        }
        #endregion

        #region ProcessWeeklyRecurrence
        private void ProcessWeeklyRecurrence()
        {
            int dayOfWeekMask = 0;

            DataRow recRow = recurrenceTable.NewRow();

            recRow["Recurrence Type"] = (int)enumRecurrenceTypes.Weekly; // 1
            recRow["Interval"] = (int)weeklyIntervalNB.Value; // every 1 week

            // Passing the Daily value makes GetDayOfWeekMask read the weekday boxes; a result
            // below 1 means no day is ticked, and the pattern is refused.
            dayOfWeekMask = GetDayOfWeekMask((int)enumRecurrenceTypes.Daily);

            if (dayOfWeekMask < 1)
            {
                Translation.Alert("The weekly recurrence pattern is not valid", m_dataSetHolder);
                recurrenceException = true;
                return;
            }

            recRow["DayOfWeekMask"] = dayOfWeekMask; // SU 1, WeTh 24

            AddCommonRecFields(ref recRow);

            recurrenceTable.Rows.Add(recRow);
        }
        #endregion

        #region GetDayOfWeekMask
        /// <summary>
        /// Works in two modes. The Daily recurrence value builds the mask from the weekly
        /// checkboxes, where adding the distinct bits equals OR-ing them. Any other value is read
        /// as a DayOfWeekTable ID and mapped to a fixed mask, and an unknown ID gives 0.
        /// </summary>
        private int GetDayOfWeekMask(int daySelected)
        {
            int dayOfWeekMask = 0;

            // // 127 Daily - EveryDay
            // // 62 Daily - EveryWeekday 
            // // 65 Daily - Weekend

            if (daySelected == (int)enumRecurrenceTypes.Daily)
            {
                if (weeklySunChk.Checked) { dayOfWeekMask += mskSunday; }
                if (weeklyMonChk.Checked) { dayOfWeekMask += mskMonday; }
                if (weeklyTueChk.Checked) { dayOfWeekMask += mskTuesday; }
                if (weeklyWedChk.Checked) { dayOfWeekMask += mskWednesday; }
                if (weeklyThuChk.Checked) { dayOfWeekMask += mskThursday; }
                if (weeklyFriChk.Checked) { dayOfWeekMask += mskFriday; }
                if (weeklySatChk.Checked) { dayOfWeekMask += mskSaturday; }
                return dayOfWeekMask;
            }
                // For example, the Weekend choice gives 1 + 64 = 65, and Thursday's ID 8 gives 16.
                switch (daySelected) // DayOfWeekCB
                {
                    case (int)dailyRecurrences.EveryDay:
                        {
                            dayOfWeekMask = (mskFriday | mskSaturday | mskSunday | mskMonday | mskTuesday | mskWednesday | mskThursday);
                            break;
                        }
                    case (int)dailyRecurrences.EveryWeekDay:
                        {
                            dayOfWeekMask = (mskMonday | mskTuesday | mskWednesday | mskThursday | mskFriday);
                            break;
                        }
                    case (int)dailyRecurrences.Weekend:
                        {
                            dayOfWeekMask = (mskSunday | mskSaturday);
                            break;
                        }
                    case (int)dayOfWeekIndex.Sunday:
                        {
                            dayOfWeekMask = mskSunday;
                            break;
                        }
                    case (int)dayOfWeekIndex.Monday:
                        {
                            dayOfWeekMask = mskMonday;
                            break;
                        }
                    case (int)dayOfWeekIndex.Tuesday:
                        {
                            dayOfWeekMask = mskTuesday;
                            break;
                        }
                    case (int)dayOfWeekIndex.Wednesday:
                        {
                            dayOfWeekMask = mskWednesday;
                            break;
                        }
                    case (int)dayOfWeekIndex.Thursday:
                        {
                            dayOfWeekMask = mskThursday;
                            break;
                        }
                    case (int)dayOfWeekIndex.Friday:
                        {
                            dayOfWeekMask = mskFriday;
                            break;
                        }
                    case (int)dayOfWeekIndex.Saturday:
                        {
                            dayOfWeekMask = mskSaturday;
                            break;
                        }
                }

            return dayOfWeekMask;
        }
        #endregion

        #region ProcessMonthlyRecurrence
        private void ProcessMonthlyRecurrence()
        {
            if (monthlyDayOfMonthRB.Checked)
            {
                ProcessMonthlyDayOfMonth();
            }
            else if (monthlyInstanceRB.Checked)
            {
                ProcessMonthlyInstance();
            }
        }
        #endregion

        #region ProcessMonthlyDayOfMonth
        private void ProcessMonthlyDayOfMonth()
        {
            DataRow recRow = recurrenceTable.NewRow();

            recRow["Recurrence Type"] = (int)enumRecurrenceTypes.Monthly; // 2
            recRow["DayOfMonth"] = monthlyDayNB.Value; // day of the month
            recRow["Interval"] = monthlyIntervalNB.Value; // every n months

            AddCommonRecFields(ref recRow);

            recurrenceTable.Rows.Add(recRow);
        }
        #endregion

        #region ProcessMonthlyInstance
        private void ProcessMonthlyInstance()
        {
            int dayOfWeekMask = 0;

            DataRow recRow = recurrenceTable.NewRow();

            recRow["Recurrence Type"] = (int)enumRecurrenceTypes.MonthNth; // 3

            // The weekday combo's ID becomes a mask, e.g. Monday's 5 gives 2, while the instance
            // ID (1 to 5) is stored unchanged.
            dayOfWeekMask = GetDayOfWeekMask((int)monthlyDayOfWeekCB.SelectedValue);
            recRow["Instance"] = (int)monthlyInstanceCB.SelectedValue;
            recRow["DayOfWeekMask"] = dayOfWeekMask;
            recRow["Interval"] = (int)monthlyIntervalNB1.Value; // every n months

            AddCommonRecFields(ref recRow);

            recurrenceTable.Rows.Add(recRow);
        }
        #endregion

        #region ProcessYearlyRecurrence
        private void ProcessYearlyRecurrence()
        {
            if (yearlyDayOfYearRB.Checked)
            {
                ProcessYearlyDayOfYear();
            }
            else if (yearlyInstanceRB.Checked)
            {
                ProcessYearlyInstance();
            }
        }
        #endregion

        #region ProcessYearlyDayOfYear
        private void ProcessYearlyDayOfYear()
        {
            // The day box allows 1 to 31 for every month, so impossible dates such as 31 April or
            // 29 February are caught here and the dialog stays open.
            if (!IsDateValid((int)yearlyMonthCB.SelectedValue, (int)yearlyDayOfMonthNB.Value))
            {
                Translation.Alert("The Yearly Recurrence pattern is not valid", m_dataSetHolder);
                recurrenceException = true;
                return;
            }

            DataRow recRow = recurrenceTable.NewRow(); // Type: Yearly

            recRow["Recurrence Type"] = (int)enumRecurrenceTypes.Yearly; // 5
            recRow["MonthOfYear"] = (int)yearlyMonthCB.SelectedValue;
            recRow["DayOfMonth"] = (int)yearlyDayOfMonthNB.Value;
            recRow["Interval"] = 1; // every 1 year

            AddCommonRecFields(ref recRow);

            recurrenceTable.Rows.Add(recRow);
        }
        #endregion

        #region ProcessYearlyInstance
        private void ProcessYearlyInstance()
        {
            int dayOfWeekMask = 0;

            DataRow recRow = recurrenceTable.NewRow(); // case: yearly recurrence pattern

            recRow["Recurrence Type"] = (int)enumRecurrenceTypes.YearNth; // 6
            recRow["Instance"] = (int)yearlyInstanceCB.SelectedValue; // the third day
            dayOfWeekMask = GetDayOfWeekMask((int)yearlyDayOfWeekCB.SelectedValue);
            recRow["DayOfWeekMask"] = dayOfWeekMask;
            recRow["MonthOfYear"] = (int)yearlyMonthCB1.SelectedValue;
            recRow["Interval"] = 1; // every 1 year

            AddCommonRecFields(ref recRow);

            recurrenceTable.Rows.Add(recRow);
        }
        #endregion

        #region AddCommonRecFields
        private void AddCommonRecFields(ref DataRow recRow)
        {
            // Fills the fields shared by every pattern. The series starts on FirstRecurringDate,
            // not on the picker date, and StartTime joins that date with the appointment's time of
            // day, e.g. first date 5 June and start 09:30 give 5 June 09:30. Duration is the
            // selected minute value.
            recRow["StartTime"] = FirstRecurringDate.Date.Add(m_startDateTime.TimeOfDay);
            recRow["Duration"] = Convert.ToInt64(DurationCB.SelectedValue);
            recRow["Recurrence Start Date"] = FirstRecurringDate.Date;

            if (noEndRB.Checked)
            {
                // do nothing
            }
            else if (occurrencesRB.Checked)
            {
                // Only the field for the chosen range is written, so a row never carries both an
                // end date and a count; under No end date both stay DBNull.
                recRow["Occurrences"] = occurrencesNB.Value;
            }
            else if (endByRB.Checked)
            {
                recRow["Recurrence End Date"] = recurrenceEndDate.Value.Date;
            }

        }
        #endregion

        #region Time = Start End Duration ValidatingEvents

        private void startTimeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fromInitDates) { return; }
            // Moves the start to the chosen slot on the same date and keeps the duration, e.g.
            // value 570 with 60 minutes gives 09:30 to 10:30. It then rebuilds the end-time and
            // duration lists.
            m_startDateTime = m_startDateTime.Date.AddMinutes((int)startTimeCB.SelectedValue);
            m_endDateTime = m_startDateTime.AddMinutes((int)DurationCB.SelectedValue);
            InitDates();
        }

        private void EndTimeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fromInitDates) { return; }
            // EndTimeCB values are minutes from the start, so the end moves by the difference from
            // the current duration, e.g. 90 selected against 60 adds 30 minutes. Only the duration
            // list is rebuilt, so the end list stays in place.
            m_endDateTime = m_endDateTime.AddMinutes((int)EndTimeCB.SelectedValue - m_endDateTime.Subtract(m_startDateTime).TotalMinutes);
            InitDuration();
        }

        private void DurationCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fromInitDates) { return; }
            // The start stays fixed and the end follows the chosen duration.
            m_endDateTime = m_startDateTime.AddMinutes((int)DurationCB.SelectedValue);
            InitDates();
        }

        #region startTimeCB_Leave
        private void startTimeCB_Leave(object sender, EventArgs e)
        {
            // Any failure in the block, such as text that is not a time or no duration selected,
            // shows an alert and rebuilds the lists from the unchanged times.
            try
            {
                // The typed text is parsed as a time of day and placed on the current start date.
                DateTime dt = m_startDateTime.Date.Add(Convert.ToDateTime(startTimeCB.Text).TimeOfDay);
                m_startDateTime = dt;
                m_endDateTime = dt.AddMinutes((int)DurationCB.SelectedValue);
                InitDates();
                startTimeCB.Text = dt.ToShortTimeString();
            }
            catch
            {
                Translation.Alert("The Start Time Format is not valid", m_dataSetHolder);
                InitDates();
            }
        }
        #endregion

        #region EndTimeCB_Leave
        private void EndTimeCB_Leave(object sender, EventArgs e)
        {
            try
            {
                // Text from '(' onward is the duration label added by InitTime2 and is dropped
                // before parsing.
                DateTime dt = m_endDateTime.Date.Add(Convert.ToDateTime(EndTimeCB.Text.Split('(')[0]).TimeOfDay);
                // A time before the start is tried again 12 hours later, e.g. typing 2:00 with a
                // 13:00 start gives 14:00. If it is still earlier, the entry is discarded and the
                // lists are rebuilt.
                if (dt < m_startDateTime)
                {
                    dt = dt.AddHours(12);
                    if (dt < m_startDateTime)
                    {
                        InitDates();
                        return;
                    }
                }
                m_endDateTime = dt;
                InitDuration();
                EndTimeCB.Text = dt.ToShortTimeString();
            }
            catch
            {
                Translation.Alert("The End Time format is not valid", m_dataSetHolder);
                InitDates();
            }
        }
        #endregion

        #region DurationCB_Leave
        private void DurationCB_Leave(object sender, EventArgs e)
        {
            // An empty separator array splits on whitespace, so "1.5 hours" gives two parts. Empty
            // text gives one empty part, which fails to parse and shows the alert.
            String[] duration = DurationCB.Text.Split(new char[0]);
            if (duration.Length > 1)
            {
                try
                {
                    TimeSpan ts;

                    // Units are matched on the first letter of the translated words and checked in
                    // the order hours, minutes, days; an unmatched unit is read as hours. For
                    // example, "1.5 hours" gives 90 minutes and "2 days" gives 2880. Numbers parse
                    // in the current culture.
                    String l_sHours = Translation.Translate("hours", m_dataSetHolder).Substring(0, 1);
                    String l_sMinutes = Translation.Translate("minutes", m_dataSetHolder).Substring(0, 1);
                    String l_sDays = Translation.Translate("days", m_dataSetHolder).Substring(0, 1);

                    if (duration[1].ToLower().Trim().StartsWith(l_sHours))
                    {
                        Double hours = Convert.ToDouble(duration[0]);
                        int minutes = Convert.ToInt32(hours * 60);
                        ts = new TimeSpan(0, minutes, 0);
                    }
                    else if (duration[1].ToLower().Trim().StartsWith(l_sMinutes))
                    {
                        ts = new TimeSpan(0, Convert.ToInt32(duration[0]), 0);
                    }
                    else if (duration[1].ToLower().Trim().StartsWith(l_sDays))
                    {
                        Double days = Convert.ToDouble(duration[0]);
                        Double hours = 24 * days;

                        int minutes = Convert.ToInt32(hours * 60);
                        ts = new TimeSpan(0, minutes, 0);
                    }
                    else
                    {
                        Double hours = Convert.ToDouble(duration[0]);
                        int minutes = Convert.ToInt32(hours * 60);
                        ts = new TimeSpan(0, minutes, 0);
                    }
                    m_endDateTime = m_startDateTime.AddMinutes(ts.TotalMinutes);
                    InitDates();
                }
                catch
                {
                    Translation.Alert("The Duration Format is not valid", m_dataSetHolder);
                    InitDates();
                }
            }
            else if (duration.Length > 0)
            {
                try
                {
                    // A bare number is read as hours, e.g. "2" gives 120 minutes.
                    Double minutes = Convert.ToDouble(duration[0]);
                    int hours = Convert.ToInt32(minutes * 60);
                    TimeSpan ts = new TimeSpan(0, hours, 0);
                    m_endDateTime = m_startDateTime.AddMinutes(ts.TotalMinutes);
                    InitDates();
                }
                catch
                {
                    Translation.Alert("The Duration Format is not valid", m_dataSetHolder);
                    InitDates();
                }
            }
        }
        #endregion
        #endregion

        #region Recurrence Pattern Event Handlers

        private void recurrenceStartDate_ValueChanged(object sender, EventArgs e)
        {
            SetRecEndDate();
        }

        private void occurrencesNB_ValueChanged(object sender, EventArgs e)
        {
            // Any change to the count, including the one InitGUIFromDataRow makes, selects End
            // after before the end date is recomputed.
            occurrencesRB.Checked = true;
            SetRecEndDate();
        }

        private void recurrenceEndDate_CloseUp(object sender, EventArgs e)
        {
            // Only choosing a date from the drop-down selects End By. Nothing is recomputed here,
            // so the picked date stays.
            endByRB.Checked = true;
        }

        #region yearly
        private void yearlyInstanceCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing a control of a sub-pattern selects its radio before recomputing. If that
            // radio was not already checked, its own handler recomputes as well.
            yearlyInstanceRB.Checked = true;
            SetRecEndDate();
        }

        private void yearlyDayOfWeekCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            yearlyInstanceRB.Checked = true;
            SetRecEndDate();
        }

        private void yearlyMonthCB1_SelectedIndexChanged(object sender, EventArgs e)
        {
            yearlyInstanceRB.Checked = true;
            SetRecEndDate();
        }

        private void yearlyMonthCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            yearlyDayOfYearRB.Checked = true;
            SetRecEndDate();
        }

        private void yearlyDayOfMonthNB_ValueChanged(object sender, EventArgs e)
        {
            yearlyDayOfYearRB.Checked = true;
            SetRecEndDate();
        }
        #endregion
        #region monthly
        private void monthlyDayNB_ValueChanged(object sender, EventArgs e)
        {
            monthlyDayOfMonthRB.Checked = true;
            SetRecEndDate();
        }

        private void monthlyIntervalNB_ValueChanged(object sender, EventArgs e)
        {
            monthlyDayOfMonthRB.Checked = true;
            SetRecEndDate();
        }

        private void monthlyInstanceCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            monthlyInstanceRB.Checked = true;
            SetRecEndDate();
        }

        private void monthlyDayOfWeekCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            monthlyInstanceRB.Checked = true;
            SetRecEndDate();
        }

        private void monthlyIntervalNB1_ValueChanged(object sender, EventArgs e)
        {
            monthlyInstanceRB.Checked = true;
            SetRecEndDate();
        }
        #endregion
        #region weekly && daily
        private void weeklyIntervalNB_ValueChanged(object sender, EventArgs e)
        {
            // Changing the weekly interval recomputes without touching any radio.
            SetRecEndDate();
        }

        #region daily
        private void dailyIntervalNB_ValueChanged(object sender, EventArgs e)
        {
            dailyIntervalCB.Checked = true;
            SetRecEndDate();
        }
        #endregion

        private void weeklySunChk_CheckedChanged(object sender, EventArgs e)
        {
            // Each weekday box recomputes, so the end date follows the set of ticked days.
            SetRecEndDate();
        }

        private void weeklyMonChk_CheckedChanged(object sender, EventArgs e)
        {
            SetRecEndDate();
        }

        private void weeklyTueChk_CheckedChanged(object sender, EventArgs e)
        {
            SetRecEndDate();
        }

        private void weeklyWedChk_CheckedChanged(object sender, EventArgs e)
        {
            SetRecEndDate();
        }

        private void weeklyThuChk_CheckedChanged(object sender, EventArgs e)
        {
            SetRecEndDate();
        }

        private void weeklyFriChk_CheckedChanged(object sender, EventArgs e)
        {
            SetRecEndDate();
        }

        private void weeklySatChk_CheckedChanged(object sender, EventArgs e)
        {
            SetRecEndDate();
        }
        #endregion

        #region key radiobutton checkcheck on check event handlers
        private void dailyWeekdayCB_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires for the radio losing its check; the guard makes the
            // recompute run for the one gaining it.
            if (dailyWeekdayCB.Checked)
            {
                SetRecEndDate();
            }
        }

        private void dailyIntervalCB_CheckedChanged(object sender, EventArgs e)
        {
            if (dailyIntervalCB.Checked)
            {
                SetRecEndDate();
            }
        }

        private void yearlyDayOfYearRB_CheckedChanged(object sender, EventArgs e)
        {
            if (yearlyDayOfYearRB.Checked)
            {
                SetRecEndDate();
            }
        }

        private void yearlyInstanceRB_CheckedChanged(object sender, EventArgs e)
        {
            if (yearlyInstanceRB.Checked)
            {
                SetRecEndDate();
            }
        }

        private void monthlyDayOfMonthRB_CheckedChanged(object sender, EventArgs e)
        {
            if (monthlyDayOfMonthRB.Checked)
            {
                SetRecEndDate();
            }
        }

        private void monthlyInstanceRB_CheckedChanged(object sender, EventArgs e)
        {
            if (monthlyInstanceRB.Checked)
            {
                SetRecEndDate();
            }
        }
        #endregion

        #endregion

        #region Remove  Cancel=======================================================

        private void button3_Click(object sender, EventArgs e)
        {
            // Remove Recurrence writes a row with a null Recurrence Type that keeps the current
            // start and duration. CloseRecurrenceForm sets OK after the button's own Abort result
            // is applied, so the caller tells a removal apart by the null type.
            DataRow recRow = recurrenceTable.NewRow();
            recRow["Recurrence Type"] = DBNull.Value;
            recRow["StartTime"] = m_startDateTime;
            recRow["Duration"] = Convert.ToInt64(DurationCB.SelectedValue);
            recurrenceTable.Rows.Add(recRow);

            CloseRecurrenceForm();
        }

        private void AppointmentRecurrence_Load(object sender, EventArgs e)
        {
            // Runs at load, after the constructor's Init has already filled the combos.
            Translation.TranslateForm(this, m_dataSetHolder);
        }

        #endregion 
        #endregion

        private void monthlyRB_Click(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only when called with disposing true, then lets the
            // base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The four pattern panels sit small inside masterPanel and are enlarged
        /// by Dock Fill when their radio is chosen. The defaults are No end date with 10
        /// occurrences, the Every options of the daily and yearly panels and the Day option of the
        /// monthly panel. Intervals run 1 to 99 (daily 1 to 999) and days 1 to 31.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppointmentRecurrence));
            this.appointmentTimeGB = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DurationCB = new System.Windows.Forms.ComboBox();
            this.End = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.EndTimeCB = new System.Windows.Forms.ComboBox();
            this.startTimeCB = new System.Windows.Forms.ComboBox();
            this.recurrencePatternGB = new System.Windows.Forms.GroupBox();
            this.yearlyRB = new System.Windows.Forms.RadioButton();
            this.masterPanel = new System.Windows.Forms.Panel();
            this.monthlyPanel = new System.Windows.Forms.Panel();
            this.monthsLbl1 = new System.Windows.Forms.Label();
            this.monthlyIntervalNB1 = new System.Windows.Forms.NumericUpDown();
            this.monthlyOfEveryLbl2 = new System.Windows.Forms.Label();
            this.monthsLbl = new System.Windows.Forms.Label();
            this.monthlyIntervalNB = new System.Windows.Forms.NumericUpDown();
            this.monthlyOfEveryLbl = new System.Windows.Forms.Label();
            this.monthlyDayNB = new System.Windows.Forms.NumericUpDown();
            this.monthlyDayOfWeekCB = new System.Windows.Forms.ComboBox();
            this.monthlyInstanceCB = new System.Windows.Forms.ComboBox();
            this.monthlyInstanceRB = new System.Windows.Forms.RadioButton();
            this.monthlyDayOfMonthRB = new System.Windows.Forms.RadioButton();
            this.yearlyPanel = new System.Windows.Forms.Panel();
            this.yearlyMonthCB1 = new System.Windows.Forms.ComboBox();
            this.yearlyMonthCB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.yearlyDayOfMonthNB = new System.Windows.Forms.NumericUpDown();
            this.yearlyDayOfWeekCB = new System.Windows.Forms.ComboBox();
            this.yearlyInstanceCB = new System.Windows.Forms.ComboBox();
            this.yearlyInstanceRB = new System.Windows.Forms.RadioButton();
            this.yearlyDayOfYearRB = new System.Windows.Forms.RadioButton();
            this.dailyPanel = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.dailyIntervalNB = new System.Windows.Forms.NumericUpDown();
            this.dailyWeekdayCB = new System.Windows.Forms.RadioButton();
            this.dailyIntervalCB = new System.Windows.Forms.RadioButton();
            this.weeklyPanel = new System.Windows.Forms.Panel();
            this.weeklyWeeksLbl = new System.Windows.Forms.Label();
            this.weeklyIntervalNB = new System.Windows.Forms.NumericUpDown();
            this.weeklyRecurLbl = new System.Windows.Forms.Label();
            this.weeklyThuChk = new System.Windows.Forms.CheckBox();
            this.weeklySatChk = new System.Windows.Forms.CheckBox();
            this.weeklyFriChk = new System.Windows.Forms.CheckBox();
            this.weeklyWedChk = new System.Windows.Forms.CheckBox();
            this.weeklyTueChk = new System.Windows.Forms.CheckBox();
            this.weeklyMonChk = new System.Windows.Forms.CheckBox();
            this.weeklySunChk = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.monthlyRB = new System.Windows.Forms.RadioButton();
            this.weeklyRB = new System.Windows.Forms.RadioButton();
            this.dailyRB = new System.Windows.Forms.RadioButton();
            this.rangeRecurrenceGB = new System.Windows.Forms.GroupBox();
            this.recurrenceEndDate = new System.Windows.Forms.DateTimePicker();
            this.recurrenceStartDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.occurencesLbl = new System.Windows.Forms.Label();
            this.occurrencesNB = new System.Windows.Forms.NumericUpDown();
            this.endByRB = new System.Windows.Forms.RadioButton();
            this.occurrencesRB = new System.Windows.Forms.RadioButton();
            this.noEndRB = new System.Windows.Forms.RadioButton();
            this.okBTN = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.appointmentTimeGB.SuspendLayout();
            this.recurrencePatternGB.SuspendLayout();
            this.masterPanel.SuspendLayout();
            this.monthlyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyIntervalNB1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyIntervalNB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyDayNB)).BeginInit();
            this.yearlyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearlyDayOfMonthNB)).BeginInit();
            this.dailyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dailyIntervalNB)).BeginInit();
            this.weeklyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weeklyIntervalNB)).BeginInit();
            this.rangeRecurrenceGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.occurrencesNB)).BeginInit();
            this.SuspendLayout();
            // 
            // appointmentTimeGB
            // 
            this.appointmentTimeGB.Controls.Add(this.label3);
            this.appointmentTimeGB.Controls.Add(this.DurationCB);
            this.appointmentTimeGB.Controls.Add(this.End);
            this.appointmentTimeGB.Controls.Add(this.label1);
            this.appointmentTimeGB.Controls.Add(this.EndTimeCB);
            this.appointmentTimeGB.Controls.Add(this.startTimeCB);
            this.appointmentTimeGB.Location = new System.Drawing.Point(12, 12);
            this.appointmentTimeGB.Name = "appointmentTimeGB";
            this.appointmentTimeGB.Size = new System.Drawing.Size(429, 86);
            this.appointmentTimeGB.TabIndex = 0;
            this.appointmentTimeGB.TabStop = false;
            this.appointmentTimeGB.Text = "Appointment Time";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Duration";
            // 
            // DurationCB
            // 
            this.DurationCB.FormattingEnabled = true;
            this.DurationCB.Location = new System.Drawing.Point(66, 51);
            this.DurationCB.Name = "DurationCB";
            this.DurationCB.Size = new System.Drawing.Size(132, 21);
            this.DurationCB.TabIndex = 5;
            this.DurationCB.Leave += new System.EventHandler(this.DurationCB_Leave);
            this.DurationCB.SelectedIndexChanged += new System.EventHandler(this.DurationCB_SelectedIndexChanged);
            // 
            // End
            // 
            this.End.AutoSize = true;
            this.End.Location = new System.Drawing.Point(222, 30);
            this.End.Name = "End";
            this.End.Size = new System.Drawing.Size(25, 13);
            this.End.TabIndex = 4;
            this.End.Text = "End";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Start";
            // 
            // EndTimeCB
            // 
            this.EndTimeCB.FormattingEnabled = true;
            this.EndTimeCB.Location = new System.Drawing.Point(253, 22);
            this.EndTimeCB.Name = "EndTimeCB";
            this.EndTimeCB.Size = new System.Drawing.Size(166, 21);
            this.EndTimeCB.TabIndex = 1;
            this.EndTimeCB.Leave += new System.EventHandler(this.EndTimeCB_Leave);
            this.EndTimeCB.SelectedIndexChanged += new System.EventHandler(this.EndTimeCB_SelectedIndexChanged);
            // 
            // startTimeCB
            // 
            this.startTimeCB.FormattingEnabled = true;
            this.startTimeCB.Location = new System.Drawing.Point(66, 22);
            this.startTimeCB.Name = "startTimeCB";
            this.startTimeCB.Size = new System.Drawing.Size(132, 21);
            this.startTimeCB.TabIndex = 0;
            this.startTimeCB.Leave += new System.EventHandler(this.startTimeCB_Leave);
            this.startTimeCB.SelectedIndexChanged += new System.EventHandler(this.startTimeCB_SelectedIndexChanged);
            // 
            // recurrencePatternGB
            // 
            this.recurrencePatternGB.Controls.Add(this.yearlyRB);
            this.recurrencePatternGB.Controls.Add(this.masterPanel);
            this.recurrencePatternGB.Controls.Add(this.panel1);
            this.recurrencePatternGB.Controls.Add(this.monthlyRB);
            this.recurrencePatternGB.Controls.Add(this.weeklyRB);
            this.recurrencePatternGB.Controls.Add(this.dailyRB);
            this.recurrencePatternGB.Location = new System.Drawing.Point(12, 117);
            this.recurrencePatternGB.Name = "recurrencePatternGB";
            this.recurrencePatternGB.Size = new System.Drawing.Size(429, 111);
            this.recurrencePatternGB.TabIndex = 1;
            this.recurrencePatternGB.TabStop = false;
            this.recurrencePatternGB.Text = "Recurrence Pattern";
            // 
            // yearlyRB
            // 
            this.yearlyRB.AutoSize = true;
            this.yearlyRB.Location = new System.Drawing.Point(12, 84);
            this.yearlyRB.Name = "yearlyRB";
            this.yearlyRB.Size = new System.Drawing.Size(55, 17);
            this.yearlyRB.TabIndex = 10;
            this.yearlyRB.TabStop = true;
            this.yearlyRB.Text = "Yearly";
            this.yearlyRB.UseVisualStyleBackColor = true;
            this.yearlyRB.CheckedChanged += new System.EventHandler(this.yearlyRB_CheckedChanged);
            // 
            // masterPanel
            // 
            this.masterPanel.Controls.Add(this.monthlyPanel);
            this.masterPanel.Controls.Add(this.yearlyPanel);
            this.masterPanel.Controls.Add(this.dailyPanel);
            this.masterPanel.Controls.Add(this.weeklyPanel);
            this.masterPanel.Location = new System.Drawing.Point(87, 13);
            this.masterPanel.Name = "masterPanel";
            this.masterPanel.Size = new System.Drawing.Size(333, 92);
            this.masterPanel.TabIndex = 8;
            // 
            // monthlyPanel
            // 
            this.monthlyPanel.Controls.Add(this.monthsLbl1);
            this.monthlyPanel.Controls.Add(this.monthlyIntervalNB1);
            this.monthlyPanel.Controls.Add(this.monthlyOfEveryLbl2);
            this.monthlyPanel.Controls.Add(this.monthsLbl);
            this.monthlyPanel.Controls.Add(this.monthlyIntervalNB);
            this.monthlyPanel.Controls.Add(this.monthlyOfEveryLbl);
            this.monthlyPanel.Controls.Add(this.monthlyDayNB);
            this.monthlyPanel.Controls.Add(this.monthlyDayOfWeekCB);
            this.monthlyPanel.Controls.Add(this.monthlyInstanceCB);
            this.monthlyPanel.Controls.Add(this.monthlyInstanceRB);
            this.monthlyPanel.Controls.Add(this.monthlyDayOfMonthRB);
            this.monthlyPanel.Location = new System.Drawing.Point(248, 17);
            this.monthlyPanel.Name = "monthlyPanel";
            this.monthlyPanel.Size = new System.Drawing.Size(33, 53);
            this.monthlyPanel.TabIndex = 5;
            // 
            // monthsLbl1
            // 
            this.monthsLbl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthsLbl1.AutoSize = true;
            this.monthsLbl1.Location = new System.Drawing.Point(286, 49);
            this.monthsLbl1.Name = "monthsLbl1";
            this.monthsLbl1.Size = new System.Drawing.Size(50, 13);
            this.monthsLbl1.TabIndex = 13;
            this.monthsLbl1.Text = "month(s)";
            // 
            // monthlyIntervalNB1
            // 
            this.monthlyIntervalNB1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthlyIntervalNB1.Location = new System.Drawing.Point(242, 41);
            this.monthlyIntervalNB1.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.monthlyIntervalNB1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.monthlyIntervalNB1.Name = "monthlyIntervalNB1";
            this.monthlyIntervalNB1.Size = new System.Drawing.Size(43, 21);
            this.monthlyIntervalNB1.TabIndex = 12;
            this.monthlyIntervalNB1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.monthlyIntervalNB1.ValueChanged += new System.EventHandler(this.monthlyIntervalNB1_ValueChanged);
            // 
            // monthlyOfEveryLbl2
            // 
            this.monthlyOfEveryLbl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthlyOfEveryLbl2.AutoSize = true;
            this.monthlyOfEveryLbl2.Location = new System.Drawing.Point(191, 49);
            this.monthlyOfEveryLbl2.Name = "monthlyOfEveryLbl2";
            this.monthlyOfEveryLbl2.Size = new System.Drawing.Size(48, 13);
            this.monthlyOfEveryLbl2.TabIndex = 11;
            this.monthlyOfEveryLbl2.Text = "of every";
            // 
            // monthsLbl
            // 
            this.monthsLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthsLbl.AutoSize = true;
            this.monthsLbl.Location = new System.Drawing.Point(191, 24);
            this.monthsLbl.Name = "monthsLbl";
            this.monthsLbl.Size = new System.Drawing.Size(50, 13);
            this.monthsLbl.TabIndex = 10;
            this.monthsLbl.Text = "month(s)";
            // 
            // monthlyIntervalNB
            // 
            this.monthlyIntervalNB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthlyIntervalNB.Location = new System.Drawing.Point(154, 16);
            this.monthlyIntervalNB.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.monthlyIntervalNB.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.monthlyIntervalNB.Name = "monthlyIntervalNB";
            this.monthlyIntervalNB.Size = new System.Drawing.Size(35, 21);
            this.monthlyIntervalNB.TabIndex = 9;
            this.monthlyIntervalNB.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.monthlyIntervalNB.ValueChanged += new System.EventHandler(this.monthlyIntervalNB_ValueChanged);
            // 
            // monthlyOfEveryLbl
            // 
            this.monthlyOfEveryLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthlyOfEveryLbl.AutoSize = true;
            this.monthlyOfEveryLbl.Location = new System.Drawing.Point(98, 24);
            this.monthlyOfEveryLbl.Name = "monthlyOfEveryLbl";
            this.monthlyOfEveryLbl.Size = new System.Drawing.Size(48, 13);
            this.monthlyOfEveryLbl.TabIndex = 8;
            this.monthlyOfEveryLbl.Text = "of every";
            // 
            // monthlyDayNB
            // 
            this.monthlyDayNB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthlyDayNB.Location = new System.Drawing.Point(46, 16);
            this.monthlyDayNB.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.monthlyDayNB.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.monthlyDayNB.Name = "monthlyDayNB";
            this.monthlyDayNB.Size = new System.Drawing.Size(45, 21);
            this.monthlyDayNB.TabIndex = 7;
            this.monthlyDayNB.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.monthlyDayNB.ValueChanged += new System.EventHandler(this.monthlyDayNB_ValueChanged);
            // 
            // monthlyDayOfWeekCB
            // 
            this.monthlyDayOfWeekCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthlyDayOfWeekCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyDayOfWeekCB.FormattingEnabled = true;
            this.monthlyDayOfWeekCB.Location = new System.Drawing.Point(111, 41);
            this.monthlyDayOfWeekCB.Name = "monthlyDayOfWeekCB";
            this.monthlyDayOfWeekCB.Size = new System.Drawing.Size(79, 21);
            this.monthlyDayOfWeekCB.TabIndex = 3;
            this.monthlyDayOfWeekCB.SelectedIndexChanged += new System.EventHandler(this.monthlyDayOfWeekCB_SelectedIndexChanged);
            // 
            // monthlyInstanceCB
            // 
            this.monthlyInstanceCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthlyInstanceCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyInstanceCB.FormattingEnabled = true;
            this.monthlyInstanceCB.Location = new System.Drawing.Point(46, 41);
            this.monthlyInstanceCB.Name = "monthlyInstanceCB";
            this.monthlyInstanceCB.Size = new System.Drawing.Size(61, 21);
            this.monthlyInstanceCB.TabIndex = 2;
            this.monthlyInstanceCB.SelectedIndexChanged += new System.EventHandler(this.monthlyInstanceCB_SelectedIndexChanged);
            // 
            // monthlyInstanceRB
            // 
            this.monthlyInstanceRB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthlyInstanceRB.AutoSize = true;
            this.monthlyInstanceRB.Location = new System.Drawing.Point(3, 45);
            this.monthlyInstanceRB.Name = "monthlyInstanceRB";
            this.monthlyInstanceRB.Size = new System.Drawing.Size(43, 17);
            this.monthlyInstanceRB.TabIndex = 1;
            this.monthlyInstanceRB.Text = "The";
            this.monthlyInstanceRB.UseVisualStyleBackColor = true;
            this.monthlyInstanceRB.CheckedChanged += new System.EventHandler(this.monthlyInstanceRB_CheckedChanged);
            // 
            // monthlyDayOfMonthRB
            // 
            this.monthlyDayOfMonthRB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.monthlyDayOfMonthRB.AutoSize = true;
            this.monthlyDayOfMonthRB.Checked = true;
            this.monthlyDayOfMonthRB.Location = new System.Drawing.Point(3, 20);
            this.monthlyDayOfMonthRB.Name = "monthlyDayOfMonthRB";
            this.monthlyDayOfMonthRB.Size = new System.Drawing.Size(44, 17);
            this.monthlyDayOfMonthRB.TabIndex = 0;
            this.monthlyDayOfMonthRB.TabStop = true;
            this.monthlyDayOfMonthRB.Text = "Day";
            this.monthlyDayOfMonthRB.UseVisualStyleBackColor = true;
            this.monthlyDayOfMonthRB.CheckedChanged += new System.EventHandler(this.monthlyDayOfMonthRB_CheckedChanged);
            // 
            // yearlyPanel
            // 
            this.yearlyPanel.Controls.Add(this.yearlyMonthCB1);
            this.yearlyPanel.Controls.Add(this.yearlyMonthCB);
            this.yearlyPanel.Controls.Add(this.label2);
            this.yearlyPanel.Controls.Add(this.yearlyDayOfMonthNB);
            this.yearlyPanel.Controls.Add(this.yearlyDayOfWeekCB);
            this.yearlyPanel.Controls.Add(this.yearlyInstanceCB);
            this.yearlyPanel.Controls.Add(this.yearlyInstanceRB);
            this.yearlyPanel.Controls.Add(this.yearlyDayOfYearRB);
            this.yearlyPanel.Location = new System.Drawing.Point(163, 15);
            this.yearlyPanel.Name = "yearlyPanel";
            this.yearlyPanel.Size = new System.Drawing.Size(42, 61);
            this.yearlyPanel.TabIndex = 7;
            // 
            // yearlyMonthCB1
            // 
            this.yearlyMonthCB1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.yearlyMonthCB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyMonthCB1.FormattingEnabled = true;
            this.yearlyMonthCB1.Location = new System.Drawing.Point(236, 41);
            this.yearlyMonthCB1.Name = "yearlyMonthCB1";
            this.yearlyMonthCB1.Size = new System.Drawing.Size(71, 21);
            this.yearlyMonthCB1.TabIndex = 26;
            this.yearlyMonthCB1.SelectedIndexChanged += new System.EventHandler(this.yearlyMonthCB1_SelectedIndexChanged);
            // 
            // yearlyMonthCB
            // 
            this.yearlyMonthCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.yearlyMonthCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyMonthCB.FormattingEnabled = true;
            this.yearlyMonthCB.Location = new System.Drawing.Point(52, 16);
            this.yearlyMonthCB.Name = "yearlyMonthCB";
            this.yearlyMonthCB.Size = new System.Drawing.Size(70, 21);
            this.yearlyMonthCB.TabIndex = 25;
            this.yearlyMonthCB.SelectedIndexChanged += new System.EventHandler(this.yearlyMonthCB_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(216, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "of";
            // 
            // yearlyDayOfMonthNB
            // 
            this.yearlyDayOfMonthNB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.yearlyDayOfMonthNB.Location = new System.Drawing.Point(132, 16);
            this.yearlyDayOfMonthNB.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.yearlyDayOfMonthNB.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.yearlyDayOfMonthNB.Name = "yearlyDayOfMonthNB";
            this.yearlyDayOfMonthNB.Size = new System.Drawing.Size(35, 21);
            this.yearlyDayOfMonthNB.TabIndex = 20;
            this.yearlyDayOfMonthNB.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.yearlyDayOfMonthNB.ValueChanged += new System.EventHandler(this.yearlyDayOfMonthNB_ValueChanged);
            // 
            // yearlyDayOfWeekCB
            // 
            this.yearlyDayOfWeekCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.yearlyDayOfWeekCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyDayOfWeekCB.FormattingEnabled = true;
            this.yearlyDayOfWeekCB.Location = new System.Drawing.Point(130, 41);
            this.yearlyDayOfWeekCB.Name = "yearlyDayOfWeekCB";
            this.yearlyDayOfWeekCB.Size = new System.Drawing.Size(84, 21);
            this.yearlyDayOfWeekCB.TabIndex = 17;
            this.yearlyDayOfWeekCB.SelectedIndexChanged += new System.EventHandler(this.yearlyDayOfWeekCB_SelectedIndexChanged);
            // 
            // yearlyInstanceCB
            // 
            this.yearlyInstanceCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.yearlyInstanceCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyInstanceCB.FormattingEnabled = true;
            this.yearlyInstanceCB.Location = new System.Drawing.Point(52, 41);
            this.yearlyInstanceCB.Name = "yearlyInstanceCB";
            this.yearlyInstanceCB.Size = new System.Drawing.Size(72, 21);
            this.yearlyInstanceCB.TabIndex = 16;
            this.yearlyInstanceCB.SelectedIndexChanged += new System.EventHandler(this.yearlyInstanceCB_SelectedIndexChanged);
            // 
            // yearlyInstanceRB
            // 
            this.yearlyInstanceRB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.yearlyInstanceRB.AutoSize = true;
            this.yearlyInstanceRB.Location = new System.Drawing.Point(3, 45);
            this.yearlyInstanceRB.Name = "yearlyInstanceRB";
            this.yearlyInstanceRB.Size = new System.Drawing.Size(43, 17);
            this.yearlyInstanceRB.TabIndex = 15;
            this.yearlyInstanceRB.Text = "The";
            this.yearlyInstanceRB.UseVisualStyleBackColor = true;
            this.yearlyInstanceRB.CheckedChanged += new System.EventHandler(this.yearlyInstanceRB_CheckedChanged);
            // 
            // yearlyDayOfYearRB
            // 
            this.yearlyDayOfYearRB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.yearlyDayOfYearRB.AutoSize = true;
            this.yearlyDayOfYearRB.Checked = true;
            this.yearlyDayOfYearRB.Location = new System.Drawing.Point(3, 20);
            this.yearlyDayOfYearRB.Name = "yearlyDayOfYearRB";
            this.yearlyDayOfYearRB.Size = new System.Drawing.Size(53, 17);
            this.yearlyDayOfYearRB.TabIndex = 14;
            this.yearlyDayOfYearRB.TabStop = true;
            this.yearlyDayOfYearRB.Text = "Every";
            this.yearlyDayOfYearRB.UseVisualStyleBackColor = true;
            this.yearlyDayOfYearRB.CheckedChanged += new System.EventHandler(this.yearlyDayOfYearRB_CheckedChanged);
            // 
            // dailyPanel
            // 
            this.dailyPanel.Controls.Add(this.label6);
            this.dailyPanel.Controls.Add(this.dailyIntervalNB);
            this.dailyPanel.Controls.Add(this.dailyWeekdayCB);
            this.dailyPanel.Controls.Add(this.dailyIntervalCB);
            this.dailyPanel.Location = new System.Drawing.Point(10, 14);
            this.dailyPanel.Name = "dailyPanel";
            this.dailyPanel.Size = new System.Drawing.Size(63, 67);
            this.dailyPanel.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(110, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "day(s)";
            // 
            // dailyIntervalNB
            // 
            this.dailyIntervalNB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.dailyIntervalNB.Location = new System.Drawing.Point(62, 17);
            this.dailyIntervalNB.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.dailyIntervalNB.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.dailyIntervalNB.Name = "dailyIntervalNB";
            this.dailyIntervalNB.Size = new System.Drawing.Size(42, 21);
            this.dailyIntervalNB.TabIndex = 2;
            this.dailyIntervalNB.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.dailyIntervalNB.ValueChanged += new System.EventHandler(this.dailyIntervalNB_ValueChanged);
            // 
            // dailyWeekdayCB
            // 
            this.dailyWeekdayCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.dailyWeekdayCB.AutoSize = true;
            this.dailyWeekdayCB.Location = new System.Drawing.Point(3, 41);
            this.dailyWeekdayCB.Name = "dailyWeekdayCB";
            this.dailyWeekdayCB.Size = new System.Drawing.Size(101, 17);
            this.dailyWeekdayCB.TabIndex = 1;
            this.dailyWeekdayCB.Text = "Every Weekday";
            this.dailyWeekdayCB.UseVisualStyleBackColor = true;
            this.dailyWeekdayCB.CheckedChanged += new System.EventHandler(this.dailyWeekdayCB_CheckedChanged);
            // 
            // dailyIntervalCB
            // 
            this.dailyIntervalCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.dailyIntervalCB.AutoSize = true;
            this.dailyIntervalCB.Checked = true;
            this.dailyIntervalCB.Location = new System.Drawing.Point(3, 20);
            this.dailyIntervalCB.Name = "dailyIntervalCB";
            this.dailyIntervalCB.Size = new System.Drawing.Size(53, 17);
            this.dailyIntervalCB.TabIndex = 0;
            this.dailyIntervalCB.TabStop = true;
            this.dailyIntervalCB.Text = "Every";
            this.dailyIntervalCB.UseVisualStyleBackColor = true;
            this.dailyIntervalCB.CheckedChanged += new System.EventHandler(this.dailyIntervalCB_CheckedChanged);
            // 
            // weeklyPanel
            // 
            this.weeklyPanel.Controls.Add(this.weeklyWeeksLbl);
            this.weeklyPanel.Controls.Add(this.weeklyIntervalNB);
            this.weeklyPanel.Controls.Add(this.weeklyRecurLbl);
            this.weeklyPanel.Controls.Add(this.weeklyThuChk);
            this.weeklyPanel.Controls.Add(this.weeklySatChk);
            this.weeklyPanel.Controls.Add(this.weeklyFriChk);
            this.weeklyPanel.Controls.Add(this.weeklyWedChk);
            this.weeklyPanel.Controls.Add(this.weeklyTueChk);
            this.weeklyPanel.Controls.Add(this.weeklyMonChk);
            this.weeklyPanel.Controls.Add(this.weeklySunChk);
            this.weeklyPanel.Location = new System.Drawing.Point(93, 15);
            this.weeklyPanel.Name = "weeklyPanel";
            this.weeklyPanel.Size = new System.Drawing.Size(51, 57);
            this.weeklyPanel.TabIndex = 6;
            // 
            // weeklyWeeksLbl
            // 
            this.weeklyWeeksLbl.AutoSize = true;
            this.weeklyWeeksLbl.Location = new System.Drawing.Point(136, 8);
            this.weeklyWeeksLbl.Name = "weeklyWeeksLbl";
            this.weeklyWeeksLbl.Size = new System.Drawing.Size(64, 13);
            this.weeklyWeeksLbl.TabIndex = 9;
            this.weeklyWeeksLbl.Text = "week(s) on:";
            // 
            // weeklyIntervalNB
            // 
            this.weeklyIntervalNB.Location = new System.Drawing.Point(81, 3);
            this.weeklyIntervalNB.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.weeklyIntervalNB.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.weeklyIntervalNB.Name = "weeklyIntervalNB";
            this.weeklyIntervalNB.Size = new System.Drawing.Size(46, 21);
            this.weeklyIntervalNB.TabIndex = 8;
            this.weeklyIntervalNB.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.weeklyIntervalNB.ValueChanged += new System.EventHandler(this.weeklyIntervalNB_ValueChanged);
            // 
            // weeklyRecurLbl
            // 
            this.weeklyRecurLbl.AutoSize = true;
            this.weeklyRecurLbl.Location = new System.Drawing.Point(3, 8);
            this.weeklyRecurLbl.Name = "weeklyRecurLbl";
            this.weeklyRecurLbl.Size = new System.Drawing.Size(66, 13);
            this.weeklyRecurLbl.TabIndex = 7;
            this.weeklyRecurLbl.Text = "Recur every";
            // 
            // weeklyThuChk
            // 
            this.weeklyThuChk.AutoSize = true;
            this.weeklyThuChk.Location = new System.Drawing.Point(91, 48);
            this.weeklyThuChk.Name = "weeklyThuChk";
            this.weeklyThuChk.Size = new System.Drawing.Size(71, 17);
            this.weeklyThuChk.TabIndex = 6;
            this.weeklyThuChk.Text = "Thursday";
            this.weeklyThuChk.UseVisualStyleBackColor = true;
            this.weeklyThuChk.CheckedChanged += new System.EventHandler(this.weeklyThuChk_CheckedChanged);
            // 
            // weeklySatChk
            // 
            this.weeklySatChk.AutoSize = true;
            this.weeklySatChk.Location = new System.Drawing.Point(3, 69);
            this.weeklySatChk.Name = "weeklySatChk";
            this.weeklySatChk.Size = new System.Drawing.Size(70, 17);
            this.weeklySatChk.TabIndex = 5;
            this.weeklySatChk.Text = "Saturday";
            this.weeklySatChk.UseVisualStyleBackColor = true;
            this.weeklySatChk.CheckedChanged += new System.EventHandler(this.weeklySatChk_CheckedChanged);
            // 
            // weeklyFriChk
            // 
            this.weeklyFriChk.AutoSize = true;
            this.weeklyFriChk.Location = new System.Drawing.Point(176, 48);
            this.weeklyFriChk.Name = "weeklyFriChk";
            this.weeklyFriChk.Size = new System.Drawing.Size(56, 17);
            this.weeklyFriChk.TabIndex = 4;
            this.weeklyFriChk.Text = "Friday";
            this.weeklyFriChk.UseVisualStyleBackColor = true;
            this.weeklyFriChk.CheckedChanged += new System.EventHandler(this.weeklyFriChk_CheckedChanged);
            // 
            // weeklyWedChk
            // 
            this.weeklyWedChk.AutoSize = true;
            this.weeklyWedChk.Location = new System.Drawing.Point(3, 48);
            this.weeklyWedChk.Name = "weeklyWedChk";
            this.weeklyWedChk.Size = new System.Drawing.Size(83, 17);
            this.weeklyWedChk.TabIndex = 3;
            this.weeklyWedChk.Text = "Wednesday";
            this.weeklyWedChk.UseVisualStyleBackColor = true;
            this.weeklyWedChk.CheckedChanged += new System.EventHandler(this.weeklyWedChk_CheckedChanged);
            // 
            // weeklyTueChk
            // 
            this.weeklyTueChk.AutoSize = true;
            this.weeklyTueChk.Location = new System.Drawing.Point(176, 27);
            this.weeklyTueChk.Name = "weeklyTueChk";
            this.weeklyTueChk.Size = new System.Drawing.Size(67, 17);
            this.weeklyTueChk.TabIndex = 2;
            this.weeklyTueChk.Text = "Tuesday";
            this.weeklyTueChk.UseVisualStyleBackColor = true;
            this.weeklyTueChk.CheckedChanged += new System.EventHandler(this.weeklyTueChk_CheckedChanged);
            // 
            // weeklyMonChk
            // 
            this.weeklyMonChk.AutoSize = true;
            this.weeklyMonChk.Location = new System.Drawing.Point(91, 27);
            this.weeklyMonChk.Name = "weeklyMonChk";
            this.weeklyMonChk.Size = new System.Drawing.Size(64, 17);
            this.weeklyMonChk.TabIndex = 1;
            this.weeklyMonChk.Text = "Monday";
            this.weeklyMonChk.UseVisualStyleBackColor = true;
            this.weeklyMonChk.CheckedChanged += new System.EventHandler(this.weeklyMonChk_CheckedChanged);
            // 
            // weeklySunChk
            // 
            this.weeklySunChk.AutoSize = true;
            this.weeklySunChk.Location = new System.Drawing.Point(3, 27);
            this.weeklySunChk.Name = "weeklySunChk";
            this.weeklySunChk.Size = new System.Drawing.Size(62, 17);
            this.weeklySunChk.TabIndex = 0;
            this.weeklySunChk.Text = "Sunday";
            this.weeklySunChk.UseVisualStyleBackColor = true;
            this.weeklySunChk.CheckedChanged += new System.EventHandler(this.weeklySunChk_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(78, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(4, 80);
            this.panel1.TabIndex = 9;
            // 
            // monthlyRB
            // 
            this.monthlyRB.AutoSize = true;
            this.monthlyRB.Location = new System.Drawing.Point(12, 64);
            this.monthlyRB.Name = "monthlyRB";
            this.monthlyRB.Size = new System.Drawing.Size(63, 17);
            this.monthlyRB.TabIndex = 2;
            this.monthlyRB.TabStop = true;
            this.monthlyRB.Text = "Monthly";
            this.monthlyRB.UseVisualStyleBackColor = true;
            this.monthlyRB.Click += new System.EventHandler(this.monthlyRB_Click);
            this.monthlyRB.CheckedChanged += new System.EventHandler(this.monthlyRB_CheckedChanged);
            // 
            // weeklyRB
            // 
            this.weeklyRB.AutoSize = true;
            this.weeklyRB.Location = new System.Drawing.Point(12, 42);
            this.weeklyRB.Name = "weeklyRB";
            this.weeklyRB.Size = new System.Drawing.Size(60, 17);
            this.weeklyRB.TabIndex = 1;
            this.weeklyRB.TabStop = true;
            this.weeklyRB.Text = "Weekly";
            this.weeklyRB.UseVisualStyleBackColor = true;
            this.weeklyRB.CheckedChanged += new System.EventHandler(this.weeklyRB_CheckedChanged);
            // 
            // dailyRB
            // 
            this.dailyRB.AutoSize = true;
            this.dailyRB.Location = new System.Drawing.Point(12, 21);
            this.dailyRB.Name = "dailyRB";
            this.dailyRB.Size = new System.Drawing.Size(48, 17);
            this.dailyRB.TabIndex = 0;
            this.dailyRB.TabStop = true;
            this.dailyRB.Text = "Daily";
            this.dailyRB.UseVisualStyleBackColor = true;
            this.dailyRB.CheckedChanged += new System.EventHandler(this.dailyRB_CheckedChanged);
            // 
            // rangeRecurrenceGB
            // 
            this.rangeRecurrenceGB.Controls.Add(this.recurrenceEndDate);
            this.rangeRecurrenceGB.Controls.Add(this.recurrenceStartDate);
            this.rangeRecurrenceGB.Controls.Add(this.label5);
            this.rangeRecurrenceGB.Controls.Add(this.occurencesLbl);
            this.rangeRecurrenceGB.Controls.Add(this.occurrencesNB);
            this.rangeRecurrenceGB.Controls.Add(this.endByRB);
            this.rangeRecurrenceGB.Controls.Add(this.occurrencesRB);
            this.rangeRecurrenceGB.Controls.Add(this.noEndRB);
            this.rangeRecurrenceGB.Location = new System.Drawing.Point(11, 247);
            this.rangeRecurrenceGB.Name = "rangeRecurrenceGB";
            this.rangeRecurrenceGB.Size = new System.Drawing.Size(429, 114);
            this.rangeRecurrenceGB.TabIndex = 2;
            this.rangeRecurrenceGB.TabStop = false;
            this.rangeRecurrenceGB.Text = "Range of Recurrence";
            // 
            // recurrenceEndDate
            // 
            this.recurrenceEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.recurrenceEndDate.Location = new System.Drawing.Point(287, 69);
            this.recurrenceEndDate.Name = "recurrenceEndDate";
            this.recurrenceEndDate.Size = new System.Drawing.Size(132, 21);
            this.recurrenceEndDate.TabIndex = 9;
            this.recurrenceEndDate.CloseUp += new System.EventHandler(this.recurrenceEndDate_CloseUp);
            // 
            // recurrenceStartDate
            // 
            this.recurrenceStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.recurrenceStartDate.Location = new System.Drawing.Point(66, 20);
            this.recurrenceStartDate.Name = "recurrenceStartDate";
            this.recurrenceStartDate.Size = new System.Drawing.Size(132, 21);
            this.recurrenceStartDate.TabIndex = 8;
            this.recurrenceStartDate.ValueChanged += new System.EventHandler(this.recurrenceStartDate_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Start";
            // 
            // occurencesLbl
            // 
            this.occurencesLbl.AutoSize = true;
            this.occurencesLbl.Location = new System.Drawing.Point(344, 52);
            this.occurencesLbl.Name = "occurencesLbl";
            this.occurencesLbl.Size = new System.Drawing.Size(65, 13);
            this.occurencesLbl.TabIndex = 5;
            this.occurencesLbl.Text = "occurrences";
            // 
            // occurrencesNB
            // 
            this.occurrencesNB.Location = new System.Drawing.Point(289, 44);
            this.occurrencesNB.Maximum = new decimal(new int[] { 1489999, 0, 0, 0 });
            this.occurrencesNB.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.occurrencesNB.Name = "occurrencesNB";
            this.occurrencesNB.Size = new System.Drawing.Size(46, 21);
            this.occurrencesNB.TabIndex = 4;
            this.occurrencesNB.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.occurrencesNB.ValueChanged += new System.EventHandler(this.occurrencesNB_ValueChanged);
            // 
            // endByRB
            // 
            this.endByRB.AutoSize = true;
            this.endByRB.Location = new System.Drawing.Point(219, 73);
            this.endByRB.Name = "endByRB";
            this.endByRB.Size = new System.Drawing.Size(58, 17);
            this.endByRB.TabIndex = 3;
            this.endByRB.Text = "End By";
            this.endByRB.UseVisualStyleBackColor = true;
            // 
            // occurrencesRB
            // 
            this.occurrencesRB.AutoSize = true;
            this.occurrencesRB.Location = new System.Drawing.Point(219, 48);
            this.occurrencesRB.Name = "occurrencesRB";
            this.occurrencesRB.Size = new System.Drawing.Size(70, 17);
            this.occurrencesRB.TabIndex = 2;
            this.occurrencesRB.Text = "End after";
            this.occurrencesRB.UseVisualStyleBackColor = true;
            // 
            // noEndRB
            // 
            this.noEndRB.AutoSize = true;
            this.noEndRB.Checked = true;
            this.noEndRB.Location = new System.Drawing.Point(219, 24);
            this.noEndRB.Name = "noEndRB";
            this.noEndRB.Size = new System.Drawing.Size(84, 17);
            this.noEndRB.TabIndex = 1;
            this.noEndRB.TabStop = true;
            this.noEndRB.Text = "No end date";
            this.noEndRB.UseVisualStyleBackColor = true;
            // 
            // okBTN
            // 
            this.okBTN.Location = new System.Drawing.Point(72, 372);
            this.okBTN.Name = "okBTN";
            this.okBTN.Size = new System.Drawing.Size(76, 23);
            this.okBTN.TabIndex = 3;
            this.okBTN.Text = "OK";
            this.okBTN.UseVisualStyleBackColor = true;
            this.okBTN.Click += new System.EventHandler(this.okBTN_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(166, 372);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(76, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.button3.Location = new System.Drawing.Point(261, 372);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(119, 23);
            this.button3.TabIndex = 5;
            this.button3.Text = "Remove Recurrence";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // AppointmentRecurrence
            // 
            this.AcceptButton = this.okBTN;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 402);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.okBTN);
            this.Controls.Add(this.rangeRecurrenceGB);
            this.Controls.Add(this.recurrencePatternGB);
            this.Controls.Add(this.appointmentTimeGB);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AppointmentRecurrence";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Appointment Recurrence";
            this.Load += new System.EventHandler(this.AppointmentRecurrence_Load);
            this.appointmentTimeGB.ResumeLayout(false);
            this.appointmentTimeGB.PerformLayout();
            this.recurrencePatternGB.ResumeLayout(false);
            this.recurrencePatternGB.PerformLayout();
            this.masterPanel.ResumeLayout(false);
            this.monthlyPanel.ResumeLayout(false);
            this.monthlyPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyIntervalNB1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyIntervalNB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyDayNB)).EndInit();
            this.yearlyPanel.ResumeLayout(false);
            this.yearlyPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearlyDayOfMonthNB)).EndInit();
            this.dailyPanel.ResumeLayout(false);
            this.dailyPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dailyIntervalNB)).EndInit();
            this.weeklyPanel.ResumeLayout(false);
            this.weeklyPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weeklyIntervalNB)).EndInit();
            this.rangeRecurrenceGB.ResumeLayout(false);
            this.rangeRecurrenceGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.occurrencesNB)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls created by InitializeComponent; the handlers above read their Checked, Value,
        /// Text and SelectedValue directly.
        /// </summary>
        private System.Windows.Forms.GroupBox appointmentTimeGB;
        private System.Windows.Forms.GroupBox recurrencePatternGB;
        private System.Windows.Forms.GroupBox rangeRecurrenceGB;
        private System.Windows.Forms.ComboBox EndTimeCB;
        private System.Windows.Forms.ComboBox startTimeCB;
        private System.Windows.Forms.RadioButton monthlyRB;
        private System.Windows.Forms.RadioButton weeklyRB;
        private System.Windows.Forms.RadioButton dailyRB;
        private System.Windows.Forms.RadioButton endByRB;
        private System.Windows.Forms.RadioButton occurrencesRB;
        private System.Windows.Forms.RadioButton noEndRB;
        private System.Windows.Forms.Label occurencesLbl;
        private System.Windows.Forms.NumericUpDown occurrencesNB;
        private System.Windows.Forms.Panel weeklyPanel;
        private System.Windows.Forms.Panel monthlyPanel;
        private System.Windows.Forms.Panel dailyPanel;
        private System.Windows.Forms.Panel yearlyPanel;
        private System.Windows.Forms.RadioButton dailyWeekdayCB;
        private System.Windows.Forms.RadioButton dailyIntervalCB;
        private System.Windows.Forms.Panel masterPanel;
        private System.Windows.Forms.Label weeklyRecurLbl;
        private System.Windows.Forms.CheckBox weeklyThuChk;
        private System.Windows.Forms.CheckBox weeklySatChk;
        private System.Windows.Forms.CheckBox weeklyFriChk;
        private System.Windows.Forms.CheckBox weeklyWedChk;
        private System.Windows.Forms.CheckBox weeklyTueChk;
        private System.Windows.Forms.CheckBox weeklyMonChk;
        private System.Windows.Forms.CheckBox weeklySunChk;
        private System.Windows.Forms.Label weeklyWeeksLbl;
        private System.Windows.Forms.NumericUpDown weeklyIntervalNB;
        private System.Windows.Forms.RadioButton monthlyInstanceRB;
        private System.Windows.Forms.RadioButton monthlyDayOfMonthRB;
        private System.Windows.Forms.ComboBox monthlyDayOfWeekCB;
        private System.Windows.Forms.ComboBox monthlyInstanceCB;
        private System.Windows.Forms.NumericUpDown monthlyIntervalNB;
        private System.Windows.Forms.Label monthlyOfEveryLbl;
        private System.Windows.Forms.NumericUpDown monthlyDayNB;
        private System.Windows.Forms.Label monthsLbl;
        private System.Windows.Forms.Label monthlyOfEveryLbl2;
        private System.Windows.Forms.NumericUpDown monthlyIntervalNB1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown yearlyDayOfMonthNB;
        private System.Windows.Forms.ComboBox yearlyDayOfWeekCB;
        private System.Windows.Forms.ComboBox yearlyInstanceCB;
        private System.Windows.Forms.RadioButton yearlyInstanceRB;
        private System.Windows.Forms.RadioButton yearlyDayOfYearRB;
        private System.Windows.Forms.Label monthsLbl1;
        private System.Windows.Forms.ComboBox yearlyMonthCB1;
        private System.Windows.Forms.ComboBox yearlyMonthCB;
        private System.Windows.Forms.Button okBTN;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label End;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown dailyIntervalNB;
        private System.Windows.Forms.DateTimePicker recurrenceEndDate;
        private System.Windows.Forms.DateTimePicker recurrenceStartDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox DurationCB;
        private System.Windows.Forms.RadioButton yearlyRB;

        #endregion
    }
}
