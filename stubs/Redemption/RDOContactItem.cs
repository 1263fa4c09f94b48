// Stand-in for Redemption's RDOContactItem (an Outlook contact, message class IPM.Contact) in the
// stand-in store. Every property is kept under its own name (the elements of an <Item> in the store
// file). Setting an e-mail address also sets its address type: "EX" for an Exchange address
// ("/o=..."), else "SMTP". A birthday or anniversary of DateTime.MinValue means none, and none reads
// back as 1 January 4501, as Outlook shows it.

using System;

namespace Redemption
{
	/// <summary>
	/// Keeps an Outlook contact's values in the item's name-keyed store: each property getter reads
	/// its own name through Str, which gives an empty string when nothing is stored, and each
	/// setter writes through SetProp. The SetProp override first stores the value, then resets the
	/// matching type of a 13-character EmailNAddress name (Email2Address gives Email2AddressType).
	/// That type is cleared when the address reads back empty, is "EX" when the address starts with
	/// "/", and is "SMTP" otherwise. Birthday and Anniversary read as 1 January 4501 when nothing
	/// is stored. SelectedMailingAddress is stored as an int and reads as olNone when missing.
	/// </summary>
	public class RDOContactItem : RDOMail, IRDOContactItem
	{
		static readonly DateTime NoDate = new DateTime(4501, 1, 1);

		internal RDOContactItem(OutlookStore store, RDOFolder folder, string msgClass)
			: base(store, folder, msgClass)
		{
		}

		internal override void SetProp(string name, object value)
		{
			base.SetProp(name, value);
			if (name.StartsWith("Email") && name.EndsWith("Address") && name.Length == 13)
			{
				string address = Str(name);
				string typeName = name.Substring(0, 6) + "AddressType";
				if (address == "") base.SetProp(typeName, null);
				else base.SetProp(typeName, address.StartsWith("/") ? "EX" : "SMTP");
			}
		}

		public string FirstName
		{
			get { return Str("FirstName"); }
			set { SetProp("FirstName", value); }
		}

		public string MiddleName
		{
			get { return Str("MiddleName"); }
			set { SetProp("MiddleName", value); }
		}

		public string LastName
		{
			get { return Str("LastName"); }
			set { SetProp("LastName", value); }
		}

		public string JobTitle
		{
			get { return Str("JobTitle"); }
			set { SetProp("JobTitle", value); }
		}

		public string Title
		{
			get { return Str("Title"); }
			set { SetProp("Title", value); }
		}

		public string Suffix
		{
			get { return Str("Suffix"); }
			set { SetProp("Suffix", value); }
		}

		public string CompanyName
		{
			get { return Str("CompanyName"); }
			set { SetProp("CompanyName", value); }
		}

		public string WebPage
		{
			get { return Str("WebPage"); }
			set { SetProp("WebPage", value); }
		}

		public string BusinessAddressStreet
		{
			get { return Str("BusinessAddressStreet"); }
			set { SetProp("BusinessAddressStreet", value); }
		}

		public string BusinessAddressCity
		{
			get { return Str("BusinessAddressCity"); }
			set { SetProp("BusinessAddressCity", value); }
		}

		public string BusinessAddressState
		{
			get { return Str("BusinessAddressState"); }
			set { SetProp("BusinessAddressState", value); }
		}

		public string BusinessAddressPostalCode
		{
			get { return Str("BusinessAddressPostalCode"); }
			set { SetProp("BusinessAddressPostalCode", value); }
		}

		public string BusinessAddressCountry
		{
			get { return Str("BusinessAddressCountry"); }
			set { SetProp("BusinessAddressCountry", value); }
		}

		public string HomeAddressStreet
		{
			get { return Str("HomeAddressStreet"); }
			set { SetProp("HomeAddressStreet", value); }
		}

		public string HomeAddressCity
		{
			get { return Str("HomeAddressCity"); }
			set { SetProp("HomeAddressCity", value); }
		}

		public string HomeAddressState
		{
			get { return Str("HomeAddressState"); }
			set { SetProp("HomeAddressState", value); }
		}

		public string HomeAddressPostalCode
		{
			get { return Str("HomeAddressPostalCode"); }
			set { SetProp("HomeAddressPostalCode", value); }
		}

		public string HomeAddressCountry
		{
			get { return Str("HomeAddressCountry"); }
			set { SetProp("HomeAddressCountry", value); }
		}

		public string OtherAddressStreet
		{
			get { return Str("OtherAddressStreet"); }
			set { SetProp("OtherAddressStreet", value); }
		}

		public string OtherAddressCity
		{
			get { return Str("OtherAddressCity"); }
			set { SetProp("OtherAddressCity", value); }
		}

		public string OtherAddressState
		{
			get { return Str("OtherAddressState"); }
			set { SetProp("OtherAddressState", value); }
		}

		public string OtherAddressPostalCode
		{
			get { return Str("OtherAddressPostalCode"); }
			set { SetProp("OtherAddressPostalCode", value); }
		}

		public string OtherAddressCountry
		{
			get { return Str("OtherAddressCountry"); }
			set { SetProp("OtherAddressCountry", value); }
		}

		public string Email1Address
		{
			get { return Str("Email1Address"); }
			set { SetProp("Email1Address", value); }
		}

		public string Email2Address
		{
			get { return Str("Email2Address"); }
			set { SetProp("Email2Address", value); }
		}

		public string Email3Address
		{
			get { return Str("Email3Address"); }
			set { SetProp("Email3Address", value); }
		}

		public string Email1AddressType
		{
			get { return Str("Email1AddressType"); }
			set { SetProp("Email1AddressType", value); }
		}

		public string Email2AddressType
		{
			get { return Str("Email2AddressType"); }
			set { SetProp("Email2AddressType", value); }
		}

