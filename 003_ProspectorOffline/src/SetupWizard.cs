/*
 * Shows one modal wizard whose page is picked by the wizard type given to the constructor. The
 * Load handler sets the texts and shows the matching panel, and the Run button hands off to that
 * page's action. The Network page copies the profile row into text boxes and lists the user's
 * contacts that have an e-mail address in a grid; Save writes back only the values that changed.
 * The WebMail page loads sync options by reflection, runs the credentials dialog, and stores a
 * settings row and the contacts it returned. The Outlook page runs the Outlook component's contact
 * update over every contact folder and restores the flags afterwards, while the Excel page maps
 * sheet headings to People, account and Locations columns and adds one contact per usable row.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The setup and import wizard, one page for each kind:
	/// - Network: the user's network profile (the QualaDor row) and, for each of the user's
	///   contacts with an e-mail address, what the user shares with it on the network (its
	///   "QualaDor Status"; the network sync sends the contacts that share something);
	/// - WebMail: registers a web-mail account (WebmailCredentials) and imports its contacts;
	/// - OutlookExpress: not available on this machine;
	/// - Outlook: imports the contacts of Outlook through the Outlook component, adding new ones
	///   and leaving the existing ones as they are;
	/// - Excel: imports contacts from the first sheet of a spreadsheet.
	/// </summary>
	public class SetupWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Picks the page. The constructor sets it, and the Load and Run handlers read it.
		/// OutlookExpress has no case in button_Run_Click, and its Run button is hidden.
		/// </summary>
		public enum SetupWizardType
		{
			WebMail,
			Network,
			OutlookExpress,
			Outlook,
			Excel
		}

		/// <summary>
		/// The shared data set holder. Every page reads and writes its tables and settings directly
		/// rather than through copies made here, except for the pre-sync copies in ImportOutlook.
		/// </summary>
		private dataSetHolderType m_dataSetHolder;
		private SetupWizardType m_wizardType;

		/// <summary>
		/// Profile columns shown on the Network page, with the text box of each.
		/// </summary>
		private string[] m_profileColumns = new string[] { "First Name", "Last Name", "Company", "Title", "Email", "Business Telephone" };
		/// <summary>
		/// Runs parallel to m_profileColumns: text box i shows column i, so the two arrays must
		/// keep the same length and order.
		/// </summary>
		private TextBox[] m_profileTextBoxes;

		private System.Windows.Forms.Label label_Title;
		private System.Windows.Forms.Label label_Info;
		private System.Windows.Forms.Panel panel_Network;
		private System.Windows.Forms.Label label_FirstName;
		private System.Windows.Forms.TextBox textBox_FirstName;
		private System.Windows.Forms.Label label_LastName;
		private System.Windows.Forms.TextBox textBox_LastName;
		private System.Windows.Forms.Label label_Company;
		private System.Windows.Forms.TextBox textBox_Company;
		private System.Windows.Forms.Label label_JobTitle;
		private System.Windows.Forms.TextBox textBox_JobTitle;
		private System.Windows.Forms.Label label_Email;
		private System.Windows.Forms.TextBox textBox_Email;
		private System.Windows.Forms.Label label_Phone;
		private System.Windows.Forms.TextBox textBox_Phone;
		private System.Windows.Forms.DataGridView dataGridView_Contacts;
		private System.Windows.Forms.DataGridViewTextBoxColumn ContactNameCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn ContactEmailCol;
		private System.Windows.Forms.DataGridViewComboBoxColumn ShareCol;
		private System.Windows.Forms.Panel panel_File;
		private System.Windows.Forms.Label label_File;
		private System.Windows.Forms.TextBox textBox_File;
		private System.Windows.Forms.Button button_Browse;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button_Run;
		private System.Windows.Forms.Button button_Close;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetupWizard(dataSetHolderType dataSetHolder, SetupWizardType wizardType)
		{
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_wizardType = wizardType;
			// This must come after InitializeComponent, because the text box fields are null until
			// it runs. The order here matches m_profileColumns.
			m_profileTextBoxes = new TextBox[] { textBox_FirstName, textBox_LastName, textBox_Company, textBox_JobTitle, textBox_Email, textBox_Phone };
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
			this.label_Title = new System.Windows.Forms.Label();
			this.label_Info = new System.Windows.Forms.Label();
			this.panel_Network = new System.Windows.Forms.Panel();
			this.label_FirstName = new System.Windows.Forms.Label();
			this.textBox_FirstName = new System.Windows.Forms.TextBox();
			this.label_LastName = new System.Windows.Forms.Label();
			this.textBox_LastName = new System.Windows.Forms.TextBox();
			this.label_Company = new System.Windows.Forms.Label();
			this.textBox_Company = new System.Windows.Forms.TextBox();
			this.label_JobTitle = new System.Windows.Forms.Label();
			this.textBox_JobTitle = new System.Windows.Forms.TextBox();
			this.label_Email = new System.Windows.Forms.Label();
			this.textBox_Email = new System.Windows.Forms.TextBox();
			this.label_Phone = new System.Windows.Forms.Label();
			this.textBox_Phone = new System.Windows.Forms.TextBox();
			this.dataGridView_Contacts = new System.Windows.Forms.DataGridView();
			this.ContactNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ContactEmailCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ShareCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.panel_File = new System.Windows.Forms.Panel();
			this.label_File = new System.Windows.Forms.Label();
			this.textBox_File = new System.Windows.Forms.TextBox();
			this.button_Browse = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.button_Run = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.panel_Network.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Contacts)).BeginInit();
			this.panel_File.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Title
			// 
			this.label_Title.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label_Title.Location = new System.Drawing.Point(12, 9);
			this.label_Title.Name = "label_Title";
			this.label_Title.Size = new System.Drawing.Size(560, 24);
			this.label_Title.TabIndex = 0;
			// 
			// label_Info
			// 
			this.label_Info.Location = new System.Drawing.Point(12, 38);
			this.label_Info.Name = "label_Info";
			this.label_Info.Size = new System.Drawing.Size(560, 44);
			this.label_Info.TabIndex = 1;
			// 
			// panel_Network
			// 
			this.panel_Network.Controls.Add(this.label_FirstName);
			this.panel_Network.Controls.Add(this.textBox_FirstName);
			this.panel_Network.Controls.Add(this.label_LastName);
			this.panel_Network.Controls.Add(this.textBox_LastName);
			this.panel_Network.Controls.Add(this.label_Company);
			this.panel_Network.Controls.Add(this.textBox_Company);
			this.panel_Network.Controls.Add(this.label_JobTitle);
			this.panel_Network.Controls.Add(this.textBox_JobTitle);
			this.panel_Network.Controls.Add(this.label_Email);
			this.panel_Network.Controls.Add(this.textBox_Email);
			this.panel_Network.Controls.Add(this.label_Phone);
			this.panel_Network.Controls.Add(this.textBox_Phone);
			this.panel_Network.Controls.Add(this.dataGridView_Contacts);
			this.panel_Network.Location = new System.Drawing.Point(12, 86);
			this.panel_Network.Name = "panel_Network";
			this.panel_Network.Size = new System.Drawing.Size(560, 330);
			this.panel_Network.TabIndex = 2;
			this.panel_Network.Visible = false;
			// 
			// label_FirstName
			// 
			this.label_FirstName.Location = new System.Drawing.Point(0, 4);
			this.label_FirstName.Name = "label_FirstName";
			this.label_FirstName.Size = new System.Drawing.Size(90, 20);
			this.label_FirstName.Text = "First Name";
			// 
			// textBox_FirstName
			// 
			this.textBox_FirstName.Location = new System.Drawing.Point(94, 2);
			this.textBox_FirstName.Name = "textBox_FirstName";
			this.textBox_FirstName.Size = new System.Drawing.Size(180, 20);
			this.textBox_FirstName.TabIndex = 0;
			// 
			// label_LastName
			// 
			this.label_LastName.Location = new System.Drawing.Point(284, 4);
			this.label_LastName.Name = "label_LastName";
			this.label_LastName.Size = new System.Drawing.Size(90, 20);
			this.label_LastName.Text = "Last Name";
			// 
			// textBox_LastName
			// 
			this.textBox_LastName.Location = new System.Drawing.Point(378, 2);
			this.textBox_LastName.Name = "textBox_LastName";
			this.textBox_LastName.Size = new System.Drawing.Size(180, 20);
			this.textBox_LastName.TabIndex = 1;
			// 
			// label_Company
			// 
			this.label_Company.Location = new System.Drawing.Point(0, 30);
			this.label_Company.Name = "label_Company";
			this.label_Company.Size = new System.Drawing.Size(90, 20);
			this.label_Company.Text = "Account";
			// 
			// textBox_Company
			// 
			this.textBox_Company.Location = new System.Drawing.Point(94, 28);
			this.textBox_Company.Name = "textBox_Company";
			this.textBox_Company.Size = new System.Drawing.Size(180, 20);
			this.textBox_Company.TabIndex = 2;
			// 
			// label_JobTitle
			// 
			this.label_JobTitle.Location = new System.Drawing.Point(284, 30);
			this.label_JobTitle.Name = "label_JobTitle";
			this.label_JobTitle.Size = new System.Drawing.Size(90, 20);
			this.label_JobTitle.Text = "Title";
			// 
			// textBox_JobTitle
			// 
			this.textBox_JobTitle.Location = new System.Drawing.Point(378, 28);
			this.textBox_JobTitle.Name = "textBox_JobTitle";
			this.textBox_JobTitle.Size = new System.Drawing.Size(180, 20);
			this.textBox_JobTitle.TabIndex = 3;
			// 
			// label_Email
			// 
			this.label_Email.Location = new System.Drawing.Point(0, 56);
			this.label_Email.Name = "label_Email";
			this.label_Email.Size = new System.Drawing.Size(90, 20);
			this.label_Email.Text = "Email";
			// 
			// textBox_Email
			// 
			this.textBox_Email.Location = new System.Drawing.Point(94, 54);
			this.textBox_Email.Name = "textBox_Email";
			this.textBox_Email.Size = new System.Drawing.Size(180, 20);
			this.textBox_Email.TabIndex = 4;
			// 
			// label_Phone
			// 
			this.label_Phone.Location = new System.Drawing.Point(284, 56);
			this.label_Phone.Name = "label_Phone";
			this.label_Phone.Size = new System.Drawing.Size(90, 20);
			this.label_Phone.Text = "Business Telephone";
			// 
			// textBox_Phone
			// 
			this.textBox_Phone.Location = new System.Drawing.Point(378, 54);
			this.textBox_Phone.Name = "textBox_Phone";
			this.textBox_Phone.Size = new System.Drawing.Size(180, 20);
			this.textBox_Phone.TabIndex = 5;
			// 
			// dataGridView_Contacts
			// 
			this.dataGridView_Contacts.AllowUserToAddRows = false;
			this.dataGridView_Contacts.AllowUserToDeleteRows = false;
			this.dataGridView_Contacts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView_Contacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.ContactNameCol,
				this.ContactEmailCol,
				this.ShareCol});
			this.dataGridView_Contacts.Location = new System.Drawing.Point(0, 84);
			this.dataGridView_Contacts.Name = "dataGridView_Contacts";
			this.dataGridView_Contacts.RowHeadersVisible = false;
			this.dataGridView_Contacts.Size = new System.Drawing.Size(558, 244);
			this.dataGridView_Contacts.TabIndex = 6;
			// 
			// ContactNameCol
			// 
			this.ContactNameCol.HeaderText = "Name";
			this.ContactNameCol.Name = "ContactNameCol";
			this.ContactNameCol.ReadOnly = true;
			// 
			// ContactEmailCol
			// 
			this.ContactEmailCol.HeaderText = "Email";
			this.ContactEmailCol.Name = "ContactEmailCol";
			this.ContactEmailCol.ReadOnly = true;
			// 
			// ShareCol
			// 
			this.ShareCol.HeaderText = "Share";
			this.ShareCol.Items.AddRange(new object[] {
				"None",
				"Business",
				"Full"});
			this.ShareCol.Name = "ShareCol";
			// 
			// panel_File
			// 
			this.panel_File.Controls.Add(this.label_File);
			this.panel_File.Controls.Add(this.textBox_File);
			this.panel_File.Controls.Add(this.button_Browse);
			this.panel_File.Location = new System.Drawing.Point(12, 86);
			this.panel_File.Name = "panel_File";
			this.panel_File.Size = new System.Drawing.Size(560, 30);
			this.panel_File.TabIndex = 3;
			this.panel_File.Visible = false;
			// 
			// label_File
			// 
			this.label_File.Location = new System.Drawing.Point(0, 6);
			this.label_File.Name = "label_File";
			this.label_File.Size = new System.Drawing.Size(90, 20);
			this.label_File.Text = "File";
			// 
			// textBox_File
			// 
			this.textBox_File.Location = new System.Drawing.Point(94, 4);
			this.textBox_File.Name = "textBox_File";
			this.textBox_File.Size = new System.Drawing.Size(370, 20);
			this.textBox_File.TabIndex = 0;
			// 
			// button_Browse
			// 
			this.button_Browse.Location = new System.Drawing.Point(474, 2);
			this.button_Browse.Name = "button_Browse";
			this.button_Browse.Size = new System.Drawing.Size(84, 23);
			this.button_Browse.TabIndex = 1;
			this.button_Browse.Text = "Browse...";
			this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx|All files (*.*)|*.*";
			// 
			// button_Run
			// 
			this.button_Run.Location = new System.Drawing.Point(416, 426);
			this.button_Run.Name = "button_Run";
			this.button_Run.Size = new System.Drawing.Size(75, 23);
			this.button_Run.TabIndex = 4;
			this.button_Run.Text = "Import";
			this.button_Run.Click += new System.EventHandler(this.button_Run_Click);
			// 
			// button_Close
			// 
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point(497, 426);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 5;
			this.button_Close.Text = "Close";
			// 
			// SetupWizard
			// 
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(584, 461);
			this.Controls.Add(this.label_Title);
			this.Controls.Add(this.label_Info);
			this.Controls.Add(this.panel_Network);
			this.Controls.Add(this.panel_File);
			this.Controls.Add(this.button_Run);
			this.Controls.Add(this.button_Close);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setup Wizard";
			this.Load += new System.EventHandler(this.SetupWizard_Load);
			this.panel_Network.ResumeLayout(false);
			this.panel_Network.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Contacts)).EndInit();
			this.panel_File.ResumeLayout(false);
			this.panel_File.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets the title, info text, Run caption and visible panel for the chosen type.
		/// Translation runs last, once every text, including the window caption copied from the
		/// title, has been set.
		/// </summary>
		private void SetupWizard_Load(object sender, System.EventArgs e)
		{
			switch (m_wizardType)
			{
				case SetupWizardType.Network:
					label_Title.Text = "Network";
					label_Info.Text = "Your profile on the network, and what you share with each of your contacts. Contacts you share with are invited to connect at the next sync.";
					button_Run.Text = "Save";
					panel_Network.Visible = true;
					// Fills the profile boxes and the contact grid each time the Network page
					// opens, so the page always starts from the current data.
					InitNetworkPage();
					break;
				case SetupWizardType.WebMail:
					label_Title.Text = "WebMail";
					label_Info.Text = "Register a web-mail account and import its contacts. Registered accounts can be synced from the login dialog.";
					button_Run.Text = "Register";
					break;
				case SetupWizardType.OutlookExpress:
					label_Title.Text = "Outlook Express/Windows Mail";
					label_Info.Text = "Importing from Outlook Express or Windows Mail is not available on this computer.";
					// The Run button is hidden because button_Run_Click has no action for this
					// type.
					button_Run.Visible = false;
					break;
				case SetupWizardType.Outlook:
					label_Title.Text = "Outlook";
					label_Info.Text = "Import the contacts of Outlook. New contacts are added; contacts already here are left as they are.";
					break;
				case SetupWizardType.Excel:
					label_Title.Text = "Excel";
					label_Info.Text = "Import contacts from the first sheet of a spreadsheet. Row one names the columns, for example First Name, Last Name, Company, E-mail Address, Business Phone.";
					panel_File.Visible = true;
					break;
			}
			this.Text = label_Title.Text;
			Translation.TranslateForm(this, m_dataSetHolder);
		}

		/// <summary>
		/// Only the Network page closes the dialog with OK. The import pages stay open, so the user
		/// can run again or close. The finally block restores the cursor even when an action
		/// throws, but the exception itself still propagates.
		/// </summary>
		private void button_Run_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				switch (m_wizardType)
				{
					case SetupWizardType.Network:
						SaveNetworkPage();
						this.DialogResult = System.Windows.Forms.DialogResult.OK;
						this.Close();
						break;
					case SetupWizardType.WebMail:
						RegisterWebMail();
						break;
					case SetupWizardType.Outlook:
						ImportOutlook();
						break;
					case SetupWizardType.Excel:
						ImportExcel();
						break;
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#region Network

		/// <summary>
		/// A null profile row or a null column shows as an empty box. The grid is rebuilt from the
		/// Customer Contacts rows that belong to the current user, have an existing People row, and
		/// carry at least one non-blank e-mail address.
		/// </summary>
		private void InitNetworkPage()
		{
			QualaDorDS.QualaDorRow profile = m_dataSetHolder.qualaDor;
			for (int i = 0; i < m_profileColumns.Length; i++)
			{
				m_profileTextBoxes[i].Text = (profile == null || profile.IsNull(m_profileColumns[i])) ? "" : profile[m_profileColumns[i]].ToString();
			}

			dataGridView_Contacts.Rows.Clear();
			DataTable people = m_dataSetHolder.dataSetProspector.Tables["People"];
			foreach (DataRow drContact in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				// The deleted-row test must come before the cast, because reading the current
				// values of a deleted DataRow throws. Rows of other users are left out of the grid
				// entirely.
				if (drContact.RowState == DataRowState.Deleted || (long)drContact["Users ID"] != m_dataSetHolder.settings.UserID)
					continue;
				// Rows.Find needs a primary key on People. A contact whose person is missing is
				// skipped.
				DataRow drPeople = people.Rows.Find((long)drContact["People ID"]);
				if (drPeople == null)
					continue;
				// Joins the non-blank trimmed Email, Email2 and Email3 values with "; ". For
				// example, "a@x", blank and " b@y" become "a@x; b@y". A contact with none of them
				// is not listed, so its share choice cannot be set here.
				string emails = "";
				foreach (string column in new string[] { "Email", "Email2", "Email3" })
				{
					string email = drPeople.IsNull(column) ? "" : ((string)drPeople[column]).Trim();
					if (email != "")
						emails += (emails == "" ? "" : "; ") + email;
				}
				if (emails == "")
					continue;

				int rowIndex = dataGridView_Contacts.Rows.Add();
				DataGridViewRow row = dataGridView_Contacts.Rows[rowIndex];
				// The Tag keeps the contact row itself, so SaveNetworkPage can write back without
				// searching again.
				row.Tag = drContact;
				// The first and last names are joined with a space and then trimmed, so a missing
				// part leaves no stray space, and two missing parts give "".
				row.Cells["ContactNameCol"].Value = ((drPeople.IsNull("First Name") ? "" : (string)drPeople["First Name"]) + " "
					+ (drPeople.IsNull("Last Name") ? "" : (string)drPeople["Last Name"])).Trim();
				row.Cells["ContactEmailCol"].Value = emails;
				// A null status shows as None. Any stored value other than Full or Business also
				// shows as None, through ShareText.
				row.Cells["ShareCol"].Value = ShareText(drContact.IsNull("QualaDor Status") ? (int)Prospector.QualaDorUpdateType.None : (int)drContact["QualaDor Status"]);
			}
		}

		/// <summary>
		/// Inverse of ShareValue for the three combo items. Any other number maps to "None".
		/// </summary>
		private static string ShareText(int updateType)
		{
			if (updateType == (int)Prospector.QualaDorUpdateType.Full)
				return "Full";
			if (updateType == (int)Prospector.QualaDorUpdateType.Business)
				return "Business";
			return "None";
		}

		/// <summary>
		/// A null cell value or any unknown text maps to None.
		/// </summary>
		private static int ShareValue(string shareText)
		{
			if (shareText == "Full")
				return (int)Prospector.QualaDorUpdateType.Full;
			if (shareText == "Business")
				return (int)Prospector.QualaDorUpdateType.Business;
			return (int)Prospector.QualaDorUpdateType.None;
		}

		/// <summary>
		/// Writes the profile fields into the QualaDor row and the share choice into each listed
		/// contact; a contact answered here (even with None) is not asked about again.
		/// </summary>
		private void SaveNetworkPage()
		{
			// Commits a combo cell that is still in edit mode. Without this, the user's last
			// choice might not yet be in the cell's Value.
			dataGridView_Contacts.EndEdit();
			QualaDorDS.QualaDorRow profile = m_dataSetHolder.qualaDor;
			// With no profile row, profile edits are dropped, but contact choices are still saved.
			if (profile != null)
			{
				for (int i = 0; i < m_profileColumns.Length; i++)
				{
					string value = m_profileTextBoxes[i].Text.Trim();
					string oldValue = profile.IsNull(m_profileColumns[i]) ? "" : profile[m_profileColumns[i]].ToString();
					// A column is written only when the text differs. Unchanged columns therefore
					// do not mark the row as modified, and a null column left empty stays null. A
					// box that is cleared writes "" rather than DBNull.
					if (value != oldValue)
						profile[m_profileColumns[i]] = value;
				}
			}

			foreach (DataGridViewRow row in dataGridView_Contacts.Rows)
			{
				DataRow drContact = row.Tag as DataRow;
				if (drContact == null || drContact.RowState == DataRowState.Deleted)
					continue;
				int share = ShareValue(row.Cells["ShareCol"].Value as string);
				// A null status is always written, even as None, which is what makes the contact
				// count as answered. An equal value is not rewritten, so the row state stays as it
				// was.
				if (drContact.IsNull("QualaDor Status") || (int)drContact["QualaDor Status"] != share)
					drContact["QualaDor Status"] = share;
			}
		}

		#endregion

		#region WebMail

		/// <summary>
		/// Loads the web-mail library and its options, as the login dialog's WebMail tab does,
		/// opens the registration dialog, registers the account (not synced until chosen in the
		/// login dialog) and imports the contacts the account returned.
		/// </summary>
		private void RegisterWebMail()
		{
			StoredSettings.settingsRow settings = m_dataSetHolder.settings;
			Assembly octopusAssembly = null;
			SyncOptionsDataSet syncOptions = new SyncOptionsDataSet();
			try
			{
				// Loads the assembly with the proxy settings, then calls the static GetSyncOptions
				// on WebSyncLib.WebSync by reflection. The result is expected to be an object[]
				// whose first element is the options DataTable.
				octopusAssembly = Prospector.GetOctopusAssembly(settings.ProxyServer, settings.ProxyServerAddressSecure, settings.ProxyServerAddress);
				Type webSync = octopusAssembly == null ? null : octopusAssembly.GetType("WebSyncLib.WebSync");
				object o = webSync == null ? null : webSync.InvokeMember("GetSyncOptions", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
				// Any other result, null included, marks the web-mail services as unavailable.
				if (!(o is object[]))
				{
					octopusAssembly = null;
				}
				else
				{
					foreach (DataRow dr in ((DataTable)((object[])o)[0]).Rows)
					{
						// A row that cannot be imported is skipped, as in the login dialog.
						try
						{
							// Each option row goes into two tables, one looked up by domain and
							// one by web-mail ID.
							syncOptions.SyncOptions_FindByDomain.ImportRow(dr);
							syncOptions.SyncOptions_FindByWebMailID.ImportRow(dr);
						}
						catch (Exception ex)
						{
							ex.ToString();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure while loading also counts as unavailable, and the user sees the
				// alert below.
				ex.ToString();
				octopusAssembly = null;
			}
			if (octopusAssembly == null)
			{
				Translation.Alert("The web-mail services are not available.  Please try again later.", m_dataSetHolder);
				return;
			}

			// The dialog receives the loaded assembly and options. On OK, its public fields carry
			// the account, the category and any contacts that were read.
			WebmailCredentials webmailCredentials = new WebmailCredentials(WebSyncOperation.RegisterWebMail, -1, "", "", octopusAssembly, syncOptions, m_dataSetHolder, null);
			if (webmailCredentials.ShowDialog() != DialogResult.OK)
				return;

			WebSyncSettingsDataSet.WebSyncSettingsDataTable settingsTable = m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings;
			// A row is added only when no account has the same web-mail ID and user name. For an
			// existing account the row is left as is, but the category and contacts below are
			// still processed.
			if (settingsTable.FindByWebMailIDUserName(webmailCredentials.m_WebMailID, webmailCredentials.m_Email) == null)
			{
				WebSyncSettingsDataSet.WebSyncSettingsRow newRow = settingsTable.NewWebSyncSettingsRow();
				newRow.UserName = webmailCredentials.m_Email;
				newRow.Password = webmailCredentials.m_Password;
				newRow.WebMailID = webmailCredentials.m_WebMailID;
				newRow.DefaultCategory = webmailCredentials.m_defaultCategory;
				newRow.SyncCategories = webmailCredentials.m_defaultCategory;
				newRow.Domain = webmailCredentials.m_Domain;
				newRow.Sync = false;
				newRow.AllowModify = false;
				SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow optionsRow = syncOptions.SyncOptions_FindByWebMailID.FindByWebMailID(newRow.WebMailID);
				if (optionsRow != null)
				{
					// For web-mail IDs above 10000, the domain comes from the options row instead
					// of from the dialog.
					if (webmailCredentials.m_WebMailID > 10000)
						newRow.Domain = optionsRow.Domain;
					newRow.Host = optionsRow.Host;
					newRow.WebMailURL = optionsRow.WebMailURL;
					newRow.txtBoxPasswordID = optionsRow.txtBoxPasswordID;
					newRow.txtBoxUserNameID = optionsRow.txtBoxUserNameID;
					newRow.btnLoginID = optionsRow.btnLoginID;
				}
				settingsTable.AddWebSyncSettingsRow(newRow);
				// Commits the web-sync settings data set at once, so the new row is not left as a
				// pending change.
				m_dataSetHolder.webSyncSettingsDataSet.AcceptChanges();
			}
			CategoryManager.AddCategoryToDataSet(webmailCredentials.m_defaultCategory, m_dataSetHolder);

			GlobalFunctions.CreateDefaultFoldersAndSweep(m_dataSetHolder);
			// The message depends on whether contacts came back and whether importing them
			// returned true.
			if (webmailCredentials.m_Contacts != null
				&& WebSyncComponent.ImportWebMailContactsIntoDataSet(webmailCredentials.m_Contacts, m_dataSetHolder, webmailCredentials.m_defaultCategory))
				Translation.Alert("The account was registered and its contacts were imported.", m_dataSetHolder);
			else
				Translation.Alert("The account was registered.", m_dataSetHolder);
		}

		#endregion

		#region Outlook

		/// <summary>
		/// Reads the Outlook contacts as the Outlook sync does, without modifying or deleting
		/// anything that is already here, so only new Outlook contacts (and their folders and
		/// categories) are added.
		/// </summary>
		private void ImportOutlook()
		{
			if (!GlobalFunctions.OutlookExists())
			{
				Translation.Alert("Outlook is not installed on this computer.", m_dataSetHolder);
				return;
			}

			// The reported number is the change in non-deleted Customer Contacts rows. For
			// example, 120 before and 135 after gives "15 contacts were imported".
			int before = CountContacts();
			SyncWindow syncWindow;
			GlobalFunctions.InitProgressWindow(out syncWindow, true, m_dataSetHolder, Translation.Translate("Importing from Outlook...", m_dataSetHolder), Translation.Translate("Please wait...", m_dataSetHolder));
			OutlookComponent ol = null;
			bool failed = false;
			// An Outlook failure turns the Outlook sync settings off (and leaves the component
			// doing nothing); the import reports it and keeps the user's settings.
			StoredSettings.settingsRow settings = m_dataSetHolder.settings;
			// Saves both flags and forces OutlookContacts on for the run. If it reads false
			// afterwards, that is treated as a failure before the saved values are put back.
			bool outlookCalendar = settings.OutlookCalendar;
			bool outlookContacts = settings.OutlookContacts;
			settings.OutlookContacts = true;
			try
			{
				GlobalFunctions.CreateDefaultFoldersAndSweep(m_dataSetHolder);
				dataSetHolderType dataSetHolder = m_dataSetHolder;
				dataSetHolderType dataSetHolderPreSync = m_dataSetHolder;
				// The pre-sync holder gets copies of the prospector and entry-ID data sets, taken
				// before the update runs.
				dataSetHolderPreSync.dataSetProspector = m_dataSetHolder.dataSetProspector.Copy();
				dataSetHolderPreSync.dataSetEntryID = m_dataSetHolder.dataSetEntryID.Copy();

				// The component methods are called in this order: objects, folders, then
				// categories, contact cache and the update from contacts.
				ol = new OutlookComponent(ref dataSetHolder, dataSetHolderPreSync, syncWindow);
				ol.InitOutlookObjects();
				ol.InitFolders(false, null, null);
				// Every contact folder takes part in the import; afterwards each folder gets its
				// own sync choice back.
				Hashtable folderSync = new Hashtable();
				// Every non-deleted contact-type folder is forced to Sync true. Its old value is
				// saved in a Hashtable keyed by the folder row.
				foreach (DataRow drFolder in dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
				{
					if (drFolder.RowState == DataRowState.Deleted || drFolder.IsNull("Type") || (int)drFolder["Type"] != (int)Redemption.rdoItemType.olContactItem)
						continue;
					folderSync[drFolder] = drFolder["Sync"];
					drFolder["Sync"] = true;
				}
				try
				{
					ol.InitCategories(new ArrayList(), null, null);
					ol.InitContactsCache();
					ol.UpdateFromContacts(false, null, null);
				}
				finally
				{
					// Puts each folder's old choice back even when the update throws, and before
					// the outer catch runs. Folders deleted during the update are skipped, and
					// unchanged values are not rewritten.
					foreach (DictionaryEntry entry in folderSync)
					{
						DataRow drFolder = (DataRow)entry.Key;
						if (drFolder.RowState != DataRowState.Deleted && !drFolder["Sync"].Equals(entry.Value))
							drFolder["Sync"] = entry.Value;
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception marks the import as failed. The alert is shown only after the
				// cleanup.
				ex.ToString();
				failed = true;
			}
			finally
			{
				// The Outlook objects are closed, the component is disposed and the progress
				// window is closed whether or not the import failed.
				if (ol != null)
				{
					ol.CloseOutlookObjects();
					ol.Dispose();
				}
				GlobalFunctions.CloseProgressWindow(ref syncWindow);
				failed = failed || !settings.OutlookContacts;
				settings.OutlookCalendar = outlookCalendar;
				settings.OutlookContacts = outlookContacts;
				// Commits the settings row with the user's own flags restored.
				settings.AcceptChanges();
			}

			if (failed)
			{
				Translation.Alert("Cannot Read Oulook Contacts. Outlook sync not complete", m_dataSetHolder);
				return;
			}

			MessageBox.Show((CountContacts() - before).ToString() + " " + Translation.Translate("contacts were imported.", m_dataSetHolder), Translation.Translate("Alert", m_dataSetHolder));
		}

		/// <summary>
		/// Counts non-deleted Customer Contacts rows of all users. ImportOutlook uses only the
		/// difference between two counts.
		/// </summary>
		private int CountContacts()
		{
			int count = 0;
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
					count++;
			}
			return count;
		}

		#endregion

		#region Excel

		private void button_Browse_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog keeps the path already typed.
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
				textBox_File.Text = openFileDialog1.FileName;
		}

		private void ImportExcel()
		{
			string path = textBox_File.Text.Trim();
			// An empty path or a missing file prompts the user and imports nothing.
			if (path == "" || !System.IO.File.Exists(path))
			{
				Translation.Alert("Please select a file.", m_dataSetHolder);
				return;
			}
			// getDataFromXLS tells the user when the file cannot be read.
			DataTable sheet = GlobalFunctions.getDataFromXLS(path);
			// A null table means the file could not be read. No further message is shown here.
			if (sheet == null)
				return;

			int imported = ImportContacts(sheet, m_dataSetHolder);
			MessageBox.Show(imported.ToString() + " " + Translation.Translate("contacts were imported.", m_dataSetHolder), Translation.Translate("Alert", m_dataSetHolder));
		}

		/// <summary>
		/// The People column (or "Company"/"WebPage" of the account, or a Locations column of the
		/// business address prefixed "Location:") that a spreadsheet heading stands for, or null.
		/// Headings are compared without case, spaces, dashes and underscores.
		/// </summary>
		private static string MapHeading(string heading)
		{
			// Example: "E-mail Address" becomes "emailaddress", which maps to "Email".
			// "Business_Zip" becomes "businesszip", which maps to "Location:ZIP/Postal Code".
			// Unknown headings return null and are ignored.
			string h = heading.ToLower().Replace(" ", "").Replace("-", "").Replace("_", "");
			switch (h)
			{
				case "firstname": return "First Name";
				case "middlename": return "Middle Name";
				case "lastname": return "Last Name";
				case "title":
				case "jobtitle": return "Title";
				case "company":
				case "account":
				case "accountname": return "Company";
				case "webpage":
				case "website": return "WebPage";
				case "email":
				case "emailaddress": return "Email";
				case "email2":
				case "email2address": return "Email2";
				case "email3":
				case "email3address": return "Email3";
				case "businessphone":
				case "businesstelephone": return "Business Telephone";
				case "businessfax": return "Business Fax";
				case "mobilephone":
				case "mobiletelephone": return "Mobile Telephone";
				case "homephone":
				case "hometelephone": return "Home Telephone";
				case "businessstreet": return "Location:Street";
				case "businessstreet2": return "Location:Street2";
				case "businessstreet3": return "Location:Street3";
				case "businesscity": return "Location:City";
				case "businessstate":
				case "businessstate/province": return "Location:State/Province";
				case "businesspostalcode":
				case "businesszip":
				case "businesszip/postalcode": return "Location:ZIP/Postal Code";
				case "businesscountry":
				case "businesscountry/region": return "Location:Country/Region";
			}
			return null;
		}

		/// <summary>
		/// Adds one private contact of this user for each sheet row that has a name or an e-mail
		/// address, filed in the default contact folder, with its business address and its
		/// account (an existing account of the same name, else a new one). A row whose e-mail
		/// address one of the user's contacts already has is skipped. Returns the number added.
		/// </summary>
		internal static int ImportContacts(DataTable sheet, dataSetHolderType dataSetHolder)
		{
			// When several sheet columns map to the same target, such as "Email" and "E-mail", the
			// first one in column order is used.
			Hashtable columns = new Hashtable();
			foreach (DataColumn column in sheet.Columns)
			{
				string target = MapHeading(column.ColumnName);
				if (target != null && !columns.ContainsKey(target))
					columns[target] = column;
			}

			DataTable LookupFind, LookupSelect;
			// LookupFind is searched by e-mail address. New addresses are added to it below, so a
			// repeated address later in the same sheet is also skipped.
			QualaDorSync.BuildEmailLookup(dataSetHolder, out LookupFind, out LookupSelect);
			DataTable CustomersCopy;
			// CustomersCopy is passed to AssignCompany, which takes it along with the account name
			// and web page.
			GlobalFunctions.GetCustomerNameCheck(out CustomersCopy, dataSetHolder);
			long folderID = GlobalFunctions.GetDefaultContactFolderID(dataSetHolder);
			DataSet ds = dataSetHolder.dataSetProspector;

			int imported = 0;
			foreach (DataRow dr in sheet.Rows)
			{
				string firstName = GetValue(dr, columns, "First Name");
				string lastName = GetValue(dr, columns, "Last Name");
				string email = GetValue(dr, columns, "Email");
				// A row with no first name, last name or e-mail is skipped, even if it has a
				// company or address.
				if (firstName == "" && lastName == "" && email == "")
					continue;
				if (email != "" && LookupFind.Rows.Find(email) != null)
					continue;

				// A Locations row is created for every imported contact, even when the sheet has
				// no address columns.
				DataRow drLocation = ds.Tables["Locations"].NewRow();
				drLocation["Licenses ID"] = dataSetHolder.settings.LicenseID;
				DataRow drPeople = ds.Tables["People"].NewRow();
				drPeople["Licenses ID"] = dataSetHolder.settings.LicenseID;
				foreach (DictionaryEntry entry in columns)
				{
					string target = (string)entry.Key;
					string value = GetValue(dr, columns, target);
					// "Location:" targets lose the prefix, so "Location:City" fills the City
					// column. Company and WebPage go to AssignCompany instead of People.
					if (target.StartsWith("Location:"))
						drLocation[target.Substring("Location:".Length)] = value;
					else if (target != "Company" && target != "WebPage")
						drPeople[target] = value;
				}
				// The location is added before its ID is copied into the person, and the person is
				// added before its ID goes into the contact. Both address fields point to the same
				// location row.
				ds.Tables["Locations"].Rows.Add(drLocation);
				drPeople["Business Address"] = drLocation["ID"];
				drPeople["Mailing Address"] = drLocation["ID"];
				ds.Tables["People"].Rows.Add(drPeople);

				DataRow drContact = ds.Tables["Customer Contacts"].NewRow();
				drContact["Licenses ID"] = dataSetHolder.settings.LicenseID;
				drContact["Users ID"] = dataSetHolder.settings.UserID;
				// Each contact is private, owned by the current user and filed in the default
				// contact folder fetched once above.
				drContact["Private"] = true;
				drContact["People ID"] = drPeople["ID"];
				drContact["Folders ID"] = folderID;
				string contactName = (firstName + " " + lastName).Trim();
				// With no name, the e-mail address becomes the contact name. For example, a row
				// holding only "a@x" gives the name "a@x".
				if (contactName == "")
					contactName = email;
				GlobalFunctions.AssignCompany(true, drContact, GetValue(dr, columns, "Company"), GetValue(dr, columns, "WebPage"),
					contactName, CustomersCopy, dataSetHolder);
				ds.Tables["Customer Contacts"].Rows.Add(drContact);

				if (email != "")
					LookupFind.Rows.Add(new object[] { email, drPeople["ID"] });
				imported++;
			}
			return imported;
		}

		/// <summary>
		/// Returns "" for a target with no mapped column or for a DBNull value, and otherwise the
		/// trimmed text, so callers never receive null.
		/// </summary>
		private static string GetValue(DataRow dr, Hashtable columns, string target)
		{
			DataColumn column = columns[target] as DataColumn;
			if (column == null || dr.IsNull(column))
				return "";
			return dr[column].ToString().Trim();
		}

		#endregion
	}
}
