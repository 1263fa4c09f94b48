using System;
using System.Data;
using System.Windows.Forms;
namespace ProspectorOffline
{
	public partial class Prospector : Form
	{
		/// <summary>
		/// Writes one Deletes2 entry per deleted order and one Changes entry, with a readable
		/// summary, per other order. Foreign keys are turned into display names so the summary
		/// needs no lookups when it is read.
		/// </summary>
		private void UpdateLogOrders(DataTable dt)
		{
			// Every row in dt that is not deleted gets a change entry, including Unchanged rows.
			// dt should therefore hold only the rows to be logged.
			foreach (DataRow row in dt.Rows)
			{
				// A deleted row exposes only its Original version. Reading Current throws
				// DeletedRowInaccessibleException, so every field in this branch is read with
				// DataRowVersion.Original.
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					// Delete and change entries for orders both use this code. Keep the two values
					// identical so both kinds of entry refer to the same table.
					deleteRow["Table ID"] = 16;
					deleteRow["User"] = this.GetUserName();
					// For an order, its own ID doubles as the Orders ID, so the entry groups with
					// the order's children.
					deleteRow["Orders ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Original);
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
				else
				{
					DataRow changeRow = this.m_dataSetHolder.dataSetProspector.Tables["Changes"].NewRow();
					changeRow["Licenses ID"] = row["Licenses ID"];
					changeRow["ID"] = row["ID"];
					changeRow["Table ID"] = 16;
					changeRow["User"] = this.GetUserName();
					changeRow["Orders ID"] = row["ID"];
					changeRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Current);
					// A null key becomes 0 and is still passed to Find. When no row matches, the
					// name falls back to an empty string. Find needs a primary key on the lookup
					// table, or it throws MissingPrimaryKeyException.
					long prospectSourceId = row.IsNull("Prospect Source ID") ? 0L : ((long)row["Prospect Source ID"]);
					DataRow prospectSourceRow = this.m_dataSetHolder.dataSetProspector.Tables["Prospect Source"].Rows.Find(prospectSourceId);
					string prospectSource = (prospectSourceRow == null) ? "" : ((string)prospectSourceRow["Name"]);
					long salesLocationId = row.IsNull("Sales Locations ID") ? 0L : ((long)row["Sales Locations ID"]);
					DataRow salesLocationRow = this.m_dataSetHolder.dataSetProspector.Tables["Sales Locations"].Rows.Find(salesLocationId);
					string salesLocation = (salesLocationRow == null) ? "" : ((string)salesLocationRow["Name"]);
					long userId = row.IsNull("Users ID") ? 0L : ((long)row["Users ID"]);
					DataRow userRow = this.m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(userId);
					string userName = (userRow == null) ? "" : ((string)userRow["User Name"]);
					long customerId = row.IsNull("Customers ID") ? 0L : ((long)row["Customers ID"]);
					DataRow customerRow = this.m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(customerId);
					string customerName = (customerRow == null) ? "" : ((string)customerRow["Name"]);
					long contactId = row.IsNull("Customer Contacts ID") ? 0L : ((long)row["Customer Contacts ID"]);
					DataRow contactRow = this.m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(contactId);
					string contactName = "";
					bool hasContact = contactRow != null;
					if (hasContact)
					{
						string firstName = contactRow.IsNull("First Name") ? "" : ((string)contactRow["First Name"]);
						string lastName = contactRow.IsNull("Last Name") ? "" : ((string)contactRow["Last Name"]);
						// Both parts are kept even when one is missing. A contact with only "Ann"
						// gives "Ann ", and one with no names gives " ".
						contactName = firstName + " " + lastName;
					}
					long customerLocationId = row.IsNull("Customer Locations ID") ? 0L : ((long)row["Customer Locations ID"]);
					DataRow customerLocationRow = this.m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find(customerLocationId);
					string customerLocation = (customerLocationRow == null) ? "" : ((string)customerLocationRow["Name"]);
					// Inactive wins over everything: an inactive order is 0 whatever Open and Won
					// hold. Active and open gives 1, active, closed and won gives 2, and active,
					// closed and not won gives 3.
					int status = 0;
					// This is a direct cast, so a DBNull in Active or Open throws
					// InvalidCastException rather than falling to a default. A null Won is not won.
					bool isInactive = !((bool)row["Active"]);
					if (isInactive)
					{
						status = 0;
					}
					else
					{
						bool isOpen = (bool)row["Open"];
						if (isOpen)
						{
							status = 1;
						}
						else
						{
							bool isWon = !row.IsNull("Won") && (bool)row["Won"];
							if (isWon)
							{
								status = 2;
							}
							else
							{
								status = 3;
							}
						}
					}
					long reasonId = row.IsNull("Reasons ID") ? 0L : ((long)row["Reasons ID"]);
					DataRow reasonRow = this.m_dataSetHolder.dataSetProspector.Tables["Reasons"].Rows.Find(reasonId);
					string reason = (reasonRow == null) ? "" : ((string)reasonRow["Name"]);
					// Importance and Contract Date are cast without a null check, so the row must
					// carry values for both.
					int importance = (int)row["Importance"];
					long salesCycleTypeId = row.IsNull("Sales Cycle Types ID") ? 0L : ((long)row["Sales Cycle Types ID"]);
					DataRow salesCycleTypeRow = this.m_dataSetHolder.dataSetProspector.Tables["Sales Cycle Types"].Rows.Find(salesCycleTypeId);
					string salesCycleType = (salesCycleTypeRow == null) ? "" : ((string)salesCycleTypeRow["Name"]);
					long salesCycleItemId = row.IsNull("Sales Cycle Items ID") ? 0L : ((long)row["Sales Cycle Items ID"]);
					DataRow salesCycleItemRow = this.m_dataSetHolder.dataSetProspector.Tables["Sales Cycle Items"].Rows.Find(salesCycleItemId);
					string salesCycleItem = (salesCycleItemRow == null) ? "" : ((string)salesCycleItemRow["Name"]);
					long distributorId = row.IsNull("Distributor ID") ? 0L : ((long)row["Distributor ID"]);
					// The distributor name is looked up in the Licenses table, by Distributor ID.
					DataRow distributorRow = this.m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(distributorId);
					string distributor = (distributorRow == null) ? "" : ((string)distributorRow["Name"]);
					long representativeId = row.IsNull("Representative ID") ? 0L : ((long)row["Representative ID"]);
					// The representative is looked up in Master Users, like Users ID, but by a
					// separate key.
					DataRow representativeRow = this.m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(representativeId);
					string representative = (representativeRow == null) ? "" : ((string)representativeRow["User Name"]);
					DateTime contractDate = (DateTime)row["Contract Date"];
					string gsData = row.IsNull("Comments") ? "" : ((string)row["Comments"]);
					changeRow["Data"] = ProspectorCommon.GlobalFunctions.GetOrderString(prospectSource, salesLocation, userName, customerName, contactName, customerLocation, status, reason, importance, salesCycleType, salesCycleItem, contractDate, gsData, distributor, representative);
					// This is local time, not UTC.
					changeRow["Time Changed"] = DateTime.Now;
					this.m_dataSetHolder.dataSetProspector.Tables["Changes"].Rows.Add(changeRow);
				}
			}
		}
		/// <summary>
		/// Logs interactions the same way as orders. Orders ID and Cases ID are copied only when
		/// set, so the log columns stay DBNull otherwise.
		/// </summary>
		private void UpdateLogInteractions(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 24;
					deleteRow["User"] = this.GetUserName();
					// IsNull with a DataRowVersion is needed here. The plain IsNull(string)
					// overload reads the Current version, which a deleted row does not have.
					bool hasOrder = !row.IsNull(dt.Columns["Orders ID"], DataRowVersion.Original);
					if (hasOrder)
					{
						deleteRow["Orders ID"] = row["Orders ID", DataRowVersion.Original];
					}
					bool hasCase = !row.IsNull(dt.Columns["Cases ID"], DataRowVersion.Original);
					if (hasCase)
					{
						deleteRow["Cases ID"] = row["Cases ID", DataRowVersion.Original];
					}
					deleteRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Original);
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
				else
				{
					DataRow changeRow = this.m_dataSetHolder.dataSetProspector.Tables["Changes"].NewRow();
					changeRow["Licenses ID"] = row["Licenses ID"];
					changeRow["ID"] = row["ID"];
					changeRow["Table ID"] = 24;
					changeRow["User"] = this.GetUserName();
					// For a live row the default Current version applies, so the single-argument
					// IsNull is enough.
					bool hasOrder = !row.IsNull("Orders ID");
					if (hasOrder)
					{
						changeRow["Orders ID"] = row["Orders ID"];
					}
					bool hasCase = !row.IsNull("Cases ID");
					if (hasCase)
					{
						changeRow["Cases ID"] = row["Cases ID"];
					}
					changeRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Current);
					long userId = row.IsNull("Users ID") ? 0L : ((long)row["Users ID"]);
					DataRow userRow = this.m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(userId);
					string userName = (userRow == null) ? "" : ((string)userRow["User Name"]);
					long categoryId = row.IsNull("Prospect Conversation Categories ID") ? 0L : ((long)row["Prospect Conversation Categories ID"]);
					DataRow categoryRow = this.m_dataSetHolder.dataSetProspector.Tables["Prospect Conversation Categories"].Rows.Find(categoryId);
					string category = (categoryRow == null) ? "" : ((string)categoryRow["Name"]);
					long contactId = row.IsNull("Customer Contacts ID") ? 0L : ((long)row["Customer Contacts ID"]);
					DataRow contactRow = this.m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(contactId);
					string contactName = "";
					bool hasContact = contactRow != null;
					if (hasContact)
					{
						string firstName = contactRow.IsNull("First Name") ? "" : ((string)contactRow["First Name"]);
						string lastName = contactRow.IsNull("Last Name") ? "" : ((string)contactRow["Last Name"]);
						contactName = firstName + " " + lastName;
					}
					// The date is cast without a null check, so an interaction row must carry a
					// Conversation Date.
					DateTime conversationDate = (DateTime)row["Conversation Date"];
					string gsData = row.IsNull("Conversation") ? "" : ((string)row["Conversation"]);
					string gsData2 = ProspectorCommon.GlobalFunctions.GetInteractionString(userName, category, contactName, conversationDate, gsData);
					changeRow["Data"] = gsData2;
					changeRow["Time Changed"] = DateTime.Now;
					this.m_dataSetHolder.dataSetProspector.Tables["Changes"].Rows.Add(changeRow);
				}
			}
		}
		/// <summary>
		/// Logs tasks. Deletion handling matches interactions, and only the table code differs.
		/// </summary>
		private void UpdateLogTasks(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 38;
					deleteRow["User"] = this.GetUserName();
					bool hasOrder = !row.IsNull(dt.Columns["Orders ID"], DataRowVersion.Original);
					if (hasOrder)
					{
						deleteRow["Orders ID"] = row["Orders ID", DataRowVersion.Original];
					}
					bool hasCase = !row.IsNull(dt.Columns["Cases ID"], DataRowVersion.Original);
					if (hasCase)
					{
						deleteRow["Cases ID"] = row["Cases ID", DataRowVersion.Original];
					}
					deleteRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Original);
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
				else
				{
					DataRow changeRow = this.m_dataSetHolder.dataSetProspector.Tables["Changes"].NewRow();
					changeRow["Licenses ID"] = row["Licenses ID"];
					changeRow["ID"] = row["ID"];
					changeRow["Table ID"] = 38;
					changeRow["User"] = this.GetUserName();
					bool hasOrder = !row.IsNull("Orders ID");
					if (hasOrder)
					{
						changeRow["Orders ID"] = row["Orders ID"];
					}
					bool hasCase = !row.IsNull("Cases ID");
					if (hasCase)
					{
						changeRow["Cases ID"] = row["Cases ID"];
					}
					changeRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Current);
					// A null in Completed or Send Email counts as false instead of throwing.
					bool completed = !row.IsNull("Completed") && (bool)row["Completed"];
					long contactId = row.IsNull("Customer Contacts ID") ? 0L : ((long)row["Customer Contacts ID"]);
					DataRow contactRow = this.m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(contactId);
					string contactName = "";
					bool hasContact = contactRow != null;
					if (hasContact)
					{
						string firstName = contactRow.IsNull("First Name") ? "" : ((string)contactRow["First Name"]);
						string lastName = contactRow.IsNull("Last Name") ? "" : ((string)contactRow["Last Name"]);
						contactName = firstName + " " + lastName;
					}
					string description = row.IsNull("Description") ? "" : ((string)row["Description"]);
					long userId = row.IsNull("Users ID") ? 0L : ((long)row["Users ID"]);
					DataRow userRow = this.m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(userId);
					string userName = (userRow == null) ? "" : ((string)userRow["User Name"]);
					long senderId = row.IsNull("Sender ID") ? 0L : ((long)row["Sender ID"]);
					// Sender and assignee are both resolved against Master Users. Either can be
					// missing independently and then shows as empty.
					DataRow senderRow = this.m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(senderId);
					string senderName = (senderRow == null) ? "" : ((string)senderRow["User Name"]);
					// The scheduled date comes from the lower-case "date" column and must not be
					// null.
					DateTime scheduledDate = (DateTime)row["date"];
					bool sendEmail = !row.IsNull("Send Email") && (bool)row["Send Email"];
					string taskString = ProspectorCommon.GlobalFunctions.GetTaskString(completed, contactName, scheduledDate, description, senderName, userName, sendEmail);
					changeRow["Data"] = taskString;
					changeRow["Time Changed"] = DateTime.Now;
					this.m_dataSetHolder.dataSetProspector.Tables["Changes"].Rows.Add(changeRow);
				}
			}
		}
		/// <summary>
		/// Logs appointments. Start Time and Duration are cast directly and must be present.
		/// </summary>
		private void UpdateLogCalendar(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 5;
					deleteRow["User"] = this.GetUserName();
					bool hasOrder = !row.IsNull(dt.Columns["Orders ID"], DataRowVersion.Original);
					if (hasOrder)
					{
						deleteRow["Orders ID"] = row["Orders ID", DataRowVersion.Original];
					}
					bool hasCase = !row.IsNull(dt.Columns["Cases ID"], DataRowVersion.Original);
					if (hasCase)
					{
						deleteRow["Cases ID"] = row["Cases ID", DataRowVersion.Original];
					}
					deleteRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Original);
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
				else
				{
					DataRow changeRow = this.m_dataSetHolder.dataSetProspector.Tables["Changes"].NewRow();
					changeRow["Licenses ID"] = row["Licenses ID"];
					changeRow["ID"] = row["ID"];
					changeRow["Table ID"] = 5;
					changeRow["User"] = this.GetUserName();
					bool hasOrder = !row.IsNull("Orders ID");
					if (hasOrder)
					{
						changeRow["Orders ID"] = row["Orders ID"];
					}
					bool hasCase = !row.IsNull("Cases ID");
					if (hasCase)
					{
						changeRow["Cases ID"] = row["Cases ID"];
					}
					changeRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Current);
					long contactId = row.IsNull("Customer Contacts ID") ? 0L : ((long)row["Customer Contacts ID"]);
					DataRow contactRow = this.m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(contactId);
					string contactName = "";
					bool hasContact = contactRow != null;
					if (hasContact)
					{
						string firstName = contactRow.IsNull("First Name") ? "" : ((string)contactRow["First Name"]);
						string lastName = contactRow.IsNull("Last Name") ? "" : ((string)contactRow["Last Name"]);
						contactName = firstName + " " + lastName;
					}
					long userId = row.IsNull("Users ID") ? 0L : ((long)row["Users ID"]);
					DataRow userRow = this.m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(userId);
					string userName = (userRow == null) ? "" : ((string)userRow["User Name"]);
					DateTime startTime = (DateTime)row["Start Time"];
					int duration = (int)row["Duration"];
					string subject = row.IsNull("Subject") ? "" : ((string)row["Subject"]);
					string location = row.IsNull("Location") ? "" : ((string)row["Location"]);
					string calendarString = ProspectorCommon.GlobalFunctions.GetCalendarString(userName, contactName, startTime, duration, subject, location);
					changeRow["Data"] = calendarString;
					changeRow["Time Changed"] = DateTime.Now;
					this.m_dataSetHolder.dataSetProspector.Tables["Changes"].Rows.Add(changeRow);
				}
			}
		}
		/// <summary>
		/// Logs custom-field values. The row may hang off an order, a case, an order item, a
		/// contact or a customer, so the account is resolved by precedence, not from Customers ID
		/// alone.
		/// </summary>
		private void UpdateLogCustomFields(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 45;
					deleteRow["User"] = this.GetUserName();
					bool hasOrder = !row.IsNull(dt.Columns["Orders ID"], DataRowVersion.Original);
					if (hasOrder)
					{
						deleteRow["Orders ID"] = row["Orders ID", DataRowVersion.Original];
					}
					bool hasCase = !row.IsNull(dt.Columns["Cases ID"], DataRowVersion.Original);
					if (hasCase)
					{
						deleteRow["Cases ID"] = row["Cases ID", DataRowVersion.Original];
					}
					// An order item replaces any Orders ID copied above with the item's parent
					// order. A custom field on an item is then logged under that order.
					bool hasOrderItem = !row.IsNull(dt.Columns["Order Items ID"], DataRowVersion.Original);
					if (hasOrderItem)
					{
						deleteRow["Orders ID"] = this.GetOrderIDFromOrderItemID((long)row["Order Items ID", DataRowVersion.Original]);
					}
					// The account is taken from the first source that is set, in this order:
					// order, case, contact, order item, customer. The order test reads deleteRow,
					// so it also sees an order filled in from an order item.
					bool accountFromOrder = !deleteRow.IsNull("Orders ID");
					if (accountFromOrder)
					{
						deleteRow["Account"] = this.GetAccountNameOrderID((long)deleteRow["Orders ID"]);
					}
					else
					{
						bool accountFromCase = !deleteRow.IsNull("Cases ID");
						if (accountFromCase)
						{
							deleteRow["Account"] = this.GetAccountNameCaseID((long)deleteRow["Cases ID"]);
						}
						else
						{
							bool accountFromContact = !row.IsNull(dt.Columns["Customer Contacts ID"], DataRowVersion.Original);
							if (accountFromContact)
							{
								deleteRow["Account"] = this.GetAccountNameContactID((long)row["Customer Contacts ID", DataRowVersion.Original]);
							}
							else
							{
								bool accountFromOrderItem = !row.IsNull(dt.Columns["Order Items ID"], DataRowVersion.Original);
								if (accountFromOrderItem)
								{
									deleteRow["Account"] = this.GetAccountNameOrderItemID((long)row["Order Items ID", DataRowVersion.Original]);
								}
								else
								{
									deleteRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Original);
								}
							}
						}
					}
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
				else
				{
					DataRow changeRow = this.m_dataSetHolder.dataSetProspector.Tables["Changes"].NewRow();
					changeRow["Licenses ID"] = row["Licenses ID"];
					changeRow["ID"] = row["ID"];
					changeRow["Table ID"] = 45;
					changeRow["User"] = this.GetUserName();
					bool hasOrder = !row.IsNull("Orders ID");
					if (hasOrder)
					{
						changeRow["Orders ID"] = row["Orders ID"];
					}
					bool hasCase = !row.IsNull("Cases ID");
					if (hasCase)
					{
						changeRow["Cases ID"] = row["Cases ID"];
					}
					bool hasOrderItem = !row.IsNull("Order Items ID");
					if (hasOrderItem)
					{
						changeRow["Orders ID"] = this.GetOrderIDFromOrderItemID((long)row["Order Items ID"]);
					}
					// This uses the same precedence as the delete branch. Keep the two in step so
					// a value's change and delete entries name the same account.
					bool accountFromOrder = !changeRow.IsNull("Orders ID");
					if (accountFromOrder)
					{
						changeRow["Account"] = this.GetAccountNameOrderID((long)changeRow["Orders ID"]);
					}
					else
					{
						bool accountFromCase = !changeRow.IsNull("Cases ID");
						if (accountFromCase)
						{
							changeRow["Account"] = this.GetAccountNameCaseID((long)changeRow["Cases ID"]);
						}
						else
						{
							bool accountFromContact = !row.IsNull("Customer Contacts ID");
							if (accountFromContact)
							{
								changeRow["Account"] = this.GetAccountNameContactID((long)row["Customer Contacts ID"]);
							}
							else
							{
								bool accountFromOrderItem = !row.IsNull("Order Items ID");
								if (accountFromOrderItem)
								{
									changeRow["Account"] = this.GetAccountNameOrderItemID((long)row["Order Items ID"]);
								}
								else
								{
									changeRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Current);
								}
							}
						}
					}
					// Custom Field Types ID is cast without a null check, so every custom-field
					// row must have a type.
					long fieldTypeId = (long)row["Custom Field Types ID"];
					DataRow fieldTypeRow = this.m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(fieldTypeId);
					string fieldType = (fieldTypeRow == null) ? "" : ((string)fieldTypeRow["Name"]);
					string fieldValue = "";
					// A field with no option stores free text in Data. A field with an option
					// shows the option's name instead. If the option is not found, the value is
					// empty rather than the raw text.
					bool noOption = row.IsNull("Custom Field Options ID");
					if (noOption)
					{
						fieldValue = (row.IsNull("Data") ? "" : ((string)row["Data"]));
					}
					else
					{
						long optionId = (long)row["Custom Field Options ID"];
						DataRow optionRow = this.m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(optionId);
						bool hasOption = optionRow != null;
						if (hasOption)
						{
							fieldValue = (string)optionRow["Name"];
						}
					}
					string gsData = ProspectorCommon.GlobalFunctions.GetCFString(fieldType, fieldValue);
					changeRow["Data"] = gsData;
					changeRow["Time Changed"] = DateTime.Now;
					this.m_dataSetHolder.dataSetProspector.Tables["Changes"].Rows.Add(changeRow);
				}
			}
		}
		/// <summary>
		/// For tables with no readable summary, only deletions are logged, with an empty account.
		/// Changed rows are skipped entirely.
		/// </summary>
		private void UpdateLogGeneric(DataTable dt, TableID tID)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					// The enum value is stored as its integer, so the TableID members must match
					// the codes used elsewhere in Table ID.
					deleteRow["Table ID"] = (int)tID;
					deleteRow["User"] = this.GetUserName();
					deleteRow["Account"] = "";
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
			}
		}
		/// <summary>
		/// Logs attachments. An email row gets an email summary with sender and recipient. Other
		/// rows get a file summary with name and both sizes.
		/// </summary>
		private void UpdateLogAttachments(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 2;
					deleteRow["User"] = this.GetUserName();
					bool hasOrder = !row.IsNull(dt.Columns["Orders ID"], DataRowVersion.Original);
					if (hasOrder)
					{
						deleteRow["Orders ID"] = row["Orders ID", DataRowVersion.Original];
					}
					bool hasCase = !row.IsNull(dt.Columns["Cases ID"], DataRowVersion.Original);
					if (hasCase)
					{
						deleteRow["Cases ID"] = row["Cases ID", DataRowVersion.Original];
					}
					deleteRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Original);
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
				else
				{
					DataRow changeRow = this.m_dataSetHolder.dataSetProspector.Tables["Changes"].NewRow();
					changeRow["Licenses ID"] = row["Licenses ID"];
					changeRow["ID"] = row["ID"];
					changeRow["Table ID"] = 2;
					changeRow["User"] = this.GetUserName();
					bool hasOrder = !row.IsNull("Orders ID");
					if (hasOrder)
					{
						changeRow["Orders ID"] = row["Orders ID"];
					}
					bool hasCase = !row.IsNull("Cases ID");
					if (hasCase)
					{
						changeRow["Cases ID"] = row["Cases ID"];
					}
					changeRow["Account"] = this.GetAccountName(row, dt.Columns["Customers ID"], DataRowVersion.Current);
					long categoryId = row.IsNull("Attachment Categories ID") ? 0L : ((long)row["Attachment Categories ID"]);
					DataRow categoryRow = this.m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows.Find(categoryId);
					string category = (categoryRow == null) ? "" : ((string)categoryRow["Name"]);
					string subject = row.IsNull("Subject") ? "" : ((string)row["Subject"]);
					DateTime date = (DateTime)row["FileDate"];
					string sFile = (string)row["FileName"];
					// FileSize is the uncompressed size and ZipFileSizeOnDisk the stored size.
					// Both are passed so the summary can show each. Neither may be null, and
					// FileName and FileDate may not be null either.
					long uncompressedSize = (long)row["FileSize"];
					long fileLength = (long)row["ZipFileSizeOnDisk"];
					string sender = row.IsNull("Sender") ? "" : ((string)row["Sender"]);
					string recipient = row.IsNull("Recipient") ? "" : ((string)row["Recipient"]);
					string attachmentString = "";
					// A null Email column counts as a plain attachment.
					bool isEmail = !row.IsNull("Email") && (bool)row["Email"];
					if (isEmail)
					{
						attachmentString = ProspectorCommon.GlobalFunctions.GetEmailString(category, subject, date, fileLength, sender, recipient);
					}
					else
					{
						attachmentString = ProspectorCommon.GlobalFunctions.GetAttachmentString(sFile, category, uncompressedSize, fileLength, date);
					}
					changeRow["Data"] = attachmentString;
					changeRow["Time Changed"] = DateTime.Now;
					this.m_dataSetHolder.dataSetProspector.Tables["Changes"].Rows.Add(changeRow);
				}
			}
		}
		/// <summary>
		/// Only deletions are logged. Orders ID is required, because the cast to long throws on
		/// DBNull, and the account comes from that order.
		/// </summary>
		private void UpdateLogProspectStepDays(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = (int)TableID.Prospect_Cycle_Items;
					deleteRow["User"] = this.GetUserName();
					deleteRow["Orders ID"] = row["Orders ID", DataRowVersion.Original];
					deleteRow["Account"] = this.GetAccountNameOrderID((long)deleteRow["Orders ID"]);
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
			}
		}
		/// <summary>
		/// Only deletions are logged. The customer's own Name is the account, since the row is the
		/// customer itself.
		/// </summary>
		private void UpdateLogCustomers(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 9;
					deleteRow["User"] = this.GetUserName();
					deleteRow["Account"] = row["Name", DataRowVersion.Original];
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
			}
		}
		/// <summary>
		/// Only deletions are logged. The account is resolved from the owning customer's ID, which
		/// must not be null.
		/// </summary>
		private void UpdateLogCustomerLocations(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 8;
					deleteRow["User"] = this.GetUserName();
					deleteRow["Account"] = this.GetAccountName((long)row["Customers ID", DataRowVersion.Original]);
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
			}
		}
		/// <summary>
		/// Only deletions are logged. The entry's ID is the People ID, not the link row's ID, so
		/// the deletion names the person.
		/// </summary>
		private void UpdateLogCustomerContacts(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["People ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 7;
					deleteRow["User"] = this.GetUserName();
					deleteRow["Account"] = this.GetAccountName((long)row["Customers ID", DataRowVersion.Original]);
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
			}
		}
		/// <summary>
		/// Only deletions are logged, with no account. A person row carries no customer to name.
		/// </summary>
		private void UpdateLogPeople(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 18;
					deleteRow["User"] = this.GetUserName();
					deleteRow["Account"] = "";
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
			}
		}
		/// <summary>
		/// Only deletions are logged, with an empty account.
		/// </summary>
		private void UpdateLogLocations(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 13;
					deleteRow["User"] = this.GetUserName();
					deleteRow["Account"] = "";
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
			}
		}
		/// <summary>
		/// Only deletions are logged. Products are reference data and have no account.
		/// </summary>
		private void UpdateLogProducts(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 22;
					deleteRow["User"] = this.GetUserName();
					deleteRow["Account"] = "";
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
			}
		}
		/// <summary>
		/// Only deletions are logged, with an empty account.
		/// </summary>
		private void UpdateLogProductAttributes(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				bool isDeleted = row.RowState == DataRowState.Deleted;
				if (isDeleted)
				{
					DataRow deleteRow = this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					deleteRow["Licenses ID"] = row["Licenses ID", DataRowVersion.Original];
					deleteRow["ID"] = row["ID", DataRowVersion.Original];
					deleteRow["Table ID"] = 19;
					deleteRow["User"] = this.GetUserName();
					deleteRow["Account"] = "";
					this.m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(deleteRow);
				}
			}
		}
	}
}
