/*
 * Finds the up to five backup archives in the data folder and lists each one that exists with its
 * last write time. Restore copies every file entry of the chosen archive into that folder,
 * dropping any folder path from the entry name and overwriting files of the same name. The text of
 * a list entry starts with the archive's file name, which the OK handler splits back out.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace ProspectorOffline
{
	/// <summary>
	/// Lists the backups that the program keeps in data\ (Backup1.zip … Backup5.zip, written by
	/// CreateBackup) with their dates; OK puts the chosen backup's data files back in data\. The
	/// caller then ends the program without a sync, so the restored files are the ones read at the
	/// next start.
	/// </summary>
	public class RestoreBackup : System.Windows.Forms.Form
	{
		private string m_dataPath;
		private System.Windows.Forms.ListBox listBox_Backups;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		public RestoreBackup()
		{
			InitializeComponent();
			m_dataPath = System.Windows.Forms.Application.StartupPath + @"\data\";
			for (int i = 1; i <= 5; i++)
			{
				string backupFile = m_dataPath + "Backup" + i + ".zip";
				if (File.Exists(backupFile))
					listBox_Backups.Items.Add("Backup" + i + ".zip  " + File.GetLastWriteTime(backupFile).ToString("g"));
			}
			// Restore stays disabled when no backup exists; otherwise the highest-numbered backup
			// found is preselected.
			button_OK.Enabled = listBox_Backups.Items.Count > 0;
			if (listBox_Backups.Items.Count > 0)
				listBox_Backups.SelectedIndex = listBox_Backups.Items.Count - 1;
		}

		private void InitializeComponent()
		{
			this.listBox_Backups = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 32);
			this.label1.Text = "Choose the backup to restore. The program closes after the restore.";
			//
			// listBox_Backups
			//
			this.listBox_Backups.Location = new System.Drawing.Point(12, 44);
			this.listBox_Backups.Name = "listBox_Backups";
			this.listBox_Backups.Size = new System.Drawing.Size(300, 95);
			//
			// button_OK
			//
			this.button_OK.Location = new System.Drawing.Point(156, 150);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.Text = "Restore";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			//
			// button_Cancel
			//
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(237, 150);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.Text = "Cancel";
			//
			// RestoreBackup
			//
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(324, 185);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listBox_Backups);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RestoreBackup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Restore Backup";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Writes each data file of the backup back into data\ under its own name.
		/// </summary>
		internal static void Restore(string backupFile, string dataPath)
		{
			using (ZipFile zipFile = new ZipFile(backupFile))
			{
				foreach (ZipEntry entry in zipFile)
				{
					if (!entry.IsFile)
						continue;
					// "a/b/Contacts.xml" becomes "Contacts.xml"; a name without a slash gives
					// index −1, and so the whole name.
					string name = entry.Name.Substring(entry.Name.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
					using (Stream input = zipFile.GetInputStream(entry))
					using (FileStream output = new FileStream(dataPath + name, FileMode.Create, FileAccess.Write))
					{
						input.CopyTo(output);
					}
				}
			}
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			if (listBox_Backups.SelectedItem == null)
				return;
			// The name ends at the first space, so "Backup3.zip  " plus the date gives
			// "Backup3.zip".
			string backupName = ((string)listBox_Backups.SelectedItem).Split(' ')[0];
			try
			{
				Restore(m_dataPath + backupName, m_dataPath);
			}
			catch (Exception ex)
			{
				// The dialog stays open, and files written before the failure stay replaced.
				MessageBox.Show("The backup could not be restored: " + ex.Message, "Alert");
				return;
			}
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
