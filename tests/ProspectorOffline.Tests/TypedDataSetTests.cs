/*
 * Checks that contacts read from an Outlook store described in XML land in the right named columns
 * of the OutlookContactsDS table. Each test calls ReadContacts, which writes the store text to a
 * temporary file and points the program at it through an environment variable. It then runs
 * InitOutlookObjects and InitContactsCache, in that order, on an OutlookComponent built over a
 * fresh main window's holder and returns the filled table. Contact then picks a row by first name.
 * The variable and the file are removed in a finally block, so later tests in the shared "Program"
 * collection never see this store.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The typed data sets that the program fills itself: OutlookContactsDS, filled row by row by
	/// ItemArray from Outlook's contents table in the column order of InitContactsCache.
	/// </summary>
	[Collection("Program")]
	public class TypedDataSetTests
	{
		/// <summary>
		/// Two contact items in the default Contacts folder and one address book entry. The first
		/// item fills most fields, with streets of two, three and one lines split by CR LF and a
		/// body ending in blank lines. The second has a four-line business street and an
		/// Exchange-form e-mail address that only the address book entry maps to SMTP.
		/// </summary>
		private const string Store =
@"<OutlookStore name='Personal Folders' kind='PstUnicode'>
  <Folder name='Top of Personal Folders'>
    <Folder name='Contacts' type='Contact' default='Contacts'>
      <Item class='IPM.Contact'>
        <CompanyName>Acme Ltd</CompanyName><JobTitle>Buyer</JobTitle><Title>Dr</Title><Suffix>PhD</Suffix>
        <FirstName>Ann</FirstName><MiddleName>J</MiddleName><LastName>Lee</LastName><NickName>Annie</NickName>
        <BusinessAddressStreet>1 Mill Lane&#13;&#10;Unit 4</BusinessAddressStreet>
        <BusinessAddressCity>Leeds</BusinessAddressCity><BusinessAddressState>West Yorkshire</BusinessAddressState>
        <BusinessAddressPostalCode>LS1 1AA</BusinessAddressPostalCode><BusinessAddressCountry>United Kingdom</BusinessAddressCountry>
        <HomeAddressStreet>Flat 2&#13;&#10;The Mews&#13;&#10;Park Road</HomeAddressStreet><HomeAddressCity>York</HomeAddressCity>
        <OtherAddressStreet>PO Box 9</OtherAddressStreet><OtherAddressCountry>France</OtherAddressCountry>
        <SelectedMailingAddress>2</SelectedMailingAddress>
        <BusinessTelephoneNumber>0113 496 0000</BusinessTelephoneNumber><MobileTelephoneNumber>07700 900000</MobileTelephoneNumber>
        <PagerNumber>555</PagerNumber><WebPage>www.acme.example</WebPage><IMAddress>ann@im.example</IMAddress>
        <Department>Purchasing</Department><Spouse>Sam</Spouse><Birthday>1980-02-29</Birthday>
        <Email1Address>ann.lee@acme.example</Email1Address><Email2Address>ann@home.example</Email2Address>
        <Body>Prefers e-mail.&#13;&#10;&#13;&#10;</Body><Categories>Customers, VIP</Categories>
      </Item>
      <Item class='IPM.Contact'>
        <FirstName>Bob</FirstName><LastName>Ray</LastName>
        <BusinessAddressStreet>Unit 1&#13;&#10;Dock 2&#13;&#10;Quay 3&#13;&#10;Harbour 4</BusinessAddressStreet>
        <Email1DisplayName>Bob Ray</Email1DisplayName>
        <Email1Address>/o=Org/ou=Site/cn=Recipients/cn=bray</Email1Address>
      </Item>
    </Folder>
  </Folder>
  <AddressBook>
    <Entry name='Bob Ray' address='/o=Org/ou=Site/cn=Recipients/cn=bray' smtp='bob.ray@org.example' />
  </AddressBook>
</OutlookStore>";

		/// <summary>
		/// Reads the stand-in Outlook store's contacts as a contacts sync does (InitOutlookObjects,
		/// InitContactsCache) with a main window's data, and returns the filled contacts table.
		/// </summary>
		private static OutlookContactsDS.OutlookContactsDataTable ReadContacts(out bool outlookStillOn)
		{
			// GetTempFileName already creates an empty file, so WriteAllText overwrites it, and
			// the finally block deletes it whatever the read does.
			string store = Path.GetTempFileName();
			File.WriteAllText(store, Store);
			// Set before InitOutlookObjects runs and cleared in the finally block, so it is in
			// effect only for this one read.
			Environment.SetEnvironmentVariable("PROSPECTOR_OUTLOOK_STORE", store);
			try
			{
				TestSupport.ClearData();
				using (Prospector prospector = TestSupport.NewProspector())
				{
					Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
					// The program's schema is loaded into the holder's data set before the
					// component is built over that holder.
					holder.dataSetProspector.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
					holder.settings.OutlookContacts = true;
					using (OutlookComponent outlook = new OutlookComponent(ref holder))
					{
						outlook.InitOutlookObjects();
						outlook.InitContactsCache();
						// Read back after the cache is built, so a test can check that the read
						// did not switch Outlook contacts off.
						outlookStillOn = holder.settings.OutlookContacts;
						// The table is returned from inside both using blocks, so the caller reads
						// its rows only after the component and the window have been disposed.
						return TestSupport.Get<OutlookContactsDS>(outlook, "outlookContactsDS1").OutlookContacts;
					}
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("PROSPECTOR_OUTLOOK_STORE", null);
				File.Delete(store);
			}
		}

		/// <summary>
		/// Searches by First_Name and throws an xUnit failure instead of returning null, so a
		/// missing contact fails with its name.
		/// </summary>
		private static OutlookContactsDS.OutlookContactsRow Contact(OutlookContactsDS.OutlookContactsDataTable table, string firstName)
		{
			foreach (OutlookContactsDS.OutlookContactsRow row in table)
			{
				if (row.First_Name == firstName)
					return row;
			}
			throw new Xunit.Sdk.XunitException("no contact " + firstName);
		}

		[Fact]
		public void AnOutlookContactReadIntoOutlookContactsDSKeepsEachValueInItsNamedColumn()
		{
			bool outlookStillOn;
			OutlookContactsDS.OutlookContactsDataTable table = ReadContacts(out outlookStillOn);

			Assert.True(outlookStillOn);
			// The probe contact that the clean-read check adds is gone again.
			Assert.Equal(2, table.Count);
			OutlookContactsDS.OutlookContactsRow ann = Contact(table, "Ann");
			Assert.Equal("Acme Ltd", ann.Company);
			Assert.Equal("Buyer", ann.Title);
			Assert.Equal("Dr", ann.Prefix);
			Assert.Equal("PhD", ann.Suffix);
			Assert.Equal("J", ann.Middle_Name);
			Assert.Equal("Lee", ann.Last_Name);
			Assert.Equal("Annie", ann.Nick_Name);
			Assert.Equal("Leeds", ann.City);
			Assert.Equal("West Yorkshire", ann.State);
			Assert.Equal("LS1 1AA", ann.Zip);
			Assert.Equal("United Kingdom", ann.Country);
			Assert.Equal("York", ann.Home_City);
			Assert.Equal("France", ann.Other_Country);
			// The selected mailing address is kept as the number the item holds, 2 here, not as
			// text.
			Assert.Equal(2, ann.Mailing_Address);
			Assert.Equal("0113 496 0000", ann.Business_Telephone);
			Assert.Equal("07700 900000", ann.Mobile_Telephone);
			Assert.Equal("555", ann.Pager);
			Assert.Equal("www.acme.example", ann.WebPage);
			Assert.Equal("ann@im.example", ann.IM_Address);
			Assert.Equal("Purchasing", ann.Department);
			Assert.Equal("Sam", ann.Spouse_Name);
			// Contains rather than Equal: only the year of the stored date has to appear in the
			// text.
			Assert.Contains("1980", ann.Birthday);
			// A field the item does not have comes back as an empty string, not as null.
			Assert.Equal("", ann.Anniversary);
			Assert.Equal("ann.lee@acme.example", ann.Email);
			Assert.Equal("ann@home.example", ann.Email2);
			Assert.Equal("", ann.Email3);
			// The trailing blank lines of the body are trimmed away.
			Assert.Equal("Prefers e-mail.", ann.Description);
			Assert.Equal("Customers, VIP", ann.Categories);
			Assert.NotEqual("", ann.EntryID);
			Assert.NotEqual("", ann.FolderEntryID);
			// Both contacts come from the same folder, so they share one folder entry ID.
			Assert.Equal(Contact(table, "Bob").FolderEntryID, ann.FolderEntryID);
		}

		/// <summary>
		/// Each postal street fills three columns by its lines: one or two lines are padded with
		/// blanks, three are taken as they are, and more than three leave all three blank.
		/// </summary>
		[Fact]
		public void AStreetFillsItsThreeColumnsLineByLine()
		{
			bool outlookStillOn;
			OutlookContactsDS.OutlookContactsDataTable table = ReadContacts(out outlookStillOn);
			OutlookContactsDS.OutlookContactsRow ann = Contact(table, "Ann");
			OutlookContactsDS.OutlookContactsRow bob = Contact(table, "Bob");

			// The two-line business street gives two values and a blank third column, the
			// three-line home street fills all three, and the one-line other street gives one
			// value and two blanks.
			Assert.Equal(new[] { "1 Mill Lane", "Unit 4", "" }, new[] { ann.Street1, ann.Street2, ann.Street3 });
			Assert.Equal(new[] { "Flat 2", "The Mews", "Park Road" }, new[] { ann.Home_Street, ann.Home_Street2, ann.Home_Street3 });
			Assert.Equal(new[] { "PO Box 9", "", "" }, new[] { ann.Other_Street, ann.Other_Street2, ann.Other_Street3 });
			// A four-line street does not fit three columns, so all three are left blank rather
			// than cut short.
			Assert.Equal(new[] { "", "", "" }, new[] { bob.Street1, bob.Street2, bob.Street3 });
		}

		/// <summary>An Exchange ("EX") address is looked up in the address book for its SMTP address.</summary>
		[Fact]
		public void AnExchangeAddressIsReadAsItsSmtpAddress()
		{
			bool outlookStillOn;
			OutlookContactsDS.OutlookContactsDataTable table = ReadContacts(out outlookStillOn);

			// The Exchange-form address is replaced by the SMTP value of the address book entry
			// that has the same address.
			Assert.Equal("bob.ray@org.example", Contact(table, "Bob").Email);
		}
	}
}
