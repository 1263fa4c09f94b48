namespace ProspectorOffline
{
	/// <summary>
	/// Which address of a contact is meant. The numbers are those of the contacts' Mailing
	/// Address (1 home, 2 business).
	/// </summary>
	public enum AddressType
	{
		Home = 1,
		Business = 2
	}
}
