// Stand-in for Redemption's IRDOMail interface (an Outlook/MAPI message of any kind): the members the
// program calls through the interface and its item interfaces. Implemented by RDOMail.

namespace Redemption
{
	public interface IRDOMail
	{
		string EntryID { get; }
		object Parent { get; }
		string Subject { get; set; }
		string Body { get; set; }
		string HTMLBody { get; set; }
		int BodyFormat { get; set; }
		string To { get; set; }
		string Categories { get; set; }
		object MAPIOBJECT { get; }
		void Save();
		void Send();
		void Delete();
		void Delete(object deleteFlags);
		RDOMail Move(RDOFolder destFolder);
		int GetIDsFromNames(string guid, int id);
		object get_Fields(object propTag);
		void set_Fields(object propTag, object value);
	}
}
