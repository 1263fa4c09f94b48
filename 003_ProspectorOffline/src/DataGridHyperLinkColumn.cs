using System;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// A read-only DataGrid column whose cells hold URLs; a click opens the URL of the clicked
	/// row in the program's web browser window.
	/// </summary>
	public class DataGridHyperLinkColumn : DataGridLinkButtonColumn
	{
		public DataGridHyperLinkColumn() : base()
		{
		}

		public override void LinkButtonClicked(int rowNum)
		{
			if (rowNum < 0 || m_source == null || rowNum >= m_source.Count)
				return;
			object value = GetColumnValueAtRow(m_source, rowNum);
			if (value == null || value == DBNull.Value)
				return;
			string url = GlobalFunctions.CheckURL(value.ToString().Trim());
			if (url == "")
				return;
			JaltelinWebBrowser browser = new JaltelinWebBrowser(url);
			browser.Show();
		}
	}
}
