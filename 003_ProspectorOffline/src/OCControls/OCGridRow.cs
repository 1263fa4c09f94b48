/*
 * Paints a group header row for an OCGridView. The whole row is filled with the grid's brush, then
 * the expand or collapse icon is drawn, then the group text in the grid's font and second brush.
 * The text is rebuilt on every paint from the header, the value and a count that can change after
 * construction, so a repaint picks up a new count. In any other grid the row falls back to the
 * standard row painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline.OCControls
{
    /// <summary>
    ///   The header row of a group in an OCGridView: "column: value (count)" drawn across the
    ///   whole row, with the grid's group brushes and its expand or collapse icon.
    /// </summary>
    internal class OCGridRow : DataGridViewRow
    {
        private bool m_expanded;
        private string m_headerText;
        private string m_value;
        private int m_groupItemCount;

        public OCGridRow(bool expanded, string headerText, string value, int groupItemCount)
        {
            m_expanded = expanded;
            m_headerText = headerText;
            m_value = value;
            m_groupItemCount = groupItemCount;
            // Marks the header row read-only so none of its cells can be edited.
            ReadOnly = true;
        }

        public int GroupItemCount
        {
            get { return m_groupItemCount; }
            set { m_groupItemCount = value; }
        }

        public string GroupText
        {
            // For example, header "City", value "Oslo" and a count of 3 give "City: Oslo (3)".
            get { return m_headerText + ": " + m_value + " (" + m_groupItemCount + ")"; }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds, int rowIndex,
            DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow)
        {
            OCGridView grid = DataGridView as OCGridView;
            if (grid == null)
            {
                base.Paint(graphics, clipBounds, rowBounds, rowIndex, rowState, isFirstDisplayedRow, isLastVisibleRow);
                return;
            }
            graphics.FillRectangle(grid.brush, rowBounds);
            int x = rowBounds.X + 4;
            // An expanded group shows the collapse icon and a collapsed group shows the expand
            // icon.
            Image icon = m_expanded ? grid.CollapseIcon : grid.ExpandIcon;
            if (icon != null)
            {
                // Centres the icon vertically. For example, a row 22 high with a 16 high icon puts
                // it 3 pixels down.
                graphics.DrawImage(icon, x, rowBounds.Y + (rowBounds.Height - icon.Height) / 2);
                // With no icon the text starts 4 pixels from the left edge. Otherwise it starts 4
                // pixels past the icon.
                x += icon.Width + 4;
            }
            graphics.DrawString(GroupText, grid.Font, grid.brush2, x, rowBounds.Y + 2);
        }
    }
}
