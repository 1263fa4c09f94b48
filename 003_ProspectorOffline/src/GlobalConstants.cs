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
	}
}
