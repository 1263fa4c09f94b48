/*
 * A modal form that edits one person's People row, also showing the account and business address
 * linked to that person. The Load handler fills the fields and resolves the address through
 * Locations. It finds the Customer Contacts row with the same key to get the account name and the
 * owner, which decides whether the fields are editable. Update checks a changed e-mail, writes
 * only the fields that differ, and closes with OK. The caller must refresh its own view
 * afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Shows one contact's details: name, title, phones and e-mail from People, the account and
	/// its business address. A contact the user may edit (the owner is one of the user's listed
	/// users) can be changed here; Update writes the People row and closes with DialogResult.OK.
	/// </summary>
	public class ContactInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_FirstName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_LastName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Title;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_Department;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox_BusinessTelephone;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_MobileTelephone;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox_BusinessFax;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox_Email;
		private System.Windows.Forms.Label labelAccount;
		private System.Windows.Forms.Label label_Account;
		private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.Label label_Address;
		private System.Windows.Forms.LinkLabel linkLabel_Email;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// The holder is kept as a field because UserInList takes it by ref.
		/// </summary>
		private Prospector.dataSetHolderType m_dataSetHolder;
		private long m_PeopleID;
		/// <summary>
		/// The current user, compared with the contact's owner to decide editing.
		/// </summary>
		private long m_UserID;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This only stores the keys. Nothing is looked up until the Load event, after translation.
		/// </summary>
		public ContactInfo(long PeopleID, long UserID, Prospector.dataSetHolderType dataSetHolder)
		{
			InitializeComponent();

			m_PeopleID = PeopleID;
			m_UserID = UserID;
			m_dataSetHolder = dataSetHolder;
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
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_FirstName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_LastName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Title = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_Department = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_BusinessTelephone = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_MobileTelephone = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_BusinessFax = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox_Email = new System.Windows.Forms.TextBox();
			this.labelAccount = new System.Windows.Forms.Label();
			this.label_Account = new System.Windows.Forms.Label();
			this.labelAddress = new System.Windows.Forms.Label();
			this.label_Address = new System.Windows.Forms.Label();
			this.linkLabel_Email = new System.Windows.Forms.LinkLabel();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "First Name";
			// 
			// textBox_FirstName
			// 
			this.textBox_FirstName.Location = new System.Drawing.Point(140, 16);
			this.textBox_FirstName.Name = "textBox_FirstName";
			this.textBox_FirstName.Size = new System.Drawing.Size(260, 21);
			this.textBox_FirstName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Last Name";
			// 
			// textBox_LastName
			// 
			this.textBox_LastName.Location = new System.Drawing.Point(140, 44);
			this.textBox_LastName.Name = "textBox_LastName";
			this.textBox_LastName.Size = new System.Drawing.Size(260, 21);
			this.textBox_LastName.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Title";
			// 
			// textBox_Title
			// 
			this.textBox_Title.Location = new System.Drawing.Point(140, 72);
			this.textBox_Title.Name = "textBox_Title";
			this.textBox_Title.Size = new System.Drawing.Size(260, 21);
			this.textBox_Title.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 103);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Department";
			// 
			// textBox_Department
			// 
			this.textBox_Department.Location = new System.Drawing.Point(140, 100);
			this.textBox_Department.Name = "textBox_Department";
			this.textBox_Department.Size = new System.Drawing.Size(260, 21);
			this.textBox_Department.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 131);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 20);
			this.label5.TabIndex = 8;
			this.label5.Text = "Business Telephone";
			// 
			// textBox_BusinessTelephone
			// 
			this.textBox_BusinessTelephone.Location = new System.Drawing.Point(140, 128);
			this.textBox_BusinessTelephone.Name = "textBox_BusinessTelephone";
			this.textBox_BusinessTelephone.Size = new System.Drawing.Size(260, 21);
			this.textBox_BusinessTelephone.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 159);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 20);
			this.label6.TabIndex = 10;
			this.label6.Text = "Mobile Telephone";
			// 
			// textBox_MobileTelephone
			// 
			this.textBox_MobileTelephone.Location = new System.Drawing.Point(140, 156);
			this.textBox_MobileTelephone.Name = "textBox_MobileTelephone";
			this.textBox_MobileTelephone.Size = new System.Drawing.Size(260, 21);
			this.textBox_MobileTelephone.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 187);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(120, 20);
			this.label7.TabIndex = 12;
			this.label7.Text = "Business Fax";
			// 
			// textBox_BusinessFax
			// 
			this.textBox_BusinessFax.Location = new System.Drawing.Point(140, 184);
			this.textBox_BusinessFax.Name = "textBox_BusinessFax";
			this.textBox_BusinessFax.Size = new System.Drawing.Size(260, 21);
			this.textBox_BusinessFax.TabIndex = 13;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 215);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(120, 20);
			this.label8.TabIndex = 14;
			this.label8.Text = "Email";
			// 
			// textBox_Email
			// 
			this.textBox_Email.Location = new System.Drawing.Point(140, 212);
			this.textBox_Email.Name = "textBox_Email";
			this.textBox_Email.Size = new System.Drawing.Size(260, 21);
			this.textBox_Email.TabIndex = 15;
			// 
			// linkLabel_Email
			// 
			this.linkLabel_Email.Location = new System.Drawing.Point(140, 240);
			this.linkLabel_Email.Name = "linkLabel_Email";
			this.linkLabel_Email.Size = new System.Drawing.Size(260, 18);
			this.linkLabel_Email.TabIndex = 16;
			this.linkLabel_Email.Text = "Send E-mail";
			this.linkLabel_Email.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Email_LinkClicked);
			// 
			// labelAccount
			// 
			this.labelAccount.Location = new System.Drawing.Point(16, 268);
			this.labelAccount.Name = "labelAccount";
			this.labelAccount.Size = new System.Drawing.Size(120, 20);
			this.labelAccount.TabIndex = 17;
			this.labelAccount.Text = "Account";
			// 
			// label_Account
			// 
			this.label_Account.Location = new System.Drawing.Point(140, 268);
			this.label_Account.Name = "label_Account";
			this.label_Account.Size = new System.Drawing.Size(260, 20);
			this.label_Account.TabIndex = 18;
			// 
			// labelAddress
			// 
			this.labelAddress.Location = new System.Drawing.Point(16, 292);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new System.Drawing.Size(120, 20);
			this.labelAddress.TabIndex = 19;
			this.labelAddress.Text = "Business Address";
			// 
			// label_Address
			// 
			this.label_Address.Location = new System.Drawing.Point(140, 292);
			this.label_Address.Name = "label_Address";
			this.label_Address.Size = new System.Drawing.Size(260, 36);
			this.label_Address.TabIndex = 20;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(140, 340);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 21;
			this.button1.Text = "Update";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(228, 340);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 22;
			this.button2.Text = "Close";
			// 
			// ContactInfo
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(420, 376);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label_Address);
			this.Controls.Add(this.labelAddress);
			this.Controls.Add(this.label_Account);
			this.Controls.Add(this.labelAccount);
			this.Controls.Add(this.linkLabel_Email);
			this.Controls.Add(this.textBox_Email);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.textBox_BusinessFax);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBox_MobileTelephone);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox_BusinessTelephone);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_Department);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_Title);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_LastName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_FirstName);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ContactInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Contact";
			this.Load += new System.EventHandler(this.ContactInfo_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Fills the fields from People and shows the account and business address. When the user
		/// may not edit the contact the fields are read-only and Update is disabled.
		/// </summary>
		private void ContactInfo_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);

			// With no People row the form stays empty, and Update is disabled so nothing can be
			// written.
			DataRow PeopleRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(m_PeopleID);
			if (PeopleRow == null)
			{
				button1.Enabled = false;
				return;
			}
			textBox_FirstName.Text = PeopleRow.IsNull("First Name") ? "" : (string)PeopleRow["First Name"];
			textBox_LastName.Text = PeopleRow.IsNull("Last Name") ? "" : (string)PeopleRow["Last Name"];
			textBox_Title.Text = PeopleRow.IsNull("Title") ? "" : (string)PeopleRow["Title"];
			textBox_Department.Text = PeopleRow.IsNull("Department") ? "" : (string)PeopleRow["Department"];
			textBox_BusinessTelephone.Text = PeopleRow.IsNull("Business Telephone") ? "" : (string)PeopleRow["Business Telephone"];
			textBox_MobileTelephone.Text = PeopleRow.IsNull("Mobile Telephone") ? "" : (string)PeopleRow["Mobile Telephone"];
			textBox_BusinessFax.Text = PeopleRow.IsNull("Business Fax") ? "" : (string)PeopleRow["Business Fax"];
			textBox_Email.Text = PeopleRow.IsNull("Email") ? "" : (string)PeopleRow["Email"];
			// The window caption becomes the person's name. When both parts are empty it is an
			// empty string.
			this.Text = (textBox_FirstName.Text + " " + textBox_LastName.Text).Trim();

			// Business Address holds a Locations key. A dangling key leaves the address label
			// blank.
			if (!PeopleRow.IsNull("Business Address"))
			{
				DataRow LocationRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)PeopleRow["Business Address"]);
				if (LocationRow != null)
					label_Address.Text = GlobalFunctions.GetAddressString(LocationRow).Trim();
			}

			bool CanEdit = false;
			// Customer Contacts is searched by the People ID, which is its primary key here. A
			// person with no contact row stays read-only and shows no account.
			DataRow ContactRow = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(m_PeopleID);
			if (ContactRow != null)
			{
				long OwnerID = (long)ContactRow["Users ID"];
				// Editing is allowed when the user owns the contact or the owner is in the user's
				// list of users.
				CanEdit = (OwnerID == m_UserID || GlobalFunctions.UserInList(ref m_dataSetHolder, OwnerID));
				if (!ContactRow.IsNull("Customers ID"))
				{
					DataRow CustomerRow = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find((long)ContactRow["Customers ID"]);
					if (CustomerRow != null)
						label_Account.Text = (string)CustomerRow["Name"];
				}
			}

			textBox_FirstName.ReadOnly = !CanEdit;
			textBox_LastName.ReadOnly = !CanEdit;
			textBox_Title.ReadOnly = !CanEdit;
			textBox_Department.ReadOnly = !CanEdit;
			textBox_BusinessTelephone.ReadOnly = !CanEdit;
			textBox_MobileTelephone.ReadOnly = !CanEdit;
			textBox_BusinessFax.ReadOnly = !CanEdit;
			textBox_Email.ReadOnly = !CanEdit;
			button1.Enabled = CanEdit;
			// The link's visibility is decided only here, from the e-mail as loaded.
			linkLabel_Email.Visible = (textBox_Email.Text.Trim() != "");
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// The row is looked up again instead of being kept from Load, so the write goes to the
			// row currently in the dataset.
			DataRow PeopleRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(m_PeopleID);
			if (PeopleRow == null)
				return;
			// A changed e-mail address must be valid.
			string OldEmail = PeopleRow.IsNull("Email") ? "" : (string)PeopleRow["Email"];
			// An empty address or an unchanged one skips validation, so clearing the field or
			// keeping a stored value always passes. The address is lowercased only for the check;
			// the trimmed text is stored as typed.
			if (textBox_Email.Text.Trim() != "" && textBox_Email.Text.Trim() != OldEmail && !GlobalFunctions.IsValidEmailAddress(textBox_Email.Text.Trim().ToLower()))
			{
				Translation.Alert("Invalid email address.", m_dataSetHolder);
				return;
			}

			// All values are trimmed before comparison, so typing only spaces into an empty field
			// leaves the row untouched.
			SetText(PeopleRow, "First Name", textBox_FirstName.Text.Trim());
			SetText(PeopleRow, "Last Name", textBox_LastName.Text.Trim());
			SetText(PeopleRow, "Title", textBox_Title.Text.Trim());
			SetText(PeopleRow, "Department", textBox_Department.Text.Trim());
			SetText(PeopleRow, "Business Telephone", textBox_BusinessTelephone.Text.Trim());
			SetText(PeopleRow, "Mobile Telephone", textBox_MobileTelephone.Text.Trim());
			SetText(PeopleRow, "Business Fax", textBox_BusinessFax.Text.Trim());
			SetText(PeopleRow, "Email", textBox_Email.Text.Trim());

			// DialogResult OK is set only after a write; the Close button returns Cancel.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void linkLabel_Email_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (textBox_Email.Text.Trim() == "")
				return;
			// The mailto URI is handed to the shell, which opens the default mail handler.
			System.Diagnostics.Process.Start("mailto:" + textBox_Email.Text.Trim());
		}

		/// <summary>
		/// Writes a text only when it differs from the stored one (null counts as empty), so an
		/// unchanged field does not mark the row as changed.
		/// </summary>
		private static void SetText(DataRow dr, string column, string text)
		{
			// Example: a stored null and an empty text both read as "", so nothing is written and
			// the row stays Unchanged.
			string old = dr.IsNull(column) ? "" : (string)dr[column];
			if (old != text)
				dr[column] = text;
		}
	}
}
