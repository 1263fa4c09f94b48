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
	/// Registers (or edits) a web-mail account: its e-mail address, password and the category
	/// given to the contacts that come from it. The web-mail type follows the address's domain
	/// when the web-mail options list that domain. On OK the credentials are tried with the
	/// downloaded web-mail library (WebSyncLib.WebSync.Login); the dialog closes with OK only when
	/// the account accepted them.
	/// </summary>
	public class WebmailCredentials : System.Windows.Forms.Form
	{
		public string m_Email = "";
		public string m_Password = "";
		public long m_WebMailID = -1;
		public string m_Domain = "";
		public string m_defaultCategory = "";

		/// <summary>
		/// What the library's Login returned for the accepted account: its contacts (a DataTable).
		/// </summary>
		internal object m_Contacts = null;

		private WebSyncOperation m_operation;
		private Assembly m_octopusAssembly;
		private SyncOptionsDataSet m_syncOptions;
		private dataSetHolderType m_dataSetHolder;
		private string m_suffix = "";

		private System.Windows.Forms.PictureBox pictureBox_Type;
		private System.Windows.Forms.Label label_Type;
		private System.Windows.Forms.Label label_Email;
		private System.Windows.Forms.TextBox textBox_Email;
		private System.Windows.Forms.Label label_Suffix;
		private System.Windows.Forms.Label label_Password;
		private System.Windows.Forms.TextBox textBox_Password;
		private System.Windows.Forms.Label label_Category;
		private System.Windows.Forms.ComboBox comboBox_Category;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// emailOrDomain is the e-mail of an account being edited, or the suffix of the chosen
		/// web-mail type for a new one (WebMailID -1 and "" when no type is chosen).
		/// </summary>
		public WebmailCredentials(WebSyncOperation operation, long WebMailID, string emailOrDomain, string password,
			Assembly octopusAssembly, SyncOptionsDataSet syncOptions, dataSetHolderType dataSetHolder, Image image)
		{
			InitializeComponent();

			m_operation = operation;
			m_WebMailID = WebMailID;
			m_octopusAssembly = octopusAssembly;
			m_syncOptions = syncOptions == null ? new SyncOptionsDataSet() : syncOptions;
			m_dataSetHolder = dataSetHolder;

			string text = emailOrDomain == null ? "" : emailOrDomain.Trim();
			if (text.IndexOf('@') > 0)
			{
				textBox_Email.Text = text;
			}
			else
			{
				m_suffix = text;
			}
			textBox_Password.Text = password == null ? "" : password;

			pictureBox_Type.Image = image;
			pictureBox_Type.Visible = image != null;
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
			this.pictureBox_Type = new System.Windows.Forms.PictureBox();
			this.label_Type = new System.Windows.Forms.Label();
			this.label_Email = new System.Windows.Forms.Label();
			this.textBox_Email = new System.Windows.Forms.TextBox();
			this.label_Suffix = new System.Windows.Forms.Label();
			this.label_Password = new System.Windows.Forms.Label();
			this.textBox_Password = new System.Windows.Forms.TextBox();
			this.label_Category = new System.Windows.Forms.Label();
			this.comboBox_Category = new System.Windows.Forms.ComboBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Type)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox_Type
			// 
			this.pictureBox_Type.Location = new System.Drawing.Point(12, 10);
			this.pictureBox_Type.Name = "pictureBox_Type";
			this.pictureBox_Type.Size = new System.Drawing.Size(24, 24);
			this.pictureBox_Type.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox_Type.TabIndex = 0;
			this.pictureBox_Type.TabStop = false;
			// 
			// label_Type
			// 
			this.label_Type.Location = new System.Drawing.Point(44, 14);
			this.label_Type.Name = "label_Type";
			this.label_Type.Size = new System.Drawing.Size(330, 20);
			this.label_Type.TabIndex = 1;
			// 
			// label_Email
			// 
			this.label_Email.Location = new System.Drawing.Point(12, 46);
			this.label_Email.Name = "label_Email";
			this.label_Email.Size = new System.Drawing.Size(110, 20);
			this.label_Email.TabIndex = 2;
			this.label_Email.Text = "E-mail";
			// 
			// textBox_Email
			// 
			this.textBox_Email.Location = new System.Drawing.Point(128, 44);
			this.textBox_Email.Name = "textBox_Email";
			this.textBox_Email.Size = new System.Drawing.Size(150, 20);
			this.textBox_Email.TabIndex = 3;
			// 
			// label_Suffix
			// 
			this.label_Suffix.Location = new System.Drawing.Point(282, 46);
			this.label_Suffix.Name = "label_Suffix";
			this.label_Suffix.Size = new System.Drawing.Size(110, 20);
			this.label_Suffix.TabIndex = 4;
			// 
			// label_Password
			// 
			this.label_Password.Location = new System.Drawing.Point(12, 74);
			this.label_Password.Name = "label_Password";
			this.label_Password.Size = new System.Drawing.Size(110, 20);
			this.label_Password.TabIndex = 5;
			this.label_Password.Text = "Password";
			// 
			// textBox_Password
			// 
			this.textBox_Password.Location = new System.Drawing.Point(128, 72);
			this.textBox_Password.Name = "textBox_Password";
			this.textBox_Password.PasswordChar = '*';
			this.textBox_Password.Size = new System.Drawing.Size(150, 20);
			this.textBox_Password.TabIndex = 6;
			// 
			// label_Category
			// 
			this.label_Category.Location = new System.Drawing.Point(12, 102);
			this.label_Category.Name = "label_Category";
			this.label_Category.Size = new System.Drawing.Size(110, 20);
			this.label_Category.TabIndex = 7;
			this.label_Category.Text = "Default Category";
			// 
			// comboBox_Category
			// 
			this.comboBox_Category.Location = new System.Drawing.Point(128, 100);
			this.comboBox_Category.Name = "comboBox_Category";
			this.comboBox_Category.Size = new System.Drawing.Size(150, 21);
			this.comboBox_Category.Sorted = true;
			this.comboBox_Category.TabIndex = 8;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(236, 136);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 9;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(317, 136);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 10;
			this.button_Cancel.Text = "Cancel";
			// 
			// WebmailCredentials
			// 
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(404, 171);
			this.Controls.Add(this.pictureBox_Type);
			this.Controls.Add(this.label_Type);
			this.Controls.Add(this.label_Email);
			this.Controls.Add(this.textBox_Email);
			this.Controls.Add(this.label_Suffix);
			this.Controls.Add(this.label_Password);
			this.Controls.Add(this.textBox_Password);
			this.Controls.Add(this.label_Category);
			this.Controls.Add(this.comboBox_Category);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WebmailCredentials";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Register WebMail";
			this.Load += new System.EventHandler(this.WebmailCredentials_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Type)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void WebmailCredentials_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);

			// The type's name heads the dialog and is the default category of a new account.
			string typeName = "";
			SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow optionsRow = m_syncOptions.SyncOptions_FindByWebMailID.FindByWebMailID(m_WebMailID);
			if (optionsRow != null && !optionsRow.IsNull("Name"))
				typeName = optionsRow.Name;
			label_Type.Text = typeName;

			if (m_suffix != "")
				label_Suffix.Text = m_suffix.StartsWith("@") ? m_suffix : "@" + m_suffix;

			ArrayList categories = CategoryManager.GetAllCategoriesFromDataSet(m_dataSetHolder);
			foreach (object category in categories)
			{
				if (category is string && ((string)category).Trim() != "" && !comboBox_Category.Items.Contains(((string)category).Trim()))
					comboBox_Category.Items.Add(((string)category).Trim());
			}

			// An account being edited keeps its category; a new one gets the type's name.
			string defaultCategory = typeName;
			WebSyncSettingsDataSet.WebSyncSettingsRow settingsRow = null;
			if (m_dataSetHolder.webSyncSettingsDataSet != null && textBox_Email.Text != "")
				settingsRow = m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.FindByWebMailIDUserName(m_WebMailID, textBox_Email.Text);
			if (settingsRow != null && !settingsRow.IsNull("DefaultCategory") && settingsRow.DefaultCategory != "")
				defaultCategory = settingsRow.DefaultCategory;
			comboBox_Category.Text = defaultCategory;
		}

		/// <summary>
		/// The address as typed; a name without "@" gets the suffix of the chosen type.
		/// </summary>
		private string GetEmail()
		{
			string email = textBox_Email.Text.Trim();
			if (email != "" && email.IndexOf('@') < 0 && label_Suffix.Text != "")
				email += label_Suffix.Text;
			return email;
		}

		/// <summary>
		/// The web-mail type that serves the address: the one the options list for its domain,
		/// else the type the dialog was opened with (-1 when there is none).
		/// </summary>
		private long GetWebMailID(string domain)
		{
			SyncOptionsDataSet.SyncOptions_FindByDomainRow domainRow = m_syncOptions.SyncOptions_FindByDomain.FindByDomain(domain);
			if (domainRow == null)
				domainRow = m_syncOptions.SyncOptions_FindByDomain.FindByDomain(domain.ToLower());
			if (domainRow != null)
				return domainRow.WebMailID;
			return m_WebMailID;
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			string email = GetEmail();
			string password = textBox_Password.Text;
			// One category: a comma would split it into several.
			string category = comboBox_Category.Text.Replace(",", " ").Trim();

			if (!GlobalFunctions.IsValidEmailAddress(email))
			{
				Translation.Alert("Invalid email address.", m_dataSetHolder);
				return;
			}
			if (password == "")
			{
				Translation.Alert("Please enter the password.", m_dataSetHolder);
				return;
			}

			string domain = email.Substring(email.IndexOf('@') + 1);
			long WebMailID = GetWebMailID(domain);
			if (WebMailID < 0)
			{
				Translation.Alert("This e-mail domain is not supported for web-mail sync.", m_dataSetHolder);
				return;
			}

			// Without a category the contacts get the name of the web-mail type.
			if (category == "")
			{
				SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow optionsRow = m_syncOptions.SyncOptions_FindByWebMailID.FindByWebMailID(WebMailID);
				if (optionsRow != null && !optionsRow.IsNull("Name"))
					category = optionsRow.Name.Replace(",", " ").Trim();
			}
			if (category == "")
			{
				Translation.Alert("Please enter a default category.", m_dataSetHolder);
				return;
			}

			object contacts;
			if (!CheckCredentials(WebMailID, email, password, out contacts))
				return;

			m_Email = email;
			m_Password = password;
			m_WebMailID = WebMailID;
			m_Domain = domain;
			m_defaultCategory = category;
			m_Contacts = contacts;

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Logs on to the account through the web-mail library, as the web-mail sync does, and
		/// logs off again. A null answer or an error means the account refused the credentials.
		/// </summary>
		private bool CheckCredentials(long WebMailID, string email, string password, out object contacts)
		{
			contacts = null;
			Type webSyncType = m_octopusAssembly == null ? null : m_octopusAssembly.GetType("WebSyncLib.WebSync");
			if (webSyncType == null)
			{
				Translation.Alert("The web-mail services are not available.  Please try again later.", m_dataSetHolder);
				return false;
			}

			this.Cursor = Cursors.WaitCursor;
			try
			{
				contacts = webSyncType.InvokeMember("Login", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, new object[] { WebMailID, email, password, false });
			}
			catch (Exception ex)
			{
				ex.ToString();
				contacts = null;
			}
			finally
			{
				try
				{
					webSyncType.InvokeMember("LogOff", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
				}
				catch { }
				this.Cursor = Cursors.Default;
			}

			if (contacts == null)
			{
				Translation.Alert("The user name or password is incorrect.  Cannot access the server.", m_dataSetHolder);
				return false;
			}
			return true;
		}
	}
}
