/*
 * Declares the session object that reaches folders, items and stores. Lookups by entry ID take a
 * string ID plus a store argument, and default folders are chosen by OlDefaultFolders. Logon,
 * logoff, offline state, sync objects and adding or removing stores make up the rest.
 */
using System;

namespace ManagedOffice {
	/// <summary>
	/// Summary description for NameSpace.
	/// </summary>
	public interface NameSpace : Common {

		Folders Folders{
			get;
		}

		MAPIFolder GetDefaultFolder(OlDefaultFolders type);
		MAPIFolder GetFolderFromID(string EntryIDFolder
			,object EntryIDStore);
		object GetItemFromID(string EntryIDItem
			,object EntryIDStore);
		MAPIFolder GetSharedDefaultFolder(Recipient Recipient
			,OlDefaultFolders FolderType);
		void Logoff();
		void Logon(object Profile
			,object Password
			,object ShowDialog
			,object NewSession);
		MAPIFolder PickFolder();
		void RefreshRemoteHeaders();

		SyncObjects SyncObjects{
			get;
		}
		void AddStore(object Store);
		void RemoveStore(MAPIFolder Folder);
		bool Offline{
			get;
		}
		void Dial(object ContactItem);
		object MAPIOBJECT{
			get;
		}
		void AddStoreEx(object Store
			,OlStoreType Type);
	}
}
