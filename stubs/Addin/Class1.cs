// Stand-in for an add-in of the program's Services menu (a separate assembly that the program
// loads with Assembly.LoadFrom and enters through the public static Class1.Run, see the
// program's tsm_Click). It plans a meeting: it asks the program for the contacts to meet (the
// contacts of the signed-in user start ticked), adds an appointment with them to the program's
// calendar for the next working morning and lets the program open it for the user to confirm;
// an appointment the user does not confirm is taken out again.
// The program hands its callbacks over as delegates of its own private types, so the add-in
// takes them as Delegate and calls them with DynamicInvoke.

using System;
using System.Collections;
using System.Data;

namespace SampleAddin
{
	public class Class1
	{
		public static void Run(string userName, string password, DataRow settings, DataRow qualaDor, DataSet data,
			bool proxyServer, string proxyServerAddress, string proxyServerAddressSecure,
			Delegate getContacts, Delegate setAppointment, Delegate getBrowserControl)
		{
			long userID = (long)settings["UserID"];
			long licenseID = (long)settings["LicenseID"];

			ArrayList proposed = new ArrayList();
			foreach (DataRow contact in data.Tables["Customer Contacts"].Rows)
			{
				if (contact.RowState != DataRowState.Deleted && !contact.IsNull("Users ID") && (long)contact["Users ID"] == userID)
					proposed.Add(contact["People ID"]);
			}

			ArrayList chosen = (ArrayList)getContacts.DynamicInvoke(proposed, "Contacts to meet");
			if (chosen == null || chosen.Count == 0)
				return;

			string names = "";
			DataTable people = data.Tables["People"];
			foreach (object id in chosen)
			{
				DataRow person = people.Rows.Find(id);
				if (person == null)
					continue;
				string name = ((person.IsNull("First Name") ? "" : (string)person["First Name"]) + " " +
					(person.IsNull("Last Name") ? "" : (string)person["Last Name"])).Trim();
				names += (names == "" ? "" : ", ") + name;
			}

			DateTime start = DateTime.Today.AddDays(1);
			while (start.DayOfWeek == DayOfWeek.Saturday || start.DayOfWeek == DayOfWeek.Sunday)
				start = start.AddDays(1);

			DataTable calendar = data.Tables["Calendar"];
			DataRow appointment = calendar.NewRow();
			appointment["Licenses ID"] = licenseID;
			appointment["Users ID"] = userID;
			appointment["Start Time"] = start.AddHours(9);
			appointment["Duration"] = 60;
			appointment["All Day Event"] = false;
			appointment["Subject"] = "Meeting with " + names;
			appointment["Location"] = "";
			appointment["Private"] = false;
			appointment["Send Email"] = false;
			appointment["Reminder Set"] = false;
			appointment["Customer Contacts ID"] = chosen[0];
			DataRow account = data.Tables["Customer Contacts"].Rows.Find(chosen[0]);
			if (account != null && !account.IsNull("Customers ID"))
				appointment["Customers ID"] = account["Customers ID"];
			calendar.Rows.Add(appointment);

			if (!(bool)setAppointment.DynamicInvoke(appointment["ID"]))
				calendar.Rows.Remove(appointment);
		}
	}
}
