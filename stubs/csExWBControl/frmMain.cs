// Stand-in for csExWBControl.frmMain, the embedded web-browser control of the main window and of
// the add-ins (created by the main window's designer code and by GetBrowserControl). No renderer is
// rebuilt here: the control shows the address it was sent to and, for a local file such as the
// search help page, the file's text.

using System;
using System.IO;
using System.Windows.Forms;

namespace csExWBControl
{
	public class frmMain : UserControl
	{
		private Label m_addressLabel;
		private TextBox m_pageTextBox;

		public frmMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the address. A local file (a path or a file: URI, with Windows or Unix
		/// separators) is read and its text shown; any other address is only named.
		/// </summary>
		public void Navigate(string address)
		{
			m_addressLabel.Text = address;

			string path = LocalPath(address);
			if (path == null)
			{
				m_pageTextBox.Text = "This page is not shown here: " + address;
				return;
			}
			try
			{
				m_pageTextBox.Text = File.ReadAllText(path);
			}
			catch (IOException ex)
			{
				m_pageTextBox.Text = ex.Message;
			}
			catch (UnauthorizedAccessException ex)
			{
				m_pageTextBox.Text = ex.Message;
			}
		}

		/// <summary>
		/// The existing local file that an address names, or null when it names none.
		/// </summary>
		private static string LocalPath(string address)
		{
			if (String.IsNullOrEmpty(address))
			{
				return null;
			}
			Uri uri;
			if (Uri.TryCreate(address, UriKind.Absolute, out uri) && uri.IsFile)
			{
				address = uri.LocalPath;
			}
			else if (address.IndexOf("://", StringComparison.Ordinal) >= 0)
			{
				return null;
			}
			if (File.Exists(address))
			{
				return address;
			}
			string unixPath = address.Replace('\\', Path.DirectorySeparatorChar);
			return File.Exists(unixPath) ? unixPath : null;
		}

		private void InitializeComponent()
		{
			this.m_addressLabel = new Label();
			this.m_pageTextBox = new TextBox();
			this.SuspendLayout();
			//
			// m_addressLabel
			//
			this.m_addressLabel.AutoEllipsis = true;
			this.m_addressLabel.Dock = DockStyle.Top;
			this.m_addressLabel.Name = "m_addressLabel";
			this.m_addressLabel.Size = new System.Drawing.Size(400, 20);
			this.m_addressLabel.TabIndex = 0;
			//
			// m_pageTextBox
			//
			this.m_pageTextBox.Dock = DockStyle.Fill;
			this.m_pageTextBox.Multiline = true;
			this.m_pageTextBox.Name = "m_pageTextBox";
			this.m_pageTextBox.ReadOnly = true;
			this.m_pageTextBox.ScrollBars = ScrollBars.Both;
			this.m_pageTextBox.TabIndex = 1;
			//
			// frmMain
			//
			this.Controls.Add(this.m_pageTextBox);
			this.Controls.Add(this.m_addressLabel);
			this.Name = "frmMain";
			this.Size = new System.Drawing.Size(400, 300);
			this.ResumeLayout(false);
		}
	}
}
