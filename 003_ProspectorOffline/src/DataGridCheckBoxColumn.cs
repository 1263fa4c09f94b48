using System.Reflection;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// The program's check box column. Under Mono a check box column takes row 0 as being edited
	/// before any edit: it painted row 0 from an edit state it never loaded (unticked), and a commit
	/// of row 0 wrote that state. This column starts with no row in edit, as .NET's does, and commits
	/// or aborts only a row that its list has.
	/// </summary>
	public class DataGridCheckBoxColumn : DataGridBoolColumn
	{
		public DataGridCheckBoxColumn()
		{
			FieldInfo editingRow = typeof(DataGridBoolColumn).GetField("editing_row", BindingFlags.NonPublic | BindingFlags.Instance);
			if (editingRow != null) editingRow.SetValue(this, -1);
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			return rowNum >= dataSource.Count || base.Commit(dataSource, rowNum);
		}

		protected override void Abort(int rowNum)
		{
			DataGrid grid = DataGridTableStyle.DataGrid;
			if (rowNum < grid.BindingContext[grid.DataSource, grid.DataMember].Count)
				base.Abort(rowNum);
		}
	}
}
