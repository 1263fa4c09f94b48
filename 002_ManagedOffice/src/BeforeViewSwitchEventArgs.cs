using System;

namespace ManagedOffice
{
	/// <summary>
	/// The view the explorer is about to show; a handler sets Cancel to keep the current one.
	/// </summary>
	public class BeforeViewSwitchEventArgs : EventArgs {
		private string m_newView;
		public bool Cancel;

		public BeforeViewSwitchEventArgs(string newView, bool cancel) {
			m_newView = newView;
			Cancel = cancel;
		}

		public string NewView {
			get { return m_newView; }
		}
	}
}
