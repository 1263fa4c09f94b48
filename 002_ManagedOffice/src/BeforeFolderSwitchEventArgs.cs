using System;

namespace ManagedOffice
{
	/// <summary>
	/// The folder the explorer is about to show; a handler sets Cancel to keep the current one.
	/// </summary>
	public class BeforeFolderSwitchEventArgs : EventArgs {
		private object m_newFolder;
		public bool Cancel;

		public BeforeFolderSwitchEventArgs(object newFolder, bool cancel) {
			m_newFolder = newFolder;
			Cancel = cancel;
		}

		public object NewFolder {
			get { return m_newFolder; }
		}
	}
}
