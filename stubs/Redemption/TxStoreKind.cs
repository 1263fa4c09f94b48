// Stand-in for Redemption's TxStoreKind enum (the kind of a message store).

namespace Redemption
{
	public enum TxStoreKind
	{
		skUnknown = 0,
		skPstAnsi = 1,
		skPstUnicode = 2,
		skPrimaryExchangeMailbox = 3
	}
}
