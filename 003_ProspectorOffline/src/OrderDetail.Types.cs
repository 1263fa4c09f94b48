/*
 * Nested types for the order form: a tab enum, an ID-and-sequence pair, and enums giving fixed
 * column positions for a product grid and two summary tables.
 */
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Globalization;
using System.Xml.Xsl;


namespace ProspectorOffline
{
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Values run 0 to 8 in declaration order, so reordering shifts later values.
		/// </summary>
		public enum OrderTabIndex
		{
			Details,
			Custom,
			Products,
			Interactions,
			Tasks,
			Calendar,
			Attachments,
			Emails,
			Forecast
		}

		private struct SalesCycleElem
		{
			public long ID;
			public int Sequence;
		}

		enum ProductGridCols
		{
			SerialNumber = 0,
			/// <summary>
			/// Implicit values continue from zero, so Quantity is 2 and Description 14.
			/// </summary>
			AccountingStatus ,
			Quantity,
			Measure,
			UnitCost,
			UnitListPrice,
			UnitFinalPrice,
			Discount,
			TotalCost,
			Revenue,
			Contribution,
			ProductionDate,
			ShipDate,
			Warranty,
			Description
			
		}

		enum ProductSummaryCols
		{
			Vendor = 0,
			SKU = 1,
			Quantity = 2,
			Revenue = 3,
            Contribution = 4,
			Description = 5
		}
        /// <summary>
        /// Matches ProductSummaryCols except position 4 is DaysLeadTime, not Contribution.
        /// </summary>
        enum ForcSummaryCols
        {
            Vendor = 0,
            SKU = 1,
            Quantity = 2,
            Revenue = 3,
            DaysLeadTime = 4,
            Description = 5
        }
    }
}
