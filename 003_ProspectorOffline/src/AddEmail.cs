/*
 * Loading fills the form from the file's name, write time and mail headers, lists the accounts of
 * the current licence and then the contacts available for the chosen account; changing the account
 * refills the contacts, except while loading. OK needs an account or a contact and an existing
 * file, moves a contact's attachment to that contact's account, stores the file through
 * GlobalFunctions.attachFile, adds the stored size to the licence's server space and writes the
 * data files. An empty or failing step shows an alert or returns and leaves the form open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Attaches an e-mail file, handed over on the command line or by a second start, to an
	/// account or a contact. OK stores the file as an e-mail attachment and writes the local
	/// data files.
	/// </summary>
	public class AddEmail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_File;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Subject;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Sender;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_Recipient;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Date;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox_Account;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox_Contact;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private dataSetHolderType m_dataSetHolder;
		private string m_FileName;
		private Prospector m_prospector;
		/// <summary>
		/// True only while AddEmail_Load binds the controls, so the SelectedIndexChanged that the
		/// account binding raises does not fill contacts before the form is translated.
		/// </summary>
		private bool m_init;

		public AddEmail(dataSetHolderType dataSetHolder, string FileName, Prospector prospector)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_FileName = FileName;
			m_prospector = prospector;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_File = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Subject = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Sender = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_Recipient = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimePicker_Date = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox_Account = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_Contact = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "File:";
			// 
			// textBox_File
			// 
			this.textBox_File.Location = new System.Drawing.Point(96, 12);
			this.textBox_File.Name = "textBox_File";
			this.textBox_File.ReadOnly = true;
			this.textBox_File.Size = new System.Drawing.Size(320, 21);
			this.textBox_File.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Subject:";
			// 
			// textBox_Subject
			// 
			this.textBox_Subject.Location = new System.Drawing.Point(96, 39);
			this.textBox_Subject.Name = "textBox_Subject";
			this.textBox_Subject.Size = new System.Drawing.Size(320, 21);
			this.textBox_Subject.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 69);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "From:";
			// 
			// textBox_Sender
			// 
			this.textBox_Sender.Location = new System.Drawing.Point(96, 66);
			this.textBox_Sender.Name = "textBox_Sender";
			this.textBox_Sender.Size = new System.Drawing.Size(320, 21);
			this.textBox_Sender.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "To:";
			// 
			// textBox_Recipient
			// 
			this.textBox_Recipient.Location = new System.Drawing.Point(96, 93);
			this.textBox_Recipient.Name = "textBox_Recipient";
			this.textBox_Recipient.Size = new System.Drawing.Size(320, 21);
			this.textBox_Recipient.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 123);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Date:";
			// 
			// dateTimePicker_Date
			// 
			this.dateTimePicker_Date.Location = new System.Drawing.Point(96, 120);
			this.dateTimePicker_Date.Name = "dateTimePicker_Date";
			this.dateTimePicker_Date.Size = new System.Drawing.Size(200, 21);
			this.dateTimePicker_Date.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 150);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "Account:";
			// 
			// comboBox_Account
			// 
			this.comboBox_Account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Account.Location = new System.Drawing.Point(96, 147);
			this.comboBox_Account.Name = "comboBox_Account";
			this.comboBox_Account.Size = new System.Drawing.Size(320, 21);
			this.comboBox_Account.TabIndex = 11;
			this.comboBox_Account.SelectedIndexChanged += new System.EventHandler(this.comboBox_Account_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(12, 177);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "Contact:";
			// 
			// comboBox_Contact
			// 
			this.comboBox_Contact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Contact.Location = new System.Drawing.Point(96, 174);
			this.comboBox_Contact.Name = "comboBox_Contact";
			this.comboBox_Contact.Size = new System.Drawing.Size(320, 21);
			this.comboBox_Contact.TabIndex = 13;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(260, 212);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 14;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(341, 212);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "Cancel";
			// 
			// AddEmail
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(430, 248);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_File);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_Subject);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_Sender);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_Recipient);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.dateTimePicker_Date);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboBox_Account);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboBox_Contact);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddEmail";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Attach Email";
			this.Load += new System.EventHandler(this.AddEmail_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void AddEmail_Load(object sender, System.EventArgs e)
		{
			m_init = true;

			textBox_File.Text = m_FileName;
			// The file name without its extension is the default subject; a Subject header read
			// next replaces it.
			textBox_Subject.Text = Path.GetFileNameWithoutExtension(m_FileName);
			// A missing file takes the current time; a parsable Date header read next replaces it.
			dateTimePicker_Date.Value = File.Exists(m_FileName) ? File.GetLastWriteTime(m_FileName) : DateTime.Now;
			ReadHeaders();

			// Accounts of the current licence, sorted by name; 0 is "no account".
			DataTable accounts = new DataTable();
			accounts.Columns.Add("ID", typeof(long));
			accounts.Columns.Add("Name", typeof(string));
			DataTable customers = m_dataSetHolder.dataSetProspector.Tables["Customers"];
			if (customers != null)
			{
				foreach (DataRow dr in customers.Rows)
				{
					// Deleted rows are skipped before their fields are read, as are rows with no
					// licence.
					if (dr.RowState != DataRowState.Deleted && !dr.IsNull("Licenses ID") && (long)dr["Licenses ID"] == m_dataSetHolder.settings.LicenseID)
					{
						accounts.Rows.Add(new object[] { (long)dr["ID"], dr.IsNull("Name") ? "" : (string)dr["Name"] });
					}
				}
			}
			// The sorted copy is made before the "none" row is inserted at position 0, so that row
			// stays first whatever the names: "B", "A" become none, "A", "B".
			DataTable sorted = new DataView(accounts, "", "Name", DataViewRowState.CurrentRows).ToTable();
			DataRow none = sorted.NewRow();
			none["ID"] = 0L;
			none["Name"] = Translation.GetNone(m_dataSetHolder);
			sorted.Rows.InsertAt(none, 0);

			comboBox_Account.DisplayMember = "Name";
			comboBox_Account.ValueMember = "ID";
			// DisplayMember and ValueMember are set before DataSource, so the binding uses them
			// from the start.
			comboBox_Account.DataSource = sorted;

			Translation.TranslateForm(this, m_dataSetHolder);
			m_init = false;

			// Runs once the flag is cleared, with the first item, the "none" row with ID 0,
			// selected, so every available contact is listed.
			FillContacts();
			this.ActiveControl = comboBox_Account;
		}

		/// <summary>
		/// Takes subject, sender, recipient and date from the headers of a text (RFC 822) mail
		/// file. Other files keep the file name as subject.
		/// </summary>
		private void ReadHeaders()
		{
			// Any read failure, such as a missing or locked file, is swallowed and leaves the
			// defaults set by AddEmail_Load.
			try
			{
				using (StreamReader sr = new StreamReader(m_FileName))
				{
					string line;
					int count = 0;
					// Reading ends at end of file, at the first empty line, which ends a mail's
					// header block, or after 200 lines, so a long non-mail file is not read
					// through.
					while ((line = sr.ReadLine()) != null && line != "" && count++ < 200)
					{
						int colon = line.IndexOf(':');
						// Lines with no colon or a colon first, and folded continuation lines
						// starting with a space or tab, are ignored, so a folded header keeps only
						// its first line.
						if (colon <= 0 || line.StartsWith(" ") || line.StartsWith("\t"))
							continue;
						// Names are compared lower-cased, so "SUBJECT:" matches too; a later
						// header of the same name overwrites an earlier one.
						string name = line.Substring(0, colon).Trim().ToLower();
						string value = line.Substring(colon + 1).Trim();
						switch (name)
						{
							case "subject":
								textBox_Subject.Text = value;
								break;
							case "from":
								textBox_Sender.Text = value;
								break;
							case "to":
								textBox_Recipient.Text = value;
								break;
							case "date":
								DateTime date;
								// An unparsable date leaves the picker's value unchanged.
								if (DateTime.TryParse(value, out date))
									dateTimePicker_Date.Value = date;
								break;
						}
					}
				}
			}
			catch
			{
			}
		}

		private void comboBox_Account_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init)
				return;
			FillContacts();
		}

		/// <summary>
		/// The contacts the user may see; with an account chosen, only that account's contacts.
		/// 0 is "no contact".
		/// </summary>
		private void FillContacts()
		{
			// 0 when "none" or nothing is selected, which lists contacts of all accounts.
			long accountID = GetSelectedID(comboBox_Account);

			DataTable contacts = new DataTable();
			contacts.Columns.Add("ID", typeof(long));
			contacts.Columns.Add("Name", typeof(string));

			DataTable customerContacts = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"];
			DataTable people = m_dataSetHolder.dataSetProspector.Tables["People"];
			if (customerContacts != null && people != null)
			{
				foreach (DataRow dr in customerContacts.Rows)
				{
					if (dr.RowState == DataRowState.Deleted || !GlobalFunctions.ContactAvailable(dr, m_dataSetHolder))
						continue;
					// With an account chosen, contacts with no account are left out as well.
					if (accountID != 0 && (dr.IsNull("Customers ID") || (long)dr["Customers ID"] != accountID))
						continue;
					// Contacts whose People row cannot be found are skipped.
					DataRow person = people.Rows.Find((long)dr["People ID"]);
					if (person == null)
						continue;
					// First and last name joined and trimmed, so a missing first name and a last
					// name "B" give "B", and with an Email "B <Email>"; the Email column is
					// checked because the People table may lack it.
					string name = ((person.IsNull("First Name") ? "" : (string)person["First Name"]) + " " +
						(person.IsNull("Last Name") ? "" : (string)person["Last Name"])).Trim();
					if (people.Columns["Email"] != null && !person.IsNull("Email") && (string)person["Email"] != "")
						name += " <" + (string)person["Email"] + ">";
					// The value is the People ID, which buttonOK_Click uses to find the Customer
					// Contacts row.
					contacts.Rows.Add(new object[] { (long)dr["People ID"], name });
				}
			}

			DataTable sorted = new DataView(contacts, "", "Name", DataViewRowState.CurrentRows).ToTable();
			DataRow none = sorted.NewRow();
			none["ID"] = 0L;
			none["Name"] = Translation.GetNone(m_dataSetHolder);
			sorted.Rows.InsertAt(none, 0);

			comboBox_Contact.DisplayMember = "Name";
			comboBox_Contact.ValueMember = "ID";
			comboBox_Contact.DataSource = sorted;
		}

		private long GetSelectedID(ComboBox cb)
		{
			// Null, DBNull and any value that fails to convert all count as "none".
			if (cb.SelectedValue == null || cb.SelectedValue is DBNull)
				return 0;
			try
			{
				return Convert.ToInt64(cb.SelectedValue);
			}
			catch
			{
				return 0;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			long accountID = GetSelectedID(comboBox_Account);
			long peopleID = GetSelectedID(comboBox_Contact);

			if (accountID == 0 && peopleID == 0)
			{
				Translation.Alert("Select an account or a contact.", m_dataSetHolder);
				return;
			}

			if (!File.Exists(m_FileName))
			{
				Translation.Alert("The file does not exist.", m_dataSetHolder);
				return;
			}

			// A contact is filed under its own account.
			if (peopleID != 0)
			{
				// A contact with an account takes that account, replacing the one chosen; one
				// without keeps the chosen account.
				DataRow contact = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(peopleID);
				if (contact != null && !contact.IsNull("Customers ID"))
					accountID = (long)contact["Customers ID"];
			}

			long licenseID = m_dataSetHolder.settings.LicenseID;
			long newID = GlobalFunctions.attachFile(m_FileName, licenseID, 0, 0, accountID, 0, peopleID, m_dataSetHolder,
				dateTimePicker_Date.Value, true, textBox_Subject.Text, textBox_Sender.Text, textBox_Recipient.Text);

			// 0 means nothing was stored; attachFile has said why.
			if (newID == 0)
				return;

			DataRow attachmentsRow = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(newID);
			DataTable serverSpace = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"];
			DataRow serverSpaceRow = serverSpace == null ? null : serverSpace.Rows.Find(licenseID);
			// The licence's used space grows by the stored zip size, e.g. 1000 and 250 give 1250;
			// with no space row for the licence or a null SpaceUsed nothing changes.
			if (attachmentsRow != null && serverSpaceRow != null && !serverSpaceRow.IsNull("SpaceUsed"))
			{
				serverSpaceRow["SpaceUsed"] = (long)serverSpaceRow["SpaceUsed"] + (long)attachmentsRow["ZipFileSizeOnDisk"];
			}

			// Written after the space update so the new attachment and the space change are saved
			// together.
			m_prospector.WriteXMLFiles();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
