// Stand-in for Redemption's RDOStores (the message stores of a session). The stand-in profile has one
// store, the XML store file, which is the default store.

namespace Redemption
{
	public class RDOStores : iRDOStores
	{
		readonly OutlookStore m_store;

		internal RDOStores(OutlookStore store)
		{
			m_store = store;
		}

		public RDOStore DefaultStore
		{
			get { return new RDOStore(m_store); }
		}
	}
}
