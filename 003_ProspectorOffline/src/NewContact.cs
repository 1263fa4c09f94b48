/*
 * Collects a new contact's name, phones, address and account, and on OK writes linked rows into
 * the shared data set. Load reads a name-keyed copy of the accounts from
 * GlobalFunctions.GetCustomerNameCheck and fills the account list from it. LoadLocations refreshes
 * the location list and web page when the chosen account changes or the account box loses focus.
 * FindAccount maps a typed name to the live Customers row through that copy, and button1_Click
 * passes the same copy to AssignCompany, so both agree on which account a name means. The m_init
 * flag keeps the account box's change event quiet while Load fills it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Dialog for a new contact. OK adds a business address (Locations), the person (People) and
	/// the contact link (Customer Contacts) in the given folder and category. The account is found
	/// by name or created through GlobalFunctions.AssignCompany (a blank account takes the
	/// contact's name); a location name picks an existing location of that account or adds one.
	/// The new IDs are left in m_CustomerID, m_PeopleID and m_CustomerLocationID (0 when no
	/// location was given) and the dialog closes with DialogResult.OK.
	/// </summary>
	public class NewContact : System.Windows.Forms.Form
	{
		/// <summary>
		/// Works both ways: Load uses it to preselect an account, then OK overwrites it with the
		/// account AssignCompany gave the contact.
		/// </summary>
		public long m_CustomerID;
		public long m_PeopleID;
		public long m_CustomerLocationID;

		private Prospector.dataSetHolderType m_dataSetHolder;
		/// <summary>
		/// When this is 0 or less, saving falls back to GetDefaultContactFolderID.
		/// </summary>
		private long m_FolderID;
		private string m_Category;
		/// <summary>
		/// Name-keyed copy of the accounts, filled on Load. FindAccount looks names up in it and
		/// AssignCompany receives it, so both resolve a name the same way.
		/// </summary>
		private DataTable m_CustomersCopy;
		/// <summary>
		/// True while the constructor and Load fill the controls; SelectedIndexChanged does nothing
		/// while it is set.
		/// </summary>
		private bool m_init;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_FirstName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_LastName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Title;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox_Account;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox_WebPage;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox_Location;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox_BusinessTelephone;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox_MobileTelephone;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox_Email;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox_Street;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox_City;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox_State;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBox_Zip;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBox_Country;
		private System.Windows.Forms.CheckBox checkBox_Private;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// customerID preselects an account (0 for none). folderID is the contact folder (0 for
		/// the default contact folder); category is stored as the contact's categories.
		/// </summary>
		public NewContact(long customerID, Prospector.dataSetHolderType dataSetHolder, long folderID, string category)
		{
			// Set before the controls and their handlers exist, so the account box's change event
			// stays ignored until Load clears the flag.
			m_init = true;
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_CustomerID = customerID;
			m_FolderID = folderID;
			// A null category becomes an empty string, so the Categories column is never given
			// null.
			m_Category = (category == null) ? "" : category;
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
			this.comboBox_Account = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_WebPage = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox_Location = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_BusinessTelephone = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox_MobileTelephone = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_Email = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_Street = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox_City = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox_State = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox_Zip = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBox_Country = new System.Windows.Forms.TextBox();
			this.checkBox_Private = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "First Name";
			// 
			// textBox_FirstName
			// 
			this.textBox_FirstName.Location = new System.Drawing.Point(128, 12);
			this.textBox_FirstName.Name = "textBox_FirstName";
			this.textBox_FirstName.Size = new System.Drawing.Size(240, 20);
			this.textBox_FirstName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "Last Name";
			// 
			// textBox_LastName
			// 
			this.textBox_LastName.Location = new System.Drawing.Point(128, 38);
			this.textBox_LastName.Name = "textBox_LastName";
			this.textBox_LastName.Size = new System.Drawing.Size(240, 20);
			this.textBox_LastName.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(110, 18);
			this.label3.TabIndex = 4;
			this.label3.Text = "Title";
			// 
			// textBox_Title
			// 
			this.textBox_Title.Location = new System.Drawing.Point(128, 64);
			this.textBox_Title.Name = "textBox_Title";
			this.textBox_Title.Size = new System.Drawing.Size(240, 20);
			this.textBox_Title.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 93);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(110, 18);
			this.label4.TabIndex = 6;
			this.label4.Text = "Account";
			// 
			// comboBox_Account
			// 
			this.comboBox_Account.Location = new System.Drawing.Point(128, 90);
			this.comboBox_Account.Name = "comboBox_Account";
			this.comboBox_Account.Size = new System.Drawing.Size(240, 21);
			this.comboBox_Account.Sorted = true;
			this.comboBox_Account.TabIndex = 7;
			this.comboBox_Account.SelectedIndexChanged += new System.EventHandler(this.comboBox_Account_SelectedIndexChanged);
			this.comboBox_Account.Leave += new System.EventHandler(this.comboBox_Account_Leave);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 119);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(110, 18);
			this.label5.TabIndex = 8;
			this.label5.Text = "Web Page";
			// 
			// textBox_WebPage
			// 
			this.textBox_WebPage.Location = new System.Drawing.Point(128, 116);
			this.textBox_WebPage.Name = "textBox_WebPage";
			this.textBox_WebPage.Size = new System.Drawing.Size(240, 20);
			this.textBox_WebPage.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 145);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(110, 18);
			this.label6.TabIndex = 10;
			this.label6.Text = "Account Location";
			// 
			// comboBox_Location
			// 
			this.comboBox_Location.Location = new System.Drawing.Point(128, 142);
			this.comboBox_Location.Name = "comboBox_Location";
			this.comboBox_Location.Size = new System.Drawing.Size(240, 21);
			this.comboBox_Location.Sorted = true;
			this.comboBox_Location.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(12, 171);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 18);
			this.label7.TabIndex = 12;
			this.label7.Text = "Business Telephone";
			// 
			// textBox_BusinessTelephone
			// 
			this.textBox_BusinessTelephone.Location = new System.Drawing.Point(128, 168);
			this.textBox_BusinessTelephone.Name = "textBox_BusinessTelephone";
			this.textBox_BusinessTelephone.Size = new System.Drawing.Size(240, 20);
			this.textBox_BusinessTelephone.TabIndex = 13;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(12, 197);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(110, 18);
			this.label8.TabIndex = 14;
			this.label8.Text = "Mobile Telephone";
			// 
			// textBox_MobileTelephone
			// 
			this.textBox_MobileTelephone.Location = new System.Drawing.Point(128, 194);
			this.textBox_MobileTelephone.Name = "textBox_MobileTelephone";
			this.textBox_MobileTelephone.Size = new System.Drawing.Size(240, 20);
			this.textBox_MobileTelephone.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(12, 223);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(110, 18);
			this.label9.TabIndex = 16;
			this.label9.Text = "Email";
			// 
			// textBox_Email
			// 
			this.textBox_Email.Location = new System.Drawing.Point(128, 220);
			this.textBox_Email.Name = "textBox_Email";
			this.textBox_Email.Size = new System.Drawing.Size(240, 20);
			this.textBox_Email.TabIndex = 17;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(12, 249);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(110, 18);
			this.label10.TabIndex = 18;
			this.label10.Text = "Street";
			// 
			// textBox_Street
			// 
			this.textBox_Street.Location = new System.Drawing.Point(128, 246);
			this.textBox_Street.Name = "textBox_Street";
			this.textBox_Street.Size = new System.Drawing.Size(240, 20);
			this.textBox_Street.TabIndex = 19;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(12, 275);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(110, 18);
			this.label11.TabIndex = 20;
			this.label11.Text = "City";
			// 
			// textBox_City
			// 
			this.textBox_City.Location = new System.Drawing.Point(128, 272);
			this.textBox_City.Name = "textBox_City";
			this.textBox_City.Size = new System.Drawing.Size(240, 20);
			this.textBox_City.TabIndex = 21;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(12, 301);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(110, 18);
			this.label12.TabIndex = 22;
			this.label12.Text = "State/Province";
			// 
			// textBox_State
			// 
			this.textBox_State.Location = new System.Drawing.Point(128, 298);
			this.textBox_State.Name = "textBox_State";
			this.textBox_State.Size = new System.Drawing.Size(240, 20);
			this.textBox_State.TabIndex = 23;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(12, 327);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(110, 18);
			this.label13.TabIndex = 24;
			this.label13.Text = "ZIP/Postal Code";
			// 
			// textBox_Zip
			// 
			this.textBox_Zip.Location = new System.Drawing.Point(128, 324);
			this.textBox_Zip.Name = "textBox_Zip";
			this.textBox_Zip.Size = new System.Drawing.Size(240, 20);
			this.textBox_Zip.TabIndex = 25;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(12, 353);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(110, 18);
			this.label14.TabIndex = 26;
			this.label14.Text = "Country/Region";
			// 
			// textBox_Country
			// 
			this.textBox_Country.Location = new System.Drawing.Point(128, 350);
			this.textBox_Country.Name = "textBox_Country";
			this.textBox_Country.Size = new System.Drawing.Size(240, 20);
			this.textBox_Country.TabIndex = 27;
			// 
			// checkBox_Private
			// 
			this.checkBox_Private.Location = new System.Drawing.Point(128, 378);
			this.checkBox_Private.Name = "checkBox_Private";
			this.checkBox_Private.Size = new System.Drawing.Size(240, 20);
			this.checkBox_Private.TabIndex = 28;
			this.checkBox_Private.Text = "Private";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(184, 412);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 24);
			this.button1.TabIndex = 29;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(280, 412);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(88, 24);
			this.button2.TabIndex = 30;
			this.button2.Text = "Cancel";
			// 
			// NewContact
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(384, 448);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_FirstName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_LastName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_Title);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboBox_Account);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_WebPage);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboBox_Location);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBox_BusinessTelephone);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.textBox_MobileTelephone);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.textBox_Email);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.textBox_Street);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.textBox_City);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.textBox_State);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.textBox_Zip);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.textBox_Country);
			this.Controls.Add(this.checkBox_Private);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewContact";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Contact";
			this.Load += new System.EventHandler(this.NewContact_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Lists the current licence's accounts by name (the same name-keyed copy AssignCompany
		/// uses) and preselects the account given to the constructor.
		/// </summary>
		private void NewContact_Load(object sender, System.EventArgs e)
		{
			// Set again because refilling the account box can raise SelectedIndexChanged;
			// LoadLocations runs once at the end of Load instead.
			m_init = true;
			Translation.TranslateForm(this, m_dataSetHolder);

			// Read on each Load, so the list shows the accounts as they stand when the dialog
			// opens.
			GlobalFunctions.GetCustomerNameCheck(out m_CustomersCopy, m_dataSetHolder);

			comboBox_Account.Items.Clear();
			foreach (DataRow dr in m_CustomersCopy.Rows)
			{
				// Deleted rows are skipped because their values can't be read, and unnamed rows
				// have nothing to show.
				if (dr.RowState == DataRowState.Deleted || dr.IsNull("Name")) continue;
				comboBox_Account.Items.Add((string)dr["Name"]);
			}

			// Cleared first, so a preselected account that is unknown or unnamed leaves the box
			// blank.
			comboBox_Account.Text = "";
			if (m_CustomerID > 0)
			{
				// Looked up in the live Customers table by ID; the copy is keyed by name.
				DataRow customerRow = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(m_CustomerID);
				if (customerRow != null && !customerRow.IsNull("Name"))
					comboBox_Account.Text = (string)customerRow["Name"];
			}
			LoadLocations();

			m_init = false;
		}

		private void comboBox_Account_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			LoadLocations();
		}

		private void comboBox_Account_Leave(object sender, System.EventArgs e)
		{
			// Runs on focus loss whatever m_init holds, so an account name that is typed rather
			// than picked also loads its locations and web page.
			LoadLocations();
		}

		/// <summary>
		/// Offers the locations of the account named in the account box, if it exists. Web page
		/// is filled from an existing account when the box is still empty.
		/// </summary>
		private void LoadLocations()
		{
			// The typed location is kept and put back after the refill, so a location entered
			// before the account changes is not lost.
			string typedLocation = comboBox_Location.Text;
			comboBox_Location.Items.Clear();

			// A blank or unknown account name gives null: the list stays empty, but the typed
			// location is still restored.
			DataRow customerRow = FindAccount(comboBox_Account.Text.Trim());
			if (customerRow != null)
			{
				long customerID = (long)customerRow["ID"];
				foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows)
				{
					if (dr.RowState == DataRowState.Deleted || dr.IsNull("Customers ID") || dr.IsNull("Name")) continue;
					if ((long)dr["Customers ID"] == customerID)
						comboBox_Location.Items.Add((string)dr["Name"]);
				}
				// Fills the web page box only when it is empty, so a page the user typed is never
				// replaced.
				if (textBox_WebPage.Text.Trim() == "" && !customerRow.IsNull("WebPage"))
					textBox_WebPage.Text = (string)customerRow["WebPage"];
			}
			comboBox_Location.Text = typedLocation;
		}

		/// <summary>
		/// The account of this licence with the given name (as AssignCompany matches it), or null.
		/// </summary>
		private DataRow FindAccount(string name)
		{
			// With no copy (before Load) or an empty name there is no match.
			if (m_CustomersCopy == null || name == "")
				return null;
			// Rows.Find on the copy matches on its key, the name; the copy's ID then finds the
			// live Customers row.
			DataRow copyRow = m_CustomersCopy.Rows.Find(name);
			if (copyRow == null)
				return null;
			return m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(copyRow["ID"]);
		}

		/// <summary>
		/// Saves the contact. A blank last name is refused. Rows are added address first, then
		/// person, then the contact link (whose account AssignCompany sets before it is added),
		/// then the account location, because each reads the ID of the row before it.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Both names are trimmed, and only the last name is required; the first name may be
			// empty.
			string firstName = textBox_FirstName.Text.Trim();
			string lastName = textBox_LastName.Text.Trim();
			if (lastName == "")
			{
				Translation.NameBlankAlert(m_dataSetHolder);
				textBox_LastName.Focus();
				return;
			}

			DataSet data = m_dataSetHolder.dataSetProspector;
			long licenseID = m_dataSetHolder.settings.LicenseID;

			// Address fields are stored trimmed; Street2, Street3, Lat and Long get empty strings
			// rather than null.
			DataRow locationRow = data.Tables["Locations"].NewRow();
			locationRow["Licenses ID"] = licenseID;
			locationRow["Street"] = textBox_Street.Text.Trim();
			locationRow["Street2"] = "";
			locationRow["Street3"] = "";
			locationRow["City"] = textBox_City.Text.Trim();
			locationRow["State/Province"] = textBox_State.Text.Trim();
			locationRow["ZIP/Postal Code"] = textBox_Zip.Text.Trim();
			locationRow["Country/Region"] = textBox_Country.Text.Trim();
			locationRow["Lat"] = "";
			locationRow["Long"] = "";
			data.Tables["Locations"].Rows.Add(locationRow);
			// Read after Add so the person row below can point to this address.
			long businessLocationID = (long)locationRow["ID"];

			DataRow peopleRow = data.Tables["People"].NewRow();
			peopleRow["Licenses ID"] = licenseID;
			peopleRow["First Name"] = firstName;
			peopleRow["Middle Name"] = "";
			peopleRow["Last Name"] = lastName;
			peopleRow["Title"] = textBox_Title.Text.Trim();
			peopleRow["Business Telephone"] = textBox_BusinessTelephone.Text.Trim();
			peopleRow["Business Fax"] = "";
			peopleRow["Mobile Telephone"] = textBox_MobileTelephone.Text.Trim();
			peopleRow["Home Telephone"] = "";
			peopleRow["Email"] = textBox_Email.Text.Trim();
			peopleRow["Description"] = "";
			// The business and mailing address both use the one new address row.
			peopleRow["Business Address"] = businessLocationID;
			peopleRow["Mailing Address"] = businessLocationID;
			data.Tables["People"].Rows.Add(peopleRow);
			m_PeopleID = (long)peopleRow["ID"];

			DataRow contactRow = data.Tables["Customer Contacts"].NewRow();
			contactRow["Licenses ID"] = licenseID;
			contactRow["Users ID"] = m_dataSetHolder.settings.UserID;
			contactRow["People ID"] = m_PeopleID;
			contactRow["Private"] = checkBox_Private.Checked;
			contactRow["Folders ID"] = (m_FolderID > 0) ? m_FolderID : GlobalFunctions.GetDefaultContactFolderID(m_dataSetHolder);
			contactRow["Categories"] = m_Category;
			// Receives the trimmed account text, the web page and the full name. With no first
			// name, trimming drops the leading space, so the full name is just the last name. The
			// Customers ID it sets is read right after Add.
			GlobalFunctions.AssignCompany(true, contactRow, comboBox_Account.Text.Trim(), textBox_WebPage.Text.Trim(), (firstName + " " + lastName).Trim(), m_CustomersCopy, m_dataSetHolder);
			data.Tables["Customer Contacts"].Rows.Add(contactRow);
			m_CustomerID = (long)contactRow["Customers ID"];

			// Stays 0 when no location name is given.
			m_CustomerLocationID = 0;
			string locationName = comboBox_Location.Text.Trim();
			if (locationName != "")
			{
				// Reuses a location of the chosen account with the same name, trimmed and ignoring
				// case: a typed "north" matches a stored " North ", since both become "NORTH".
				foreach (DataRow dr in data.Tables["Customer Locations"].Rows)
				{
					if (dr.RowState == DataRowState.Deleted || dr.IsNull("Customers ID") || dr.IsNull("Name")) continue;
					if ((long)dr["Customers ID"] == m_CustomerID && ((string)dr["Name"]).Trim().ToUpper() == locationName.ToUpper())
					{
						m_CustomerLocationID = (long)dr["ID"];
						break;
					}
				}

				if (m_CustomerLocationID == 0)
				{
					// The account location gets an address row of its own, so deleting the
					// contact (which deletes its business address) leaves the location intact.
					DataRow siteRow = data.Tables["Locations"].NewRow();
					// Copies every column except ID by name, so the new address row gets its own
					// key but matches the contact's address field for field.
					foreach (DataColumn dc in data.Tables["Locations"].Columns)
					{
						if (dc.ColumnName != "ID")
							siteRow[dc] = locationRow[dc.ColumnName];
					}
					data.Tables["Locations"].Rows.Add(siteRow);

					DataRow customerLocationRow = data.Tables["Customer Locations"].NewRow();
					customerLocationRow["Licenses ID"] = licenseID;
					customerLocationRow["Customers ID"] = m_CustomerID;
					customerLocationRow["Locations ID"] = (long)siteRow["ID"];
					customerLocationRow["Name"] = locationName;
					// The new location takes the contact's business telephone; its fax and
					// description start empty.
					customerLocationRow["Telephone"] = textBox_BusinessTelephone.Text.Trim();
					customerLocationRow["Fax"] = "";
					customerLocationRow["Description"] = "";
					data.Tables["Customer Locations"].Rows.Add(customerLocationRow);
					m_CustomerLocationID = (long)customerLocationRow["ID"];
				}
			}

			// Tells the caller that the three public ID fields now hold the new rows' keys.
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
