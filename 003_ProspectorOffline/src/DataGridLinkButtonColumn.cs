using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// A read-only DataGrid column that draws its text as a link. A click on one of its cells
	/// calls LinkButtonClicked with the row number, which subclasses override to open whatever
	/// the link stands for.
	/// </summary>
	public class DataGridLinkButtonColumn : System.Windows.Forms.DataGridTextBoxColumn
	{
		private DataGrid m_grid;
		protected CurrencyManager m_source;

		public DataGridLinkButtonColumn() : base()
		{
			this.ReadOnly = true;
		}

		/// <summary>
		/// Called with the grid row that was clicked; the base column does nothing.
		/// </summary>
		public virtual void LinkButtonClicked(int rowNum)
		{
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// The cell is a link, not a text box, so no editor is shown.
			m_source = source;
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			m_source = source;
			HookGrid();
			g.FillRectangle(backBrush, bounds);
			object value = GetColumnValueAtRow(source, rowNum);
			string text = (value == null || value == DBNull.Value) ? NullText : value.ToString();
			using (Font font = new Font(DataGridTableStyle.DataGrid.Font, FontStyle.Underline))
			{
				g.DrawString(text, font, Brushes.Blue, new RectangleF(bounds.X + 2, bounds.Y + 2, bounds.Width - 2, bounds.Height - 2));
			}
		}

		/// <summary>
		/// The grid is known only once the column is painted in it, so the click handler is
		/// attached then.
		/// </summary>
		private void HookGrid()
		{
			if (DataGridTableStyle == null || DataGridTableStyle.DataGrid == null || m_grid == DataGridTableStyle.DataGrid)
				return;
			if (m_grid != null)
				m_grid.MouseUp -= new MouseEventHandler(Grid_MouseUp);
			m_grid = DataGridTableStyle.DataGrid;
			m_grid.MouseUp += new MouseEventHandler(Grid_MouseUp);
		}

		private void Grid_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || DataGridTableStyle == null)
				return;
			DataGrid.HitTestInfo hti = m_grid.HitTest(e.X, e.Y);
			if (hti.Type != DataGrid.HitTestType.Cell)
				return;
			if (hti.Column != DataGridTableStyle.GridColumnStyles.IndexOf(this))
				return;
			LinkButtonClicked(hti.Row);
		}
	}
}
