using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// The Outlook part of SyncOnline: the OutlookComponent is made and logged on before the
	/// server sync, reads Outlook and merges it into the data, and after the server read pushes the
	/// merged data back to Outlook. Contacts (with their folders and categories) go with the
	/// Contacts option of the login dialog, appointments and tasks with the Calendar option.
	/// </summary>
	public partial class Prospector : System.Windows.Forms.Form
	{
		/// <summary>
		/// Makes the Outlook component for this sync and logs on to Outlook. Both Outlook settings
		/// are set on first: an Outlook failure (OutlookComponent.OutlookError) turns them off, and
		/// GetOutlookDataAsync reads that back.
		/// </summary>
		private void OutlookSyncInit(out OutlookComponent ol, ref dataSetHolderType dataSetHolder, ref dataSetHolderType dataSetHolderPreSync, SyncWindow syncWin)
		{
			dataSetHolder.settings.OutlookCalendar = true;
			dataSetHolder.settings.OutlookContacts = true;
			dataSetHolder.settings.AcceptChanges();
			ol = new OutlookComponent(ref dataSetHolder, dataSetHolderPreSync, syncWin);
			ol.InitOutlookObjects();
		}

		/// <summary>
		/// Reads Outlook into the component's caches: the contact folders, categories and contacts
		/// when contacts are synced, the calendar and tasks when the calendar is synced. When
		/// Outlook failed, the dialog's Outlook options are turned off, so the rest of this sync
		/// leaves Outlook alone and the server read stores them off.
		/// </summary>
		private void GetOutlookDataAsync(OutlookComponent outlookSync, Login lDlg)
		{
			if (outlookSync == null) return;
			if (lDlg.m_syncOutlookContacts)
			{
				outlookSync.InitFolders(true, lDlg.syncFolderEntryIDList, lDlg.syncFolderIDList);
				outlookSync.InitCategories(lDlg.OutlookUniqueCategories, lDlg.ModifiedCategoriesDS, lDlg.syncCategoryList);
				outlookSync.InitContactsCache();
			}
			if (lDlg.m_syncOutlookCalendar)
			{
				outlookSync.InitCalendarCache();
				outlookSync.InitTaskCache();
			}
			OutlookSyncStillOn(lDlg);
		}

		/// <summary>
		/// Merges what was read from Outlook into the data: contacts, then appointments and tasks.
		/// </summary>
		private void SyncOutlookToProspector(ref OutlookComponent ol, SyncWindow syncWin, Login lDlg)
		{
			if (ol == null) return;
			syncWin.SetLabel(Translation.Translate("Updating from Outlook...", m_dataSetHolder));
			if (lDlg.m_syncOutlookContacts)
			{
				ol.UpdateFromContacts(true, lDlg.syncCategoryList, lDlg.ModifiedCategoriesDS);
			}
			if (lDlg.m_syncOutlookCalendar)
			{
				ol.UpdateFromCalendar(true);
				ol.UpdateFromTasks(true);
			}
			OutlookSyncStillOn(lDlg);
		}

		/// <summary>
		/// Writes the data (after the server read) to Outlook: folders and contacts, then
		/// appointments and tasks; Outlook items whose rows are gone are deleted. Logs off at the
		/// end.
		/// </summary>
		private void SyncProspectorToOutlook(OutlookComponent ol, SyncWindow syncWin, Login lDlg)
		{
			if (ol == null) return;
			syncWin.SetLabel(Translation.Translate("Updating Outlook...", m_dataSetHolder));
			if (lDlg.m_syncOutlookContacts)
			{
				ol.SyncFolders();
				ol.SyncContacts(lDlg.syncCategoryList);
			}
			if (lDlg.m_syncOutlookCalendar)
			{
				ol.SyncCalendar();
				ol.SyncTasks();
			}
			ol.CloseOutlookObjects();
			ol.Dispose();
		}

		/// <summary>
		/// Turns the dialog's Outlook options off when an Outlook failure has turned the settings
		/// off.
		/// </summary>
		private void OutlookSyncStillOn(Login lDlg)
		{
			lDlg.m_syncOutlookCalendar = lDlg.m_syncOutlookCalendar && m_dataSetHolder.settings.OutlookCalendar;
			lDlg.m_syncOutlookContacts = lDlg.m_syncOutlookContacts && m_dataSetHolder.settings.OutlookContacts;
		}
	}
}
