using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// A plain window that shows one web address in the browser control.
	/// </summary>
	public class JaltelinWebBrowser : System.Windows.Forms.Form
	{
		private csExWBControl.frmMain m_browser;
		private string m_Url;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public JaltelinWebBrowser(string url)
		{
			InitializeComponent();

			m_Url = url;
			this.Text = url;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_browser = new csExWBControl.frmMain();
			this.SuspendLayout();
			// 
			// m_browser
			// 
			this.m_browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_browser.Name = "m_browser";
			this.m_browser.TabIndex = 0;
			// 
			// JaltelinWebBrowser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.m_browser);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "JaltelinWebBrowser";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Web Browser";
			this.Load += new System.EventHandler(this.JaltelinWebBrowser_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void JaltelinWebBrowser_Load(object sender, System.EventArgs e)
		{
			if (m_Url != null && m_Url != "")
			{
				m_browser.Navigate(m_Url);
			}
		}
	}
}
