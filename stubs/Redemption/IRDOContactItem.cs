// Stand-in for Redemption's IRDOContactItem interface (an Outlook contact): the contact members the
// program sets and reads. Implemented by RDOContactItem.

using System;

namespace Redemption
{
	/// <summary>
	/// Only some contact members are declared here; Redemption's interface has more, FullName among
	/// them.
	/// </summary>
	public interface IRDOContactItem : IRDOMail
	{
		string FirstName { get; set; }
		string MiddleName { get; set; }
		string LastName { get; set; }
		string JobTitle { get; set; }
		string Title { get; set; }
		string Suffix { get; set; }
		string CompanyName { get; set; }
		string WebPage { get; set; }
		string BusinessAddressStreet { get; set; }
		string BusinessAddressCity { get; set; }
		string BusinessAddressState { get; set; }
		string BusinessAddressPostalCode { get; set; }
		string BusinessAddressCountry { get; set; }
		string HomeAddressStreet { get; set; }
		string HomeAddressCity { get; set; }
		string HomeAddressState { get; set; }
		string HomeAddressPostalCode { get; set; }
		string HomeAddressCountry { get; set; }
		string OtherAddressStreet { get; set; }
		string OtherAddressCity { get; set; }
		string OtherAddressState { get; set; }
		string OtherAddressPostalCode { get; set; }
		string OtherAddressCountry { get; set; }
		string Email1Address { get; set; }
		string Email2Address { get; set; }
		string Email3Address { get; set; }
		string Email1AddressType { get; set; }
		string Email2AddressType { get; set; }
		string Email3AddressType { get; set; }
		string IMAddress { get; set; }
		string BusinessTelephoneNumber { get; set; }
		string BusinessFaxNumber { get; set; }
		string MobileTelephoneNumber { get; set; }
		string HomeTelephoneNumber { get; set; }
		string AssistantTelephoneNumber { get; set; }
		string Business2TelephoneNumber { get; set; }
		string CallbackTelephoneNumber { get; set; }
		string CarTelephoneNumber { get; set; }
		string CompanyMainTelephoneNumber { get; set; }
		string Home2TelephoneNumber { get; set; }
		string HomeFaxNumber { get; set; }
		string ISDNNumber { get; set; }
		string OtherTelephoneNumber { get; set; }
		string OtherFaxNumber { get; set; }
		string PagerNumber { get; set; }
		string PrimaryTelephoneNumber { get; set; }
		string RadioTelephoneNumber { get; set; }
		string TelexNumber { get; set; }
		string TTYTDDTelephoneNumber { get; set; }
		string Department { get; set; }
		string OfficeLocation { get; set; }
		string Profession { get; set; }
		string ManagerName { get; set; }
		string AssistantName { get; set; }
		string NickName { get; set; }
		string Spouse { get; set; }
		string Email1DisplayName { get; set; }
		string Email2DisplayName { get; set; }
		string Email3DisplayName { get; set; }
		DateTime Birthday { get; set; }
		DateTime Anniversary { get; set; }
		rdoMailingAddress SelectedMailingAddress { get; set; }
	}
}
