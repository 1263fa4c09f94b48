/*
 * Declares a synchronization object with Name, Start and Stop, whose SyncEnd event comes from
 * SyncObjectEvents. That interface names SyncObjectEventSink and shares its GUID with
 * UCOMISyncObjectEvents, the IDispatch interface that holds the COM SyncEnd dispatch ID.
 */
using System;
using System.Runtime.InteropServices;

namespace ManagedOffice
{
	/// <summary>
	/// Object to sync
	/// </summary>
	public interface SyncObject : Common, SyncObjectEvents {
		string Name{
			get;
		}
		void Start();
		void Stop();
	}

	/// <summary>
	/// Interface to the SyncEvent
	/// </summary>
	[ComEvents(typeof(SyncObjectEventSink),"00063085-0000-0000-C000-000000000046")]
	public interface SyncObjectEvents {
		event EventHandler SyncEnd;
	}

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable),
  	Guid("00063085-0000-0000-C000-000000000046")]
	public interface UCOMISyncObjectEvents {
		[DispId(0x0000f004)]void SyncEnd();
	}
}
