// Stand-in for Redemption's IRDOSession interface (a MAPI session on the Outlook profile): the
// members the program calls through the interface. Implemented by RDOSession.

namespace Redemption
{
	public interface IRDOSession
	{
		string AuthKey { set; }
		bool LoggedOn { get; }
		RDOStores Stores { get; }
		void Logon(object profileName, object password, object showDialog, object newSession, object parentWindowHandle, object noMailbox);
		void Logoff();
		RDOFolder GetDefaultFolder(rdoDefaultFolders folderType);
		RDOMail GetMessageFromID(string entryIDMessage, object entryIDStore, object flags);
		RDOFolder GetFolderFromID(string entryIDFolder, object entryIDStore, object flags);
	}
}
