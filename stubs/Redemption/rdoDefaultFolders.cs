// Stand-in for Redemption's rdoDefaultFolders enum (the standard folders of a store). The stand-in
// store has Inbox, Outbox, Sent Items, Deleted Items, Drafts, Calendar, Contacts and Tasks; asking
// for one of the others fails as it does for a store that lacks the folder.

namespace Redemption
{
	public enum rdoDefaultFolders
	{
		olFolderDeletedItems = 3,
		olFolderOutbox = 4,
		olFolderSentMail = 5,
		olFolderInbox = 6,
		olFolderCalendar = 9,
		olFolderContacts = 10,
		olFolderTasks = 13,
		olFolderDrafts = 16,
		olPublicFoldersAllPublicFolders = 18,
		olFolderSyncIssues = 20,
		olFolderLocalFailures = 21,
		olFolderServerFailures = 22,
		olFolderRssFeeds = 25
	}
}
