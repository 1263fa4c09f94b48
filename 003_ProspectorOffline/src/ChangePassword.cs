/*
 * A modal dialog that checks the typed passwords locally, then asks the web service to change the
 * password. The constructor turns null arguments into empty strings and shows the user name. The
 * OK handler rejects the entry at the first failed check: no user name, an old password that
 * differs from a known session password, a blank new password, then a mismatched confirmation.
 * Only a true reply from the service stores the new password and closes with OK; Cancel closes
 * through the button's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Changes the user's password on the network server. The dialog closes with OK only when the
	/// server accepted the change; m_Result then holds the new password, which the caller encrypts
	/// into the stored settings.
	/// </summary>
	public class ChangePassword : System.Windows.Forms.Form
	{
		/// <summary>
		/// The new password, set when the server accepted it.
		/// </summary>
		public string m_Result = "";

		private string m_UserName;
		private string m_Password;
		private localhost2.Service1Wse m_svc2;

		private System.Windows.Forms.Label label_User;
		private System.Windows.Forms.Label label_UserName;
		private System.Windows.Forms.Label label_OldPassword;
		private System.Windows.Forms.TextBox textBox_OldPassword;
		private System.Windows.Forms.Label label_NewPassword;
		private System.Windows.Forms.TextBox textBox_NewPassword;
		private System.Windows.Forms.Label label_ConfirmPassword;
		private System.Windows.Forms.TextBox textBox_ConfirmPassword;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// password is the password of this session's login ("" when the user has not logged in
		/// yet); the old password typed must then match it.
		/// </summary>
		public ChangePassword(string user, string password, localhost2.Service1Wse svc2)
		{
			InitializeComponent();

			// Replacing null with "" lets button_OK_Click call Trim and compare strings without
			// null checks.
			m_UserName = user == null ? "" : user;
			m_Password = password == null ? "" : password;
			m_svc2 = svc2;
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
			this.label_OldPassword = new System.Windows.Forms.Label();
			this.textBox_OldPassword = new System.Windows.Forms.TextBox();
			this.label_NewPassword = new System.Windows.Forms.Label();
			this.textBox_NewPassword = new System.Windows.Forms.TextBox();
			this.label_ConfirmPassword = new System.Windows.Forms.Label();
			this.textBox_ConfirmPassword = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_User
			// 
			this.label_User.Location = new System.Drawing.Point(12, 14);
			this.label_User.Name = "label_User";
			this.label_User.Size = new System.Drawing.Size(130, 20);
			this.label_User.TabIndex = 0;
			this.label_User.Text = "User Name";
			// 
			// label_UserName
			// 
			this.label_UserName.Location = new System.Drawing.Point(150, 14);
			this.label_UserName.Name = "label_UserName";
			this.label_UserName.Size = new System.Drawing.Size(180, 20);
			this.label_UserName.TabIndex = 1;
			// 
			// label_OldPassword
			// 
			this.label_OldPassword.Location = new System.Drawing.Point(12, 42);
			this.label_OldPassword.Name = "label_OldPassword";
			this.label_OldPassword.Size = new System.Drawing.Size(130, 20);
			this.label_OldPassword.TabIndex = 2;
			this.label_OldPassword.Text = "Old Password";
			// 
			// textBox_OldPassword
			// 
			this.textBox_OldPassword.Location = new System.Drawing.Point(150, 40);
			this.textBox_OldPassword.Name = "textBox_OldPassword";
			this.textBox_OldPassword.PasswordChar = '*';
			this.textBox_OldPassword.Size = new System.Drawing.Size(180, 20);
			this.textBox_OldPassword.TabIndex = 3;
			// 
			// label_NewPassword
			// 
			this.label_NewPassword.Location = new System.Drawing.Point(12, 70);
			this.label_NewPassword.Name = "label_NewPassword";
			this.label_NewPassword.Size = new System.Drawing.Size(130, 20);
			this.label_NewPassword.TabIndex = 4;
			this.label_NewPassword.Text = "New Password";
			// 
			// textBox_NewPassword
			// 
			this.textBox_NewPassword.Location = new System.Drawing.Point(150, 68);
			this.textBox_NewPassword.Name = "textBox_NewPassword";
			this.textBox_NewPassword.PasswordChar = '*';
			this.textBox_NewPassword.Size = new System.Drawing.Size(180, 20);
			this.textBox_NewPassword.TabIndex = 5;
			// 
			// label_ConfirmPassword
			// 
			this.label_ConfirmPassword.Location = new System.Drawing.Point(12, 98);
			this.label_ConfirmPassword.Name = "label_ConfirmPassword";
			this.label_ConfirmPassword.Size = new System.Drawing.Size(130, 20);
			this.label_ConfirmPassword.TabIndex = 6;
			this.label_ConfirmPassword.Text = "Confirm New Password";
			// 
			// textBox_ConfirmPassword
			// 
			this.textBox_ConfirmPassword.Location = new System.Drawing.Point(150, 96);
			this.textBox_ConfirmPassword.Name = "textBox_ConfirmPassword";
			this.textBox_ConfirmPassword.PasswordChar = '*';
			this.textBox_ConfirmPassword.Size = new System.Drawing.Size(180, 20);
			this.textBox_ConfirmPassword.TabIndex = 7;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(174, 132);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 8;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(255, 132);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 9;
			this.button_Cancel.Text = "Cancel";
			// 
			// ChangePassword
			// 
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(342, 167);
			this.Controls.Add(this.label_User);
			this.Controls.Add(this.label_UserName);
			this.Controls.Add(this.label_OldPassword);
			this.Controls.Add(this.textBox_OldPassword);
			this.Controls.Add(this.label_NewPassword);
			this.Controls.Add(this.textBox_NewPassword);
			this.Controls.Add(this.label_ConfirmPassword);
			this.Controls.Add(this.textBox_ConfirmPassword);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangePassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Password";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Checks the entries, then asks the server to change the password. Only a true answer of
		/// the server closes the dialog with OK.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			string oldPassword = textBox_OldPassword.Text;
			string newPassword = textBox_NewPassword.Text;

			if (m_UserName.Trim() == "")
			{
				MessageBox.Show("Please log in before changing your password.", "Alert");
				return;
			}
			// With an empty session password, any typed old password passes this check and only
			// the server judges it.
			if (m_Password != "" && oldPassword != m_Password)
			{
				MessageBox.Show("The old password is incorrect.", "Alert");
				return;
			}
			if (newPassword == "")
			{
				MessageBox.Show("The new password cannot be blank.", "Alert");
				return;
			}
			if (newPassword != textBox_ConfirmPassword.Text)
			{
				MessageBox.Show("The new password and its confirmation do not match.", "Alert");
				return;
			}

			bool changed;
			// The cursor is reset on both the exception path and the normal path, so it never
			// stays as a wait cursor.
			this.Cursor = Cursors.WaitCursor;
			try
			{
				changed = m_svc2.ChangePassword("YOUR_SERVICE_KEY", m_UserName, oldPassword, newPassword);
			}
			catch
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("You are not connected to the server.", "Alert");
				return;
			}
			this.Cursor = Cursors.Default;

			if (!changed)
			{
				MessageBox.Show("The user name or password is incorrect.  The password was not changed.", "Alert");
				return;
			}

			// m_Result is filled before DialogResult is set, so a caller that reads it after
			// ShowDialog returns OK sees the new password.
			m_Result = newPassword;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
	}
}
