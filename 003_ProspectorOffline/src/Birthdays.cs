/*
 * Checks the password the user types, then fetches and lists the birthdays of the user's network
 * from the network web service. The constructor looks up the signed-in user's name once with
 * GetUserName. The Show button compares the typed password with the encrypted one in settings,
 * calls GetBirthdays with the name and password, and hands the zipped reply to ReadReply, whose
 * first table is bound to the grid. Any exception from the service call is reported as not being
 * connected.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProspectorCommon;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Asks the network server for the birthdays of the user's network and lists them. The server
	/// needs the user's name and password; the stored settings keep the password only encrypted,
	/// so the user types it and it is checked against the stored one first.
	/// </summary>
	public class Birthdays : System.Windows.Forms.Form
	{
		private localhost2.Service1Wse m_svc2;
		private dataSetHolderType m_dataSetHolder;
		/// <summary>
		/// Read once in the constructor; the password key and the server call both use this copy,
		/// so a later change of user is not seen by an open window.
		/// </summary>
		private string m_UserName;

		private System.Windows.Forms.Label label_User;
		private System.Windows.Forms.Label label_UserName;
		private System.Windows.Forms.Label label_Password;
		private System.Windows.Forms.TextBox textBox_Password;
		private System.Windows.Forms.Button button_Show;
		private System.Windows.Forms.DataGridView dataGridView_Birthdays;
		private System.Windows.Forms.Label label_Result;
		private System.Windows.Forms.Button button_Close;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Birthdays(localhost2.Service1Wse svc2, dataSetHolderType dataSetHolder)
		{
			InitializeComponent();

			m_svc2 = svc2;
			m_dataSetHolder = dataSetHolder;
			// An empty name here makes button_Show_Click refuse before any server call is made.
			m_UserName = GetUserName(dataSetHolder);
			label_UserName.Text = m_UserName;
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
			this.label_User = new System.Windows.Forms.Label();
			this.label_UserName = new System.Windows.Forms.Label();
			this.label_Password = new System.Windows.Forms.Label();
			this.textBox_Password = new System.Windows.Forms.TextBox();
			this.button_Show = new System.Windows.Forms.Button();
			this.dataGridView_Birthdays = new System.Windows.Forms.DataGridView();
			this.label_Result = new System.Windows.Forms.Label();
			this.button_Close = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Birthdays)).BeginInit();
			this.SuspendLayout();
			// 
			// label_User
			// 
			this.label_User.Location = new System.Drawing.Point(12, 14);
			this.label_User.Name = "label_User";
			this.label_User.Size = new System.Drawing.Size(90, 20);
			this.label_User.TabIndex = 0;
			this.label_User.Text = "User Name";
			// 
			// label_UserName
			// 
			this.label_UserName.Location = new System.Drawing.Point(108, 14);
			this.label_UserName.Name = "label_UserName";
			this.label_UserName.Size = new System.Drawing.Size(200, 20);
			this.label_UserName.TabIndex = 1;
			// 
			// label_Password
			// 
			this.label_Password.Location = new System.Drawing.Point(12, 42);
			this.label_Password.Name = "label_Password";
			this.label_Password.Size = new System.Drawing.Size(90, 20);
			this.label_Password.TabIndex = 2;
			this.label_Password.Text = "Password";
			// 
			// textBox_Password
			// 
			this.textBox_Password.Location = new System.Drawing.Point(108, 40);
			this.textBox_Password.Name = "textBox_Password";
			this.textBox_Password.PasswordChar = '*';
			this.textBox_Password.Size = new System.Drawing.Size(200, 20);
			this.textBox_Password.TabIndex = 3;
			// 
			// button_Show
			// 
			this.button_Show.Location = new System.Drawing.Point(318, 38);
			this.button_Show.Name = "button_Show";
			this.button_Show.Size = new System.Drawing.Size(110, 23);
			this.button_Show.TabIndex = 4;
			this.button_Show.Text = "Get Birthdays";
			this.button_Show.Click += new System.EventHandler(this.button_Show_Click);
			// 
			// dataGridView_Birthdays
			// 
			this.dataGridView_Birthdays.AllowUserToAddRows = false;
			this.dataGridView_Birthdays.AllowUserToDeleteRows = false;
			this.dataGridView_Birthdays.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView_Birthdays.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGridView_Birthdays.Location = new System.Drawing.Point(12, 72);
			this.dataGridView_Birthdays.Name = "dataGridView_Birthdays";
			this.dataGridView_Birthdays.ReadOnly = true;
			this.dataGridView_Birthdays.RowHeadersVisible = false;
			this.dataGridView_Birthdays.Size = new System.Drawing.Size(516, 260);
			this.dataGridView_Birthdays.TabIndex = 5;
			// 
			// label_Result
			// 
			this.label_Result.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label_Result.Location = new System.Drawing.Point(12, 342);
			this.label_Result.Name = "label_Result";
			this.label_Result.Size = new System.Drawing.Size(420, 20);
			this.label_Result.TabIndex = 6;
			// 
			// button_Close
			// 
			this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point(453, 340);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 7;
			this.button_Close.Text = "Close";
			// 
			// Birthdays
			// 
			this.AcceptButton = this.button_Show;
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(540, 375);
			this.Controls.Add(this.label_User);
			this.Controls.Add(this.label_UserName);
			this.Controls.Add(this.label_Password);
			this.Controls.Add(this.textBox_Password);
			this.Controls.Add(this.button_Show);
			this.Controls.Add(this.dataGridView_Birthdays);
			this.Controls.Add(this.label_Result);
			this.Controls.Add(this.button_Close);
			this.MinimizeBox = false;
			this.Name = "Birthdays";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Birthdays";
			this.Load += new System.EventHandler(this.Birthdays_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Birthdays)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void Birthdays_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);
		}

		/// <summary>
		/// The user's name: the Users row of settings.UserID, as the main window finds it.
		/// </summary>
		internal static string GetUserName(dataSetHolderType dataSetHolder)
		{
			DataTable users = dataSetHolder.dataSetProspector == null ? null : dataSetHolder.dataSetProspector.Tables["Users"];
			if (users == null || users.Columns["User Name"] == null || dataSetHolder.settings == null)
				return "";
			foreach (DataRow dr in users.Rows)
			{
				// Deleted rows are skipped because reading their current values throws; the cast
				// expects ID to be a long, to compare with settings.UserID.
				if (dr.RowState != DataRowState.Deleted && !dr.IsNull("ID") && (long)dr["ID"] == dataSetHolder.settings.UserID && !dr.IsNull("User Name"))
					return (string)dr["User Name"];
			}
			return "";
		}

		/// <summary>
		/// True when the password encrypts to the stored one (the same key as the login uses).
		/// With no stored password the server alone decides.
		/// </summary>
		private bool PasswordMatchesStored(string password)
		{
			string stored = m_dataSetHolder.settings.Password;
			if (stored == null || stored == "")
				return true;
			// The key is the trimmed, lower-cased user name followed by passwordConst, so " Admin"
			// and "admin" give the same key; the result must equal the stored string exactly.
			return Encryption.Encrypt(password, m_UserName.Trim().ToLower() + passwordConst) == stored;
		}

		private void button_Show_Click(object sender, System.EventArgs e)
		{
			string password = textBox_Password.Text;
			if (m_UserName == "" || !PasswordMatchesStored(password))
			{
				Translation.Alert("The user name or password is incorrect.  Cannot access the server.", m_dataSetHolder);
				return;
			}

			byte[] reply;
			// The wait cursor is reset on both paths; the catch treats every exception from the
			// call as a lost connection.
			this.Cursor = Cursors.WaitCursor;
			try
			{
				reply = m_svc2.GetBirthdays("YOUR_SERVICE_KEY", m_UserName, password);
			}
			catch
			{
				this.Cursor = Cursors.Default;
				Translation.Alert("You are not connected to the server.", m_dataSetHolder);
				return;
			}
			this.Cursor = Cursors.Default;

			DataTable birthdays = ReadReply(reply);
			// Bound even when null, which empties the grid of an earlier result.
			dataGridView_Birthdays.DataSource = birthdays;
			// Example: a reply table of 3 rows shows "3" followed by the translated word
			// "birthdays".
			if (birthdays == null || birthdays.Rows.Count == 0)
				label_Result.Text = Translation.Translate("There are no birthdays in your network.", m_dataSetHolder);
			else
				label_Result.Text = birthdays.Rows.Count.ToString() + " " + Translation.Translate("birthdays", m_dataSetHolder);
		}

		/// <summary>
		/// The reply is a zipped DataSet in XML with its schema, as the network sync reads
		/// replies; its first table holds the birthdays. Null when there is none.
		/// </summary>
		internal static DataTable ReadReply(byte[] reply)
		{
			if (reply == null || reply.Length == 0)
				return null;
			// The reply is decompressed to XML text before parsing; null or empty text means there
			// is no table.
			string s = Zip.DecompressBufferToString(reply);
			if (s == null || s == "")
				return null;
			DataSet ds = new DataSet();
			// ReadSchema uses the schema carried in the XML, so the columns keep the types the
			// server sent.
			ds.ReadXml(new StringReader(s), XmlReadMode.ReadSchema);
			if (ds.Tables.Count == 0)
				return null;
			return ds.Tables[0];
		}
	}
}
