/*
 * Shows an appointment row as invitation text and sends it to a list of addresses, either through
 * the network service or through the user's mail program. Load fills in the text and the user
 * name; the Contacts button appends primary addresses of picked people. Send and E-mail both
 * validate the address list with GetAddresses first and stop after an alert when none is valid.
 * Send builds a Calendar and CalendarItems data set from the row and the addresses and closes with
 * OK on success; any failure leaves the dialog open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Sends e-mail invitations for an appointment that has not been saved: the calendar row
	/// (built by NewAppointment and never added to the Calendar table) is shown as an invitation
	/// text, the user lists the addresses (typed, or taken from contacts), and Send hands the
	/// invitation to the network service at once, in the same two tables that a network sync
	/// sends for a saved appointment's invite list ("Calendar" and "CalendarItems"). "E-mail"
	/// opens the same invitation in the user's mail program instead.
	/// </summary>
	public class QuickInvite : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Invitation;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Emails;
		private System.Windows.Forms.Button button_Contacts;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label_UserName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_Password;
		private System.Windows.Forms.Button button_Send;
		private System.Windows.Forms.Button button_Email;
		private System.Windows.Forms.Button button_Cancel;

		private Prospector.dataSetHolderType m_dataSetHolder;
		/// <summary>
		/// The appointment row being invited to; this form only reads it.
		/// </summary>
		private DataRow m_calendarItem;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public QuickInvite(DataRow calendarItem, Prospector.dataSetHolderType dataSetHolder)
		{
			InitializeComponent();

			m_calendarItem = calendarItem;
			m_dataSetHolder = dataSetHolder;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Invitation = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Emails = new System.Windows.Forms.TextBox();
			this.button_Contacts = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label_UserName = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_Password = new System.Windows.Forms.TextBox();
			this.button_Send = new System.Windows.Forms.Button();
			this.button_Email = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Invitation";
			// 
			// textBox_Invitation
			// 
			this.textBox_Invitation.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_Invitation.Location = new System.Drawing.Point(8, 28);
			this.textBox_Invitation.Multiline = true;
			this.textBox_Invitation.Name = "textBox_Invitation";
			this.textBox_Invitation.ReadOnly = true;
			this.textBox_Invitation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Invitation.Size = new System.Drawing.Size(400, 110);
			this.textBox_Invitation.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 146);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(300, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "Email addresses (one per line)";
			// 
			// textBox_Emails
			// 
			this.textBox_Emails.AcceptsReturn = true;
			this.textBox_Emails.Location = new System.Drawing.Point(8, 166);
			this.textBox_Emails.Multiline = true;
			this.textBox_Emails.Name = "textBox_Emails";
			this.textBox_Emails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Emails.Size = new System.Drawing.Size(400, 80);
			this.textBox_Emails.TabIndex = 3;
			// 
			// button_Contacts
			// 
			this.button_Contacts.Location = new System.Drawing.Point(8, 252);
			this.button_Contacts.Name = "button_Contacts";
			this.button_Contacts.Size = new System.Drawing.Size(90, 23);
			this.button_Contacts.TabIndex = 4;
			this.button_Contacts.Text = "Contacts...";
			this.button_Contacts.Click += new System.EventHandler(this.button_Contacts_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 288);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 18);
			this.label3.TabIndex = 5;
			this.label3.Text = "User Name";
			// 
			// label_UserName
			// 
			this.label_UserName.Location = new System.Drawing.Point(104, 288);
			this.label_UserName.Name = "label_UserName";
			this.label_UserName.Size = new System.Drawing.Size(200, 18);
			this.label_UserName.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 314);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 18);
			this.label4.TabIndex = 7;
			this.label4.Text = "Password";
			// 
			// textBox_Password
			// 
			this.textBox_Password.Location = new System.Drawing.Point(104, 312);
			this.textBox_Password.Name = "textBox_Password";
			this.textBox_Password.PasswordChar = '*';
			this.textBox_Password.Size = new System.Drawing.Size(200, 20);
			this.textBox_Password.TabIndex = 8;
			// 
			// button_Send
			// 
			this.button_Send.Location = new System.Drawing.Point(171, 344);
			this.button_Send.Name = "button_Send";
			this.button_Send.Size = new System.Drawing.Size(75, 23);
			this.button_Send.TabIndex = 9;
			this.button_Send.Text = "Send";
			this.button_Send.Click += new System.EventHandler(this.button_Send_Click);
			// 
			// button_Email
			// 
			this.button_Email.Location = new System.Drawing.Point(252, 344);
			this.button_Email.Name = "button_Email";
			this.button_Email.Size = new System.Drawing.Size(75, 23);
			this.button_Email.TabIndex = 10;
			this.button_Email.Text = "E-mail";
			this.button_Email.Click += new System.EventHandler(this.button_Email_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(333, 344);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 11;
			this.button_Cancel.Text = "Cancel";
			// 
			// QuickInvite
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(416, 376);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Email);
			this.Controls.Add(this.button_Send);
			this.Controls.Add(this.textBox_Password);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label_UserName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button_Contacts);
			this.Controls.Add(this.textBox_Emails);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_Invitation);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QuickInvite";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Quick Invite";
			this.Load += new System.EventHandler(this.QuickInvite_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void QuickInvite_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);

			// The user name comes from the settings, not from input; an empty one blocks Send.
			label_UserName.Text = GetUserName();
			textBox_Invitation.Text = GetInvitationText();
			// Focus goes to the address list, the first thing the user fills in.
			textBox_Emails.Select();
		}

		/// <summary>
		/// The user's name: the Users row of settings.UserID.
		/// </summary>
		private string GetUserName()
		{
			// Find needs a primary key on Users; a missing, deleted or nameless user gives "".
			DataRow User = m_dataSetHolder.dataSetProspector.Tables["Users"].Rows.Find(m_dataSetHolder.settings.UserID);
			if (User == null || User.RowState == DataRowState.Deleted || User.IsNull("User Name"))
				return "";
			return (string)User["User Name"];
		}

		/// <summary>
		/// The invitation in words: subject, when (date only for an all-day event, whose stored
		/// duration carries one extra day), where, the recurrence and the note.
		/// </summary>
		private string GetInvitationText()
		{
			// Start Time must not be null; a null Duration counts as 0 minutes.
			System.DateTime StartTime = (System.DateTime)m_calendarItem["Start Time"];
			int Duration = m_calendarItem.IsNull("Duration") ? 0 : (int)m_calendarItem["Duration"];
			bool AllDayEvent = m_calendarItem.IsNull("All Day Event") ? false : (bool)m_calendarItem["All Day Event"];
			string Subject = m_calendarItem.IsNull("Subject") ? "" : (string)m_calendarItem["Subject"];
			string Location = m_calendarItem.IsNull("Location") ? "" : (string)m_calendarItem["Location"];
			string Note = m_calendarItem.IsNull("Note") ? "" : (string)m_calendarItem["Note"];

			StringBuilder sb = new StringBuilder();
			sb.Append(Translation.Translate("Subject", m_dataSetHolder) + ": " + Subject + "\r\n");
			if (AllDayEvent)
			{
				// Example: an all-day duration of 2880 minutes gives an end date one day after the
				// start, shown as "start - end"; a duration of 1440 gives the start date alone.
				System.DateTime EndDate = StartTime.AddMinutes(Duration - 1440);
				string When = StartTime.ToShortDateString();
				if (EndDate.Date > StartTime.Date)
					When = When + " - " + EndDate.ToShortDateString();
				sb.Append(Translation.Translate("When", m_dataSetHolder) + ": " + When + "\r\n");
			}
			else
			{
				System.DateTime EndTime = StartTime.AddMinutes(Duration);
				// Example: a start at 09:00 with duration 90 ends at 10:30 the same day, so only
				// the end time is shown; an end past midnight is shown with its date.
				string When = StartTime.ToString("g") + " - " + (EndTime.Date == StartTime.Date ? EndTime.ToShortTimeString() : EndTime.ToString("g"));
				sb.Append(Translation.Translate("When", m_dataSetHolder) + ": " + When + "\r\n");
			}
			if (Location != "")
				sb.Append(Translation.Translate("Location", m_dataSetHolder) + ": " + Location + "\r\n");
			if (!m_calendarItem.IsNull("Recurrence Type"))
				sb.Append(Translation.Translate("Recurrence", m_dataSetHolder) + ": " + OctopusCalendar.GetRecurrenceObject(m_calendarItem).ToString() + "\r\n");
			if (Note != "")
				sb.Append("\r\n" + Note + "\r\n");
			return sb.ToString();
		}

		private void button_Contacts_Click(object sender, System.EventArgs e)
		{
			// The contacts' primary addresses are added once each, one per line.
			ContactPicker contacts = new ContactPicker(Translation.Translate("Contacts", m_dataSetHolder), false, new ArrayList(), m_dataSetHolder);
			contacts.ShowDialog();
			if (contacts.DialogResult != DialogResult.OK)
				return;

			foreach (long l in contacts.m_returnContactList)
			{
				DataRow People = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(l);
				if (People == null || People.IsNull("Email") || (string)People["Email"] == "")
					continue;

				string Email = (string)People["Email"];
				// The address is skipped when it already appears anywhere in the text, including
				// one typed by hand.
				if (textBox_Emails.Text.IndexOf(Email) >= 0)
					continue;
				// An empty box takes the address alone; otherwise trailing whitespace is trimmed
				// so no blank line is left before the new line.
				if (textBox_Emails.Text.Trim() == "")
					textBox_Emails.Text = Email;
				else
					textBox_Emails.Text = textBox_Emails.Text.TrimEnd() + "\r\n" + Email;
			}
		}

		/// <summary>
		/// The valid addresses of the list, or null (after an alert) when there is none.
		/// </summary>
		private string[] GetAddresses()
		{
			string Addresses;
			// GetValidEmailList hands back the valid addresses joined by semicolons, which are
			// split back into an array.
			if (!GlobalFunctions.GetValidEmailList(textBox_Emails.Text, out Addresses))
			{
				Translation.Alert("You must enter at least one valid email address.", m_dataSetHolder);
				return null;
			}
			return Addresses.Split(';');
		}

		/// <summary>
		/// The invitation as the network service takes it: one "Calendar" row with the
		/// appointment (start in UTC, with the local time and the zone name) and one
		/// "CalendarItems" row per address, linked by "Calendar ID".
		/// </summary>
		internal DataSet GetInvitationData(string[] Addresses)
		{
			DataTable Calendar = new DataTable("Calendar");
			Calendar.Columns.Add("ID", typeof(System.Int64));
			Calendar.Columns.Add("Subject", typeof(System.String));
			Calendar.Columns.Add("Location", typeof(System.String));
			Calendar.Columns.Add("Start Time", typeof(System.DateTime)).DateTimeMode = DataSetDateTime.Utc;
			Calendar.Columns.Add("Local Time", typeof(System.DateTime)).DateTimeMode = DataSetDateTime.Utc;
			Calendar.Columns.Add("Time Zone Name", typeof(System.String));
			Calendar.Columns.Add("Duration", typeof(System.Int32));
			Calendar.Columns.Add("All Day Event", typeof(System.Boolean));
			Calendar.Columns.Add("Recurrence Type", typeof(System.Int32));
			Calendar.Columns.Add("DayOfWeekMask", typeof(System.Int32));
			Calendar.Columns.Add("DayOfMonth", typeof(System.Int32));
			Calendar.Columns.Add("MonthOfYear", typeof(System.Int32));
			Calendar.Columns.Add("Interval", typeof(System.Int32));
			Calendar.Columns.Add("Instance", typeof(System.Int32));
			Calendar.Columns.Add("Recurrence Start Date", typeof(System.DateTime)).DateTimeMode = DataSetDateTime.Utc;
			Calendar.Columns.Add("Recurrence End Date", typeof(System.DateTime)).DateTimeMode = DataSetDateTime.Utc;
			Calendar.Columns.Add("Occurrences", typeof(System.Int32));
			Calendar.Columns.Add("Note", typeof(System.String));

			DataTable CalendarItems = new DataTable("CalendarItems");
			CalendarItems.Columns.Add("Calendar ID", typeof(System.Int64));
			CalendarItems.Columns.Add("Email", typeof(System.String));
			CalendarItems.Columns.Add("Email2", typeof(System.String));
			CalendarItems.Columns.Add("Email3", typeof(System.String));

			System.DateTime StartTime = (System.DateTime)m_calendarItem["Start Time"];
			DataRow Row = Calendar.NewRow();
			// The columns of the same name carry over as they are (null stays null).
			foreach (DataColumn Column in Calendar.Columns)
			{
				// Only columns both tables share are copied; the others stay null.
				if (m_calendarItem.Table.Columns.Contains(Column.ColumnName))
					Row[Column.ColumnName] = m_calendarItem[Column.ColumnName];
			}
			// The copied Start Time is replaced by its UTC value, with the original local value
			// kept in Local Time and the zone name beside it.
			Row["Start Time"] = StartTime.ToUniversalTime();
			Row["Local Time"] = StartTime;
			// The daylight or standard name is chosen by whether daylight saving is in effect at
			// the start time.
			Row["Time Zone Name"] = TimeZone.CurrentTimeZone.IsDaylightSavingTime(StartTime) ? TimeZone.CurrentTimeZone.DaylightName : TimeZone.CurrentTimeZone.StandardName;
			Calendar.Rows.Add(Row);

			foreach (string Address in Addresses)
			{
				DataRow Item = CalendarItems.NewRow();
				// Each address row is linked to the appointment by the ID copied into the calendar
				// row.
				Item["Calendar ID"] = Row["ID"];
				Item["Email"] = Address.Trim();
				Item["Email2"] = "";
				Item["Email3"] = "";
				CalendarItems.Rows.Add(Item);
			}

			DataSet ds = new DataSet();
			ds.Tables.Add(Calendar);
			ds.Tables.Add(CalendarItems);
			return ds;
		}

		private void button_Send_Click(object sender, System.EventArgs e)
		{
			string[] Addresses = GetAddresses();
			if (Addresses == null)
				return;

			string UserName = label_UserName.Text;
			// Both credentials must be non-empty before the server is contacted; the password
			// itself is not checked here.
			if (UserName == "" || textBox_Password.Text == "")
			{
				Translation.Alert("The user name or password is incorrect.  Cannot access the server.", m_dataSetHolder);
				return;
			}

			this.Cursor = Cursors.WaitCursor;
			try
			{
				localhost2.Service1Wse svc = Prospector.GetWebService2(30000, m_dataSetHolder);
				// The online check comes first, so an unreachable server gives an alert without an
				// attempt to send.
				if (!QualaDorSync.QualaDorOnline(svc))
				{
					this.Cursor = Cursors.Default;
					Translation.Alert("You are not connected to the server.", m_dataSetHolder);
					return;
				}
				// The invitation tables are wrapped by QualaDorSync.PackageInDataSet before being
				// sent with the user's credentials.
				svc.SendInvitesOnline("YOUR_SERVICE_KEY", UserName, textBox_Password.Text, QualaDorSync.PackageInDataSet(GetInvitationData(Addresses)));
			}
			catch
			{
				// Any exception, from getting the service to sending, gives the same alert; the
				// dialog stays open so the user can try again.
				this.Cursor = Cursors.Default;
				Translation.Alert("You are not connected to the server.", m_dataSetHolder);
				return;
			}
			// The wait cursor is reset on every path out of the send.
			this.Cursor = Cursors.Default;

			Translation.Alert("The invitations have been sent.", m_dataSetHolder);
			// DialogResult OK tells the caller the invitations went out.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Opens the invitation in the mail program through the shell's mailto handler, as the
		/// appointment's e-mail link does.
		/// </summary>
		private void button_Email_Click(object sender, System.EventArgs e)
		{
			string[] Addresses = GetAddresses();
			if (Addresses == null)
				return;

			string Subject = m_calendarItem.IsNull("Subject") ? "" : (string)m_calendarItem["Subject"];
			// Addresses are joined with commas; subject and body are percent-encoded so spaces,
			// line breaks, "&" and "?" in them cannot break the mailto URL.
			string Url = "mailto:" + String.Join(",", Addresses)
				+ "?subject=" + Uri.EscapeDataString(Translation.Translate("Invitation", m_dataSetHolder) + ": " + Subject)
				+ "&body=" + Uri.EscapeDataString(textBox_Invitation.Text);
			try
			{
				// Process.Start with a mailto URL asks the shell to open the registered mail
				// program.
				System.Diagnostics.Process.Start(Url);
			}
			catch
			{
				// When no mail program opens, the dialog stays open.
				Translation.Alert("No email program could be opened.", m_dataSetHolder);
				return;
			}
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
