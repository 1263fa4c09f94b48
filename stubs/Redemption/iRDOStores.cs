// Stand-in for Redemption's stores interface as the program names it (iRDOStores, lower-case i): the
// message stores of a session. Implemented by RDOStores.

namespace Redemption
{
	public interface iRDOStores
	{
		RDOStore DefaultStore { get; }
	}
}
