/*
 * Displays the profile row in the holder, with a header and a field list. ShowControl copies the
 * holder from the enclosing Prospector form and first clears the name, registration text, list and
 * photo. It picks the title from UserType; when there is no profile row, it stops after setting
 * the title and column texts. Otherwise it fills the name and registration lines, lists the string
 * and date columns that have values, and loads the photo named by PhotoPath. GetText turns every
 * value into trimmed text, and SetPhoto disposes each replaced image.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The "Home" view of the main window ("Network" for users other than site users): the
	/// profile of the signed-in user from the holder's QualaDor row, with photo and network
	/// registration.
	/// </summary>
	public class QualaDor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The values of the profile's UserType, as Login names them. They are the values of
		/// ProspectorCommon.UserTypeEnum, the one list of user types.
		/// </summary>
		public enum uType
		{
			/// <summary>
			/// Each member takes its number from UserTypeEnum, so casting between the two keeps the
			/// value; Site is 2 in both.
			/// </summary>
			Administrator = ProspectorCommon.UserTypeEnum.Administrator,
			LocalServerUser = ProspectorCommon.UserTypeEnum.LocalServerUser,
			Site = ProspectorCommon.UserTypeEnum.Site,
			OfflineRelativityUser = ProspectorCommon.UserTypeEnum.OfflineRelativityUser
		}

		/// <summary>
		/// Taken from the main window on each ShowControl, because the holder is a value type.
		/// </summary>
		public dataSetHolderType m_dataSetHolder;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.PictureBox pictureBoxPhoto;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelRegistered;
		private System.Windows.Forms.ListView listViewProfile;
		private System.Windows.Forms.ColumnHeader columnHeaderField;
		private System.Windows.Forms.ColumnHeader columnHeaderValue;

		public QualaDor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the profile row of the holder of the main window. Without a profile row the view
		/// stays empty.
		/// </summary>
		public void ShowControl()
		{
			Prospector p = this.FindForm() as Prospector;
			if (p != null)
				m_dataSetHolder = p.m_dataSetHolder;

			// Clearing first means a holder without a profile never leaves the previous user's
			// data on screen.
			listViewProfile.Items.Clear();
			labelName.Text = "";
			labelRegistered.Text = "";
			SetPhoto(null);

			QualaDorDS.QualaDorRow profile = m_dataSetHolder.qualaDor;
			// The typed table gives access to the column objects used below; it is null when there
			// is no profile.
			QualaDorDS.QualaDorDataTable table = (profile == null) ? null : (QualaDorDS.QualaDorDataTable)profile.Table;
			// Home when there is no profile, UserType is null or UserType is 2 (Site); any other
			// value, such as 0, gives Network.
			bool site = table == null || profile.IsNull(table.UserTypeColumn) || profile.UserType == (int)uType.Site;
			labelTitle.Text = Translation.Translate(site ? "Home" : "Network", m_dataSetHolder);
			columnHeaderField.Text = Translation.Translate("Field", m_dataSetHolder);
			columnHeaderValue.Text = Translation.Translate("Value", m_dataSetHolder);
			if (table == null)
				return;

			// Trim drops the joining space when a part is empty: "" and "Smith" give "Smith". When
			// both are empty, the email is shown instead.
			labelName.Text = (GetText(profile, table.First_NameColumn) + " " + GetText(profile, table.Last_NameColumn)).Trim();
			if (labelName.Text == "")
				labelName.Text = GetText(profile, table.EmailColumn);

			// A null Registered counts as not registered.
			bool registered = !profile.IsNull(table.RegisteredColumn) && profile.Registered;
			labelRegistered.Text = Translation.Translate(registered ? "Registered for the network" : "Not registered for the network", m_dataSetHolder);

			// Every filled-in text or date of the profile is listed; the bookkeeping columns are not.
			listViewProfile.BeginUpdate();
			// The list follows the table's column order.
			foreach (DataColumn column in table.Columns)
			{
				if (column == table.RegisteredColumn || column == table.UserTypeColumn || column == table.PhotoPathColumn
					|| column == table.SyncIDColumn || column == table.SetupWizardBookmarkColumn || column == table.Mailing_AddressColumn)
					continue;
				// Numbers, booleans and any other type are left out.
				if (column.DataType != typeof(string) && column.DataType != typeof(DateTime))
					continue;
				string value = GetText(profile, column);
				if (value == "")
					continue;
				// Underscores become spaces before translation, so a column named A_B is looked up
				// as "A B".
				ListViewItem item = new ListViewItem(Translation.Translate(column.ColumnName.Replace("_", " ").Trim(), m_dataSetHolder));
				item.SubItems.Add(value);
				listViewProfile.Items.Add(item);
			}
			listViewProfile.EndUpdate();

			string photoPath = GetText(profile, table.PhotoPathColumn);
			// A missing file or empty path leaves the photo hidden, as cleared above.
			if (photoPath != "" && File.Exists(photoPath))
			{
				try
				{
					using (FileStream fs = new FileStream(photoPath, FileMode.Open, FileAccess.Read))
					{
						SetPhoto(Image.FromStream(fs));
					}
				}
				catch
				{
					// A photo that cannot be read is not shown.
					SetPhoto(null);
				}
			}
		}

		private static string GetText(DataRow row, DataColumn column)
		{
			// DBNull gives "", so a missing value and a blank one are treated alike.
			if (row.IsNull(column))
				return "";
			if (column.DataType == typeof(DateTime))
				return ((DateTime)row[column]).ToShortDateString();
			// Trimming makes an all-space value "", so ShowControl leaves it out of the list.
			return row[column].ToString().Trim();
		}

		private void SetPhoto(Image image)
		{
			// The old image is disposed before replacement so repeated ShowControl calls do not
			// keep images alive; null also hides the box.
			if (pictureBoxPhoto.Image != null)
				pictureBoxPhoto.Image.Dispose();
			pictureBoxPhoto.Image = image;
			pictureBoxPhoto.Visible = image != null;
		}

		#region Component Designer generated code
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

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelHeader = new System.Windows.Forms.Panel();
			this.pictureBoxPhoto = new System.Windows.Forms.PictureBox();
			this.labelName = new System.Windows.Forms.Label();
			this.labelRegistered = new System.Windows.Forms.Label();
			this.listViewProfile = new System.Windows.Forms.ListView();
			this.columnHeaderField = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhoto)).BeginInit();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(600, 28);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Home";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelHeader
			// 
			this.panelHeader.Controls.Add(this.labelRegistered);
			this.panelHeader.Controls.Add(this.labelName);
			this.panelHeader.Controls.Add(this.pictureBoxPhoto);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(600, 100);
			this.panelHeader.TabIndex = 1;
			// 
			// pictureBoxPhoto
			// 
			this.pictureBoxPhoto.Location = new System.Drawing.Point(8, 4);
			this.pictureBoxPhoto.Name = "pictureBoxPhoto";
			this.pictureBoxPhoto.Size = new System.Drawing.Size(90, 90);
			this.pictureBoxPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxPhoto.TabIndex = 0;
			this.pictureBoxPhoto.TabStop = false;
			this.pictureBoxPhoto.Visible = false;
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelName.Location = new System.Drawing.Point(108, 12);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(480, 24);
			this.labelName.TabIndex = 1;
			// 
			// labelRegistered
			// 
			this.labelRegistered.Location = new System.Drawing.Point(108, 44);
			this.labelRegistered.Name = "labelRegistered";
			this.labelRegistered.Size = new System.Drawing.Size(480, 20);
			this.labelRegistered.TabIndex = 2;
			// 
			// listViewProfile
			// 
			this.listViewProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderField,
			this.columnHeaderValue});
			this.listViewProfile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewProfile.FullRowSelect = true;
			this.listViewProfile.Name = "listViewProfile";
			this.listViewProfile.TabIndex = 2;
			this.listViewProfile.UseCompatibleStateImageBehavior = false;
			this.listViewProfile.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderField
			// 
			this.columnHeaderField.Text = "Field";
			this.columnHeaderField.Width = 180;
			// 
			// columnHeaderValue
			// 
			this.columnHeaderValue.Text = "Value";
			this.columnHeaderValue.Width = 380;
			// 
			// QualaDor
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.listViewProfile);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.labelTitle);
			this.Name = "QualaDor";
			this.Size = new System.Drawing.Size(600, 400);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhoto)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
