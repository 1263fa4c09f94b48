/*
 * Reads case rows from an Excel workbook through the Excel ODBC driver and merges them into the
 * in-memory Prospector data set held by the caller. Clicking the Upload link points the connection
 * at the chosen file, runs the resource-defined command and copies columns 0 to 39 of every row
 * into a caseRec, with nulls turned into empty strings. AddCasesToDB then resolves each record
 * against users, customers, contacts, locations and lookup tables, updating or adding rows for
 * contacts, locations, cases, tasks, conversations, orders and order items. Records whose company
 * matches no customer are collected and reported together at the end. All changes go into
 * m_dataSetHolder.dataSetProspector tables; nothing in this class saves them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlTypes ;

using System.Text.RegularExpressions ;
using System.IO ;
using System.Text ;

namespace ProspectorOffline
{
	public class DataImports : System.Windows.Forms.Form
	{
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Its designer connection string is replaced on every upload by one built from the chosen
		/// file, so the resource value is only a starting point.
		/// </summary>
		private System.Data.Odbc.OdbcConnection odbcConnection1;
		/// <summary>
		/// Its command text comes from the resources and runs on odbcConnection1; the rows it
		/// returns are read by column position, so their column order must match the 0 to 39
		/// mapping in linkLabel1_LinkClicked.
		/// </summary>
		private System.Data.Odbc.OdbcCommand odbcCommand6;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Shared holder that supplies the current settings and the data set whose tables this form
        /// edits in place.
        /// </summary>
        private Prospector.dataSetHolderType m_dataSetHolder;
		/// <summary>
		/// Cached once in the constructor; it scopes every license filter below and is stamped on
		/// each new row, so a later change to settings.LicenseID is not seen by an open form.
		/// </summary>
		private long m_LicenseID;
		/// <summary>
		/// Its Checked state is written to the Private column of both updated and newly created
		/// contacts.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// The holder's settings must already hold the license ID, because it is read here rather
        /// than at import time.
        /// </summary>
        public DataImports(Prospector.dataSetHolderType dataSetHolder)
		{
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_LicenseID = m_dataSetHolder.settings.LicenseID;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if( components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataImports));
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.odbcConnection1 = new System.Data.Odbc.OdbcConnection();
            this.odbcCommand6 = new System.Data.Odbc.OdbcCommand();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabel1
            // 
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Location = new System.Drawing.Point(72, 16);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(100, 23);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Upload";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(184, 240);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Cancel";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Location = new System.Drawing.Point(16, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(408, 208);
            this.panel1.TabIndex = 2;
            this.panel1.Tag = "";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Cases";
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Location = new System.Drawing.Point(176, 8);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(176, 24);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Import contacts as private";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // odbcConnection1
            // 
            this.odbcConnection1.ConnectionString = resources.GetString("odbcConnection1.ConnectionString");
            // 
            // odbcCommand6
            // 
            this.odbcCommand6.CommandText = resources.GetString("odbcCommand6.CommandText");
            this.odbcCommand6.Connection = this.odbcConnection1;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "Select Case File to Upload";
            // 
            // DataImports
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(440, 286);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataImports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Import";
            this.Load += new System.EventHandler(this.DataImports_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// One spreadsheet row kept as raw trimmed strings; the fields are filled in declaration
		/// order from reader columns 0 to 39, and conversion to booleans, dates, numbers and IDs is
		/// left to AddCasesToDB.
		/// </summary>
		struct caseRec
		{
			public string Title;
			public string FirstName;
			public string MiddleName;
			public string LastName;
			public string Company;
			public string BusinessStreet;
			public string BusinessStreet2;
			public string BusinessStreet3;
			public string BusinessCity;
			public string BusinessState;
			public string BusinessPostalCode;
			public string BusinessCountry;
			public string BusinessFax;
			public string BusinessPhone;
			public string HomePhone;
			public string MobilePhone;
			public string EmailAddress;
			public string Notes;
			public string Case;
			public string CustomerView;
			public string User;
			public string Resolved;
			public string CaseReason;
			public string Importance;
			public string CaseCycle;
			public string CaseCycleStep;
			public string NextStepDate;
			public string NextSteps;
			public string Comments;
			public string Resolution;
			public string InteractionDate;
			public string Interaction;
			public string Product;
			public string Quantity;
			public string Measure;
			public string Description;
			public string ShipDate;
			public string UnitPrice;
			public string StartDate;
			public string CompanyLocation;
		}

		/// <summary>
		/// Drives the whole upload: pick a file, open it through ODBC, read every row into caseRec
		/// values, close the file, merge the records, then report either success or the skipped
		/// company names.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

            // Cancelling the dialog returns before anything is opened or changed.
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
			
			// Repaints the form after the file dialog closes so it does not look frozen behind the
			// wait cursor during the import.
			this.Update();
			Cursor = Cursors.WaitCursor;

			// The selected path is appended to DBQ as it stands, so the connection targets exactly
			// the file the user chose.
			string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}";
			connectionString += ";DBQ=" + openFileDialog1.FileName ;

			odbcConnection1.ConnectionString = connectionString;
    
			try
			{
				odbcConnection1.Open();
			}
			catch
			{
				// A file the driver cannot open ends the upload here with the general alert.
				odbcConnection1.Close();
				Translation.Alert("There was a problem with the uploaded file.  See help for details.", m_dataSetHolder);
				return;
			}

			OdbcDataReader dataRead;

			try
			{
				// A failure running the command, for example a sheet without the expected layout,
				// also ends the upload after closing the connection.
				dataRead = odbcCommand6.ExecuteReader();
			}
			catch
			{
				odbcConnection1.Close();
				Translation.Alert("There was a problem with the uploaded file.  See help for details.", m_dataSetHolder);
				return;
			}
			try
			{
				// Every row read is held in memory first, so the workbook is closed before any
				// data set changes begin.
				ArrayList cases = new ArrayList();
				while(dataRead.Read())
				{
					caseRec nextCase = new caseRec();

					nextCase.Title = "";
					// Each column follows the same pattern: default to an empty string, and for a
					// non-null cell use its ToString form trimmed; a numeric cell 3 becomes "3"
					// and a boolean cell becomes "True", which later parsing accepts.
					if (!dataRead.IsDBNull(0)) nextCase.Title = dataRead.GetValue(0).ToString().Trim();
                    
					nextCase.FirstName = "";
					if (!dataRead.IsDBNull(1)) nextCase.FirstName = dataRead.GetValue(1).ToString().Trim();
					
					nextCase.MiddleName = "";
					if (!dataRead.IsDBNull(2)) nextCase.MiddleName = dataRead.GetValue(2).ToString().Trim();

					nextCase.LastName = "";
					if (!dataRead.IsDBNull(3)) nextCase.LastName = dataRead.GetValue(3).ToString().Trim();

					nextCase.Company = "";
					if (!dataRead.IsDBNull(4)) nextCase.Company = dataRead.GetValue(4).ToString().Trim();

					nextCase.BusinessStreet = "";
					if (!dataRead.IsDBNull(5)) nextCase.BusinessStreet = dataRead.GetValue(5).ToString().Trim();
				    
					nextCase.BusinessStreet2 = "";
					if (!dataRead.IsDBNull(6)) nextCase.BusinessStreet2 = dataRead.GetValue(6).ToString().Trim();
                    
					nextCase.BusinessStreet3 = "";
					if (!dataRead.IsDBNull(7)) nextCase.BusinessStreet3 = dataRead.GetValue(7).ToString().Trim();

					nextCase.BusinessCity = "";
					if (!dataRead.IsDBNull(8)) nextCase.BusinessCity = dataRead.GetValue(8).ToString().Trim();

					nextCase.BusinessState = "";
					if (!dataRead.IsDBNull(9)) nextCase.BusinessState = dataRead.GetValue(9).ToString().Trim();

					nextCase.BusinessPostalCode = "";
					if (!dataRead.IsDBNull(10)) nextCase.BusinessPostalCode = dataRead.GetValue(10).ToString().Trim();

					nextCase.BusinessCountry = "";
					if (!dataRead.IsDBNull(11)) nextCase.BusinessCountry = dataRead.GetValue(11).ToString().Trim();

					nextCase.BusinessFax = "";
					if (!dataRead.IsDBNull(12)) nextCase.BusinessFax = dataRead.GetValue(12).ToString().Trim();

					nextCase.BusinessPhone = "";
					if (!dataRead.IsDBNull(13)) nextCase.BusinessPhone = dataRead.GetValue(13).ToString().Trim();
                    
					nextCase.HomePhone = "";
					if (!dataRead.IsDBNull(14)) nextCase.HomePhone = dataRead.GetValue(14).ToString().Trim();

					nextCase.MobilePhone = "";
					if (!dataRead.IsDBNull(15)) nextCase.MobilePhone = dataRead.GetValue(15).ToString().Trim();

					nextCase.EmailAddress = "";
					if (!dataRead.IsDBNull(16)) nextCase.EmailAddress = dataRead.GetValue(16).ToString().Trim();

					nextCase.Notes = "";
					if (!dataRead.IsDBNull(17)) nextCase.Notes = dataRead.GetValue(17).ToString().Trim();
                    
					nextCase.Case = "";
					if (!dataRead.IsDBNull(18)) nextCase.Case = dataRead.GetValue(18).ToString().Trim();
                    
					nextCase.CustomerView = "";
					if (!dataRead.IsDBNull(19)) nextCase.CustomerView = dataRead.GetValue(19).ToString().Trim();

					nextCase.User= "";
					if (!dataRead.IsDBNull(20)) nextCase.User = dataRead.GetValue(20).ToString().Trim();

					nextCase.Resolved = "";
					if (!dataRead.IsDBNull(21)) nextCase.Resolved = dataRead.GetValue(21).ToString().Trim();

					nextCase.CaseReason = "";
					if (!dataRead.IsDBNull(22)) nextCase.CaseReason = dataRead.GetValue(22).ToString().Trim();

					nextCase.Importance = "";
					if (!dataRead.IsDBNull(23)) nextCase.Importance = dataRead.GetValue(23).ToString().Trim();

					nextCase.CaseCycle = "";
					if (!dataRead.IsDBNull(24)) nextCase.CaseCycle = dataRead.GetValue(24).ToString().Trim();

					nextCase.CaseCycleStep = "";
					if (!dataRead.IsDBNull(25)) nextCase.CaseCycleStep = dataRead.GetValue(25).ToString().Trim();

					nextCase.NextStepDate = "";
					if (!dataRead.IsDBNull(26)) nextCase.NextStepDate = dataRead.GetValue(26).ToString().Trim();

					nextCase.NextSteps = "";
					if (!dataRead.IsDBNull(27)) nextCase.NextSteps = dataRead.GetValue(27).ToString().Trim();

					nextCase.Comments = "";
					if (!dataRead.IsDBNull(28)) nextCase.Comments = dataRead.GetValue(28).ToString().Trim();

					nextCase.Resolution = "";
					if (!dataRead.IsDBNull(29)) nextCase.Resolution = dataRead.GetValue(29).ToString().Trim();

					nextCase.InteractionDate = "";
					if (!dataRead.IsDBNull(30)) nextCase.InteractionDate = dataRead.GetValue(30).ToString().Trim();

					nextCase.Interaction = "";
					if (!dataRead.IsDBNull(31)) nextCase.Interaction = dataRead.GetValue(31).ToString().Trim();

					nextCase.Product = "";
					if (!dataRead.IsDBNull(32)) nextCase.Product = dataRead.GetValue(32).ToString().Trim();

					nextCase.Quantity = "";
					if (!dataRead.IsDBNull(33)) nextCase.Quantity = dataRead.GetValue(33).ToString().Trim();

					nextCase.Measure = "";
					if (!dataRead.IsDBNull(34)) nextCase.Measure = dataRead.GetValue(34).ToString().Trim();

					nextCase.Description = "";
					if (!dataRead.IsDBNull(35)) nextCase.Description = dataRead.GetValue(35).ToString().Trim();

					nextCase.ShipDate = "";
					if (!dataRead.IsDBNull(36)) nextCase.ShipDate = dataRead.GetValue(36).ToString().Trim();

					nextCase.UnitPrice = "";
					if (!dataRead.IsDBNull(37)) nextCase.UnitPrice = dataRead.GetValue(37).ToString().Trim();

					nextCase.StartDate = "";
					if (!dataRead.IsDBNull(38)) nextCase.StartDate = dataRead.GetValue(38).ToString().Trim();

					nextCase.CompanyLocation = "";
					// Column 39 is the last one read; a result with fewer columns throws here and
					// lands in the outer catch, discarding all rows read so far.
					if (!dataRead.IsDBNull(39)) nextCase.CompanyLocation = dataRead.GetValue(39).ToString().Trim();

					cases.Add(nextCase);
				}
				// Reader and connection are closed before merging because AddCasesToDB works only
				// on in-memory tables.
				dataRead.Close();
				odbcConnection1.Close();
				ArrayList SkipList;
				// An exception inside AddCasesToDB also reaches the outer catch, but rows already
				// added to the data set by then stay there.
				AddCasesToDB(cases, out SkipList);
				Cursor = Cursors.Default;
				if(SkipList.Count == 0)
				{
					Translation.Alert("File was successfully imported.", m_dataSetHolder);
				}
				else
				{
					// For skipped companies Acme and Beta the message reads "Cases with the
					// account names: Acme,Beta did not match ..."; a record with an empty company
					// contributes an empty entry, and repeated companies repeat.
					string msg = "Cases with the account names: ";
					for(int i=0; i<SkipList.Count; i++)
					{
						msg += (string)SkipList[i];
						if(i<SkipList.Count -1) msg += ",";
					}
					msg += " did not match existing accounts and were skipped.";
					MessageBox.Show(msg, "Alert");
				}

			}
			catch
			{
				// Shared failure path for bad cell reads and merge errors: restore the cursor,
				// release the file and show the general alert.
				Cursor = Cursors.Default;
				dataRead.Close();
				odbcConnection1.Close();
				Translation.Alert("There was a problem with the uploaded file.  See help for details.", m_dataSetHolder);
			}
		}

		/// <summary>
		/// Returns true only when every one of the 40 fields is empty; it compares with "" rather
		/// than checking null, which is safe only because the reader loop never leaves a field
		/// null.
		/// </summary>
		private bool BlankCasesRow(caseRec cases)
		{
			if (cases.BusinessCity == "" && cases.BusinessCountry == "" && cases.BusinessFax == "" &&
				cases.BusinessPhone == "" && cases.BusinessPostalCode == "" && cases.BusinessState == "" &&
				cases.BusinessStreet == "" && cases.BusinessStreet2 == "" && cases.BusinessStreet3 == "" &&
				cases.Company == "" && cases.EmailAddress == "" && cases.FirstName == "" && cases.HomePhone == "" &&
				cases.LastName == "" && cases.MiddleName == "" && cases.MobilePhone == "" && cases.Notes == "" &&
				cases.Case == "" && cases.Title == "" && cases.CustomerView == "" && cases.User == "" &&
				cases.Resolved == "" && cases.CaseReason == "" && cases.Importance == "" && cases.CaseCycle == "" &&
				cases.CaseCycleStep == "" && cases.NextStepDate == "" && cases.NextSteps == "" && cases.Comments == "" &&
				cases.Resolution == "" && cases.InteractionDate == "" && cases.Interaction == "" && cases.Product == "" &&
				cases.Quantity == "" && cases.Measure == "" && cases.Description == "" && cases.ShipDate == "" && 
				cases.UnitPrice == "" && cases.StartDate == "" && cases.CompanyLocation == "")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted DataView RowFilter literal;
		/// O'Brien becomes O''Brien. A null value is returned unchanged.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			if (value == null) return value;
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Processes records in file order, each one through user, customer, contact, location and
		/// then case, task, conversation and order steps; later steps use the IDs resolved by
		/// earlier ones. SkipList receives the Company text of each record whose customer could not
		/// be found.
		/// </summary>
		private void AddCasesToDB(ArrayList CaseList, out ArrayList SkipList)
		{
			SkipList = new ArrayList();

			foreach (caseRec cases in CaseList)
			{
				// Fully blank rows are ignored silently and never reach SkipList.
				if (BlankCasesRow(cases)) continue;
				// The owner defaults to the logged-in user; a non-empty User cell replaces it only
				// when a Master Users row under this license has that exact User Name, otherwise
				// the default stays without notice.
				long UserID = m_dataSetHolder.settings.UserID;
				if (cases.User != "")
				{
					// Each lookup filters a fresh Copy of the table, so rows added for earlier
					// records in this same file are included in later lookups.
					DataView dvwUsers = new DataView(m_dataSetHolder.dataSetProspector.Tables["Master Users"].Copy());
					dvwUsers.RowFilter = "[Licenses ID]=" + m_LicenseID.ToString() + " AND [User Name] = '" + EscapeFilterValue(cases.User) + "'";
					if(dvwUsers.Count > 0)
					{
						// When several rows match, the first one in the view is taken.
						UserID = (long)(dvwUsers[0].Row["ID"]);
					}
				}
				long CustomerID = 0;
				if (cases.Company != "")
				{
					DataView dvwCustomers = new DataView(m_dataSetHolder.dataSetProspector.Tables["Customers"].Copy());
					dvwCustomers.RowFilter = "[Licenses ID]=" + m_LicenseID.ToString() + " AND [Name] = '" + EscapeFilterValue(cases.Company) + "'";
					if(dvwCustomers.Count > 0) 
					{
						CustomerID = (long)(dvwCustomers[0].Row["ID"]);
					}
				}

				// An empty Company also leaves CustomerID at 0, so such records are skipped and
				// reported too.
				if (CustomerID == 0) 
				{
					SkipList.Add(cases.Company);
					continue;
				}


				long LocationID = 0;
				long PeopleID = 0;
				// Contact handling runs only when at least one name part is present; otherwise
				// PeopleID stays 0 and later case and order rows carry no contact.
				if (cases.FirstName != "" || cases.MiddleName!="" || cases.LastName != "")
				{
					DataView dvwPeople = new DataView(m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Copy());
					dvwPeople.RowFilter = "[Licenses ID]=" + m_LicenseID.ToString() + " AND [Customers ID] = " + 
						CustomerID.ToString();

					bool Match = false;
					for(int i=0; i<dvwPeople.Count; i++)
					{
						DataRow LookWhoseHere = dvwPeople[i].Row;
						// Deleted rows are passed over, since reading their values would throw.
						if (LookWhoseHere.RowState == DataRowState.Deleted) continue;
						long PID = (long)(LookWhoseHere["People ID"]);
						// People is looked up by primary key, so the People table must have one
						// for Rows.Find to work.
						DataRow theRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(PID);
						if(theRow == null) continue;
						string FirstName = theRow.IsNull("First Name") ? "" : (string)theRow["First Name"];
						string MiddleName = theRow.IsNull("Middle Name") ? "" : (string)theRow["Middle Name"];
						string LastName = theRow.IsNull("Last Name") ? "" : (string)theRow["Last Name"];
						bool PrivateROW = LookWhoseHere.IsNull("Private") ? false : (bool)LookWhoseHere["Private"];
						long ContactUserID = (long)(LookWhoseHere["Users ID"]);
						// Names match case-insensitively after trimming, and all three parts must
						// agree: " ann " equals "ANN", but an empty middle name in the file only
						// matches a missing or empty middle name.
						if (cases.FirstName.Trim().ToUpper() == FirstName.Trim().ToUpper() &&
							cases.MiddleName.Trim().ToUpper() == MiddleName.Trim().ToUpper() &&
							cases.LastName.Trim().ToUpper() == LastName.Trim().ToUpper()) 
						{
							// A private contact owned by a different user is not matched, so the
							// record falls through to creating a new contact.
							if (ContactUserID == UserID || !PrivateROW) 
							{
								Match = true;
								PeopleID = (long)(theRow["ID"]);
								LocationID = (long)(theRow["Business Address"]);
								break;
							}
						}

					}
					if (Match)
					{
						// replace data since reimporting
						DataRow thePeople = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(PeopleID);
                        DataRow theLocation = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)(thePeople["Business Address"]));                        
						DataRow theCustomer = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(PeopleID);
						theCustomer["Private"] = checkBox1.Checked ;
						theLocation["Street"] = cases.BusinessStreet;
						theLocation["Street2"] = cases.BusinessStreet2;
						theLocation["Street3"] = cases.BusinessStreet3;
						theLocation["City"] = cases.BusinessCity;
						theLocation["State/Province"] = cases.BusinessState;
						theLocation["ZIP/Postal Code"] = cases.BusinessPostalCode;
						theLocation["Country/Region"] = cases.BusinessCountry;
						thePeople["First Name"] = cases.FirstName;
						thePeople["Middle Name"] = cases.MiddleName;
						thePeople["Last Name"] = cases.LastName;
						thePeople["Title"] = cases.Title;
						thePeople["Business Telephone"] = cases.BusinessPhone;
						thePeople["Business Fax"] = cases.BusinessFax;
						thePeople["Mobile Telephone"] = cases.MobilePhone;
						thePeople["Home Telephone"] = cases.HomePhone;
						thePeople["Email"] = cases.EmailAddress;
						thePeople["Description"] = cases.Notes;


					}
					else
					{
						// New contacts are built in dependency order: the Location first, then the
						// People row pointing at it, then the Customer Contacts link; each ID is
						// read back after Rows.Add, so the table must have filled ID by then or
						// the cast throws.
						DataRow NewLocation = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
						NewLocation["Licenses ID"] = m_LicenseID;
						NewLocation["Street"] = cases.BusinessStreet;
						NewLocation["Street2"] = cases.BusinessStreet2;
						NewLocation["Street3"] = cases.BusinessStreet3;
						NewLocation["City"] = cases.BusinessCity;
						NewLocation["State/Province"] = cases.BusinessState;
						NewLocation["ZIP/Postal Code"] = cases.BusinessPostalCode;
						NewLocation["Country/Region"] = cases.BusinessCountry;
						m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(NewLocation);
						LocationID = (long)(NewLocation["ID"]);
					
						DataRow NewPeople = m_dataSetHolder.dataSetProspector.Tables["People"].NewRow();
						NewPeople["Licenses ID"] = m_LicenseID ;
						NewPeople["Business Address"] = LocationID;
						NewPeople["First Name"] = cases.FirstName;
						NewPeople["Middle Name"] = cases.MiddleName;
						NewPeople["Last Name"] = cases.LastName;
						NewPeople["Title"] = cases.Title;
						NewPeople["Business Telephone"] = cases.BusinessPhone;
						NewPeople["Business Fax"] = cases.BusinessFax;
						NewPeople["Mobile Telephone"] = cases.MobilePhone;
						NewPeople["Home Telephone"] = cases.HomePhone;
						NewPeople["Email"] = cases.EmailAddress;
						NewPeople["Description"] = cases.Notes;
						m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Add(NewPeople);
						PeopleID = (long)(NewPeople["ID"]);

						DataRow NewCustomerContacts = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].NewRow();
						NewCustomerContacts["Private"] = checkBox1.Checked ;
						NewCustomerContacts["Licenses ID"] = m_LicenseID;
						NewCustomerContacts["Customers ID"] = CustomerID;
						NewCustomerContacts["People ID"] = PeopleID;
						// The new contact is owned by the resolved user, which together with
						// Private decides who can match it on a later import.
						NewCustomerContacts["Users ID"] = UserID;
						m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Add(NewCustomerContacts);
					}
				}

				// A Company Location name is only looked up, never created, and leaves 0 when not
				// found; without one, the business city is used as the customer location name and
				// is created when missing.
				long CustomerLocationID = 0;
				if(cases.CompanyLocation != "")
				{
					DataView dvwCustomerLocation = new DataView(m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Copy());
					dvwCustomerLocation.RowFilter = "[Licenses ID]=" + m_LicenseID.ToString() + " AND [Customers ID] = " + 
						CustomerID.ToString()+" AND Name = '" + EscapeFilterValue(cases.CompanyLocation) + "'";
					if(dvwCustomerLocation.Count > 0)
					{
						CustomerLocationID = (long)(dvwCustomerLocation[0].Row["ID"]);
					}
				}
				else if (cases.BusinessCity.Trim() != "")
				{
					// Example: no Company Location, city "Leeds" and no customer location named
					// Leeds for this customer adds a Location plus a Customer Location named
					// "Leeds" linked to it.
					DataView dvwCustomerLocation = new DataView(m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Copy());
					dvwCustomerLocation.RowFilter = "[Licenses ID]=" + m_LicenseID.ToString() + " AND [Customers ID] = " + 
						CustomerID.ToString()+" AND Name = '" + EscapeFilterValue(cases.BusinessCity) + "'";
					if(dvwCustomerLocation.Count > 0)
					{
						CustomerLocationID = (long)(dvwCustomerLocation[0].Row["ID"]);
					}
					else
					{
						DataRow NewLocation = m_dataSetHolder.dataSetProspector.Tables["Locations"].NewRow();
						NewLocation["Licenses ID"] = m_LicenseID;
						NewLocation["Street"] = cases.BusinessStreet;
						NewLocation["Street2"] = cases.BusinessStreet2;
						NewLocation["Street3"] = cases.BusinessStreet3;
						NewLocation["City"] = cases.BusinessCity;
						NewLocation["State/Province"] = cases.BusinessState;
						NewLocation["ZIP/Postal Code"] = cases.BusinessPostalCode;
						NewLocation["Country/Region"] = cases.BusinessCountry;
						m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Add(NewLocation);
						LocationID = (long)(NewLocation["ID"]);
					
						DataRow NewCustomerLocation = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].NewRow();
						NewCustomerLocation["Licenses ID"] = m_LicenseID;
						NewCustomerLocation["Customers ID"] = CustomerID;
						NewCustomerLocation["Locations ID"] = LocationID;
						NewCustomerLocation["Name"] = cases.BusinessCity;
						NewCustomerLocation["Description"] = "Imported from Excel in ProspectorOffline.";
						NewCustomerLocation["Telephone"] = "";
						NewCustomerLocation["Fax"] = "";
						m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Add(NewCustomerLocation);
						CustomerLocationID = (long)(NewCustomerLocation["ID"]);
					}
				
				}

				// Only text Boolean.Parse accepts, "True" or "False" in any case, turns on case
				// handling; "yes" or "1" count as false, so such a row adds only contact and
				// location data.
				bool IsCase = false;
				if (cases.Case != "")
				{
					try
					{
						IsCase = Boolean.Parse(cases.Case);
					}
					catch
					{
						IsCase = false;
					}
				}

				if (IsCase)
				{
					// Start date defaults to today and falls back to today when the cell does not
					// parse.
					DateTime StartDate = DateTime.Now.Date;
					if (cases.StartDate != "") 
					{
						try
						{
							StartDate = DateTime.Parse(cases.StartDate);
						}
						catch
						{
							StartDate = DateTime.Now.Date;
						}
					}

					bool CustomerView = false;
					if (cases.CustomerView != "")
					{
						try
						{
							CustomerView = Boolean.Parse(cases.CustomerView);
						}
						catch
						{
							CustomerView = false;
						}
					}
					bool Resolved = false;
					if (cases.Resolved != "")
					{
						try
						{
							Resolved = Boolean.Parse(cases.Resolved);
						}
						catch
						{
							Resolved = false;
						}
					}


					// Cycle types and reasons are matched by name only, without a license filter.
					long CaseCycleID = 0;
					if (cases.CaseCycle != "") 
					{
						DataView dvwCycles = new DataView(m_dataSetHolder.dataSetProspector.Tables["Case Cycle Types"].Copy());
						dvwCycles.RowFilter = "Name='" + EscapeFilterValue(cases.CaseCycle) + "'";
						if(dvwCycles.Count > 0)
						{
							CaseCycleID = (long)(dvwCycles[0].Row["ID"]);
						}
					}

					// Steps are searched within the resolved cycle; if the cycle was not found the
					// filter uses ID 0, so a step is found only under a cycle with ID 0.
					long CaseCycleStepID = 0;
					if(cases.CaseCycleStep != "")
					{
						DataView dvwSteps = new DataView(m_dataSetHolder.dataSetProspector.Tables["Case Cycle Items"].Copy());
						dvwSteps.RowFilter = "[Case Cycle Types ID] = " + CaseCycleID.ToString() + " AND Name='" + EscapeFilterValue(cases.CaseCycleStep) + "'";
						if(dvwSteps.Count > 0)
						{
							CaseCycleStepID = (long)(dvwSteps[0].Row["ID"]);
						}
					}

					long CaseReasonID = 0;
					if (cases.CaseReason != "")
					{
						DataView dvwReasons = new DataView(m_dataSetHolder.dataSetProspector.Tables["Case Reasons"].Copy());
						dvwReasons.RowFilter = "Name='" + EscapeFilterValue(cases.CaseReason) + "'";
						if(dvwReasons.Count > 0)
						{
							CaseReasonID = (long)(dvwReasons[0].Row["ID"]);
						}
					}

					// Importance is parsed and clamped to 1 to 10: "15" gives 10, "0" gives 1, and
					// "high" gives 1.
					int Importance =1;
					if(cases.Importance != "")
					{
						try
						{
							Importance = Int32.Parse(cases.Importance);
						}
						catch
						{
							Importance = 1;
						}
					}
					if(Importance < 1) Importance = 1;
					if(Importance > 10) Importance = 10;

					// NextStepSpecified is set only when the date parses, so a task needs both a
					// valid date and non-empty next steps.
					DateTime dteNextDate = DateTime.Now.Date;
					bool NextStepSpecified = false;
					if (cases.NextStepDate != "")
					{
						try
						{
							dteNextDate = DateTime.Parse(cases.NextStepDate);
							NextStepSpecified = true;
						}
						catch
						{
							NextStepSpecified = false;
						}
					}

					// Status is 1, or 2 when Resolved parses as true.
					int iStatus = 1;
					if(Resolved) iStatus = 2;

					// An existing case is reused when one matches license, user, customer, status,
					// importance and start date, plus location, contact, cycle, step and reason
					// only when those were resolved; Comments and Resolution are not compared, and
					// a reused case keeps its stored values.
					long CaseID = 0;
					DataView dvwCases = new DataView(m_dataSetHolder.dataSetProspector.Tables["Cases"].Copy());
					string caseFilter = "[Licenses ID]=" + m_LicenseID.ToString()+
						" AND [Users ID] = " + UserID.ToString() +
						" AND [Customers ID] = " + CustomerID.ToString() +
						" AND [Status] = " + iStatus.ToString() +
						" AND [Importance] = " + Importance.ToString();
					if(CustomerLocationID > 0) caseFilter += " AND [Customer Locations ID] = " + CustomerLocationID.ToString();
					if(PeopleID > 0) caseFilter += " AND [Customer Contacts ID] = " + PeopleID.ToString();
					if(CaseCycleID > 0) caseFilter += " AND [Case Cycle Types ID] = " + CaseCycleID.ToString();
					if(CaseCycleStepID > 0) caseFilter += " AND [Case Cycle Items ID] = " + CaseCycleStepID.ToString();
					if(CaseReasonID > 0) caseFilter += " AND [Case Reasons ID] = " + CaseReasonID.ToString();
					// Start Date is compared with a short-date literal, which matches a stored
					// value only when its time part is midnight.
					caseFilter += " AND [Start Date] = '" + StartDate.ToShortDateString() + "'";

					dvwCases.RowFilter = caseFilter;
					if (dvwCases.Count > 0) 
					{
						CaseID = (long)(dvwCases[0].Row["ID"]);
					}

					if(CaseID == 0)
					{
						DataRow NewCase = m_dataSetHolder.dataSetProspector.Tables["Cases"].NewRow();
						NewCase["Licenses ID"] = m_LicenseID;
						NewCase["Users ID"] = UserID;
						NewCase["Customers ID"] = CustomerID;
						// Unresolved references are stored as DBNull rather than 0.
						if(CustomerLocationID == 0) NewCase["Customer Locations ID"] = DBNull.Value;
						else NewCase["Customer Locations ID"] = CustomerLocationID;
						if(PeopleID == 0) NewCase["Customer Contacts ID"] = DBNull.Value;
						else NewCase["Customer Contacts ID"] = PeopleID;
						if(CaseCycleID == 0) NewCase["Case Cycle Types ID"] = DBNull.Value;
						else NewCase["Case Cycle Types ID"] = CaseCycleID;
						if(CaseCycleStepID == 0) NewCase["Case Cycle Items ID"] = DBNull.Value;
						else NewCase["Case Cycle Items ID"] = CaseCycleStepID;
						NewCase["Start Date"] = StartDate;
						NewCase["Status"] = iStatus;
						// Last Status Change starts equal to the start date.
						NewCase["Last Status Change"] = StartDate;
						NewCase["Importance"] = Importance;
						NewCase["Comments"] = cases.Comments;
						NewCase["Resolution"] = cases.Resolution;
						if(CaseReasonID == 0) NewCase["Case Reasons ID"] = DBNull.Value;
						else NewCase["Case Reasons ID"] = CaseReasonID;
						NewCase["Customer View"] = CustomerView;
						m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Add(NewCase);
						CaseID = (long)(NewCase["ID"]);
					}

					if(NextStepSpecified)
					{
						if(cases.NextSteps != "")
						{
							// A task is added only when no task with the same user, sender, date,
							// description and case exists, so reimporting the same file does not
							// duplicate tasks.
							DataView dvwTasks = new DataView(m_dataSetHolder.dataSetProspector.Tables["Tasks"].Copy());
							string taskfilter = "[Licenses ID] = " + m_LicenseID.ToString();
							taskfilter += " AND [Users ID] = " + UserID.ToString();
							taskfilter += " AND [Sender ID] = " + UserID.ToString();
							taskfilter += " AND [Date] = '" + dteNextDate.ToShortDateString() + "'";
							taskfilter += " AND [Description] = '" + EscapeFilterValue(cases.NextSteps) + "'";
							taskfilter += " AND [Cases ID] = " + CaseID.ToString();
							dvwTasks.RowFilter = taskfilter;
							long TaskID = 0;
							if(dvwTasks.Count > 0)
							{
								TaskID = (long)(dvwTasks[0].Row["ID"]);
							}
							if(TaskID == 0)
							{
								DataRow NewTask = m_dataSetHolder.dataSetProspector.Tables["Tasks"].NewRow();
								NewTask["Licenses ID"] = m_LicenseID;
								NewTask["Users ID"] = UserID;
								NewTask["Cases ID"] = CaseID;
								NewTask["Completed"] = false;
								NewTask["Date"] = dteNextDate;
								NewTask["Description"] = cases.NextSteps;
								NewTask["Sender ID"] = UserID;
								NewTask["Send Email"] = false;
								m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Add(NewTask);
							}
						}
					}

					if(cases.Interaction != "")
					{
						// Interaction time defaults to now, including the time of day, when the
						// date cell is empty or unparseable.
						DateTime InteractionDate = DateTime.Now;
						if (cases.InteractionDate != "") 
						{
							try
							{
								InteractionDate = DateTime.Parse(cases.InteractionDate);
							}
							catch
							{
								InteractionDate = DateTime.Now;
							}
						}

						DataView dvwInteractions = new DataView(m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Copy());
						string convfilter = "[Licenses ID]=" + m_LicenseID.ToString();
						convfilter += " AND [Cases ID]=" + CaseID.ToString();
						convfilter += " AND [Users ID]=" + UserID.ToString();
						convfilter += " AND [Conversation Date] = '" + InteractionDate.ToShortDateString() + "'";
						// A conversation counts as existing when license, case, user, short date
						// and exact text all match.
						convfilter += " AND [Conversation] = '" + EscapeFilterValue(cases.Interaction) + "'";						dvwInteractions.RowFilter = convfilter;
						long ConvID = 0;
						if (dvwInteractions.Count > 0)
						{
							ConvID = (long)(dvwInteractions[0].Row["ID"]);
						}
						if(ConvID == 0)
						{
							DataRow NewInteraction = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].NewRow();
							NewInteraction["Licenses ID"] = m_LicenseID;
							NewInteraction["Cases ID"] = CaseID;
							NewInteraction["Users ID"] = UserID;
							NewInteraction["Conversation Date"] = InteractionDate;
							NewInteraction["Conversation"] = cases.Interaction;
							m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Add(NewInteraction);
						}
					}

					// A product line needs an order: the case's Orders ID is reused when set,
					// otherwise a new open order is created for the case and linked back to it.
					if(cases.Product != "")
					{
						long OrderID = 0;
						// The case row is fetched by primary key, whether it was just created or
						// reused.
						DataRow theCase = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(CaseID);
						OrderID = theCase.IsNull("Orders ID") ? 0 : (long)theCase["Orders ID"];
						if(OrderID == 0)
						{
							DataRow order = m_dataSetHolder.dataSetProspector.Tables["Orders"].NewRow();
							order["Licenses ID"] = m_LicenseID;
							order["Users ID"] = UserID;
							order["Customers ID"] = CustomerID;
							if(CustomerLocationID >0)
							{
								order["Customer Locations ID"] = CustomerLocationID;
							}
							if(PeopleID >0)
							{
								order["Customer Contacts ID"] = PeopleID;
							}
							order["Start Date"] = StartDate;
							order["Open"] = true;
							order["Won"] = false;
							order["Active"] = true;
							order["Deleted"] = false;
							order["Last Status Change"] = System.DateTime.Today;
							order["Importance"] = Importance;
							order["Comments"] = "Case";
							order["Contract Date"] = System.DateTime.Today;
							order["Forecast Lock"] = true;
							order["Cases ID"] = CaseID;
							m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Add(order);
							OrderID = (long)(order["ID"]);
						}
						// Writing the order ID back to the case lets later rows for the same case
						// add items to this one order.
						theCase["Orders ID"] = OrderID;
						DataView dvwProducts = new DataView(m_dataSetHolder.dataSetProspector.Tables["Products"].Copy());
						// Products match by exact SKU under this license; with no match the order
						// exists but gets no item.
						dvwProducts.RowFilter = "[Licenses ID]=" + m_LicenseID.ToString() + " AND SKU = '" + EscapeFilterValue(cases.Product) + "'";
						long ProductID =0;
						if(dvwProducts.Count > 0)
						{
							ProductID = (long)(dvwProducts[0].Row["ID"]);
						}
						if(ProductID > 0)
						{
							DataView dvwOrderItems = new DataView(m_dataSetHolder.dataSetProspector.Tables["Order Items"].Copy());
							dvwOrderItems.RowFilter = "[Orders ID]=" + OrderID.ToString() + " AND [Products ID]=" + ProductID.ToString();
							// When the product is already on the order, continue moves to the next
							// record; this is the final step of the record, so only the duplicate
							// item is skipped.
							if(dvwOrderItems.Count > 0) continue;
						}
						if(ProductID > 0)
						{
							DataRow product = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
							DataRow productType = m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find((long)(product["Product Types ID"]));
							// Ship date defaults to today plus the product type's lead days; with
							// a valid ShipDate cell the production date moves back by the lead
							// days, so 5 lead days put production five days before the given ship
							// date. An unparseable ship date keeps the defaults.
							int iLeadDays = (int)(productType["Days Lead Time"]);
							DateTime dteProductionDate = System.DateTime.Now.Date;
							DateTime dteShipDate = dteProductionDate.AddDays(iLeadDays);
							if (cases.ShipDate != "") 
							{
								try
								{
									dteShipDate = DateTime.Parse(cases.ShipDate);
									dteProductionDate = dteShipDate.AddDays(-iLeadDays);
								}
								catch
								{
								}
							}
							// Quantity defaults to 1 when empty or unparseable.
							Decimal decQuantity = (Decimal)1;
							if(cases.Quantity != "")
							{
								try
								{
									decQuantity = Decimal.Parse(cases.Quantity);
								}
								catch
								{
									decQuantity = (Decimal)1;
								}
							}
							// Final price defaults to the product type's list price and falls back
							// to it when the cell cannot be parsed.
							Decimal decUnitPrice = (decimal)(productType["Unit List Price"]);
							if(cases.UnitPrice != "")
							{
								try
								{
									decUnitPrice = SqlMoney.Parse( cases.UnitPrice ).ToDecimal();	// This is to parse Currency String
								}
								catch
								{
									decUnitPrice = (Decimal)(productType["Unit List Price"]);
								}
							}

							DataRow orderItem = m_dataSetHolder.dataSetProspector.Tables["Order Items"].NewRow();

							orderItem["Licenses ID"] = m_LicenseID;
							orderItem["Orders ID"] = OrderID;
							orderItem["Products ID"] = ProductID;
							orderItem["Quantity"] = decQuantity;
							// Cost and list price always come from the product type; only the
							// final price, quantity, measure, description and dates come from the
							// file.
							orderItem["Unit Cost"] = (decimal)(productType["Unit Cost"]);
							orderItem["Unit List Price"] = (decimal)(productType["Unit List Price"]);
							orderItem["Unit Final Price"] = decUnitPrice;
							orderItem["Production Date"] = dteProductionDate;
							orderItem["Ship Date"] = dteShipDate;
							orderItem["Measure"] = cases.Measure;
							orderItem["Description"] = cases.Description;
							orderItem["Accounting Status"] = 0;
							m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Add(orderItem);
						}
					}
				}
			}


		}

		/// <summary>
		/// Form text is translated through the shared holder when the dialog loads.
		/// </summary>
		private void DataImports_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);
		}
	}
}