		public string Email3AddressType
		{
			get { return Str("Email3AddressType"); }
			set { SetProp("Email3AddressType", value); }
		}

		public string IMAddress
		{
			get { return Str("IMAddress"); }
			set { SetProp("IMAddress", value); }
		}

		public string BusinessTelephoneNumber
		{
			get { return Str("BusinessTelephoneNumber"); }
			set { SetProp("BusinessTelephoneNumber", value); }
		}

		public string BusinessFaxNumber
		{
			get { return Str("BusinessFaxNumber"); }
			set { SetProp("BusinessFaxNumber", value); }
		}

		public string MobileTelephoneNumber
		{
			get { return Str("MobileTelephoneNumber"); }
			set { SetProp("MobileTelephoneNumber", value); }
		}

		public string HomeTelephoneNumber
		{
			get { return Str("HomeTelephoneNumber"); }
			set { SetProp("HomeTelephoneNumber", value); }
		}

		public string AssistantTelephoneNumber
		{
			get { return Str("AssistantTelephoneNumber"); }
			set { SetProp("AssistantTelephoneNumber", value); }
		}

		public string Business2TelephoneNumber
		{
			get { return Str("Business2TelephoneNumber"); }
			set { SetProp("Business2TelephoneNumber", value); }
		}

		public string CallbackTelephoneNumber
		{
			get { return Str("CallbackTelephoneNumber"); }
			set { SetProp("CallbackTelephoneNumber", value); }
		}

		public string CarTelephoneNumber
		{
			get { return Str("CarTelephoneNumber"); }
			set { SetProp("CarTelephoneNumber", value); }
		}

		public string CompanyMainTelephoneNumber
		{
			get { return Str("CompanyMainTelephoneNumber"); }
			set { SetProp("CompanyMainTelephoneNumber", value); }
		}

		public string Home2TelephoneNumber
		{
			get { return Str("Home2TelephoneNumber"); }
			set { SetProp("Home2TelephoneNumber", value); }
		}

		public string HomeFaxNumber
		{
			get { return Str("HomeFaxNumber"); }
			set { SetProp("HomeFaxNumber", value); }
		}

		public string ISDNNumber
		{
			get { return Str("ISDNNumber"); }
			set { SetProp("ISDNNumber", value); }
		}

		public string OtherTelephoneNumber
		{
			get { return Str("OtherTelephoneNumber"); }
			set { SetProp("OtherTelephoneNumber", value); }
		}

		public string OtherFaxNumber
		{
			get { return Str("OtherFaxNumber"); }
			set { SetProp("OtherFaxNumber", value); }
		}

		public string PagerNumber
		{
			get { return Str("PagerNumber"); }
			set { SetProp("PagerNumber", value); }
		}

		public string PrimaryTelephoneNumber
		{
			get { return Str("PrimaryTelephoneNumber"); }
			set { SetProp("PrimaryTelephoneNumber", value); }
		}

		public string RadioTelephoneNumber
		{
			get { return Str("RadioTelephoneNumber"); }
			set { SetProp("RadioTelephoneNumber", value); }
		}

		public string TelexNumber
		{
			get { return Str("TelexNumber"); }
			set { SetProp("TelexNumber", value); }
		}

		public string TTYTDDTelephoneNumber
		{
			get { return Str("TTYTDDTelephoneNumber"); }
			set { SetProp("TTYTDDTelephoneNumber", value); }
		}

		public string Department
		{
			get { return Str("Department"); }
			set { SetProp("Department", value); }
		}

		public string OfficeLocation
		{
			get { return Str("OfficeLocation"); }
			set { SetProp("OfficeLocation", value); }
		}

		public string Profession
		{
			get { return Str("Profession"); }
			set { SetProp("Profession", value); }
		}

		public string ManagerName
		{
			get { return Str("ManagerName"); }
			set { SetProp("ManagerName", value); }
		}

		public string AssistantName
		{
			get { return Str("AssistantName"); }
			set { SetProp("AssistantName", value); }
		}

		public string NickName
		{
			get { return Str("NickName"); }
			set { SetProp("NickName", value); }
		}

		public string Spouse
		{
			get { return Str("Spouse"); }
			set { SetProp("Spouse", value); }
		}

		/// <summary>The name shown for e-mail 1: the one stored, else the address.</summary>
		public string Email1DisplayName
		{
			get { string name = Str("Email1DisplayName"); return name != "" ? name : Email1Address; }
			set { SetProp("Email1DisplayName", value); }
		}

		/// <summary>The name shown for e-mail 2: the one stored, else the address.</summary>
		public string Email2DisplayName
		{
			get { string name = Str("Email2DisplayName"); return name != "" ? name : Email2Address; }
			set { SetProp("Email2DisplayName", value); }
		}

		/// <summary>The name shown for e-mail 3: the one stored, else the address.</summary>
		public string Email3DisplayName
		{
			get { string name = Str("Email3DisplayName"); return name != "" ? name : Email3Address; }
			set { SetProp("Email3DisplayName", value); }
		}

		public DateTime Birthday
		{
			get { object d = GetProp("Birthday"); return d == null ? NoDate : (DateTime)d; }
			set { SetProp("Birthday", value); }
		}

		public DateTime Anniversary
		{
			get { object d = GetProp("Anniversary"); return d == null ? NoDate : (DateTime)d; }
			set { SetProp("Anniversary", value); }
		}

		public rdoMailingAddress SelectedMailingAddress
		{
			get { object m = GetProp("SelectedMailingAddress"); return m == null ? rdoMailingAddress.olNone : (rdoMailingAddress)(int)m; }
			set { SetProp("SelectedMailingAddress", (int)value); }
		}
	}
}
