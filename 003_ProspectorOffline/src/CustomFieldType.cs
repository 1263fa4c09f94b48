namespace ProspectorOffline
{
	/// <summary>
	/// The "Field Type" of a custom field. The forms name the same value in several ways, so
	/// each value carries the names they use: 0 plain text; 1 a pick list of options; 2 a
	/// number (currency); 3 a label (paragraph) and 4 a discount, which are not stored per
	/// record; 5 a date; 6 a web address.
	/// </summary>
	public enum CustomFieldType
	{
		Alphanumeric = 0,

		PickList = 1,
		Drop_Down_Selection = 1,
		AddressBook_Dropdown = 1,

		Numeric = 2,
		Number = 2,
		Double = 2,
		AddressBook_Number = 2,

		Label = 3,
		CompanyStuff = 3,

		Discount = 4,
		UserStuff = 4,

		Date = 5,
		DateTime = 5,
		AddressBook_Date = 5,

		Url = 6,
		URL = 6,
		Hyperlink = 6
	}
}
