// Stand-in for Redemption's RDOSession (COM ProgID "Octopus2.RDOSession"): a MAPI session on the
// Outlook profile. Logon opens the stand-in store, the XML file named by the environment variable
// PROSPECTOR_OUTLOOK_STORE (else "outlook-store.xml" beside the program); its format is described
// at the top of OutlookStore.cs. With no such file there is no profile and Logon throws. A file
// changed by hand while the session is open is read again on the next call.

using System;
using System.Runtime.InteropServices;

namespace Redemption
{
	[ProgId("Octopus2.RDOSession")]
	public class RDOSession : IRDOSession
	{
		OutlookStore	m_store;
		string			m_authKey;

		public RDOSession()
		{
		}

		/// <summary>The unlock key; kept, the stand-in does not check it.</summary>
		public string AuthKey
		{
			set { m_authKey = value; }
		}

		public bool LoggedOn
		{
			get { return m_store != null; }
		}

		public RDOStores Stores
		{
			get { return new RDOStores(Store); }
		}

		/// <summary>Opens the store file. The arguments (profile, password, dialog, ...) are not used.</summary>
		public void Logon(object profileName, object password, object showDialog, object newSession, object parentWindowHandle, object noMailbox)
		{
			m_store = OutlookStore.Open(OutlookStore.DefaultPath);
		}

		public void Logoff()
		{
			m_store = null;
		}

		public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType)
		{
			string name = folderType.ToString();
			if (name.StartsWith("olFolder")) name = name.Substring(8);
			RDOFolder folder = Store.FindDefault(name);
			if (folder == null)
				throw new COMException("MAPI_E_NOT_FOUND: the store has no " + name + " folder", MapiProps.MAPI_E_NOT_FOUND);
			return folder;
		}

		public RDOMail GetMessageFromID(string entryIDMessage, object entryIDStore)
		{
			return GetMessageFromID(entryIDMessage, entryIDStore, Type.Missing);
		}

		public RDOMail GetMessageFromID(string entryIDMessage, object entryIDStore, object flags)
		{
			RDOMail item = Store.FindItemByID(entryIDMessage);
			if (item == null)
				throw new COMException("MAPI_E_NOT_FOUND: no message " + entryIDMessage, MapiProps.MAPI_E_NOT_FOUND);
			return item;
		}

		public RDOFolder GetFolderFromID(string entryIDFolder, object entryIDStore, object flags)
		{
			RDOFolder folder = Store.FindFolderByID(entryIDFolder);
			if (folder == null)
				throw new COMException("MAPI_E_NOT_FOUND: no folder " + entryIDFolder, MapiProps.MAPI_E_NOT_FOUND);
			return folder;
		}

		internal OutlookStore Store
		{
			get
			{
				if (m_store == null) throw new COMException("MAPI_E_NOT_INITIALIZED: not logged on", unchecked((int)0x80040605));
				// the file was edited outside the program: read it again
				if (m_store.ChangedOnDisk) m_store = OutlookStore.Open(m_store.m_path);
				return m_store;
			}
		}
	}
}
