/*
 * Declares the managed view of a folder window. Explorer adds the caption, the current folder and
 * Close, Display and Activate to the Common members, and takes its events from ExplorerEvents.
 * ExplorerEvents names ExplorerEventSink and the same GUID as UCOMIExplorerEvents, the IDispatch
 * source interface whose methods carry the dispatch IDs of the COM events.
 */
using System;
using System.Runtime.InteropServices;

namespace ManagedOffice
{
	/// <summary>
	/// Represents a window that displays the contents of a folder.
	/// </summary>
	public interface Explorer : Common, ExplorerEvents  {
		string Caption{
			get;
		}
		MAPIFolder CurrentFolder{
			get;
		}
		void Close();
		void Display();
		void Activate();
	}

	/// <summary>
	/// Events for Explorer
	/// </summary>
	[ComEvents(typeof(ExplorerEventSink),"0006304F-0000-0000-C000-000000000046")]
	public interface ExplorerEvents {
		event EventHandler Activated;
		event EventHandler Closed;
		event EventHandler Deactivated;
		event EventHandler FolderSwitch;
		event EventHandler SelectionChange;
		event EventHandler ViewSwitch;
		event BeforeFolderSwitchEventHandler BeforeFolderSwitch;
		event BeforeViewSwitchEventHandler BeforeViewSwitch;
	}

	/// <summary>
	/// Mirrors the events of ExplorerEvents. The two Before methods take a ref bool cancel flag, so
	/// a handler can set it.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable),
  	Guid("0006304F-0000-0000-C000-000000000046")]
	public interface UCOMIExplorerEvents {
		[DispId(0x0000f001)]void Activated();
		[DispId(0x0000f008)]void Closed();
		[DispId(0x0000f006)]void Deactivated();
		[DispId(0x0000f002)]void FolderSwitch();
		[DispId(0x0000f007)]void SelectionChange();
		[DispId(0x0000f004)]void ViewSwitch();
		[DispId(0x0000f003)]void BeforeFolderSwitch([MarshalAs(UnmanagedType.IDispatch)] object newFolder, ref bool cancel);
		[DispId(0x0000f005)]void BeforeViewSwitch([MarshalAs(UnmanagedType.Struct)] string newView, ref bool cancel);
	}
}
