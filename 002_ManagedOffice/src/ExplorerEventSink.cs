using System;
using System.Runtime.InteropServices;

namespace ManagedOffice
{
	/// <summary>
	/// Receives the explorer's dispatch calls (UCOMIExplorerEvents) and raises them as the events of
	/// ExplorerEvents, with the explorer as sender. A before-switch Cancel set by a handler goes back
	/// to the source through the by-ref argument.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class ExplorerEventSink : UCOMIExplorerEvents, ExplorerEvents {
		private object m_sender;

		public event EventHandler Activated;
		public event EventHandler Closed;
		public event EventHandler Deactivated;
		public event EventHandler FolderSwitch;
		public event EventHandler SelectionChange;
		public event EventHandler ViewSwitch;
		public event BeforeFolderSwitchEventHandler BeforeFolderSwitch;
		public event BeforeViewSwitchEventHandler BeforeViewSwitch;

		public ExplorerEventSink(object sender) {
			m_sender = sender;
		}

		private void Raise(EventHandler handler) {
			if (handler != null)
				handler(m_sender, EventArgs.Empty);
		}

		void UCOMIExplorerEvents.Activated() { Raise(Activated); }
		void UCOMIExplorerEvents.Closed() { Raise(Closed); }
		void UCOMIExplorerEvents.Deactivated() { Raise(Deactivated); }
		void UCOMIExplorerEvents.FolderSwitch() { Raise(FolderSwitch); }
		void UCOMIExplorerEvents.SelectionChange() { Raise(SelectionChange); }
		void UCOMIExplorerEvents.ViewSwitch() { Raise(ViewSwitch); }

		void UCOMIExplorerEvents.BeforeFolderSwitch(object newFolder, ref bool cancel) {
			if (BeforeFolderSwitch != null) {
				BeforeFolderSwitchEventArgs e = new BeforeFolderSwitchEventArgs(newFolder, cancel);
				BeforeFolderSwitch(m_sender, e);
				cancel = e.Cancel;
			}
		}

		void UCOMIExplorerEvents.BeforeViewSwitch(string newView, ref bool cancel) {
			if (BeforeViewSwitch != null) {
				BeforeViewSwitchEventArgs e = new BeforeViewSwitchEventArgs(newView, cancel);
				BeforeViewSwitch(m_sender, e);
				cancel = e.Cancel;
			}
		}
	}
}
