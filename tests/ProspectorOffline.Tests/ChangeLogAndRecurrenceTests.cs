using System;
using System.Collections;
using System.Data;
using Xunit;
using Common = ProspectorCommon.GlobalFunctions;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The change log that a sync sends with the changed orders and cases, and the dates of
	/// recurring appointments.
	/// </summary>
	[Collection("Program")]
	public class ChangeLogAndRecurrenceTests
	{
		/// <summary>The main window's data set over the program's schema, logged in as "bob".</summary>
		private static DataSet LoggedInData(Prospector prospector)
		{
			DataSet ds = TestSupport.Holder(prospector).dataSetProspector;
			ds.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
			TestSupport.Set(prospector, "m_LoginUserName", "bob");
			return ds;
		}

		private static DataRow Order(DataSet ds, bool active, bool open, bool won)
		{
			return TestSupport.AddRow(ds, "Orders", "Licenses ID", 7L, "Active", active, "Open", open, "Won", won,
				"Importance", 2, "Contract Date", new DateTime(2027, 3, 31));
		}

		private static string[] LogLines(DataSet ds, string idColumn, DataRow row)
		{
			foreach (DataRow change in ds.Tables["Changes"].Rows)
			{
				if (change[idColumn].Equals(row["ID"]))
					return ((string)change["Data"]).Split(new string[] { "\r\n" }, StringSplitOptions.None);
			}
			throw new Xunit.Sdk.XunitException("no change entry for " + row["ID"]);
		}

		[Fact]
		public void AChangedOrderIsLoggedWithTheNamesOfItsLinks()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = LoggedInData(prospector);
				DataRow customer = TestSupport.AddRow(ds, "Customers", "Name", "Acme");
				DataRow contact = TestSupport.AddRow(ds, "People", "First Name", "Ann", "Last Name", "Lee");
				DataRow source = TestSupport.AddRow(ds, "Prospect Source", "ID", 31L, "Name", "Trade show");
				DataRow user = TestSupport.AddRow(ds, "Master Users", "ID", 32L, "User Name", "carol");
				DataRow type = TestSupport.AddRow(ds, "Sales Cycle Types", "ID", 33L, "Name", "Standard");
				DataRow step = TestSupport.AddRow(ds, "Sales Cycle Items", "ID", 34L, "Name", "Proposal");
				ds.AcceptChanges();
				DataRow order = Order(ds, true, true, false);
				order["Customers ID"] = customer["ID"];
				order["Customer Contacts ID"] = contact["ID"];
				order["Prospect Source ID"] = source["ID"];
				order["Users ID"] = user["ID"];
				order["Sales Cycle Types ID"] = type["ID"];
				order["Sales Cycle Items ID"] = step["ID"];
				order["Comments"] = "Wants a quote";

				TestSupport.Call(prospector, "UpdateLogOrders", ds.Tables["Orders"].GetChanges());

				DataRow change = ds.Tables["Changes"].Rows[0];
				Assert.Equal(1, ds.Tables["Changes"].Rows.Count);
				Assert.Equal(16, change["Table ID"]);
				Assert.Equal(order["ID"], change["Orders ID"]);
				Assert.Equal("Acme", change["Account"]);
				Assert.Equal("bob", change["User"]);
				Assert.Equal(new[] {
					"Lead Source: Trade show", "Sales Location: ", "User: carol", "Account: Acme", "Contact: Ann Lee",
					"Account Location: ", "Status: Pipeline", "Reason: ", "Importance: 2", "Sales Cycle: Standard",
					"Sales Cycle Step: Proposal", "Contract Date: 2027-03-31", "Distributor: ", "Representative: ",
					"Comments: Wants a quote" }, LogLines(ds, "Orders ID", order));
			}
		}

		/// <summary>
		/// The logged status comes from the order's flags: inactive is Deleted whatever Open and
		/// Won say, then open is Pipeline, closed and won Won, closed and not won Lost.
		/// </summary>
		[Fact]
		public void TheLoggedOrderStatusFollowsActiveOpenAndWon()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = LoggedInData(prospector);
				DataRow inactive = Order(ds, false, false, true);
				DataRow pipeline = Order(ds, true, true, true);
				DataRow won = Order(ds, true, false, true);
				DataRow lost = Order(ds, true, false, false);

				TestSupport.Call(prospector, "UpdateLogOrders", ds.Tables["Orders"].GetChanges());

				Assert.Contains("Status: Deleted", LogLines(ds, "Orders ID", inactive));
				Assert.Contains("Status: Pipeline", LogLines(ds, "Orders ID", pipeline));
				Assert.Contains("Status: Won", LogLines(ds, "Orders ID", won));
				Assert.Contains("Status: Lost", LogLines(ds, "Orders ID", lost));
			}
		}

		/// <summary>A deleted order goes to Deletes2, named by its account as it was, and not to Changes.</summary>
		[Fact]
		public void ADeletedOrderIsLoggedAsADeleteWithItsAccount()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = LoggedInData(prospector);
				DataRow customer = TestSupport.AddRow(ds, "Customers", "Name", "Acme");
				DataRow order = Order(ds, true, true, false);
				order["Customers ID"] = customer["ID"];
				DataRow step = TestSupport.AddRow(ds, "Prospect Step Days", "Licenses ID", 1L, "Orders ID", order["ID"]);
				ds.AcceptChanges();
				object id = order["ID"];
				object stepID = step["ID"];
				order.Delete();
				step.Delete();

				TestSupport.Call(prospector, "UpdateLogOrders", ds.Tables["Orders"].GetChanges());
				TestSupport.Call(prospector, "UpdateLogProspectStepDays", ds.Tables["Prospect Step Days"].GetChanges());

				Assert.Equal(0, ds.Tables["Changes"].Rows.Count);
				DataRow delete = ds.Tables["Deletes2"].Rows[0];
				Assert.Equal(id, delete["ID"]);
				Assert.Equal(id, delete["Orders ID"]);
				Assert.Equal(16, delete["Table ID"]);
				Assert.Equal("Acme", delete["Account"]);
				Assert.Equal("bob", delete["User"]);
				// A step day's delete carries the step days' own table number, not the calendar's (5).
				DataRow stepDelete = ds.Tables["Deletes2"].Rows[1];
				Assert.Equal(stepID, stepDelete["ID"]);
				Assert.Equal(26, stepDelete["Table ID"]);
				Assert.Equal("Acme", stepDelete["Account"]);
			}
		}

		[Fact]
		public void AChangedCaseIsLoggedWithTheNamesOfItsLinks()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = LoggedInData(prospector);
				DataRow customer = TestSupport.AddRow(ds, "Customers", "Name", "Acme");
				DataRow reason = TestSupport.AddRow(ds, "Case Reasons", "ID", 35L, "Name", "Broken part");
				DataRow step = TestSupport.AddRow(ds, "Case Cycle Items", "ID", 36L, "Name", "Replaced");
				ds.AcceptChanges();
				DataRow caseRow = TestSupport.AddRow(ds, "Cases", "Licenses ID", 7L, "Customers ID", customer["ID"],
					"Case Reasons ID", reason["ID"], "Case Cycle Items ID", step["ID"], "Customer View", true,
					"Status", (int)CaseStatus.ClosedResolved, "Importance", 1, "Resolution", "New part sent");

				TestSupport.Call(prospector, "UpdateLogCases", ds.Tables["Cases"].GetChanges());

				DataRow change = ds.Tables["Changes"].Rows[0];
				Assert.Equal((int)TableID.Cases, change["Table ID"]);
				Assert.Equal(caseRow["ID"], change["Cases ID"]);
				Assert.Equal("Acme", change["Account"]);
				Assert.Equal(new[] {
					"Case Reason: Broken part", "User: ", "Customer View: Yes", "Account: Acme", "Contact: ",
					"Account Location: ", "Status: Closed-Resolved", "Importance: 1", "Case Cycle: ",
					"Case Cycle Step: Replaced", "Comments: ", "Resolution: New part sent" }, LogLines(ds, "Cases ID", caseRow));
			}
		}

		private static DateTime[] Dates(ArrayList list)
		{
			return (DateTime[])list.ToArray(typeof(DateTime));
		}

		/// <summary>Every 2 weeks on Monday and Wednesday, from Wednesday 6 January 2027.</summary>
		[Fact]
		public void AWeeklySeriesFallsOnItsDaysOfEveryOtherWeek()
		{
			DateTime start = new DateTime(2027, 1, 6);
			ArrayList dates = Common.DatesInRecurringSeries(new DateTime(2027, 1, 1), new DateTime(2027, 2, 3), start,
				(int)enumRecurrenceTypes.Weekly, 2 | 8, 0, 0, 2, 0, 0, false, DateTime.MaxValue, false);

			Assert.Equal(new[] { new DateTime(2027, 1, 6), new DateTime(2027, 1, 18), new DateTime(2027, 1, 20),
				new DateTime(2027, 2, 1), new DateTime(2027, 2, 3) }, Dates(dates));
		}

		/// <summary>The second Tuesday, and the last Friday, of every month.</summary>
		[Fact]
		public void AMonthlyNthSeriesFallsOnTheNthWeekdayOfEachMonth()
		{
			DateTime start = new DateTime(2027, 1, 1);
			DateTime to = new DateTime(2027, 3, 31);
			ArrayList second = Common.DatesInRecurringSeries(start, to, start, (int)enumRecurrenceTypes.MonthNth, 4, 0, 0, 1, 2,
				0, false, DateTime.MaxValue, false);
			ArrayList last = Common.DatesInRecurringSeries(start, to, start, (int)enumRecurrenceTypes.MonthNth, 32, 0, 0, 1, 5,
				0, false, DateTime.MaxValue, false);

			Assert.Equal(new[] { new DateTime(2027, 1, 12), new DateTime(2027, 2, 9), new DateTime(2027, 3, 9) }, Dates(second));
			Assert.Equal(new[] { new DateTime(2027, 1, 29), new DateTime(2027, 2, 26), new DateTime(2027, 3, 26) }, Dates(last));
		}

		/// <summary>
		/// A series ends after its count or on its end date, and the Outlook sync turns one into
		/// the other (LastDateInRecurringSeries, OccurrencesInRecurringSeries): both must agree
		/// with the dates that the calendar shows.
		/// </summary>
		[Fact]
		public void ASeriesEndsAfterItsCountOrEndDateAndTheTwoAgree()
		{
			DateTime start = new DateTime(2027, 1, 6);
			int weekly = (int)enumRecurrenceTypes.Weekly;
			DateTime lastOfSix = Common.LastDateInRecurringSeries(start, weekly, 2 | 8, 0, 0, 2, 0, 6);

			Assert.Equal(new DateTime(2027, 2, 15), lastOfSix);
			Assert.Equal(6, Common.OccurrencesInRecurringSeries(start, weekly, 2 | 8, 0, 0, 2, 0, lastOfSix));
			DateTime from = new DateTime(2027, 2, 1);
			DateTime to = new DateTime(2027, 12, 31);
			Assert.Equal(new[] { new DateTime(2027, 2, 1), new DateTime(2027, 2, 3), lastOfSix },
				Dates(Common.DatesInRecurringSeries(from, to, start, weekly, 2 | 8, 0, 0, 2, 0, 6, true, DateTime.MaxValue, false)));
			Assert.Equal(new[] { new DateTime(2027, 2, 1), new DateTime(2027, 2, 3), lastOfSix },
				Dates(Common.DatesInRecurringSeries(from, to, start, weekly, 2 | 8, 0, 0, 2, 0, 0, false, lastOfSix, true)));
		}
	}
}
