// Stand-in for Redemption's IRDOFolder interface (an Outlook/MAPI folder): the folder members the
// program calls through the interface. Implemented by RDOFolder over the XML store (OutlookStore.cs).

namespace Redemption
{
	public interface IRDOFolder
	{
		string EntryID { get; }
		string StoreID { get; }
		string Name { get; set; }
		int DefaultItemType { get; }
		RDOItems Items { get; }
		RDOFolders Folders { get; }
		RDOFolder Parent { get; }
		object get_Fields(object propTag);
		void Save();
		void Delete();
		void MoveTo(RDOFolder destFolder);
	}
}
