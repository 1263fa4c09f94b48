// Stand-in for Redemption's rdoMailingAddress enum (which of a contact's addresses is the mailing
// address). The values are those of the program's Mailing_Address codes: 1 home, 2 business, 3 other.

namespace Redemption
{
	public enum rdoMailingAddress
	{
		olNone = 0,
		olHome = 1,
		olBusiness = 2,
		olOther = 3
	}
}
