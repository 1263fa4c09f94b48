/*
 * Nested link-button grid columns open a modal ContactInfo dialog for the person on a clicked row.
 * After the dialog closes, they reload the page data and try to put the cursor back on the same
 * row index. The enums name column positions for the page's grids.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Web.Mail;

using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Summary description for CompanyPage.
	/// </summary>
    public partial class CompanyPage : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each member's value is its zero-based place in the list, so reordering shifts every
        /// index that depends on it.
        /// </summary>
        public enum CompanyPageTabIndex { Locations, Custom, Contacts, Interactions, Tasks, Calendar, Attachments, Emails, Purchases, Opportunities, Cases };

		private partial class ContactInfoColumn : DataGridLinkButtonColumn
		{
			public override void LinkButtonClicked(int rowNum) 
			{
				// Negative indexes are ignored before the view is indexed.
				int nRowNum = rowNum;
				if (nRowNum < 0) {
					return;
				}

				Prospector.dataSetHolderType dataSetHolder = m_p.m_dataSetHolder;
				// Indexing the view, not the table, follows the view's current sort and filter.
				// Rows without a PeopleID have no contact to open.
				CompanyPageOrdersDS.CompanyPageOrdersRow oRow = (CompanyPageOrdersDS.CompanyPageOrdersRow)m_p.dataView2[nRowNum].Row;
				if (oRow.IsPeopleIDNull())
					return;

				ContactInfo info = new ContactInfo(oRow.PeopleID, dataSetHolder.settings.UserID, dataSetHolder);
				info.ShowDialog();
				m_p.LoadOrders();
				// The view may hold fewer rows after the reload, and this bound check keeps the
				// restored index in range. The row is restored by position, so a different row may
				// be selected if the order changed.
				if(nRowNum < m_p.dataView2.Count)
					m_p.dataGrid2.CurrentRowIndex = nRowNum;
			}
		}

		/// <summary>
		/// Works like ContactInfoColumn but over the cases view and grid, with its page passed to
		/// the constructor.
		/// </summary>
		private class CaseContactInfoColumn : DataGridLinkButtonColumn
		{
			private CompanyPage m_p;

			public CaseContactInfoColumn(CompanyPage p)
			{
				m_p = p;
			}

			public override void LinkButtonClicked(int rowNum) 
			{
				int nRowNum = rowNum;
				if (nRowNum < 0) {
					return;
				}

				Prospector.dataSetHolderType dataSetHolder = m_p.m_dataSetHolder;
				CasesDS.CasesRow oRow = (CasesDS.CasesRow)m_p.dataViewCases[nRowNum].Row;
				if (oRow.IsPeopleIDNull())
					return;

				ContactInfo info = new ContactInfo(oRow.PeopleID, dataSetHolder.settings.UserID, dataSetHolder);
				info.ShowDialog();
				// Search is called once the modal dialog closes, before the old index is checked
				// against the cases view's new count.
				m_p.Search();
				if(nRowNum < m_p.dataViewCases.Count)
					m_p.dataGridCases.CurrentRowIndex = nRowNum;
			}
		}

        /// <summary>
        /// Inserting a member renumbers every member after it, which changes the column each name
        /// points to.
        /// </summary>
        private enum AttachmentCols { Opportunity, Case, Contact, Name, Category, Size, SizeOnServer, TimeAdded }
        private enum CalendarCols { Opportunity, Case, Contact, StartTime, Duration, Subject, Location }
        private enum CaseCols { ID, User, CaseReason, Account, AccountLocation, Contact, StartDate, CaseCycleStep, Importance, Status, LastStatusChange, Comments}
        private enum EmailCols { Opportunity, Case, Contact, Category, Subject, TimeAdded, SizeOnServer, Sender, Recipient }
        private enum InteractionCols { UserName, Opportunity, Case, Contact, Category, Date, Interaction }
        private enum OpportunityCols { ID, Company, User, LeadSource, SalesLocation, Account, AccountLocation, Contact, StartDate, Vendor, FirstProductType, TotalRevenue, SalesCycleStep, Importance, Status, LastStatusChange, Comments}
        private enum PurchaseGridCols { OrderID, CaseID, AccountLocation, Vendor, SKU, SerialNumber, Quantity, Measure, ProductionDate, ShipDate, Warranty, Replaces }
        private enum TaskCols { Completed, Opportunity, Case, Contact, To, From, Date, SendEmail, Description }
    }
}
