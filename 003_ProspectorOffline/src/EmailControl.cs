using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The "Email/Chat" view of the main window. The Emails tab lists the archived e-mails (the
	/// Attachments rows marked Email); a row opens the page of what it belongs to. When the e-mail
	/// client add-in is installed (Prospector.LoadEmailClient) its control is shown on the
	/// "Email/Chat" tab, and each web-mail account of the web-mail sync settings gets a tab with a
	/// browser on its web-mail address.
	/// </summary>
	public class EmailControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set when e-mails have been archived since the list was read (from any thread, e.g. the
		/// Outlook sync or the add-in). The main window checks it when idle and then calls
		/// AfterSendReceive on its own thread.
		/// </summary>
		public bool m_SendReceiveComplete = false;
		/// <summary>
		/// Taken from the main window on each ShowControl, because the holder is a value type.
		/// </summary>
		public dataSetHolderType m_dataSetHolder;
		private DataTable m_emailsTable;
		private DataTable m_watchedTable;
		private bool m_webMailTabsLoaded = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageEmails;
		private System.Windows.Forms.DataGridView dataGridViewEmails;
		private System.Windows.Forms.TabPage tabPageClient;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.Button buttonRefresh;

		public EmailControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reads the archived e-mails, shows the e-mail client add-in if there is one, and builds
		/// the web-mail tabs the first time.
		/// </summary>
		public void ShowControl()
		{
			GetDataSetHolder();

			labelTitle.Text = Translation.Translate("Email/Chat", m_dataSetHolder);
			tabPageEmails.Text = Translation.Translate("Emails", m_dataSetHolder);
			tabPageClient.Text = Translation.Translate("Email/Chat", m_dataSetHolder);
			buttonOpen.Text = Translation.Translate("Open", m_dataSetHolder);
			buttonRefresh.Text = Translation.Translate("Refresh", m_dataSetHolder);

			ShowEmailClient();
			WatchAttachments();
			LoadEmails();
			// The web-mail browsers are built once, so moving between views keeps their pages.
			if (!m_webMailTabsLoaded)
				RefreshWebMailTabs();
		}

		/// <summary>
		/// Called by the main window when m_SendReceiveComplete is set: clears the flag and
		/// reloads the list, so newly archived e-mails show.
		/// </summary>
		public void AfterSendReceive()
		{
			m_SendReceiveComplete = false;
			LoadEmails();
		}

		/// <summary>
		/// One tab per web-mail account of the web-mail sync settings, with a browser on the
		/// account's web-mail address. Called after the wizards that change the accounts.
		/// </summary>
		public void RefreshWebMailTabs()
		{
			GetDataSetHolder();
			RemoveWebMailTabs();
			m_webMailTabsLoaded = true;

			if (m_dataSetHolder.webSyncSettingsDataSet == null)
				return;
			DataTable settings = m_dataSetHolder.webSyncSettingsDataSet.Tables["WebSyncSettings"];
			if (settings == null)
				return;

			foreach (DataRow dr in settings.Rows)
			{
				if (dr.RowState == DataRowState.Deleted || dr.IsNull("UserName") || ((string)dr["UserName"]).Trim() == "")
					continue;

				csExWBControl.frmMain browser = new csExWBControl.frmMain();
				browser.Dock = DockStyle.Fill;
				string url = dr.IsNull("WebMailURL") ? "" : ((string)dr["WebMailURL"]).Trim();
				if (url != "")
					browser.Navigate(url);

				TabPage page = new TabPage(((string)dr["UserName"]).Trim());
				page.Name = "tabPageWebMail" + tabControl1.TabPages.Count.ToString();
				page.Controls.Add(browser);
				tabControl1.TabPages.Add(page);
			}
		}

		private void RemoveWebMailTabs()
		{
			for (int i = tabControl1.TabPages.Count - 1; i >= 0; i--)
			{
				TabPage page = tabControl1.TabPages[i];
				if (page != tabPageEmails && page != tabPageClient)
				{
					tabControl1.TabPages.RemoveAt(i);
					page.Dispose();
				}
			}
		}

		/// <summary>
		/// Stops watching the Attachments table that the Outlook sync writes archived e-mails to.
		/// </summary>
		public void CloseOutlookObjects()
		{
			if (m_watchedTable != null)
			{
				m_watchedTable.RowChanged -= new DataRowChangeEventHandler(Attachments_RowChanged);
				m_watchedTable = null;
			}
			m_SendReceiveComplete = false;
		}

		/// <summary>
		/// Disposes the web-mail browsers and the e-mail client add-in's control (with the browser
		/// it may hold), as the main window closes.
		/// </summary>
		public void ReleaseBrowser()
		{
			RemoveWebMailTabs();
			m_webMailTabsLoaded = false;
			while (tabPageClient.Controls.Count > 0)
			{
				Control c = tabPageClient.Controls[0];
				tabPageClient.Controls.Remove(c);
				c.Dispose();
			}
			if (Prospector.m_ocEmailClient != null && Prospector.m_ocEmailClient.IsDisposed)
				Prospector.m_ocEmailClient = null;
		}

		/// <summary>
		/// The add-in's control fills the "Email/Chat" tab; without the add-in the tab is not shown.
		/// </summary>
		private void ShowEmailClient()
		{
			UserControl client = Prospector.m_ocEmailClient;
			if (client == null || client.IsDisposed)
			{
				if (tabControl1.TabPages.Contains(tabPageClient))
					tabControl1.TabPages.Remove(tabPageClient);
				return;
			}
			if (client.Parent != tabPageClient)
			{
				client.Dock = DockStyle.Fill;
				tabPageClient.Controls.Add(client);
			}
			if (!tabControl1.TabPages.Contains(tabPageClient))
				tabControl1.TabPages.Insert(1, tabPageClient);
		}

		private void GetDataSetHolder()
		{
			Prospector p = this.FindForm() as Prospector;
			if (p != null)
				m_dataSetHolder = p.m_dataSetHolder;
		}

		private DataTable GetTable(string name)
		{
			if (m_dataSetHolder.dataSetProspector == null)
				return null;
			return m_dataSetHolder.dataSetProspector.Tables[name];
		}

		private void WatchAttachments()
		{
			DataTable attachments = GetTable("Attachments");
			if (attachments == m_watchedTable)
				return;
			CloseOutlookObjects();
			if (attachments != null)
			{
				attachments.RowChanged += new DataRowChangeEventHandler(Attachments_RowChanged);
				m_watchedTable = attachments;
			}
		}

		private void Attachments_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add && e.Row.Table.Columns.Contains("Email") && !e.Row.IsNull("Email") && (bool)e.Row["Email"])
				m_SendReceiveComplete = true;
		}

		/// <summary>
		/// The archived e-mails of the user's licence, newest first.
		/// </summary>
		private void LoadEmails()
		{
			m_emailsTable = new DataTable("Emails");
			m_emailsTable.Columns.Add("ID", typeof(long));
			m_emailsTable.Columns.Add("Date", typeof(DateTime));
			m_emailsTable.Columns.Add("Subject", typeof(string));
			m_emailsTable.Columns.Add("Sender", typeof(string));
			m_emailsTable.Columns.Add("Recipient", typeof(string));
			m_emailsTable.Columns.Add("Regarding", typeof(string));

			DataTable attachments = GetTable("Attachments");
			if (attachments != null)
			{
				foreach (DataRow dr in attachments.Rows)
				{
					if (dr.RowState == DataRowState.Deleted || dr.IsNull("Email") || !(bool)dr["Email"])
						continue;
					if (m_dataSetHolder.settings != null && !dr.IsNull("Licenses ID") && (long)dr["Licenses ID"] != m_dataSetHolder.settings.LicenseID)
						continue;

					DataRow nr = m_emailsTable.NewRow();
					nr["ID"] = dr["ID"];
					nr["Date"] = dr["FileDate"];
					nr["Subject"] = dr.IsNull("Subject") ? "" : (string)dr["Subject"];
					nr["Sender"] = dr.IsNull("Sender") ? "" : (string)dr["Sender"];
					nr["Recipient"] = dr.IsNull("Recipient") ? "" : (string)dr["Recipient"];
					nr["Regarding"] = CalTasks.GetRegarding(dr, m_dataSetHolder);
					m_emailsTable.Rows.Add(nr);
				}
			}
			m_emailsTable.AcceptChanges();
			dataGridViewEmails.DataSource = new DataView(m_emailsTable, "", "Date DESC", DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// Opens the page of what the selected e-mail belongs to, then reloads the lists.
		/// </summary>
		internal void OpenEmail()
		{
			if (dataGridViewEmails.CurrentRow == null)
				return;
			DataRowView drv = dataGridViewEmails.CurrentRow.DataBoundItem as DataRowView;
			DataTable attachments = GetTable("Attachments");
			if (drv == null || attachments == null)
				return;
			DataRow email = attachments.Rows.Find((long)drv["ID"]);
			if (email == null)
				return;

			if (!CalTasks.OpenOwner(email, m_dataSetHolder, 0, 0))
				Translation.Alert("This e-mail is not linked to an account, contact, opportunity or case.", m_dataSetHolder);
			LoadEmails();
		}

		private void dataGridViewEmails_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
				OpenEmail();
		}

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			tabControl1.SelectedTab = tabPageEmails;
			OpenEmail();
		}

		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			ShowControl();
		}

		private void dataGridViewEmails_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			foreach (DataGridViewColumn column in dataGridViewEmails.Columns)
				column.HeaderText = Translation.Translate(column.DataPropertyName, m_dataSetHolder);
			if (dataGridViewEmails.Columns.Contains("ID"))
				dataGridViewEmails.Columns["ID"].Visible = false;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CloseOutlookObjects();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageEmails = new System.Windows.Forms.TabPage();
			this.dataGridViewEmails = new System.Windows.Forms.DataGridView();
			this.tabPageClient = new System.Windows.Forms.TabPage();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.buttonRefresh = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewEmails)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPageEmails.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(600, 28);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Email/Chat";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageEmails);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(600, 340);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPageEmails
			// 
			this.tabPageEmails.Controls.Add(this.dataGridViewEmails);
			this.tabPageEmails.Name = "tabPageEmails";
			this.tabPageEmails.TabIndex = 0;
			this.tabPageEmails.Text = "Emails";
			// 
			// dataGridViewEmails
			// 
			this.dataGridViewEmails.AllowUserToAddRows = false;
			this.dataGridViewEmails.AllowUserToDeleteRows = false;
			this.dataGridViewEmails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewEmails.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewEmails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewEmails.MultiSelect = false;
			this.dataGridViewEmails.Name = "dataGridViewEmails";
			this.dataGridViewEmails.ReadOnly = true;
			this.dataGridViewEmails.RowHeadersVisible = false;
			this.dataGridViewEmails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewEmails.TabIndex = 0;
			this.dataGridViewEmails.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEmails_CellDoubleClick);
			this.dataGridViewEmails.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewEmails_DataBindingComplete);
			// 
			// tabPageClient
			// 
			this.tabPageClient.Name = "tabPageClient";
			this.tabPageClient.TabIndex = 1;
			this.tabPageClient.Text = "Email/Chat";
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.buttonOpen);
			this.flowLayoutPanel1.Controls.Add(this.buttonRefresh);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(600, 32);
			this.flowLayoutPanel1.TabIndex = 2;
			// 
			// buttonOpen
			// 
			this.buttonOpen.AutoSize = true;
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.TabIndex = 0;
			this.buttonOpen.Text = "Open";
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.AutoSize = true;
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.TabIndex = 1;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// EmailControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.labelTitle);
			this.Name = "EmailControl";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewEmails)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPageEmails.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
