/*
 * Binds this order form's combo boxes to lookup tables filtered from the shared prospector data
 * set, and writes the form's selections back into m_OrderRow. Selection handlers are guarded by
 * m_init and cascade a customer, cycle type, step or status change into dependent combos, linked
 * activity rows, the contract date and forecast reloads. UpdateDetails is the central write-back:
 * it stores each combo value (0 becoming DBNull), derives Open/Won/Active from the status index,
 * stamps Last Status Change, records step history and shifts order item dates when the contract
 * date moves. Tasks are copied into the local tasksDS1 for the grid, and only edited rows are
 * copied back.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
	public partial class OrderDetail : Form
	{
		/// <summary>
		/// Builds, through CreateComboTable, a table of Master Users whose "Licenses ID" equals
		/// DistributorID, sorted by user name, and binds it with ID as the value.
		/// </summary>
		private void InitRepresentatives(long DistributorID)
		{
			DataTable Table;

			CreateComboTable(
				m_dataSetHolder.dataSetProspector.Tables["Master Users"],
				"ID", "User Name", true,
				"Licenses ID", DistributorID,
				out Table,
				"User Name", true);

			this.comboBox_Representative.DataSource = Table;
			this.comboBox_Representative.DisplayMember = "User Name";
			this.comboBox_Representative.ValueMember = "ID";
		}

		/// <summary>
		/// Fills the main contact combo and the three activity contact combos with the same contact
		/// list for one customer.
		/// </summary>
		private void InitCustomerContacts(
			long CustomerID)
		{
			DataTable Table;

			CreateContactsTable(CustomerID, out Table);

			this.comboBox5.DataSource = Table;
			this.comboBox5.DisplayMember = "Name";
			this.comboBox5.ValueMember = "ID";

			// Each extra combo gets its own Copy because combos on one form bound to the same
			// DataTable share one CurrencyManager, so selecting in one would move the others.
			this.comboBox_InteractionContact.DataSource = Table.Copy();
			this.comboBox_InteractionContact.DisplayMember = "Name";
			this.comboBox_InteractionContact.ValueMember = "ID";

			this.comboBox_TaskContact.DataSource = Table.Copy();
			this.comboBox_TaskContact.DisplayMember = "Name";
			this.comboBox_TaskContact.ValueMember = "ID";

			this.comboBox_CalendarContact.DataSource = Table.Copy();
			this.comboBox_CalendarContact.DisplayMember = "Name";
			this.comboBox_CalendarContact.ValueMember = "ID";
		}

		/// <summary>
		/// Lists the locations whose "Customers ID" matches, sorted by name, for comboBox6.
		/// </summary>
		private void InitCustomerLocations(
			long CustomerID)
		{
			DataTable Table;

			CreateComboTable(
				m_dataSetHolder.dataSetProspector.Tables["Customer Locations"],
				"ID", "Name", true,
				"Customers ID", CustomerID,
				out Table,
				"Name", true);

			this.comboBox6.DataSource = Table;
			this.comboBox6.DisplayMember = "Name";
			this.comboBox6.ValueMember = "ID";
		}

		/// <summary>
		/// Lists the steps of one cycle type sorted by "Sequence" rather than by name;
		/// UpdateOpenWonDependencies relies on this order when it picks the second-to-last item.
		/// </summary>
		private void InitSalesCycleItems(long SalesCycleTypesID)
		{
			DataTable Table;

			CreateComboTable(
				m_dataSetHolder.dataSetProspector.Tables["Sales Cycle Items"],
				"ID", "Name", true,
				"Sales Cycle Types ID", SalesCycleTypesID,
				out Table,
				"Sequence",
				true);

			this.comboBox10.DataSource = Table;
			this.comboBox10.DisplayMember = "Name";
			this.comboBox10.ValueMember = "ID";
		}

		/// <summary>
		/// Customer change: mirrors the customer into the three activity account combos, rebuilds
		/// contacts and locations for it, resets them to 0 and then reassigns linked rows.
		/// </summary>
		private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_init)
				return;

			// m_init is raised only while the account combos are set, so any handler that checks
			// it returns early instead of cascading back.
			m_init = true;
			comboBox_InteractionAccount.SelectedValue = (long)comboBox4.SelectedValue;
			comboBox_TaskAccount.SelectedValue = (long)comboBox4.SelectedValue;
			comboBox_CalendarAccount.SelectedValue = (long)comboBox4.SelectedValue;
			m_init = false;
			InitCustomerContacts((long)comboBox4.SelectedValue);
			this.comboBox5.SelectedValue = 0L;
			this.comboBox_InteractionContact.SelectedValue = 0L;
			this.comboBox_TaskContact.SelectedValue = 0L;
			this.comboBox_CalendarContact.SelectedValue = 0L;
			InitCustomerLocations((long)comboBox4.SelectedValue);
			this.comboBox6.SelectedValue = 0L;

			UpdateContactInfoPanel();
			// Must run while m_OrderRow still holds the previous customer, which
			// ReassignLinkedData reads as the old ID; it then calls UpdateDetails itself to store
			// the new one.
			ReassignLinkedData();
		}

		/// <summary>
		/// Moves this order's tasks, conversations, calendar entries and attachments from the
		/// stored customer to the newly selected one. It returns without writing anything when the
		/// order has no customer yet, the new selection is 0, or the customer is unchanged.
		/// </summary>
		private void ReassignLinkedData()
		{
			if (m_OrderRow.IsNull("Customers ID"))
				return;

			long OldCustomerID = (long)m_OrderRow["Customers ID"];

			long NewCustomerID = (long)this.comboBox4.SelectedValue;

			if (NewCustomerID == 0L)
				return;

			if (NewCustomerID == OldCustomerID)
				return;

			foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows)
			{
				// Deleted rows are skipped because reading their current values throws.
				if (Row.RowState == DataRowState.Deleted)
					continue;

				if (Row.IsNull("Orders ID"))
					continue;

				if ((long)Row["Orders ID"] != m_OrderID)
					continue;

				// Rows with no customer, or pointing at a different customer, are left alone; only
				// rows on the old customer are moved.
				if (Row.IsNull("Customers ID"))
					continue;

				if ((long)Row["Customers ID"] != OldCustomerID)
					continue;

				Row["Customers ID"] = NewCustomerID;
			}

			foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows)
			{
				if (Row.RowState == DataRowState.Deleted)
					continue;

				if (Row.IsNull("Orders ID"))
					continue;

				if ((long)Row["Orders ID"] != m_OrderID)
					continue;

				if (Row.IsNull("Customers ID"))
					continue;

				if ((long)Row["Customers ID"] != OldCustomerID)
					continue;

				Row["Customers ID"] = NewCustomerID;
			}

			foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows)
			{
				if (Row.RowState == DataRowState.Deleted)
					continue;

				if (Row.IsNull("Orders ID"))
					continue;

				if ((long)Row["Orders ID"] != m_OrderID)
					continue;

				if (Row.IsNull("Customers ID"))
					continue;

				if ((long)Row["Customers ID"] != OldCustomerID)
					continue;

				Row["Customers ID"] = NewCustomerID;
			}

			foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows)
			{
				if (Row.RowState == DataRowState.Deleted)
					continue;

				if (Row.IsNull("Orders ID"))
					continue;

				if ((long)Row["Orders ID"] != m_OrderID)
					continue;

				if (Row.IsNull("Customers ID"))
					continue;

				if ((long)Row["Customers ID"] != OldCustomerID)
					continue;

				Row["Customers ID"] = NewCustomerID;
			}

			// Reloads these grids so they show the new account names before UpdateDetails writes
			// the new customer into m_OrderRow.
			this.ProspectConversations_Load();
			this.Tasks_Load();
			this.Calendar_Load();

			UpdateDetails();
		}

		/// <summary>
		/// Cycle type change: rebinds the step combo to the new type's steps, selects the first one
		/// (lowest Sequence) and recomputes the contract date.
		/// </summary>
		private void comboBox9_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_init)
				return;

			InitSalesCycleItems((long)comboBox9.SelectedValue);
			this.comboBox10.SelectedIndex = 0;

			SetNewContractDate();
		}

		/// <summary>
		/// Sets the contract date to today plus the sum of "Days To Complete" over every step of
		/// the selected type; for steps of 10, 20 and 30 days that is today + 60. It does not check
		/// checkBox_ForecastLock2.
		/// </summary>
		private void SetNewContractDate()
		{
			long SalesCycleTypeID = (long)comboBox9.SelectedValue;

			int DaysForCompletion = 0;

			foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Sales Cycle Items"].Rows)
			{
				if ((long)Row["Sales Cycle Types ID"] != SalesCycleTypeID)
					continue;

				DaysForCompletion = DaysForCompletion + (int)Row["Days To Complete"];
			}

			this.textBox_ContractDate.Text = DateTime.Now.Date.AddDays(DaysForCompletion).ToShortDateString();

			UpdateDetails();

			SalesForecasts_Load();

			ProspectProducts_Load();
		}

		/// <summary>
		/// Status index mapping, as UpdateDetails uses it: 0 inactive, 1 open, 2 won, 3 active but
		/// neither open nor won. The reason combo is editable only at 3, and the cycle combos only
		/// at 1.
		/// </summary>
		private void UpdateOpenWonDependencies()
		{
			switch (
				this.comboBox7.SelectedIndex)
			{
				case 0:
					this.comboBox8.Enabled = false;

					this.comboBox9.Enabled = false;
					this.comboBox10.Enabled = false;
					break;

				case 1:
					this.comboBox8.Enabled = false;
					// Leaving the reason status clears the reason, so UpdateDetails stores DBNull
					// for it; case 0 leaves the reason value untouched.
					this.comboBox8.SelectedValue = 0L;

					this.comboBox9.Enabled = true;
					this.comboBox10.Enabled = true;
					break;

				case 2:
					this.comboBox8.Enabled = false;
					this.comboBox8.SelectedValue = 0L;

					// When won, the step jumps to the second-to-last item; with 5 steps that is
					// index 3. The Count > 1 check keeps the index from going negative.
					if (this.comboBox10.Items.Count > 1)
						this.comboBox10.SelectedIndex = this.comboBox10.Items.Count - 2;

					this.comboBox9.Enabled = false;
					this.comboBox10.Enabled = false;
					break;

				case 3:
					this.comboBox8.Enabled = true;

					this.comboBox9.Enabled = false;
					this.comboBox10.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// Status change: updates which combos are enabled, then on won sets the contract date to
		/// today unless the forecast lock is already on, and turns the lock on.
		/// </summary>
		private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_init)
				return;

			UpdateOpenWonDependencies();

			if (this.comboBox7.SelectedIndex == 2)
			{
				if (!this.checkBox_ForecastLock2.Checked)
					this.textBox_ContractDate.Text = DateTime.Now.Date.ToShortDateString();

				// Turning the lock on makes later step changes skip the contract date
				// recalculation in comboBox10_SelectedIndexChanged.
				this.checkBox_ForecastLock2.Checked = true;
			}

			UpdateDetails();

			SalesForecasts_Load();

			ProspectProducts_Load();
		}

		/// <summary>
		/// OK button: commits the form into m_OrderRow before closing with DialogResult.OK.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			UpdateDetails();

			DialogResult = DialogResult.OK;

			Close();
		}

		/// <summary>
		/// Copies every selection into m_OrderRow. It is called by most handlers, so it must
		/// tolerate being run repeatedly; step history and date shifts are keyed off the difference
		/// between stored and selected values.
		/// </summary>
		private void UpdateDetails()
		{
			// Each combo uses 0 for "none", which is stored as DBNull; the casts require every
			// combo to be bound to a long value.
			if ((long)comboBox1.SelectedValue == 0L)
				m_OrderRow["Prospect Source ID"] = DBNull.Value;
			else
				m_OrderRow["Prospect Source ID"] = comboBox1.SelectedValue;

			if ((long)comboBox2.SelectedValue == 0L)
				m_OrderRow["Sales Locations ID"] = DBNull.Value;
			else
				m_OrderRow["Sales Locations ID"] = comboBox2.SelectedValue;

			if ((long)comboBox3.SelectedValue == 0L)
				m_OrderRow["Users ID"] = DBNull.Value;
			else
				m_OrderRow["Users ID"] = comboBox3.SelectedValue;

			if ((long)comboBox4.SelectedValue == 0L)
				m_OrderRow["Customers ID"] = DBNull.Value;
			else
				m_OrderRow["Customers ID"] = comboBox4.SelectedValue;

			if ((long)comboBox5.SelectedValue == 0L)
				m_OrderRow["Customer Contacts ID"] = DBNull.Value;
			else
				m_OrderRow["Customer Contacts ID"] = comboBox5.SelectedValue;

			if ((long)comboBox6.SelectedValue == 0L)
				m_OrderRow["Customer Locations ID"] = DBNull.Value;
			else
				m_OrderRow["Customer Locations ID"] = comboBox6.SelectedValue;

			if ((long)comboBox_Distributor.SelectedValue == 0L)
				m_OrderRow["Distributor ID"] = DBNull.Value;
			else
				m_OrderRow["Distributor ID"] = comboBox_Distributor.SelectedValue;

			if ((long)comboBox_Representative.SelectedValue == 0L)
				m_OrderRow["Representative ID"] = DBNull.Value;
			else
				m_OrderRow["Representative ID"] = comboBox_Representative.SelectedValue;

			// Derived flags: index 2 gives Won, index 1 gives Open, indexes 1 to 3 give Active;
			// index 3 is Active with both other flags false.
			int WonOpenPending = comboBox7.SelectedIndex;

			bool Won = (WonOpenPending == 2);

			bool Active = (WonOpenPending > 0);

			bool Open = (WonOpenPending == 1);

			if ((long)comboBox8.SelectedValue == 0L)
				m_OrderRow["Reasons ID"] = DBNull.Value;
			else
				m_OrderRow["Reasons ID"] = comboBox8.SelectedValue;

			long New_SalesCycleTypeID = 0L;

			if ((long)comboBox9.SelectedValue == 0L)
				m_OrderRow["Sales Cycle Types ID"] = DBNull.Value;
			else
			{
				m_OrderRow["Sales Cycle Types ID"] = comboBox9.SelectedValue;
				New_SalesCycleTypeID = (long)comboBox9.SelectedValue;
			}

			// The stored step is read before it is overwritten so the old and new steps can be
			// compared.
			long Old_SalesCycleItemID;

			if (m_OrderRow.IsNull("Sales Cycle Items ID"))
				Old_SalesCycleItemID = 0L;
			else
				Old_SalesCycleItemID = (long)m_OrderRow["Sales Cycle Items ID"];

			long New_SalesCycleItemID;

			if ((long)comboBox10.SelectedValue == 0L)
			{
				m_OrderRow["Sales Cycle Items ID"] = DBNull.Value;
				New_SalesCycleItemID = 0L;
			}
			else
			{
				m_OrderRow["Sales Cycle Items ID"] = comboBox10.SelectedValue;
				New_SalesCycleItemID = (long)comboBox10.SelectedValue;
			}

			// Importance is stored 1-based: the first entry stores 1.
			m_OrderRow["Importance"] = this.comboBox11.SelectedIndex + 1;
			m_OrderRow["Comments"] = textBox1.Text;

			// These read "Won", "Open" and "Active" before they are assigned below, so a status
			// change is seen here as a step change is.
			bool Old_Won = false;

			if (!m_OrderRow.IsNull("Won"))
				Old_Won = (bool)m_OrderRow["Won"];

			bool Old_Open = false;

			if (!m_OrderRow.IsNull("Open"))
				Old_Open = (bool)m_OrderRow["Open"];

			bool Old_Active = false;

			if (!m_OrderRow.IsNull("Active"))
				Old_Active = (bool)m_OrderRow["Active"];

			// Rebuilds the old status index with Active checked first, then Open, then Won; Active
			// true, Open false, Won true gives 2, matching the combo order.
			int OldWonOpenPending;

			if (!Old_Active)
				OldWonOpenPending = 0;
			else if (Old_Open)
				OldWonOpenPending = 1;
			else if (Old_Won)
				OldWonOpenPending = 2;
			else
				OldWonOpenPending = 3;

			m_OrderRow["Open"] = Open;
			m_OrderRow["Won"] = Won;
			m_OrderRow["Active"] = Active;

			// Last Status Change moves to today on either a step change or a status change, and
			// keeps its value otherwise.
			if (New_SalesCycleItemID != Old_SalesCycleItemID || OldWonOpenPending != WonOpenPending)
				m_OrderRow["Last Status Change"] = DateTime.Now.Date;

			// The stored contract date must be non-null here.
			DateTime Old_ContractDate = (DateTime)m_OrderRow["Contract Date"];

			// A text that fails to parse leaves the old date in place, so New_ContractDate equals
			// Old_ContractDate and no item dates shift.
			try
			{
				m_OrderRow["Contract Date"] = DateTime.Parse(this.textBox_ContractDate.Text);
			}
			catch
			{
			}

			DateTime New_ContractDate = (DateTime)m_OrderRow["Contract Date"];

			// Writes step history from the old and new step and won state; it must run after the
			// stored step is read and uses the values computed above.
			ProcessProspectStepDays(
				New_SalesCycleTypeID,
				Old_SalesCycleItemID,
				New_SalesCycleItemID,
				Won,
				Old_Won);

			// Only existing orders with the lock off shift item dates. For example, a contract
			// date moved 10 days later shifts every item by +10; a step change with an unchanged
			// date gives an interval of 0, which does nothing.
			if (!m_newOpportunity)
			{
				if (New_SalesCycleItemID != Old_SalesCycleItemID || New_ContractDate != Old_ContractDate)
				{
					if (!this.checkBox_ForecastLock2.Checked)
					{
						TimeSpan DateDiff = New_ContractDate.Subtract(Old_ContractDate);
						int interval = DateDiff.Days;
						UpdateAllProductionShipDatesInterval(interval);
					}
				}
			}

			// Records that the order row has been written.
			m_orderUpdate = true;
		}

		/// <summary>
		/// Adds interval days to Production Date and Ship Date of each non-deleted item of this
		/// order; 0 returns at once, and a negative value moves the dates earlier.
		/// </summary>
		private void UpdateAllProductionShipDatesInterval(int interval)
		{
			if (interval == 0)
				return;

			foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (Row.RowState == DataRowState.Deleted)
					continue;

				if ((long)Row["Orders ID"] != m_OrderID)
					continue;

				Row["Production Date"] = ((DateTime)Row["Production Date"]).AddDays(interval);
				Row["Ship Date"] = ((DateTime)Row["Ship Date"]).AddDays(interval);
			}
		}

		/// <summary>
		/// Keeps "Prospect Step Days" history in step with the order. On a step change it closes
		/// the old step's open records, adds closed records for any skipped steps and opens one for
		/// the new step; won and reopen transitions then close or reopen the current step. Both
		/// dates used are today.
		/// </summary>
		private void ProcessProspectStepDays(
			long SalesCycleTypeID,
			long OldSCItemID,
			long NewSCItemID,
			bool won,
			bool oldWon)
		{
			DateTime Date_MaybeClosed = (DateTime.Now).Date;
			DateTime Date_MaybeFinished = DateTime.Now.Date;

			if (OldSCItemID != NewSCItemID)
			{
				UpdatePSDOldStep(OldSCItemID, Date_MaybeFinished);

				// Skipped steps are only filled in when there was an old step; a first step
				// assignment just opens a record.
				if (OldSCItemID > 0L)
				{
					ArrayList ValueArray = new ArrayList();

					foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Sales Cycle Items"].Rows)
					{
						if ((long)Row["Sales Cycle Types ID"] != SalesCycleTypeID)
							continue;

						SalesCycleElem Elem = new SalesCycleElem();

						Elem.ID = (long)Row["ID"];
						Elem.Sequence = (int)Row["Sequence"];

						ValueArray.Add(Elem);
					}

					// The type's steps are ordered by SalesCycleSort, and positions, not IDs,
					// decide which steps lie between old and new.
					IComparer c = new SalesCycleSort();

					ValueArray.Sort(c);

					int OldIndex = -1;
					int NewIndex = -1;

					for (int i = 0; i < ValueArray.Count; i++)
					{
						SalesCycleElem Elem = (SalesCycleElem)ValueArray[i];

						if (Elem.ID == OldSCItemID)
							OldIndex = i;

						if (Elem.ID == NewSCItemID)
							NewIndex = i;
					}

					// Only positions strictly between old and new get records: old at 1 and new at
					// 4 fills 2 and 3. Moving backward, or a new step not in the list (NewIndex
					// -1), runs no iterations.
					for (int i = OldIndex + 1; i < NewIndex; i++)
					{
						SalesCycleElem Elem = (SalesCycleElem)ValueArray[i];

						CreateClosedProspectStepDaysRecord(
							Elem.ID,
							Date_MaybeClosed,
							Date_MaybeFinished);
					}
				}

				//Create and set new step to the current date with out dates set:
				CreateNewPSDNewStep(
					NewSCItemID,
					Date_MaybeClosed);
			}

			// If the step changes and the sale is won in one update, the record just opened for
			// the new step is closed here straight away.
			if (won && !oldWon)
			{
				// Case 1: The sale was won/closed, mark the current step as completed.
				UpdatePSDOldStep(
					NewSCItemID,
					Date_MaybeFinished);
			}

			// Same step but changed from won to not won: opens a fresh record for the current
			// step.
			if (OldSCItemID == NewSCItemID && !won)
			{
				if (oldWon)
				{
					// Case 2:  Sales cycle remains the same, but the sale was reopened; open a new record with Completed set to false.
					CreateNewPSDNewStep(
						NewSCItemID,
						Date_MaybeClosed);
				}
			}
		}

		/// <summary>
		/// Marks every incomplete record of this order for the step as completed on DateFinished;
		/// an ID of 0 means no step and does nothing.
		/// </summary>
		private void UpdatePSDOldStep(
			long SalesCycleItemID,
			DateTime DateFinished)
		{
			if (SalesCycleItemID == 0L)
				return;

			foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Prospect Step Days"].Rows)
			{
				if (Row.RowState == DataRowState.Deleted)
					continue;

				if ((long)Row["Orders ID"] != m_OrderID)
					continue;

				if ((long)Row["Sales Cycle Items ID"] != SalesCycleItemID)
					continue;

				if ((bool)Row["Completed"])
					continue;

				Row["Date Finished"] = DateFinished;
				Row["Completed"] = true;
			}
		}

		/// <summary>
		/// Adds an open record for the step; Date Finished starts equal to Date Started until
		/// UpdatePSDOldStep overwrites it.
		/// </summary>
		private void CreateNewPSDNewStep(
			long SalesCycleItemID,
			DateTime DateStarted)
		{
			if (SalesCycleItemID == 0L)
				return;

			DataRow NewRow = m_dataSetHolder.dataSetProspector.Tables["Prospect Step Days"].NewRow();

			NewRow["Licenses ID"] = m_LicenseID;
			NewRow["Orders ID"] = m_OrderID;
			NewRow["Sales Cycle Items ID"] = SalesCycleItemID;
			NewRow["Date Started"] = DateStarted;
			NewRow["Date Finished"] = DateStarted;
			NewRow["Completed"] = false;

			m_dataSetHolder.dataSetProspector.Tables["Prospect Step Days"].Rows.Add(NewRow);
		}

		/// <summary>
		/// Adds an already completed record, used for steps passed over when the order jumps ahead.
		/// </summary>
		private void CreateClosedProspectStepDaysRecord(
			long SalesCycleItemID,
			DateTime DateStarted,
			DateTime DateFinished
			)
		{
			if (SalesCycleItemID == 0L)
				return;

			DataRow NewRow = m_dataSetHolder.dataSetProspector.Tables["Prospect Step Days"].NewRow();

			NewRow["Licenses ID"] = m_LicenseID;
			NewRow["Orders ID"] = m_OrderID;
			NewRow["Sales Cycle Items ID"] = SalesCycleItemID;
			NewRow["Date Started"] = DateStarted;
			NewRow["Date Finished"] = DateFinished;
			NewRow["Completed"] = true;

			m_dataSetHolder.dataSetProspector.Tables["Prospect Step Days"].Rows.Add(NewRow);
		}

		/// <summary>
		/// Contact change: refreshes the info panel and mirrors the contact into the three activity
		/// contact combos.
		/// </summary>
		private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_init)
				return;

			UpdateContactInfoPanel();

			this.comboBox_InteractionContact.SelectedValue = this.comboBox5.SelectedValue;
			this.comboBox_TaskContact.SelectedValue = this.comboBox5.SelectedValue;
			this.comboBox_CalendarContact.SelectedValue = this.comboBox5.SelectedValue;
		}

		/// <summary>
		/// Opens the NewContact dialog and, on OK, reloads the customer lists so the new records
		/// can be selected.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			NewContact NewContactDlg = new NewContact(
				0L,
				m_dataSetHolder,
				0L,
				"");

			NewContactDlg.ShowDialog();

			if (NewContactDlg.DialogResult != DialogResult.OK)
				return;

			RefreshCustomerInfo();

			// Setting the customer first runs its change handler, which rebuilds contacts and
			// locations for it and resets them to 0; only then can the new contact and location be
			// selected.
			this.comboBox4.SelectedValue = NewContactDlg.m_CustomerID;
			this.comboBox5.SelectedValue = NewContactDlg.m_PeopleID;
			this.comboBox6.SelectedValue = NewContactDlg.m_CustomerLocationID;
		}

		/// <summary>
		/// Rebinds the customer combo and the three activity account combos to a fresh customer
		/// list, then restores the previous customer, contact and location selections, falling back
		/// to 0 if an assignment throws. m_init stays raised throughout so no handler cascades.
		/// </summary>
		private void RefreshCustomerInfo()
		{
			m_init = true;

			long CustomerIDSel = (long)comboBox4.SelectedValue;
			long CustomerContactsIDSel = (long)comboBox5.SelectedValue;
			long CustomerLocationsIDSel = (long)comboBox6.SelectedValue;

			DataTable Table;

			CreateComboTable(
				m_dataSetHolder.dataSetProspector.Tables["Customers"],
				"ID", "Name", false,
				"", 0L,
				out Table,
				"Name", true);
			this.comboBox4.DataSource = Table;
			this.comboBox4.DisplayMember = "Name";
			this.comboBox4.ValueMember = "ID";

			this.comboBox_InteractionAccount.DataSource = Table.Copy();
			this.comboBox_InteractionAccount.DisplayMember = "Name";
			this.comboBox_InteractionAccount.ValueMember = "ID";

			this.comboBox_TaskAccount.DataSource = Table.Copy();
			this.comboBox_TaskAccount.DisplayMember = "Name";
			this.comboBox_TaskAccount.ValueMember = "ID";

			this.comboBox_CalendarAccount.DataSource = Table.Copy();
			this.comboBox_CalendarAccount.DisplayMember = "Name";
			this.comboBox_CalendarAccount.ValueMember = "ID";

			try
			{
				this.comboBox4.SelectedValue = CustomerIDSel;
			}
			catch
			{
				this.comboBox4.SelectedValue = 0L;
			}

			// Contacts and locations are rebuilt for the restored customer before their old
			// selections are put back.
			InitCustomerContacts((long)comboBox4.SelectedValue);

			try
			{
				this.comboBox5.SelectedValue = CustomerContactsIDSel;
			}
			catch
			{
				this.comboBox5.SelectedValue = 0L;
			}

			try
			{
				this.comboBox_InteractionContact.SelectedValue = CustomerContactsIDSel;
			}
			catch
			{
				this.comboBox_InteractionContact.SelectedValue = 0L;
			}

			try
			{
				this.comboBox_TaskContact.SelectedValue = CustomerContactsIDSel;
			}
			catch
			{
				this.comboBox_TaskContact.SelectedValue = 0L;
			}

			try
			{
				this.comboBox_CalendarContact.SelectedValue = CustomerContactsIDSel;
			}
			catch
			{
				this.comboBox_CalendarContact.SelectedValue = 0L;
			}

			InitCustomerLocations((long)comboBox4.SelectedValue);
			try
			{
				this.comboBox6.SelectedValue = CustomerLocationsIDSel;
			}
			catch
			{
				this.comboBox6.SelectedValue = 0L;
			}

			m_init = false;
		}

		/// <summary>
		/// Predicts Last Status Change from the form without writing it, using the same
		/// old-versus-new step and status comparison as UpdateDetails. It returns today on any
		/// difference, otherwise the stored value, which must then be non-null.
		/// </summary>
		private DateTime GetLastStatusChangeGUI()
		{
			long Old_SalesCycleItemID;

			if (m_OrderRow.IsNull("Sales Cycle Items ID"))
				Old_SalesCycleItemID = 0L;
			else
				Old_SalesCycleItemID = (long)m_OrderRow["Sales Cycle Items ID"];

			long New_SalesCycleItemID = (long)comboBox10.SelectedValue;

			int WonOpenPending = comboBox7.SelectedIndex;

			bool Old_Won = false;

			if (!m_OrderRow.IsNull("Won"))
				Old_Won = (bool)m_OrderRow["Won"];

			bool Old_Open = false;

			if (!m_OrderRow.IsNull("Open"))
				Old_Open = (bool)m_OrderRow["Open"];

			bool Old_Active = false;

			if (!m_OrderRow.IsNull("Active"))
				Old_Active = (bool)m_OrderRow["Active"];

			int OldWonOpenPending;

			if (!Old_Active)
				OldWonOpenPending = 0;
			else if (Old_Open)
				OldWonOpenPending = 1;
			else if (Old_Won)
				OldWonOpenPending = 2;
			else
				OldWonOpenPending = 3;

			if (New_SalesCycleItemID != Old_SalesCycleItemID || OldWonOpenPending != WonOpenPending)
				return DateTime.Now.Date;

			return (DateTime)m_OrderRow["Last Status Change"];
		}

		/// <summary>
		/// Estimates the contract date as last status change plus the larger of the current step's
		/// days and days already elapsed, plus the days of all later steps. For example, current
		/// step 5 days with the last change 8 days ago uses 8; later steps of 10 and 20 give last
		/// change + 38.
		/// </summary>
		private DateTime GetContractDate()
		{
			// All other fields must be set to return a meaningful value
			if ((long)comboBox9.SelectedValue == 0L)
				return DateTime.Now.Date;

			if ((long)comboBox10.SelectedValue == 0L)
				return DateTime.Now.Date;

			long SalesCycleTypesID = (long)comboBox9.SelectedValue;
			long SalesCycleItemID = (long)comboBox10.SelectedValue;

			DateTime LastStatusChangeDate = GetLastStatusChangeGUI();

			// Find needs a primary key on the ID column of "Sales Cycle Items" and returns null
			// for an unknown ID.
			DataRow SalesCycleRow = m_dataSetHolder.dataSetProspector.Tables["Sales Cycle Items"].Rows.Find(SalesCycleItemID);

			int CurrentSequence = (int)SalesCycleRow["Sequence"];
			int CurrentDaysToComplete = (int)SalesCycleRow["Days To Complete"];
			int DaysToComplete = CurrentDaysToComplete;

			int DaysFromLastStatusChange = (int)(DateTime.Now.Date.Subtract(LastStatusChangeDate).TotalDays);
			if (DaysFromLastStatusChange > DaysToComplete)
				DaysToComplete = DaysFromLastStatusChange;

			int SubsequentDaysToComplete = 0;

			foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Sales Cycle Items"].Rows)
			{
				if ((long)Row["Sales Cycle Types ID"] != SalesCycleTypesID)
					continue;

				// Only steps with a higher Sequence than the current one count as still to come.
				if ((int)Row["Sequence"] <= CurrentSequence)
					continue;

				SubsequentDaysToComplete = SubsequentDaysToComplete + (int)Row["Days To Complete"];
			}

			return LastStatusChangeDate.AddDays(DaysToComplete + SubsequentDaysToComplete);
		}

		/// <summary>
		/// Step change: recomputes the contract date unless the forecast lock is on. With the lock
		/// on it also skips UpdateDetails, so the step reaches m_OrderRow on the next UpdateDetails
		/// call, such as the OK button.
		/// </summary>
		private void comboBox10_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_init)
				return;

			if (checkBox_ForecastLock2.Checked)
				return;

			this.textBox_ContractDate.Text = GetContractDate().ToShortDateString();

			UpdateDetails();

			SalesForecasts_Load();

			ProspectProducts_Load();
		}

		/// <summary>
		/// Shows the ContactInfo dialog for the selected contact, doing nothing when none is
		/// selected, then rereads the contact panel.
		/// </summary>
		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			long ContactID = (long)comboBox5.SelectedValue;

			if (ContactID == 0)
				return;

			ContactInfo ContactInfoDlg = new ContactInfo(
				ContactID,
				m_UserID,
				m_dataSetHolder);

			ContactInfoDlg.ShowDialog();

			UpdateContactInfoPanel();
		}

		/// <summary>
		/// Rebuilds the local task grid from this order's tasks, resolving user, sender, contact
		/// and account names. The grid is detached while rows are added and reattached after.
		/// </summary>
		private void Tasks_Load()
		{
			this.dataGrid_Tasks.DataSource = null;
			this.tasksDS1.Clear();

			foreach (DataRow Row in m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows)
			{
				if (Row.RowState == DataRowState.Deleted)
					continue;

				if (Row.IsNull("Orders ID"))
					continue;

				if ((long)Row["Orders ID"] != m_OrderID)
					continue;

				TasksDS.TasksRow NewRow = tasksDS1.Tasks.NewTasksRow();

				NewRow.ID = (long)Row["ID"];

				long UserID = (long)Row["Users ID"];

				NewRow.UserID = UserID;

				DataRow UserRow = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(UserID);
				// A missing user gives an empty name, while the sender lookup expects its user row
				// to exist.
				if (UserRow == null)
					NewRow.UserName = "";
				else
					NewRow.UserName = (string)UserRow["User Name"];

				DataRow SenderRow = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find((long)Row["Sender ID"]);
				NewRow.Sender = (string)SenderRow["User Name"];
				NewRow.Date = (DateTime)Row["Date"];
				if (Row.IsNull("Description"))
					NewRow.Description = "";
				else
					NewRow.Description = (string)Row["Description"];
				NewRow.Completed = (bool)Row["Completed"];
				NewRow.SendEmail = (bool)Row["Send Email"];

				if (!Row.IsNull("Customer Contacts ID"))
				{
					DataRow ContactRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(
						(long)Row["Customer Contacts ID"]);

					if (ContactRow != null)
					{
						String FirstName = ContactRow.IsNull("First Name") ? "" : (string)ContactRow["First Name"];
						String LastName = ContactRow.IsNull("Last Name") ? "" : (string)ContactRow["Last Name"];
						// Missing name parts become empty strings; Contact is left unset when
						// there is no contact ID or no matching People row.
						NewRow.Contact = FirstName + " " + LastName;
					}
				}

				if (!Row.IsNull("Customers ID"))
				{
					DataRow AccountRow = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(
						(long)Row["Customers ID"]);

					if (AccountRow != null)
					{
						NewRow.Account = (string)AccountRow["Name"];
					}
				}


				tasksDS1.Tasks.AddTasksRow(NewRow);
			}

			// AcceptChanges marks every loaded row Unchanged, which UpdateDataTasks relies on to
			// find only the rows edited in the grid.
			tasksDS1.AcceptChanges();

			this.dataGrid_Tasks.DataSource = this.dataViewTasks;

			GlobalFunctions.AutoSizeGrid(ref this.dataGrid_Tasks);

			if (tasksDS1.Tasks.Count > 0)
				dataGrid_Tasks.CurrentRowIndex = 0;

			InitUserListTasks();
		}

		/// <summary>
		/// Limits the account combo to the order's license, its distributor and the settings
		/// license, sorted by name, selects the settings license, then lists that account's users
		/// and selects the current user.
		/// </summary>
		private void InitUserListTasks()
		{
			DataView LicensesView = new DataView(
				m_dataSetHolder.dataSetProspector.Tables["Licenses"].Copy());
			LicensesView.Sort = "Name";

			DataTable AccountTable = new DataTable("Accounts");

			AccountTable.Columns.Add("ID", typeof(long));
			AccountTable.Columns.Add("Name", typeof(string));

			long DistributorID = m_OrderRow.IsNull("Distributor ID") ? 0L : (long)m_OrderRow["Distributor ID"];

			for (int i = 0; i < LicensesView.Count; i++)
			{
				if ((long)LicensesView[i].Row["ID"] == m_LicenseID || (long)LicensesView[i].Row["ID"] == DistributorID || (long)LicensesView[i].Row["ID"] == m_dataSetHolder.settings.LicenseID)
				{
					DataRow NewRow = AccountTable.NewRow();

					NewRow["ID"] = LicensesView[i].Row["ID"];
					NewRow["Name"] = LicensesView[i].Row["Name"];

					AccountTable.Rows.Add(NewRow);
				}
			}

			this.comboBox_Account.DataSource = AccountTable;
			this.comboBox_Account.DisplayMember = "Name";
			this.comboBox_Account.ValueMember = "ID";
			comboBox_Account.SelectedValue = m_dataSetHolder.settings.LicenseID;

			InitUserListTasksAccount();

			listBox_Tasks.SelectedValue = m_UserID;
		}

		/// <summary>
		/// Account change: lists the chosen account's users, selecting the current user for the
		/// settings license and the first user otherwise.
		/// </summary>
		private void comboBox_Account_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_init)
				return;

			InitUserListTasksAccount();

			if (m_dataSetHolder.settings.LicenseID == (long)comboBox_Account.SelectedValue)
				listBox_Tasks.SelectedValue = m_UserID;
			else
			{
				if (listBox_Tasks.Items.Count > 0)
					listBox_Tasks.SelectedIndex = 0;
			}


		}

		/// <summary>
		/// Lists users of the selected account, sorted by user name, with nothing selected.
		/// </summary>
		private void InitUserListTasksAccount()
		{
			DataView UsersView = new DataView(
				m_dataSetHolder.dataSetProspector.Tables["Master Users"].Copy());
			UsersView.Sort = "User Name";

			DataTable AccountTable = new DataTable("UserList");

			AccountTable.Columns.Add("ID", typeof(long));
			AccountTable.Columns.Add("Name", typeof(string));

			for (int i = 0; i < UsersView.Count; i++)
			{
				if ((long)UsersView[i].Row["Licenses ID"] == (long)comboBox_Account.SelectedValue)
				{
					DataRow NewRow = AccountTable.NewRow();

					NewRow["ID"] = UsersView[i].Row["ID"];
					NewRow["Name"] = UsersView[i].Row["User Name"];

					AccountTable.Rows.Add(NewRow);
				}
			}

			this.listBox_Tasks.DataSource = AccountTable;
			this.listBox_Tasks.DisplayMember = "Name";
			this.listBox_Tasks.ValueMember = "ID";
			this.listBox_Tasks.SelectedIndex = -1;

		}

		/// <summary>
		/// Copies grid edits back into the shared Tasks table. Any edit still in progress in the
		/// current cell is ended first, so it counts as a change.
		/// </summary>
		private void UpdateDataTasks()
		{
			if (this.dataGrid_Tasks.CurrentRowIndex != -1 && this.dataGrid_Tasks.CurrentRowIndex < dataViewTasks.Count)
			{
				DataGridColumnStyle DGColStyle =
					this.dataGrid_Tasks.TableStyles[dataViewTasks.Table.TableName].GridColumnStyles[dataGrid_Tasks.CurrentCell.ColumnNumber];

				// end editing at the current cell
				EndGridEdit(dataGrid_Tasks, DGColStyle, dataGrid_Tasks.CurrentCell.RowNumber);
				dataViewTasks[dataGrid_Tasks.CurrentCell.RowNumber].Row.EndEdit();
			}

			foreach (TasksDS.TasksRow Row in this.tasksDS1.Tasks)
			{
				if (Row.RowState == DataRowState.Deleted)
					continue;

				if (Row.RowState == DataRowState.Unchanged)
					continue;

				DataRow ProspectRow =
					m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(Row.ID);

				// Rows whose sender fails GlobalFunctions.UserInList are not written back.
				if (!GlobalFunctions.UserInList(ref m_dataSetHolder,
					(long)ProspectRow["Sender ID"]))
					continue;

				ProspectRow["Date"] = Row.Date;

				ProspectRow["Description"] = Row.Description;

				// TaskCompleteInteraction runs only on a false-to-true change, and before
				// Completed is written, so the source row still shows the old state during the
				// call.
				if ((bool)ProspectRow["Completed"] == false && Row.Completed == true)
				{
					GlobalFunctions.TaskCompleteInteraction(
						ProspectRow,
						m_dataSetHolder);
				}

				ProspectRow["Completed"] = Row.Completed;
				ProspectRow["Send Email"] = Row.SendEmail;
			}
		}

		private void dataGrid_Tasks_DoubleClick(object sender, EventArgs e)
		{
			ToggleCompleted();
		}

		/// <summary>
		/// Double-click toggles Completed on the selected task in both the grid row and the source
		/// row, after GlobalFunctions.UserInList2 accepts the task's user and sender. Otherwise it
		/// shows Translation.EditPermission and changes nothing.
		/// </summary>
		private void ToggleCompleted()
		{
			int RowIndex = dataGrid_Tasks.CurrentRowIndex;

			if (RowIndex < 0)
				return;

			TasksDS.TasksRow r = (TasksDS.TasksRow)dataViewTasks[RowIndex].Row;

			DataRow ProspectRow =
				m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(r.ID);

			if (!GlobalFunctions.UserInList2(
				ref m_dataSetHolder,
				(long)ProspectRow["Users ID"],
				(long)ProspectRow["Sender ID"]))
			{
				Translation.EditPermission(m_dataSetHolder);
				return;
			}

			r.Completed = !r.Completed;

			ProspectRow["Completed"] = r.Completed;
		}
	}
}
