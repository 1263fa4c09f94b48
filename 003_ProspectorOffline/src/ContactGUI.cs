/*
 * Builds the address book pane from the tables in the dataset holder: a folder tree, an accounts
 * grid and a contacts grid. Each grid shows a private DataTable copied from the dataset and sorted
 * through a DataView. RefreshContactGUI takes the holder from the hosting Prospector form,
 * translates the captions again, then loads folders, accounts and contacts in that order, because
 * LoadFolders may reset the chosen folder that LoadContacts filters by. Picking a tree node stores
 * its folder ID and reloads only the contacts. The open and new actions show their dialogs modally
 * and then refresh everything.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The "Address Book" view of the main window: the contact folders, the accounts and the
	/// contacts the user may see. Choosing a folder lists the contacts of that folder and of the
	/// folders below it. An account opens in CompanyPage, a contact in Person, and New Contact
	/// runs GlobalFunctions.NewContact into the chosen folder.
	/// </summary>
	public class ContactGUI : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Taken from the main window on each refresh, because the holder is a value type.
		/// </summary>
		public dataSetHolderType m_dataSetHolder;
		/// <summary>
		/// Rebuilt on every LoadAccounts call and bound to the accounts grid through a DataView
		/// sorted by Name.
		/// </summary>
		private DataTable m_accountsTable;
		/// <summary>
		/// Rebuilt on every LoadContacts call and sorted by last name, then first name. Its ID
		/// column holds the People ID, not the Customer Contacts key.
		/// </summary>
		private DataTable m_contactsTable;
		/// <summary>
		/// The chosen folder. 0 stands for "All Contacts", the node whose Tag is 0. It is kept
		/// across refreshes and reset to 0 by LoadFolders when the folder is gone.
		/// </summary>
		private long m_FolderID = 0;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeViewFolders;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Label labelAccounts;
		private System.Windows.Forms.DataGridView dataGridViewAccounts;
		private System.Windows.Forms.Label labelContacts;
		private System.Windows.Forms.DataGridView dataGridViewContacts;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button buttonNewContact;
		private System.Windows.Forms.Button buttonOpenAccount;
		private System.Windows.Forms.Button buttonOpenContact;

		public ContactGUI()
		{
			InitializeComponent();
		}

		public void ShowControl()
		{
			RefreshContactGUI();
		}

		/// <summary>
		/// Rebuilds the folder tree and both lists from the holder of the main window, keeping the
		/// chosen folder when it still exists. Called after the wizards that change contacts.
		/// </summary>
		public void RefreshContactGUI()
		{
			// FindForm returns null while the control is not on a form. In that case the holder
			// stored earlier is used unchanged.
			Prospector p = this.FindForm() as Prospector;
			if (p != null)
				m_dataSetHolder = p.m_dataSetHolder;

			labelTitle.Text = Translation.Translate("Address Book", m_dataSetHolder);
			labelAccounts.Text = Translation.Translate("Accounts", m_dataSetHolder);
			labelContacts.Text = Translation.Translate("Contacts", m_dataSetHolder);
			buttonNewContact.Text = Translation.Translate("New Contact", m_dataSetHolder);
			buttonOpenAccount.Text = Translation.Translate("Open Account", m_dataSetHolder);
			buttonOpenContact.Text = Translation.Translate("Open Contact", m_dataSetHolder);

			// The order matters: LoadFolders may set m_FolderID back to 0, and LoadContacts must
			// see that value.
			LoadFolders();
			LoadAccounts();
			LoadContacts();
		}

		/// <summary>
		/// Lets go of the lists and their tables when the main window closes.
		/// </summary>
		public void CloseKryptonObjects()
		{
			// The grids are unbound before their tables are disposed, so neither grid is left
			// pointing at a disposed table.
			dataGridViewAccounts.DataSource = null;
			dataGridViewContacts.DataSource = null;
			treeViewFolders.Nodes.Clear();
			if (m_accountsTable != null)
				m_accountsTable.Dispose();
			if (m_contactsTable != null)
				m_contactsTable.Dispose();
			m_accountsTable = null;
			m_contactsTable = null;
		}

		/// <summary>
		/// Returns null when the holder has no dataset or the table is absent. Every caller treats
		/// null as "no rows".
		/// </summary>
		private DataTable GetTable(string name)
		{
			if (m_dataSetHolder.dataSetProspector == null)
				return null;
			return m_dataSetHolder.dataSetProspector.Tables[name];
		}

		/// <summary>
		/// An empty name for an ID of 0 or an account that is not there.
		/// </summary>
		internal static string GetAccountName(long customerID, dataSetHolderType dataSetHolder)
		{
			// Every "no data" case collapses to an empty string, so the grid cell and callers
			// never have to handle null.
			if (customerID == 0 || dataSetHolder.dataSetProspector == null || dataSetHolder.dataSetProspector.Tables["Customers"] == null)
				return "";
			// Rows.Find looks the ID up by the primary key of Customers.
			DataRow dr = dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(customerID);
			if (dr == null || dr.IsNull("Name"))
				return "";
			return (string)dr["Name"];
		}

		/// <summary>
		/// "First Last" of a People row; an empty name for an ID of 0 or a person not there.
		/// </summary>
		internal static string GetContactName(long peopleID, dataSetHolderType dataSetHolder)
		{
			if (peopleID == 0 || dataSetHolder.dataSetProspector == null || dataSetHolder.dataSetProspector.Tables["People"] == null)
				return "";
			DataRow dr = dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(peopleID);
			if (dr == null)
				return "";
			string first = dr.IsNull("First Name") ? "" : (string)dr["First Name"];
			string last = dr.IsNull("Last Name") ? "" : (string)dr["Last Name"];
			// A missing part leaves a stray space, and Trim removes it. For example, null first
			// name and "Smith" give " Smith", which becomes "Smith".
			return (first + " " + last).Trim();
		}

		/// <summary>
		/// One node a folder under the "All Contacts" node. A folder whose parent is missing is put
		/// at the top, so no folder is lost.
		/// </summary>
		private void LoadFolders()
		{
			treeViewFolders.BeginUpdate();
			treeViewFolders.Nodes.Clear();
			TreeNode allNode = new TreeNode(Translation.Translate("All Contacts", m_dataSetHolder));
			// The Tag is boxed as long because AfterSelect unboxes it with (long); an int Tag
			// would fail that cast.
			allNode.Tag = (long)0;
			treeViewFolders.Nodes.Add(allNode);

			DataTable folders = GetTable("Folders");
			// Maps each folder ID to its node, so the second pass can find parents regardless of
			// the order of the rows.
			Hashtable nodes = new Hashtable();
			// The accepted rows are kept so that nodes are attached only after all of them exist.
			// A child listed before its parent still finds the parent.
			ArrayList rows = new ArrayList();
			if (folders != null)
			{
				foreach (DataRow dr in folders.Rows)
				{
					if (dr.RowState == DataRowState.Deleted)
						continue;
					// Only contact folders (Type 2) and the root are part of the address book.
					bool isRoot = dr.IsNull("Parent");
					if (!isRoot && (dr.IsNull("Type") || Convert.ToInt32(dr["Type"]) != 2))
						continue;
					TreeNode node = new TreeNode(dr.IsNull("Name") ? "" : (string)dr["Name"]);
					node.Tag = (long)dr["ID"];
					nodes[(long)dr["ID"]] = node;
					rows.Add(dr);
				}
			}
			foreach (DataRow dr in rows)
			{
				TreeNode node = (TreeNode)nodes[(long)dr["ID"]];
				TreeNode parent = dr.IsNull("Parent") ? null : (TreeNode)nodes[(long)dr["Parent"]];
				// A parent that was filtered out (not Type 2) or is missing yields null, and so
				// does a folder naming itself as parent. Both end up under "All Contacts".
				if (parent != null && parent != node)
					parent.Nodes.Add(node);
				else
					allNode.Nodes.Add(node);
			}

			// A chosen folder that was deleted or filtered out is not in the map. The selection
			// then falls back to "All Contacts" and m_FolderID becomes 0.
			TreeNode selected = (m_FolderID == 0) ? null : (TreeNode)nodes[m_FolderID];
			if (selected == null)
			{
				m_FolderID = 0;
				selected = allNode;
			}
			allNode.Expand();
			// Setting the selection raises AfterSelect, which returns early because m_FolderID
			// already matches the node's Tag.
			treeViewFolders.SelectedNode = selected;
			treeViewFolders.EndUpdate();
		}

		private void LoadAccounts()
		{
			m_accountsTable = new DataTable("Accounts");
			m_accountsTable.Columns.Add("ID", typeof(long));
			m_accountsTable.Columns.Add("Name", typeof(string));
			m_accountsTable.Columns.Add("Web Page", typeof(string));
			m_accountsTable.Columns.Add("Description", typeof(string));

			DataTable customers = GetTable("Customers");
			if (customers != null)
			{
				foreach (DataRow dr in customers.Rows)
				{
					if (dr.RowState == DataRowState.Deleted)
						continue;
					// An account is shown when there are no settings, when it has no licence, or
					// when its licence equals the user's LicenseID.
					if (m_dataSetHolder.settings != null && !dr.IsNull("Licenses ID") && (long)dr["Licenses ID"] != m_dataSetHolder.settings.LicenseID)
						continue;
					DataRow nr = m_accountsTable.NewRow();
					nr["ID"] = dr["ID"];
					nr["Name"] = dr.IsNull("Name") ? "" : (string)dr["Name"];
					nr["Web Page"] = dr.IsNull("WebPage") ? "" : (string)dr["WebPage"];
					nr["Description"] = dr.IsNull("Description") ? "" : (string)dr["Description"];
					m_accountsTable.Rows.Add(nr);
				}
			}
			// AcceptChanges marks the copied rows Unchanged, so the CurrentRows view shows them as
			// plain rows.
			m_accountsTable.AcceptChanges();
			dataGridViewAccounts.DataSource = new DataView(m_accountsTable, "", "Name", DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// The chosen folder and the folders below it; null for "All Contacts".
		/// </summary>
		private ArrayList GetFolderIDs()
		{
			// null tells LoadContacts not to filter by folder at all. An empty list would instead
			// hide every contact.
			if (m_FolderID == 0)
				return null;
			ArrayList ids = new ArrayList();
			ids.Add(m_FolderID);
			DataTable folders = GetTable("Folders");
			if (folders == null)
				return ids;
			// Each pass adds the children of the folders found so far, until none is new.
			bool added = true;
			// Worked example: chosen folder 5, folder 7 with parent 5, folder 9 with parent 7, and
			// row 9 before row 7. Pass one adds 7, pass two adds 9, pass three adds nothing and
			// stops, giving [5, 7, 9].
			while (added)
			{
				added = false;
				foreach (DataRow dr in folders.Rows)
				{
					if (dr.RowState == DataRowState.Deleted || dr.IsNull("Parent"))
						continue;
					long id = (long)dr["ID"];
					// The Contains check on the new ID keeps each folder once, so the loop also
					// ends if parent links form a cycle.
					if (ids.Contains((long)dr["Parent"]) && !ids.Contains(id))
					{
						ids.Add(id);
						added = true;
					}
				}
			}
			return ids;
		}

		/// <summary>
		/// A contact is listed when GlobalFunctions.ContactAvailable allows it (own licence, not
		/// another user's private contact) and it is in the chosen folders.
		/// </summary>
		private void LoadContacts()
		{
			m_contactsTable = new DataTable("Contacts");
			m_contactsTable.Columns.Add("ID", typeof(long));
			m_contactsTable.Columns.Add("Last Name", typeof(string));
			m_contactsTable.Columns.Add("First Name", typeof(string));
			m_contactsTable.Columns.Add("Account", typeof(string));
			m_contactsTable.Columns.Add("Email", typeof(string));
			m_contactsTable.Columns.Add("Business Telephone", typeof(string));
			m_contactsTable.Columns.Add("Mobile Telephone", typeof(string));

			DataTable contacts = GetTable("Customer Contacts");
			DataTable people = GetTable("People");
			ArrayList folderIDs = GetFolderIDs();
			if (contacts != null && people != null)
			{
				foreach (DataRow dr in contacts.Rows)
				{
					if (dr.RowState == DataRowState.Deleted)
						continue;
					// When a folder is chosen, contacts without a folder are hidden. They appear
					// only under "All Contacts".
					if (folderIDs != null && (dr.IsNull("Folders ID") || !folderIDs.Contains((long)dr["Folders ID"])))
						continue;
					if (!ContactAvailable(dr))
						continue;
					// Rows.Find uses the primary key of People. A contact whose person row is gone
					// is skipped rather than shown blank.
					DataRow person = people.Rows.Find(dr["People ID"]);
					if (person == null)
						continue;

					DataRow nr = m_contactsTable.NewRow();
					nr["ID"] = dr["People ID"];
					nr["Last Name"] = person.IsNull("Last Name") ? "" : (string)person["Last Name"];
					nr["First Name"] = person.IsNull("First Name") ? "" : (string)person["First Name"];
					// CalTasks.GetID is handed the row and column name. GetAccountName returns an
					// empty string when the ID is 0 or no account row is found.
					nr["Account"] = GetAccountName(CalTasks.GetID(dr, "Customers ID"), m_dataSetHolder);
					nr["Email"] = person.IsNull("Email") ? "" : (string)person["Email"];
					nr["Business Telephone"] = person.IsNull("Business Telephone") ? "" : (string)person["Business Telephone"];
					nr["Mobile Telephone"] = person.IsNull("Mobile Telephone") ? "" : (string)person["Mobile Telephone"];
					m_contactsTable.Rows.Add(nr);
				}
			}
			m_contactsTable.AcceptChanges();
			dataGridViewContacts.DataSource = new DataView(m_contactsTable, "", "[Last Name], [First Name]", DataViewRowState.CurrentRows);
		}

		private bool ContactAvailable(DataRow dr)
		{
			// Without settings or a Users table there is nothing to check against.
			if (m_dataSetHolder.settings == null || GetTable("Users") == null || dr.IsNull("Licenses ID") || dr.IsNull("Users ID"))
				return true;
			// Only rows that carry both a licence and an owner, with settings and a Users table
			// present, reach the shared rule. Every other contact is shown.
			return GlobalFunctions.ContactAvailable(dr, m_dataSetHolder);
		}

		private long GetSelectedID(DataGridView dgView)
		{
			// 0 means nothing is selected. Every caller stops on 0, since no row uses ID 0.
			if (dgView.CurrentRow == null)
				return 0;
			DataRowView drv = dgView.CurrentRow.DataBoundItem as DataRowView;
			if (drv == null)
				return 0;
			// The hidden ID column is still in the bound row, so it can be read from the
			// DataRowView.
			return (long)drv["ID"];
		}

		/// <summary>
		/// Opens the selected account's page, then reloads the lists.
		/// </summary>
		internal void OpenAccount()
		{
			long customerID = GetSelectedID(dataGridViewAccounts);
			if (customerID == 0)
				return;
			CompanyPage companyPage = new CompanyPage(customerID, m_dataSetHolder, 0, 0);
			companyPage.ShowDialog();
			// The refresh comes after the dialog closes, so both lists show whatever the dialog
			// left in the dataset.
			RefreshContactGUI();
		}

		/// <summary>
		/// Opens the selected contact's card, then reloads the lists.
		/// </summary>
		internal void OpenContact()
		{
			long peopleID = GetSelectedID(dataGridViewContacts);
			if (peopleID == 0)
				return;
			Person person = new Person(peopleID, m_dataSetHolder, 0, 0);
			person.ShowDialog();
			RefreshContactGUI();
		}

		/// <summary>
		/// A new contact goes into the chosen contact folder; with "All Contacts" or the root chosen
		/// the folder is left to the NewContact dialog (0).
		/// </summary>
		internal void NewContact()
		{
			long folderID = 0;
			DataTable folders = GetTable("Folders");
			// Rows.Find needs the primary key of Folders. With "All Contacts" chosen, or no
			// Folders table, there is no row to check.
			DataRow folder = (m_FolderID == 0 || folders == null) ? null : folders.Rows.Find(m_FolderID);
			// IsNull is tested before Convert.ToInt32, because converting DBNull would throw.
			if (folder != null && !folder.IsNull("Type") && Convert.ToInt32(folder["Type"]) == 2)
				folderID = m_FolderID;

			GlobalFunctions.NewContact(m_dataSetHolder, folderID, "");
			RefreshContactGUI();
		}

		private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// A node without a Tag counts as "All Contacts" (0).
			long folderID = (e.Node == null || e.Node.Tag == null) ? 0 : (long)e.Node.Tag;
			// This skips the reload when the selection is set again to the same folder, as
			// LoadFolders does on every refresh.
			if (folderID == m_FolderID)
				return;
			m_FolderID = folderID;
			LoadContacts();
		}

		private void dataGridViewAccounts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
				OpenAccount();
		}

		private void dataGridViewContacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
				OpenContact();
		}

		private void buttonNewContact_Click(object sender, System.EventArgs e)
		{
			NewContact();
		}

		private void buttonOpenAccount_Click(object sender, System.EventArgs e)
		{
			OpenAccount();
		}

		private void buttonOpenContact_Click(object sender, System.EventArgs e)
		{
			OpenContact();
		}

		private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			DataGridView dgView = (DataGridView)sender;
			foreach (DataGridViewColumn column in dgView.Columns)
				column.HeaderText = Translation.Translate(column.DataPropertyName, m_dataSetHolder);
			// The ID column is hidden rather than removed, because GetSelectedID reads it from the
			// bound row.
			if (dgView.Columns.Contains("ID"))
				dgView.Columns["ID"].Visible = false;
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
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeViewFolders = new System.Windows.Forms.TreeView();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.labelAccounts = new System.Windows.Forms.Label();
			this.dataGridViewAccounts = new System.Windows.Forms.DataGridView();
			this.labelContacts = new System.Windows.Forms.Label();
			this.dataGridViewContacts = new System.Windows.Forms.DataGridView();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonNewContact = new System.Windows.Forms.Button();
			this.buttonOpenAccount = new System.Windows.Forms.Button();
			this.buttonOpenContact = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccounts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewContacts)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(600, 28);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Address Book";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.treeViewFolders);
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(600, 340);
			this.splitContainer1.SplitterDistance = 150;
			this.splitContainer1.TabIndex = 1;
			// 
			// treeViewFolders
			// 
			this.treeViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewFolders.HideSelection = false;
			this.treeViewFolders.Name = "treeViewFolders";
			this.treeViewFolders.TabIndex = 0;
			this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolders_AfterSelect);
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer2.Panel1.Controls.Add(this.dataGridViewAccounts);
			this.splitContainer2.Panel1.Controls.Add(this.labelAccounts);
			this.splitContainer2.Panel2.Controls.Add(this.dataGridViewContacts);
			this.splitContainer2.Panel2.Controls.Add(this.labelContacts);
			this.splitContainer2.Size = new System.Drawing.Size(446, 340);
			this.splitContainer2.SplitterDistance = 140;
			this.splitContainer2.TabIndex = 0;
			// 
			// labelAccounts
			// 
			this.labelAccounts.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelAccounts.Name = "labelAccounts";
			this.labelAccounts.Size = new System.Drawing.Size(446, 20);
			this.labelAccounts.TabIndex = 0;
			this.labelAccounts.Text = "Accounts";
			// 
			// dataGridViewAccounts
			// 
			this.dataGridViewAccounts.AllowUserToAddRows = false;
			this.dataGridViewAccounts.AllowUserToDeleteRows = false;
			this.dataGridViewAccounts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewAccounts.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewAccounts.MultiSelect = false;
			this.dataGridViewAccounts.Name = "dataGridViewAccounts";
			this.dataGridViewAccounts.ReadOnly = true;
			this.dataGridViewAccounts.RowHeadersVisible = false;
			this.dataGridViewAccounts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewAccounts.TabIndex = 1;
			this.dataGridViewAccounts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAccounts_CellDoubleClick);
			this.dataGridViewAccounts.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
			// 
			// labelContacts
			// 
			this.labelContacts.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelContacts.Name = "labelContacts";
			this.labelContacts.Size = new System.Drawing.Size(446, 20);
			this.labelContacts.TabIndex = 0;
			this.labelContacts.Text = "Contacts";
			// 
			// dataGridViewContacts
			// 
			this.dataGridViewContacts.AllowUserToAddRows = false;
			this.dataGridViewContacts.AllowUserToDeleteRows = false;
			this.dataGridViewContacts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewContacts.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewContacts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewContacts.MultiSelect = false;
			this.dataGridViewContacts.Name = "dataGridViewContacts";
			this.dataGridViewContacts.ReadOnly = true;
			this.dataGridViewContacts.RowHeadersVisible = false;
			this.dataGridViewContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewContacts.TabIndex = 1;
			this.dataGridViewContacts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewContacts_CellDoubleClick);
			this.dataGridViewContacts.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.buttonNewContact);
			this.flowLayoutPanel1.Controls.Add(this.buttonOpenAccount);
			this.flowLayoutPanel1.Controls.Add(this.buttonOpenContact);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(600, 32);
			this.flowLayoutPanel1.TabIndex = 2;
			// 
			// buttonNewContact
			// 
			this.buttonNewContact.AutoSize = true;
			this.buttonNewContact.Name = "buttonNewContact";
			this.buttonNewContact.TabIndex = 0;
			this.buttonNewContact.Text = "New Contact";
			this.buttonNewContact.Click += new System.EventHandler(this.buttonNewContact_Click);
			// 
			// buttonOpenAccount
			// 
			this.buttonOpenAccount.AutoSize = true;
			this.buttonOpenAccount.Name = "buttonOpenAccount";
			this.buttonOpenAccount.TabIndex = 1;
			this.buttonOpenAccount.Text = "Open Account";
			this.buttonOpenAccount.Click += new System.EventHandler(this.buttonOpenAccount_Click);
			// 
			// buttonOpenContact
			// 
			this.buttonOpenContact.AutoSize = true;
			this.buttonOpenContact.Name = "buttonOpenContact";
			this.buttonOpenContact.TabIndex = 2;
			this.buttonOpenContact.Text = "Open Contact";
			this.buttonOpenContact.Click += new System.EventHandler(this.buttonOpenContact_Click);
			// 
			// ContactGUI
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.labelTitle);
			this.Name = "ContactGUI";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccounts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewContacts)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
