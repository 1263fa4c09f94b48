using System;
using System.Runtime.InteropServices;

namespace ManagedOffice
{
	/// <summary>
	/// Receives the sync object's dispatch call (UCOMISyncObjectEvents) and raises SyncEnd with the
	/// sync object as sender.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class SyncObjectEventSink : UCOMISyncObjectEvents, SyncObjectEvents {
		private object m_sender;

		public event EventHandler SyncEnd;

		public SyncObjectEventSink(object sender) {
			m_sender = sender;
		}

		void UCOMISyncObjectEvents.SyncEnd() {
			if (SyncEnd != null)
				SyncEnd(m_sender, EventArgs.Empty);
		}
	}
}
