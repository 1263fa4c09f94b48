using System;
using ProspectorCommon;

namespace ProspectorOffline
{
	/// <summary>
	/// Summary description for GlobalConstants.
	/// </summary>
	internal static class GlobalConstants
	{
		internal const String categoryAllString = "[...All...]";
		internal const String gmailString = "@gmail.com";
		internal const String hotmailString = "@hotmail.com";
		internal const String yahooString = "@yahoo.com";
		internal const String aolString = "@aol.com";
	
		internal const String gmailDomain = "@gmail";
		internal const String hotmailDomain = "@hotmail";
		internal const String yahooDomain = "@yahoo";
		internal const String aolDomain = "@aol";
		internal static String rootFolderString = "All Folders";
		internal static String webMailFolderString = "WebMailContacts";
		internal static String unAssignedCompanyString = "[Company Unassigned]";
		internal static String categoryUnassignedString = "[...Unassigned...]";

		// MAPI property tags and types used with the mail store (Outlook's values).
		/// <summary>The store's support mask (PR_STORE_SUPPORT_MASK), which holds STORE_UNICODE_OK.</summary>
		internal const int PR_STORE_UNICODE_MASK = 0x340D0003;
		/// <summary>Bit of the store support mask set when the store keeps Unicode strings.</summary>
		internal const int STORE_UNICODE_OK = 0x00040000;
		/// <summary>A folder's "has subfolders" flag (boolean).</summary>
		internal const int PR_SUBFOLDERS = 0x360A000B;
		/// <summary>Property type of a multi-valued 8-bit string.</summary>
		internal const int PT_MV_STRING8 = 0x101E;
		/// <summary>Property type of a multi-valued Unicode string.</summary>
		internal const int PT_MV_UNICODE = 0x101F;
	}
}
