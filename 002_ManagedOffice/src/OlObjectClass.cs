using System;

namespace ManagedOffice {
	/// <summary>
	/// Enum for the class of the object
	/// </summary>
	public enum OlObjectClass {
		/// <summary>An action to perform for a rule that applies to an item.</summary>
		olAction = 32,
		/// <summary>Collection of all action objects by which to perform a rule that applies to an object.</summary>
		olActions = 33,
		/// <summary>Collection of all AddressEntry objects in an address list of a message recipient.</summary>
		olAddressEntries = 21,
		/// <summary>AddressEntry for an item recipient.</summary>
		olAddressEntry = 8,
		/// <summary>AddressList collection within a message recipient list.</summary>
		olAddressList = 7,
		/// <summary>Collection of the AddressList objectes that hold the address book of a message recipient.</summary>
		olAddressLists = 20,
		/// <summary>message attachment; more precisely, metadata that represents an item or a file attached to the Outlook item.</summary>
		olAttachment = 5,
		/// <summary>Attachments collection.</summary>
		olAttachments = 18,
		/// <summary>Appointment item.</summary>
		olAppointment = 26,
		/// <summary>
		/// Application object itself; values below are COM class codes and must not be renumbered.
		/// </summary>
		olApplication = 0,
		/// <summary>Conflict instance (obsolete)</summary>
		olConflict = 102,
		/// <summary>Conflict collection (obsolete)</summary>
		olConflicts = 103,
		/// <summary>Contact item.</summary>
		olContact = 40,
		/// <summary>A Contact list.</summary>
		olDistributionList = 69,
		/// <summary>Document.</summary>
		olDocument = 41,
		/// <summary>Exception class that has been changed from the original recurring item.</summary>
		olException = 30,
		/// <summary>Collection of Exception objects that collectively make up a single Appointment object but have been changed from the recurring item.</summary>
		olExceptions = 29,
		/// <summary>The application's Explorer object</summary>
		olExplorer = 34,
		/// <summary>Explorers Collection</summary>
		olExplorers = 60,
		/// <summary>MAPIFolder, a base container.</summary>
		olFolder = 2,
		/// <summary>collection of the Folder objects.</summary>
		olFolders = 15,
		/// <summary>Metadata that describes the appearance of a form.</summary>
		olFormDescription = 37,
		/// <summary>The application's Inspector object.</summary>
		olInspector = 35,
		/// <summary>Collection of Inspector objects that is the set of opened item windows in the Explorer.</summary>
		olInspectors = 61,
		/// <summary>Properties of an item.</summary>
		olItemProperties = 98,
		/// <summary>Property of an item.</summary>
		olItemProperty = 99,
		/// <summary>Items Collection.</summary>
		olItems = 16,
		/// <summary>Journal item</summary>
		olJournal = 42,
		/// <summary>Link to an Outlook Bar Shortcut object.</summary>
		olLink = 75,
		/// <summary>represents the shortcut bar in the Outlook client.</summary>
		olLinks = 76,
		/// <summary>E-mail message.</summary>
		olMail = 43,
		/// <summary>Meeting cancellation request.</summary>
		olMeetingCancellation = 54,
		/// <summary>meeting invitation.</summary>
		olMeetingRequest = 53,
		/// <summary>Negative meeting response.</summary>
		olMeetingResponseNegative = 55,
		/// <summary>Positive meeting response.</summary>
		olMeetingResponsePositive = 56,
		/// <summary>Tentative meeting response.</summary>
		olMeetingResponseTentative = 57,
		/// <summary>The MAPI session.</summary>
		olNamespace = 1,
		/// <summary>Note</summary>
		olNote = 44,
		/// <summary>A shortcut group in the Outlook Bar.</summary>
		olOutlookBarGroup = 66,
		/// <summary>
		/// Collection of the shortcut groups in the Outlook Bar.
		/// </summary>
		olOutlookBarGroups = 65,
		/// <summary>Generally defined as the pane containing the Outlook Bar or Folder List, or the task pane, used to preview the task.</summary>
		olOutlookBarPane = 63,
		/// <summary>A shortcut on the Outlook Bar.</summary>
		olOutlookBarShortcut = 68,
		/// <summary>A collection of the Shortcut objects on the Outlook Bar.</summary>
		olOutlookBarShortcuts = 67,
		/// <summary>represents an element of the Outlook Bar that is not a group or a shortcut.</summary>
		olOutlookBarStorage = 64,
		/// <summary>
		/// Pages of the form.
		/// </summary>
		olPages = 36,
		/// <summary>A collection that covers all the objects within a specific panel of Microsoft Outlook.</summary>
		olPanes = 62,
		/// <summary>Post item.</summary>
		olPost = 45,
		/// <summary>Pages of the active form.</summary>
		olPropertyPages = 71,
		/// <summary>Interface to support a form object for an Outlook item. Not exposed through the Outlook object model.</summary>
		olPropertyPageSite = 70,
		/// <summary>Recipient.</summary>
		olRecipient = 4,
		/// <summary>Recipients.</summary>
		olRecipients = 17,
		/// <summary>RecurrencePattern</summary>
		olRecurrencePattern = 28,
		/// <summary>Reminder. Not exposed through the Outlook object model.</summary>
		olReminder = 101,
		/// <summary>Reminder collection. Not exposed through the Outlook object model.</summary>
		olReminders = 100,
		/// <summary>Remote item.</summary>
		olRemote = 47,
		/// <summary>Report item</summary>
		olReport = 46,
		/// <summary>Results collection from an item search.</summary>
		olResults = 78,
		/// <summary>Current search, active or saved, in one instance of Microsoft Outlook.</summary>
		olSearch = 77,
		/// <summary>selection in the active Explorer window.</summary>
		olSelection = 74,
		/// <summary>A MAPI object that needs to move between a local computer and an Exchange server during synchronization.</summary>
		olSyncObject = 72,
		/// <summary>Collection of all the SyncObject objects in the session.</summary>
		olSyncObjects = 73,
		/// <summary>Task item.</summary>
		olTask = 48,
		/// <summary>Task request.</summary>
		olTaskRequest = 49,
		/// <summary>acceptance reply to a task request.</summary>
		olTaskRequestAccept = 51,
		/// <summary>decline reply to a task request</summary>
		olTaskRequestDecline = 52,
		/// <summary>Update of the details of a task to a task owner.</summary>
		olTaskRequestUpdate = 50,
		/// <summary>Custom properties.</summary>
		olUserProperties = 38,
		/// <summary>User defined property.</summary>
		olUserProperty = 39,
		/// <summary>Explorer view.</summary>
		olView = 80,
		/// <summary>Explorer view collection.</summary>
		olViews = 79,
	}
}
