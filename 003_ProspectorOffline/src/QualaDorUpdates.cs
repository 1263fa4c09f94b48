/*
 * Collects the user's accept or reject choice for each item the network sent, either profile
 * updates of contacts or calendar entries, in one grid. A constructor picks the mode: the profile
 * one keeps the update, contact and photo tables and lists either new connections or updates of
 * existing contacts; the calendar one keeps the calendar table. On Load, FillGrid builds one row
 * per item with its data row in the row's Tag, selecting a row shows its photo, and Update Preview
 * edits the update in place. When the form closes, RecordChoices reads every row once and fills
 * the result tables or deletes rejected calendar rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Lets the user accept or reject what the network sent: either the profile updates of
	/// contacts (new connections, or changes of existing connections), or calendar entries. Each
	/// is listed with an Accept box; "Update Preview" shows a profile update field by field
	/// beside the stored contact (QualaDorContactComparison), where it can also be edited.
	/// The choices are recorded when the dialog closes:
	/// - m_rejects: the GSIDs of rejected profile updates;
	/// - m_replies: for each answered new connection, what the user shares with it (UpdateType,
	///   a Prospector.QualaDorUpdateType; None for a declined one);
	/// - m_newAccepts: the GSIDs of the accepted new connections.
	/// Rejected calendar entries are removed from the calendar table.
	/// </summary>
	public class QualaDorUpdates : System.Windows.Forms.Form
	{
		/// <summary>
		/// The three result tables are created by InitResultTables in either constructor, so they
		/// are never null after construction; each is keyed on GSID, so a GSID appears at most once
		/// in each, and only RecordChoices fills them.
		/// </summary>
		public DataTable m_rejects;
		public DataTable m_replies;
		public DataTable m_newAccepts;

		private dataSetHolderType m_dataSetHolder;
		private DataTable m_fullUpdates;
		private DataTable m_businessUpdates;
		private DataTable m_contacts;
		private DataTable m_photoUpdates;
		private DataTable m_calendar;
		/// <summary>
		/// True lists new connections and records replies; false lists updates of existing
		/// contacts. The calendar constructor leaves it false.
		/// </summary>
		private bool m_newOnly;
		/// <summary>
		/// Makes RecordChoices run once, since both the OK button path and FormClosing can reach
		/// it.
		/// </summary>
		private bool m_choicesRecorded = false;

		private System.Windows.Forms.Label label_Prompt;
		private System.Windows.Forms.DataGridView dataGridView_Updates;
		private System.Windows.Forms.DataGridViewCheckBoxColumn AcceptCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn NameCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn CompanyCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn EmailCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn UpdateCol;
		private System.Windows.Forms.DataGridViewComboBoxColumn ShareCol;
		private System.Windows.Forms.PictureBox pictureBox_Photo;
		private System.Windows.Forms.Button button_Preview;
		private System.Windows.Forms.Button button_AcceptAll;
		private System.Windows.Forms.Button button_RejectAll;
		private System.Windows.Forms.Button button_OK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Profile updates. With NewConnectionsOnly the updates whose GSID is not in contacts
		/// (new connections) are listed, otherwise the others (existing connections).
		/// </summary>
		public QualaDorUpdates(dataSetHolderType dataSetHolder, DataTable fullUpdates, DataTable businessUpdates,
			DataTable contacts, DataTable photoUpdates, bool NewConnectionsOnly)
		{
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_fullUpdates = fullUpdates;
			m_businessUpdates = businessUpdates;
			m_contacts = contacts;
			m_photoUpdates = photoUpdates;
			m_newOnly = NewConnectionsOnly;
			InitResultTables();

			if (m_newOnly)
			{
				this.Text = "New Connections";
				label_Prompt.Text = "These people want to connect with you. Check the ones you accept and choose what you share with each.";
			}
			else
			{
				this.Text = "Contact Updates";
				label_Prompt.Text = "These contacts have updated their profiles. Uncheck the updates you do not want.";
				// Only new connections choose what to share, so the Share column is hidden for
				// updates of existing contacts.
				ShareCol.Visible = false;
			}
		}

		/// <summary>
		/// Calendar entries sent by the network.
		/// </summary>
		public QualaDorUpdates(dataSetHolderType dataSetHolder, DataTable calendar, DataTable photoUpdates)
		{
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			// A non-null m_calendar is what switches FillGrid, the photo lookup and RecordChoices
			// to calendar handling; the profile tables stay null.
			m_calendar = calendar;
			m_photoUpdates = photoUpdates;
			InitResultTables();

			this.Text = "Calendar Updates";
			label_Prompt.Text = "These calendar entries were sent to you. Uncheck the ones you do not want.";
			NameCol.HeaderText = "Subject";
			CompanyCol.HeaderText = "Start Time";
			EmailCol.HeaderText = "From";
			UpdateCol.HeaderText = "Location";
			ShareCol.Visible = false;
			// Calendar rows have no profile to compare, so the preview button is hidden.
			button_Preview.Visible = false;
		}

		/// <summary>
		/// Each result table gets a GSID primary key so that RecordChoices can test with Rows.Find
		/// before adding and never add a GSID twice.
		/// </summary>
		private void InitResultTables()
		{
			m_rejects = new DataTable("Rejects");
			m_rejects.Columns.Add(new DataColumn("GSID", typeof(System.Int64)));
			m_rejects.PrimaryKey = new DataColumn[] { m_rejects.Columns["GSID"] };

			m_replies = new DataTable("Replies");
			m_replies.Columns.Add(new DataColumn("GSID", typeof(System.Int64)));
			m_replies.Columns.Add(new DataColumn("UpdateType", typeof(System.Int32)));
			m_replies.PrimaryKey = new DataColumn[] { m_replies.Columns["GSID"] };

			m_newAccepts = new DataTable("NewAccepts");
			m_newAccepts.Columns.Add(new DataColumn("GSID", typeof(System.Int64)));
			m_newAccepts.PrimaryKey = new DataColumn[] { m_newAccepts.Columns["GSID"] };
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
			this.label_Prompt = new System.Windows.Forms.Label();
			this.dataGridView_Updates = new System.Windows.Forms.DataGridView();
			this.AcceptCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.NameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CompanyCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.EmailCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UpdateCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ShareCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.pictureBox_Photo = new System.Windows.Forms.PictureBox();
			this.button_Preview = new System.Windows.Forms.Button();
			this.button_AcceptAll = new System.Windows.Forms.Button();
			this.button_RejectAll = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Updates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Photo)).BeginInit();
			this.SuspendLayout();
			// 
			// label_Prompt
			// 
			this.label_Prompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label_Prompt.Location = new System.Drawing.Point(12, 9);
			this.label_Prompt.Name = "label_Prompt";
			this.label_Prompt.Size = new System.Drawing.Size(656, 32);
			this.label_Prompt.TabIndex = 0;
			// 
			// dataGridView_Updates
			// 
			this.dataGridView_Updates.AllowUserToAddRows = false;
			this.dataGridView_Updates.AllowUserToDeleteRows = false;
			this.dataGridView_Updates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView_Updates.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGridView_Updates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.AcceptCol,
				this.NameCol,
				this.CompanyCol,
				this.EmailCol,
				this.UpdateCol,
				this.ShareCol});
			this.dataGridView_Updates.Location = new System.Drawing.Point(12, 44);
			this.dataGridView_Updates.MultiSelect = false;
			this.dataGridView_Updates.Name = "dataGridView_Updates";
			this.dataGridView_Updates.RowHeadersVisible = false;
			this.dataGridView_Updates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_Updates.Size = new System.Drawing.Size(530, 300);
			this.dataGridView_Updates.TabIndex = 1;
			this.dataGridView_Updates.SelectionChanged += new System.EventHandler(this.dataGridView_Updates_SelectionChanged);
			// 
			// AcceptCol
			// 
			this.AcceptCol.HeaderText = "Accept";
			this.AcceptCol.Name = "AcceptCol";
			// 
			// NameCol
			// 
			this.NameCol.HeaderText = "Name";
			this.NameCol.Name = "NameCol";
			this.NameCol.ReadOnly = true;
			// 
			// CompanyCol
			// 
			this.CompanyCol.HeaderText = "Account";
			this.CompanyCol.Name = "CompanyCol";
			this.CompanyCol.ReadOnly = true;
			// 
			// EmailCol
			// 
			this.EmailCol.HeaderText = "Email";
			this.EmailCol.Name = "EmailCol";
			this.EmailCol.ReadOnly = true;
			// 
			// UpdateCol
			// 
			this.UpdateCol.HeaderText = "Update";
			this.UpdateCol.Name = "UpdateCol";
			this.UpdateCol.ReadOnly = true;
			// 
			// ShareCol
			// 
			this.ShareCol.HeaderText = "Share";
			this.ShareCol.Items.AddRange(new object[] {
				"Full",
				"Business"});
			this.ShareCol.Name = "ShareCol";
			// 
			// pictureBox_Photo
			// 
			this.pictureBox_Photo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox_Photo.Location = new System.Drawing.Point(552, 44);
			this.pictureBox_Photo.Name = "pictureBox_Photo";
			this.pictureBox_Photo.Size = new System.Drawing.Size(116, 140);
			this.pictureBox_Photo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox_Photo.TabIndex = 2;
			this.pictureBox_Photo.TabStop = false;
			// 
			// button_Preview
			// 
			this.button_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Preview.Location = new System.Drawing.Point(12, 354);
			this.button_Preview.Name = "button_Preview";
			this.button_Preview.Size = new System.Drawing.Size(110, 23);
			this.button_Preview.TabIndex = 3;
			this.button_Preview.Text = "Update Preview";
			this.button_Preview.Click += new System.EventHandler(this.button_Preview_Click);
			// 
			// button_AcceptAll
			// 
			this.button_AcceptAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_AcceptAll.Location = new System.Drawing.Point(132, 354);
			this.button_AcceptAll.Name = "button_AcceptAll";
			this.button_AcceptAll.Size = new System.Drawing.Size(90, 23);
			this.button_AcceptAll.TabIndex = 4;
			this.button_AcceptAll.Text = "Accept All";
			this.button_AcceptAll.Click += new System.EventHandler(this.button_AcceptAll_Click);
			// 
			// button_RejectAll
			// 
			this.button_RejectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_RejectAll.Location = new System.Drawing.Point(232, 354);
			this.button_RejectAll.Name = "button_RejectAll";
			this.button_RejectAll.Size = new System.Drawing.Size(90, 23);
			this.button_RejectAll.TabIndex = 5;
			this.button_RejectAll.Text = "Reject All";
			this.button_RejectAll.Click += new System.EventHandler(this.button_RejectAll_Click);
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(593, 354);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 6;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// QualaDorUpdates
			// 
			this.AcceptButton = this.button_OK;
			this.ClientSize = new System.Drawing.Size(680, 389);
			this.Controls.Add(this.label_Prompt);
			this.Controls.Add(this.dataGridView_Updates);
			this.Controls.Add(this.pictureBox_Photo);
			this.Controls.Add(this.button_Preview);
			this.Controls.Add(this.button_AcceptAll);
			this.Controls.Add(this.button_RejectAll);
			this.Controls.Add(this.button_OK);
			this.MinimizeBox = false;
			this.Name = "QualaDorUpdates";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Updates";
			this.Load += new System.EventHandler(this.QualaDorUpdates_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QualaDorUpdates_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Updates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Photo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void QualaDorUpdates_Load(object sender, System.EventArgs e)
		{
			// Runs after the constructor has set the title, prompt and headers; the grid is filled
			// only now, while the form loads.
			Translation.TranslateForm(this, m_dataSetHolder);
			FillGrid();
		}

		/// <summary>
		/// One grid row per listed update; the row's Tag is the update (or calendar) row. Every
		/// update starts accepted. Rows already deleted from their table are left out.
		/// </summary>
		internal void FillGrid()
		{
			// Clearing first lets FillGrid be called again without duplicating rows.
			dataGridView_Updates.Rows.Clear();
			if (m_calendar != null)
			{
				foreach (DataRow dr in m_calendar.Rows)
				{
					if (dr.RowState == DataRowState.Deleted)
						continue;
					AddGridRow(dr, GetText(dr, "Subject"), GetText(dr, "Start Time"), GetEmails(dr), GetText(dr, "Location"), null);
				}
			}
			else
			{
				// Full updates are added before business ones, so when a GSID has rows in both
				// tables its full row comes first in the grid and is the one RecordChoices uses
				// for the reply.
				AddProfileUpdates(m_fullUpdates, Prospector.QualaDorUpdateType.Full);
				AddProfileUpdates(m_businessUpdates, Prospector.QualaDorUpdateType.Business);
			}
			// Leaves only the first row selected; selecting it raises SelectionChanged, which
			// shows that row's photo.
			dataGridView_Updates.ClearSelection();
			if (dataGridView_Updates.Rows.Count > 0)
				dataGridView_Updates.Rows[0].Selected = true;
		}

		private void AddProfileUpdates(DataTable updates, Prospector.QualaDorUpdateType updateType)
		{
			if (updates == null)
				return;
			foreach (DataRow dr in updates.Rows)
			{
				if (dr.RowState == DataRowState.Deleted)
					continue;
				// Keeps only the updates that match the mode: new connections when m_newOnly is
				// true, existing contacts otherwise.
				if (IsNewConnection(dr) != m_newOnly)
					continue;
				string name = (GetText(dr, "First Name") + " " + GetText(dr, "Last Name")).Trim();
				string update = updateType == Prospector.QualaDorUpdateType.Full ? "Full profile" : "Business profile";
				// The Share cell starts at the kind of the update: "Full" for full updates,
				// "Business" for business ones.
				AddGridRow(dr, name, GetText(dr, "Company"), GetEmails(dr), Translation.Translate(update, m_dataSetHolder),
					updateType == Prospector.QualaDorUpdateType.Full ? "Full" : "Business");
			}
		}

		/// <summary>
		/// Rows start checked, so an item counts as accepted unless the user unchecks it. Calendar
		/// rows pass a null share and keep an empty Share cell.
		/// </summary>
		private void AddGridRow(DataRow dr, string name, string company, string email, string update, string share)
		{
			int rowIndex = dataGridView_Updates.Rows.Add();
			DataGridViewRow row = dataGridView_Updates.Rows[rowIndex];
			row.Tag = dr;
			row.Cells["AcceptCol"].Value = true;
			row.Cells["NameCol"].Value = name;
			row.Cells["CompanyCol"].Value = company;
			row.Cells["EmailCol"].Value = email;
			row.Cells["UpdateCol"].Value = update;
			if (share != null)
				row.Cells["ShareCol"].Value = share;
		}

		/// <summary>
		/// A profile update is a new connection when its GSID is not among the network contacts.
		/// </summary>
		private bool IsNewConnection(DataRow dr)
		{
			if (m_contacts == null)
				return true;
			// Rows.Find needs m_contacts to have a primary key, and the cast needs GSID to hold an
			// Int64; a null contacts table makes every update a new connection.
			return m_contacts.Rows.Find((long)dr["GSID"]) == null;
		}

		private static string GetText(DataRow dr, string column)
		{
			// A missing column and a DBNull value both give "", so callers can concatenate without
			// checks.
			if (dr.Table.Columns[column] == null || dr.IsNull(column))
				return "";
			return dr[column].ToString();
		}

		private static string GetEmails(DataRow dr)
		{
			string emails = "";
			// Non-blank addresses are joined with "; ": "a@x", "" and " b@y " give "a@x; b@y".
			foreach (string column in new string[] { "Email", "Email2", "Email3" })
			{
				string email = GetText(dr, column).Trim();
				if (email != "")
					emails += (emails == "" ? "" : "; ") + email;
			}
			return emails;
		}

		/// <summary>
		/// Returns the update behind the selected grid row and its index, or null with index -1
		/// when nothing is selected. MultiSelect is off, so at most one row is selected.
		/// </summary>
		private DataRow SelectedUpdate(out int index)
		{
			index = -1;
			if (dataGridView_Updates.SelectedRows.Count == 0)
				return null;
			index = dataGridView_Updates.SelectedRows[0].Index;
			return dataGridView_Updates.SelectedRows[0].Tag as DataRow;
		}

		/// <summary>
		/// Shows the photo that came with the selected profile update, when it was downloaded.
		/// </summary>
		private void dataGridView_Updates_SelectionChanged(object sender, System.EventArgs e)
		{
			int index;
			DataRow dr = SelectedUpdate(out index);
			Image image = null;
			// Calendar rows have no photo; the key check is needed because Rows.Find throws on a
			// table without a primary key.
			if (dr != null && m_calendar == null && m_photoUpdates != null && m_photoUpdates.PrimaryKey.Length > 0)
			{
				DataRow drPhoto = m_photoUpdates.Rows.Find((long)dr["GSID"]);
				if (drPhoto != null && !drPhoto.IsNull("PhotoFileName"))
					image = LoadPhoto((string)drPhoto["PhotoFileName"]);
			}
			// The previous image is disposed before it is replaced, also when the new one is null.
			if (pictureBox_Photo.Image != null)
				pictureBox_Photo.Image.Dispose();
			pictureBox_Photo.Image = image;
		}

		/// <summary>
		/// The network sync keeps photos in the photos folder beside the program.
		/// </summary>
		private static Image LoadPhoto(string photoFileName)
		{
			// Only the file name is kept, whatever folder was recorded with it; backslashes become
			// the platform separator first so Path.GetFileName can split on them.
			string fileName = Path.GetFileName(photoFileName.Replace('\\', Path.DirectorySeparatorChar));
			string[] paths = new string[] {
				Application.StartupPath + "\\photos\\" + fileName,
				Path.Combine(Path.Combine(Application.StartupPath, "photos"), fileName) };
			// The candidate paths are tried in order and the first that exists is loaded.
			foreach (string path in paths)
			{
				if (!File.Exists(path))
					continue;
				try
				{
					using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
					{
						// Image.FromStream needs its stream for the image's lifetime, so the image
						// is copied into a new Bitmap that stays valid after the stream is closed.
						return new Bitmap(Image.FromStream(fs));
					}
				}
				catch
				{
					// A file that exists but cannot be read gives no photo; the next candidate is
					// not tried.
					return null;
				}
			}
			return null;
		}

		/// <summary>
		/// Opens the selected profile update beside the contact it updates (the first contact with
		/// one of its addresses; none for a new connection). Edits made there go into the update.
		/// </summary>
		private void button_Preview_Click(object sender, System.EventArgs e)
		{
			int index;
			DataRow dr = SelectedUpdate(out index);
			if (dr == null)
			{
				Translation.Alert("Please select an update.", m_dataSetHolder);
				return;
			}

			DataTable LookupFind, LookupSelect;
			QualaDorSync.BuildEmailLookup(m_dataSetHolder, out LookupFind, out LookupSelect);
			ArrayList CList = QualaDorSync.GetContactsFromProfileUpdate(dr, LookupFind, LookupSelect);
			// The first contact matched by address is the one compared; 0 means none, as for a new
			// connection.
			long PeopleID = CList.Count > 0 ? (long)CList[0] : 0;

			// index + 1 and the row count give the comparison the update's 1-based position among
			// the listed rows.
			QualaDorContactComparison comparison = new QualaDorContactComparison(dr, PeopleID, m_dataSetHolder, index + 1, dataGridView_Updates.Rows.Count);
			if (comparison.ShowDialog() == DialogResult.OK)
			{
				// The comparison may have changed the name, company or addresses in the update
				// row, so these cells are rebuilt from it; the Accept and Share cells keep their
				// values.
				DataGridViewRow row = dataGridView_Updates.Rows[index];
				row.Cells["NameCol"].Value = (GetText(dr, "First Name") + " " + GetText(dr, "Last Name")).Trim();
				row.Cells["CompanyCol"].Value = GetText(dr, "Company");
				row.Cells["EmailCol"].Value = GetEmails(dr);
			}
		}

		private void button_AcceptAll_Click(object sender, System.EventArgs e)
		{
			SetAllAccepted(true);
		}

		private void button_RejectAll_Click(object sender, System.EventArgs e)
		{
			SetAllAccepted(false);
		}

		private void SetAllAccepted(bool accepted)
		{
			// Ends a pending checkbox edit first, so the cell being edited takes the new value and
			// not its uncommitted one.
			dataGridView_Updates.EndEdit();
			foreach (DataGridViewRow row in dataGridView_Updates.Rows)
				row.Cells["AcceptCol"].Value = accepted;
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Close raises FormClosing, which records the choices.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// However the dialog is closed, the choices in the grid are what the user decided.
		/// </summary>
		private void QualaDorUpdates_FormClosing(object sender, FormClosingEventArgs e)
		{
			RecordChoices();
		}

		internal void RecordChoices()
		{
			if (m_choicesRecorded)
				return;
			m_choicesRecorded = true;
			// Commits a checkbox still being edited so its last state is the one read.
			dataGridView_Updates.EndEdit();

			foreach (DataGridViewRow row in dataGridView_Updates.Rows)
			{
				DataRow dr = row.Tag as DataRow;
				if (dr == null)
					continue;
				// A cell whose value is not a bool counts as unchecked.
				bool accepted = row.Cells["AcceptCol"].Value is bool && (bool)row.Cells["AcceptCol"].Value;

				if (m_calendar != null)
				{
					// Unchecked calendar entries are deleted from their own table; the
					// AcceptChanges at the end removes them from it.
					if (!accepted)
						dr.Delete();
					continue;
				}

				long GSID = (long)dr["GSID"];
				// A GSID rejected through both its full and business rows is stored once.
				if (!accepted && m_rejects.Rows.Find(GSID) == null)
					m_rejects.Rows.Add(new object[] { GSID });

				// Only the first row seen for a GSID gives the reply. Example: GSID 42 listed as
				// Full (checked, Share "Full") and then as Business (unchecked) gets the reply
				// Full and is in m_newAccepts, while the Business row also puts 42 in m_rejects.
				if (m_newOnly && m_replies.Rows.Find(GSID) == null)
				{
					Prospector.QualaDorUpdateType share = Prospector.QualaDorUpdateType.None;
					if (accepted)
					{
						// Any Share value other than "Full", including an empty cell, shares
						// Business.
						share = (row.Cells["ShareCol"].Value as string) == "Full" ? Prospector.QualaDorUpdateType.Full : Prospector.QualaDorUpdateType.Business;
						if (m_newAccepts.Rows.Find(GSID) == null)
							m_newAccepts.Rows.Add(new object[] { GSID });
					}
					// A declined new connection still gets a reply, with None, besides its entry
					// in m_rejects.
					m_replies.Rows.Add(new object[] { GSID, (int)share });
				}
			}

			if (m_calendar != null)
				m_calendar.AcceptChanges();
			// The result rows are committed, so callers see them as Unchanged rather than Added.
			m_rejects.AcceptChanges();
			m_replies.AcceptChanges();
			m_newAccepts.AcceptChanges();
		}
	}
}
