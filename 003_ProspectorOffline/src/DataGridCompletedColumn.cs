using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// The Completed check box column of the task lists. Under Mono a check box column takes row 0
	/// as being edited before any edit, so a click into an empty task list, or leaving it, committed
	/// or aborted a row the list does not have; this column commits or aborts only a row that its
	/// list has.
	/// </summary>
	public class DataGridCompletedColumn : DataGridBoolColumn
	{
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
