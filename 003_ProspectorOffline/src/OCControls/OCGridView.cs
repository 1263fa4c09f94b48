#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ProspectorOffline.OCControls
{
    internal class OCGridView : DataGridView
    {
        public delegate void FirstGroupRowIndexChanged();

        public delegate void OCGridRowsCleared();

        /// <summary>
        /// A data row's cell values, copied out before the grid is emptied, together with its
        /// selection. This lets the rebuilt grid report where the selected row landed.
        /// </summary>
        private struct RwObjArr
        {
            public object[] objArr;
            public bool bSelected;

            public RwObjArr(object[] objArr, bool bSelected)
            {
                this.objArr = objArr;
                this.bSelected = bSelected;
            }
        }


        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private IContainer components;

        private DataGridViewColumn m_prevColumn;

        private bool _bContatinsGroups;
        private bool _bEnableGrouping;
        private Image iconExpand;
        private Image iconCollapse;

        private delegate void SortDataGridViewAsyncDelegate(OCGridView ocGridView,
            DataGridViewCellMouseEventArgs e,
            int ColumnIndex,
            object objListSortDirection,
            bool bRaiseFirstScrollingRowEvent);

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.AllowUserToAddRows = false;
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public event OCGridView.FirstGroupRowIndexChanged OnFirstGroupRowIndexChanged;
        public event OCGridView.OCGridRowsCleared OnOCGridRowsCleared;

        public Brush brush
        {
            get { return _brush; }
        }

        public Brush brush2
        {
            get { return _brush2; }
        }

        public bool ContainsGroups
        {
            get { return _bContatinsGroups; }
            set { _bContatinsGroups = value; }
        }

        public bool EnableGrouping
        {
            get { return _bEnableGrouping; }
            set { _bEnableGrouping = value; }
        }

        /// <summary>
        ///   Default designer constructor
        /// </summary>
        public OCGridView()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// </summary>
        /// <param name="container"> Container of the control </param>
        public OCGridView(IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            Init();
        }

        /// <summary>
        ///   Our initialization
        /// </summary>
        private void Init()
        {
            // Cached once, so every header click posts the same typed delegate through
            // BeginInvoke.
            _dlg_SortDataGridView = SortDataGridView;
        }

        #region My Private Members

        /// <summary>
        /// Scratch list for one rebuild, cleared at its start. SortDataGridView fills it with
        /// RwObjArr and OCGridRow entries; ClearGroups fills it with plain object[] rows.
        /// </summary>
        private ArrayList m_dgRows = new ArrayList();

        //========= pure UI ===============
        internal Brush _brush = new SolidBrush(Color.FromKnownColor(KnownColor.ControlLightLight));
        internal Brush _brush2 = new SolidBrush(Color.FromKnownColor(KnownColor.Black));
        /// <summary>
        /// -1 until a grouping finds a selected data row; after that, that row's index in the
        /// rebuilt grid.
        /// </summary>
        internal int _FirstGroupRowIndex = -1;

        #endregion

        #region Public Methods

        public int FirstGroupRowIndex
        {
            get { return _FirstGroupRowIndex; }
        }

        [Category("Appearance")]
        public Image ExpandIcon
        {
            get { return iconExpand; }
            set { iconExpand = value; }
        }

        [Category("Appearance")]
        public Image CollapseIcon
        {
            get { return iconCollapse; }
            set { iconCollapse = value; }
        }

        #endregion

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Clicks left of the first column (index -1) do nothing.
            if (e.ColumnIndex < 0)
            {
                return;
            }

            // A blank header, a button other than the left one, or grouping switched off gives the
            // plain sort. Groups are dropped first, so that sort sees data rows only.
            if (
                (Columns[e.ColumnIndex].HeaderText == string.Empty) ||
                (e.Button != MouseButtons.Left) ||
                !_bEnableGrouping)
            {
                if (ContainsGroups)
                {
                    ClearGroups(this);
                }
                base.OnColumnHeaderMouseClick(e);
                return;
            }

            // A column of -1 means the column is taken from e, and a null direction sorts as a
            // header click would.
            SortDataGridViewAsync(this, e, -1, null, true);
        }

        internal void RefreshOnlySort(OCGridView ocGridView)
        {
           
        }


        /// <summary>
        ///   order grids Record by by the column clicked
        /// </summary>
        /// <param name="ocGridView"> </param>
        /// <param name="e"> </param>
        internal void SortDataGridView(OCGridView ocGridView,
            DataGridViewCellMouseEventArgs e,
            int ColumnIndex,
            object objListSortDirection,
            bool bRaiseFirstScrollingRowEvent)
        {
            try
            {
                this.Enabled = false;
                ScrollBars = ScrollBars.None; // to improve perf

   

                Cursor.Current = Cursors.WaitCursor;
 
                DataGridViewRow dgvr = null;
                for (int i = ocGridView.DisplayedRowCount(true), j = 0; j < i; j++)
                {
                    dgvr = ocGridView.Rows[j];
                    dgvr.Frozen = true;
                }

                // Returning here still runs the finally block. The grid is re-enabled,
                // ContainsGroups becomes true and both events are raised, though nothing was
                // grouped.
                if (ColumnIndex < 0)
                {
                    ColumnIndex = e.ColumnIndex;
                }

                if (ColumnIndex < 0)
                {
                    return;
                }

                if (ocGridView.RowCount < 1)
                {
                    return;
                }
                Hide();

                // A given direction is applied through Sort. If that throws, the plain
                // header-click sort on the same column is used instead.
                if (null != objListSortDirection)
                {
                    try
                    {
                        ocGridView.Sort(ocGridView.Columns[ColumnIndex],
                                        (ListSortDirection)objListSortDirection);
                    }
                    catch
                    {
                        base.OnColumnHeaderMouseClick(
                            new DataGridViewCellMouseEventArgs(ColumnIndex, 0, 0, 0,
                                                               new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                    }
                }
                else
                {
                    base.OnColumnHeaderMouseClick(e);
                }

                #region Build Group array

                // refill grid'ss row store
                m_dgRows.Clear();

                int columnCount = ocGridView.ColumnCount;
                DataGridViewRowCollection dgRows = ocGridView.Rows;

                object[] objArr = new object[columnCount];
                int nRgIdx = 0;

                // Headers of an earlier grouping are skipped, so regrouping starts from the data
                // rows in their new sorted order.
                foreach (DataGridViewRow dgr in dgRows)
                {
                    // No Group Rows
                    if (dgr is OCGridRow) continue;

                    objArr = new object[columnCount];
                    for (nRgIdx = 0; nRgIdx < columnCount; nRgIdx++)
                        objArr[nRgIdx] = dgr.Cells[nRgIdx].Value;

                    RwObjArr rwObjArr = new RwObjArr(objArr, dgr.Selected);

                    m_dgRows.Add(rwObjArr); // we rebuild the grid
                }

                ocGridView.Rows.Clear();

                #endregion

                Show();

                if (m_dgRows.Count < 1)
                {
                    return;
                }

                DataGridViewCell dgvc = ocGridView.Columns[ColumnIndex].CellTemplate;

                RwObjArr o = (RwObjArr)m_dgRows[0];
                // Only the first row decides whether the column holds dates. A later non-DateTime
                // value ends its group in the inner catch. The header cast for that row then ends
                // grouping in the outer catch, so the remaining rows get no headers.
                bool bValueIsDate = o.objArr[ColumnIndex] is DateTime;

                string strHdrText = ocGridView.Columns[ColumnIndex].HeaderText + ": ";
                string sCurValue = string.Empty;
                string sNextValue = string.Empty;

                m_prevColumn = ocGridView.Columns[ColumnIndex];

                // ========================
                // Caclulate nr of groups and create them
                // ========================
                int n = 0;
                // Groups are runs of equal consecutive values, so they depend on the sort above.
                // Example: A, A, B gives header(A, 2), A, A, header(B, 1), B.
                while (n < m_dgRows.Count)
                {
                    int nItemCount = 1;
                    for (int i = n + 1; i < m_dgRows.Count; i++)
                    {
                        // Each row is compared with the group's first row, not with its neighbour.
                        RwObjArr rdsCur = (RwObjArr)m_dgRows[n];
                        RwObjArr rdsNext = (RwObjArr)m_dgRows[i];

                        // Dates are compared by short date, so different times on the same day
                        // fall in one group.
                        if (bValueIsDate)
                        {
                            try
                            {
                                sCurValue = ((DateTime)rdsCur.objArr[ColumnIndex]).ToShortDateString();
                                sNextValue = ((DateTime)rdsNext.objArr[ColumnIndex]).ToShortDateString();
                                if (sCurValue != sNextValue)
                                {
                                    break;
                                }
                                else
                                {
                                    nItemCount++;
                                }
                            }
                            catch (Exception ex)
                            {
                                // they are not valid dates
                                ex.ToString();
                                break;
                            }
                        }
                        else // if it is not a date
                        {
                            // Values that are not equal by Equals may still match by text, so 1
                            // and "1" group together, as do null and an empty string.
                            if (!Equals(rdsCur.objArr[ColumnIndex], rdsNext.objArr[ColumnIndex]))
                            {
                                // comare strings if they are
                                sCurValue = Convert.ToString(rdsCur.objArr[ColumnIndex]);
                                sNextValue = Convert.ToString(rdsNext.objArr[ColumnIndex]);
                                if (sCurValue == null)
                                {
                                    sCurValue = string.Empty;
                                }
                                if (sNextValue == null)
                                {
                                    sNextValue = string.Empty;
                                }
                                if (sCurValue != sNextValue)
                                {
                                    // ok, they are different strings
                                    break;
                                }
                                else
                                {
                                    nItemCount++;
                                }
                            }
                            else
                            {
                                nItemCount++;
                            }
                        }
                    } // interiro for
                    // ===== Create Grid
                    try
                    {
                        RwObjArr rds = (RwObjArr)m_dgRows[n];
                        if (bValueIsDate)
                        {
                            DateTime dtValue = (DateTime)rds.objArr[ColumnIndex];
                            // Today and Yesterday are judged against the clock at the moment the
                            // sort runs.
                            if (dtValue.Date == DateTime.Today)
                            {
                                sCurValue = "Today";
                            }
                            else if (dtValue.Date == DateTime.Today.AddDays(-1).Date)
                            {
                                sCurValue = "Yesterday";
                            }
                            else
                            {
                                sCurValue = dtValue.ToShortDateString();
                            }
                        }
                        else
                        {
                            sCurValue = (
                                            rds.objArr[ColumnIndex] == null ?
                                                string.Empty :
                                                Convert.ToString(rds.objArr[ColumnIndex]));
                        }

                        // A null or empty value is labelled "(none)".
                        if (sCurValue == string.Empty)
                        {
                            sCurValue = "(none)";
                        }

                        OCGridRow ocGridRow = new OCGridRow(true,
                                                            strHdrText,
                                                            sCurValue,
                                                            nItemCount);

                        ocGridRow.CreateCells(ocGridView);
                        ocGridRow.Cells[0].Value = string.Empty;

                        // The header goes before its group's first row, and n then skips the
                        // header and its items. At n = 0 with 2 items: header at 0, items at 1 and
                        // 2, next group at 3.
                        m_dgRows.Insert(n, ocGridRow); // insert group
                        n = n + nItemCount + 1; // inc n with number of all items
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                        break;
                    }
                } // exterior while

                #region re-create the grid

                RwObjArr rwoArr;
                int nSelectedIdx = -1;
                int nColIdx;
                // Rows are added in list order, so an index into m_dgRows is also the grid row
                // index. If several rows were selected, the last one wins.
                for (nColIdx = 0; nColIdx < m_dgRows.Count; nColIdx++)
                {
                    object objCurrent = m_dgRows[nColIdx];
                    if (objCurrent is RwObjArr)
                    {
                        rwoArr = (RwObjArr)objCurrent;
                        ocGridView.Rows.Add(rwoArr.objArr);
                        if (rwoArr.bSelected)
                        {
                            nSelectedIdx = nColIdx;
                        }
                    }
                    else if (objCurrent is OCGridRow)
                    {
                        ocGridView.Rows.Add(objCurrent as DataGridViewRow);
                    }
                }

                #endregion               
                _FirstGroupRowIndex = nSelectedIdx;
            }
            catch (Exception ex)
            {
                // Errors end the rebuild without being reported; the finally block still restores
                // the grid.
                ex.ToString();
            }
            finally
            {
                // This runs on every path, including the early returns. OnOCGridRowsCleared is
                // always raised; OnFirstGroupRowIndexChanged only when asked for.
                this.Enabled = true;
                ScrollBars = ScrollBars.Both;
                _bContatinsGroups = true;
                Cursor.Current = Cursors.Default;
                Show();
                if (OnOCGridRowsCleared != null)
                {
                    OnOCGridRowsCleared();
                }
                if (bRaiseFirstScrollingRowEvent)
                {
                    if (OnFirstGroupRowIndexChanged != null)
                    {
                        OnFirstGroupRowIndexChanged();
                    }
                }
            }
        }

        /// <summary>
        ///   This re assings the "each group row acount"
        /// </summary>
        /// <param name="oCGridView"> </param>
        internal void ReAssignGroups(OCGridView oCGridView)
        {
            // The walk goes bottom up, so each header gets the count of data rows below it, up to
            // the next header. Removing an empty header leaves the rows still to visit at their
            // indices. Example: H, d, H, H, d, d ends as H(1), d, H(2), d, d.
            try
            {
                Hide();

                int nChildCount = 0;
                DataGridViewRow dgr = null;
                for (int i = oCGridView.Rows.Count - 1; i >= 0; i--)
                {
                    dgr = oCGridView.Rows[i];
                    if (!(dgr is OCGridRow))
                    {
                        nChildCount++;
                        continue;
                    }
                    if (nChildCount == 0)
                    {
                        oCGridView.Rows.Remove(dgr);
                    }
                    else
                    {
                        (dgr as OCGridRow).GroupItemCount = nChildCount;
                        nChildCount = 0;
                    }
                }
            }
            catch
            {
                // do nothing
            }
            finally
            {
                Show();
                Refresh();
            }
        }

        private SortDataGridViewAsyncDelegate _dlg_SortDataGridView;
        private IAsyncResult m_asyncSortDataGridView;

        internal void SortDataGridViewAsync(OCGridView ocGridView,
            DataGridViewCellMouseEventArgs e,
            int ColumnIndex,
            object objListSortDirection,
            bool bRaiseFirstScrollingRowEvent)
        {
            // BeginInvoke posts the sort to the UI thread's queue, so it runs after the click
            // handler returns. A sort still pending is ended first, so rebuilds run one after
            // another.
            if (null != m_asyncSortDataGridView &&
                !m_asyncSortDataGridView.IsCompleted)
            {
                EndInvoke(m_asyncSortDataGridView);
            }

            m_asyncSortDataGridView = BeginInvoke(_dlg_SortDataGridView,
                                                  ocGridView,
                                                  e,
                                                  ColumnIndex,
                                                  objListSortDirection,
                                                  bRaiseFirstScrollingRowEvent);
        }

        /// <summary>
        ///   Removes all groups from DGView
        /// </summary>
        /// <param name="ocGridView"> </param>
        internal void ClearGroups(OCGridView ocGridView)
        {
            
            // Data rows are copied as plain values, so their selection is not kept. Headers are
            // dropped and the rows are added back in the same order.
            this.Enabled = false;
            ScrollBars = ScrollBars.None; // to improve perf

            try
            {
                m_dgRows.Clear();

                int columnCount = ocGridView.ColumnCount;
                DataGridViewRowCollection dgRows = ocGridView.Rows;

                object[] objArr = new object[columnCount];
                int nRgIdx = 0;

                foreach (DataGridViewRow dgr in dgRows)
                {
                    // No Group Rows
                    if (dgr is OCGridRow) continue;

                    objArr = new object[columnCount];
                    for (nRgIdx = 0; nRgIdx < columnCount; nRgIdx++)
                        objArr[nRgIdx] = dgr.Cells[nRgIdx].Value;

                    m_dgRows.Add(objArr); // we rebuild the grid
                }

                ocGridView.Rows.Clear();

                foreach (object[] rw in m_dgRows)
                {
                    ocGridView.Rows.Add(rw);
                }
            }
            catch
            {
                // do nothing
            }
            finally
            {
                // The grid is restored on every path, and OnOCGridRowsCleared is raised even when
                // the copy failed.
                this.Enabled = true;
                ScrollBars = ScrollBars.Both;
                _bContatinsGroups = false;

                if (OnOCGridRowsCleared != null)
                {
                    OnOCGridRowsCleared();
                }
            }
        }
    }
}
