/*
 * Shows one order as a printable quote. On Load it finds the order by the ID given to the
 * constructor, builds the heading and the address block from the account, contact and location
 * rows, and fills the list by walking the order's items recursively while summing line totals into
 * m_Total. Printing goes through the preview dialog: BeginPrint resets m_PrintLine and each
 * PrintPage call continues from it, so page breaks carry over between calls. The printed page is
 * drawn from the controls' texts, so it shows exactly what Load filled in.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// A quote of one opportunity: the account and contact it is made out to, and every order
	/// item (child items under their parents) with quantity, unit price, discount and line total,
	/// and the total. It can be printed.
	/// </summary>
	public class Quote : System.Windows.Forms.Form
	{
		private Prospector.dataSetHolderType m_dataSetHolder;
		private long m_OrderID;
		/// <summary>
		/// Sum of the listed line totals; Load sets it to zero and AddItems adds each item's line
		/// total to it.
		/// </summary>
		private decimal m_Total;
		/// <summary>
		/// The next list line to print; printing runs over several pages.
		/// </summary>
		private int m_PrintLine;

		private System.Windows.Forms.Label label_Title;
		private System.Windows.Forms.TextBox textBox_To;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.Label label_Total;
		private System.Windows.Forms.Button button_Print;
		private System.Windows.Forms.Button button_Close;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.ComponentModel.Container components = null;

		public Quote(Prospector.dataSetHolderType dataSetHolder, long OrderID)
		{
			InitializeComponent();

			// Nothing is read here; the order is looked up only when the form loads.
			m_dataSetHolder = dataSetHolder;
			m_OrderID = OrderID;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label_Title = new System.Windows.Forms.Label();
			this.textBox_To = new System.Windows.Forms.TextBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.label_Total = new System.Windows.Forms.Label();
			this.button_Print = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.SuspendLayout();
			// 
			// label_Title
			// 
			this.label_Title.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label_Title.Location = new System.Drawing.Point(8, 8);
			this.label_Title.Name = "label_Title";
			this.label_Title.Size = new System.Drawing.Size(660, 24);
			this.label_Title.TabIndex = 0;
			this.label_Title.Text = "Quote";
			// 
			// textBox_To
			// 
			this.textBox_To.Location = new System.Drawing.Point(8, 36);
			this.textBox_To.Multiline = true;
			this.textBox_To.Name = "textBox_To";
			this.textBox_To.ReadOnly = true;
			this.textBox_To.Size = new System.Drawing.Size(660, 96);
			this.textBox_To.TabIndex = 1;
			this.textBox_To.Text = "";
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader6});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(8, 140);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(660, 260);
			this.listView1.TabIndex = 2;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "SKU";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Description";
			this.columnHeader2.Width = 200;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Quantity";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 70;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Unit Price";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 90;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Discount %";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 70;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Total";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 90;
			// 
			// label_Total
			// 
			this.label_Total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_Total.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label_Total.Location = new System.Drawing.Point(368, 406);
			this.label_Total.Name = "label_Total";
			this.label_Total.Size = new System.Drawing.Size(300, 16);
			this.label_Total.TabIndex = 3;
			this.label_Total.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// button_Print
			// 
			this.button_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Print.Location = new System.Drawing.Point(512, 430);
			this.button_Print.Name = "button_Print";
			this.button_Print.Size = new System.Drawing.Size(75, 23);
			this.button_Print.TabIndex = 4;
			this.button_Print.Text = "Print...";
			this.button_Print.Click += new System.EventHandler(this.button_Print_Click);
			// 
			// button_Close
			// 
			this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point(593, 430);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 5;
			this.button_Close.Text = "Close";
			// 
			// printDocument1
			// 
			this.printDocument1.DocumentName = "Quote";
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.Document = this.printDocument1;
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			// 
			// Quote
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(676, 461);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.button_Print);
			this.Controls.Add(this.label_Total);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.textBox_To);
			this.Controls.Add(this.label_Title);
			this.MinimizeBox = false;
			this.Name = "Quote";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Quote";
			this.Load += new System.EventHandler(this.Quote_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void Quote_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);

			// An order that is not found leaves the title, address, list and total with their
			// designer texts.
			DataRow orderRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(m_OrderID);
			if (orderRow == null)
				return;

			// For order 42 this gives the translated "Quote", then " 42 - ", then today's short
			// date in the current culture.
			label_Title.Text = Translation.Translate("Quote", m_dataSetHolder) + " " + m_OrderID.ToString() + " - " + DateTime.Now.ToShortDateString();
			textBox_To.Text = GetAddressText(orderRow);

			// AddItems only adds to the total and the list, so both are emptied first.
			m_Total = 0;
			listView1.Items.Clear();
			AddItems(0, 0);

			label_Total.Text = Translation.Translate("Total", m_dataSetHolder) + ": " + m_Total.ToString("c");
		}

		/// <summary>
		/// The account, the contact and the contact's business address, one per line.
		/// </summary>
		private string GetAddressText(DataRow orderRow)
		{
			// Each part is skipped when its ID is null or its row is not found, so the result can
			// be empty; every line written ends in "\r\n".
			string Text = "";
			if (!orderRow.IsNull("Customers ID"))
			{
				DataRow customerRow = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find((long)orderRow["Customers ID"]);
				if (customerRow != null)
					Text += (string)customerRow["Name"] + "\r\n";
			}

			if (!orderRow.IsNull("Customer Contacts ID"))
			{
				DataRow peopleRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)orderRow["Customer Contacts ID"]);
				if (peopleRow != null)
				{
					string FirstName = peopleRow.IsNull("First Name") ? "" : (string)peopleRow["First Name"];
					string LastName = peopleRow.IsNull("Last Name") ? "" : (string)peopleRow["Last Name"];
					// A contact with neither name still adds an empty line.
					Text += (FirstName + " " + LastName).Trim() + "\r\n";

					DataRow addressRow = peopleRow.IsNull("Business Address") ? null : m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)peopleRow["Business Address"]);
					if (addressRow != null)
					{
						foreach (string Column in new string[] { "Street", "Street2", "Street3" })
						{
							if (!addressRow.IsNull(Column) && (string)addressRow[Column] != "")
								Text += (string)addressRow[Column] + "\r\n";
						}
						string City = addressRow.IsNull("City") ? "" : (string)addressRow["City"];
						string State = addressRow.IsNull("State/Province") ? "" : (string)addressRow["State/Province"];
						string ZIP = addressRow.IsNull("ZIP/Postal Code") ? "" : (string)addressRow["ZIP/Postal Code"];
						// City "Springfield", no state and ZIP "12345" give "Springfield  12345",
						// with two spaces, because Trim only strips the ends.
						string CityStateZip = (City + " " + State + " " + ZIP).Trim();
						if (CityStateZip != "")
							Text += CityStateZip + "\r\n";
						if (!addressRow.IsNull("Country/Region") && (string)addressRow["Country/Region"] != "")
							Text += (string)addressRow["Country/Region"] + "\r\n";
					}
				}
			}
			return Text;
		}

		/// <summary>
		/// Lists the items whose parent is ParentID (0: the top level, which also takes items
		/// whose parent is not in this order), each followed by its children, indented by level.
		/// </summary>
		private void AddItems(long ParentID, int Level)
		{
			// Every call scans the whole table, and the DataView sorted by ID puts siblings in ID
			// order.
			DataTable orderItems = m_dataSetHolder.dataSetProspector.Tables["Order Items"];
			DataView dv = new DataView(orderItems);
			dv.Sort = "ID";

			for (int i = 0; i < dv.Count; i++)
			{
				DataRow dr = dv[i].Row;
				// The state is checked first because reading a field of a deleted row throws.
				if (dr.RowState == DataRowState.Deleted || (long)dr["Orders ID"] != m_OrderID)
					continue;

				long Parent = dr.IsNull("Parent") ? 0 : (long)dr["Parent"];
				if (Parent != 0)
				{
					DataRow parentRow = orderItems.Rows.Find(Parent);
					if (parentRow == null || parentRow.RowState == DataRowState.Deleted || (long)parentRow["Orders ID"] != m_OrderID)
						Parent = 0;
				}
				if (Parent != ParentID)
					continue;

				DataRow productRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find((long)dr["Products ID"]);
				string SKU = productRow == null ? "" : (string)productRow["SKU"];
				// The item's own description wins unless it is null or empty; then the product's
				// is used.
				string Description = dr.IsNull("Description") || (string)dr["Description"] == "" ?
					(productRow == null || productRow.IsNull("Description") ? "" : (string)productRow["Description"]) : (string)dr["Description"];

				decimal Quantity = (decimal)dr["Quantity"];
				decimal UnitListPrice = (decimal)dr["Unit List Price"];
				decimal UnitFinalPrice = (decimal)dr["Unit Final Price"];
				decimal LineTotal = Quantity * UnitFinalPrice;
				// List price 50 and final price 40 give 100 × 10 / 50 = 20. A zero list price
				// gives 0 instead of dividing by zero. Math.Round on a decimal rounds halves to
				// even, so 12.5 becomes 12.
				int Discount = UnitListPrice == 0 ? 0 : (int)Math.Round(100 * (UnitListPrice - UnitFinalPrice) / UnitListPrice, 0);
				m_Total += LineTotal;

				// Two non-breaking spaces per level, so a level 2 item gets four before its SKU.
				ListViewItem item = new ListViewItem(new string('\u00A0', 2 * Level) + SKU);
				item.SubItems.Add(Description);
				item.SubItems.Add(Quantity.ToString("N2"));
				item.SubItems.Add(UnitFinalPrice.ToString("c"));
				item.SubItems.Add(Discount.ToString());
				item.SubItems.Add(LineTotal.ToString("c"));
				listView1.Items.Add(item);

				// Recursing right after adding the item places its children directly under it.
				AddItems((long)dr["ID"], Level + 1);
			}
		}

		private void button_Print_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception while previewing or printing is shown as an alert.
				printPreviewDialog1.ShowDialog();
			}
			catch (Exception ex)
			{
				Translation.Alert(ex.Message, m_dataSetHolder);
			}
		}

		private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
		{
			// Each print run, such as printing from the preview after it was shown, starts again
			// at the first list line.
			m_PrintLine = 0;
		}

		/// <summary>
		/// Prints the heading and address on the first page, then as many lines of the list as
		/// fit, and the total after the last line.
		/// </summary>
		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Both fonts are made for each page and disposed on both ways out.
			Font font = new Font("Arial", 9F);
			Font bold = new Font("Arial", 11F, FontStyle.Bold);
			float x = e.MarginBounds.Left;
			float y = e.MarginBounds.Top;
			float lineHeight = font.GetHeight(e.Graphics) + 2;
			// Column starts as fractions of the printable width.
			float[] tabs = new float[] { 0F, 0.2F, 0.55F, 0.67F, 0.8F, 0.9F };
			// With a width of 650, the Quantity column starts at 0.55 × 650 = 357.5 past the left
			// margin.
			float width = e.MarginBounds.Width;

			if (m_PrintLine == 0)
			{
				e.Graphics.DrawString(label_Title.Text, bold, Brushes.Black, x, y);
				y += bold.GetHeight(e.Graphics) + 6;
				foreach (string Line in textBox_To.Lines)
				{
					e.Graphics.DrawString(Line, font, Brushes.Black, x, y);
					y += lineHeight;
				}
				y += lineHeight;
			}

			// Column headings are repeated on every page.
			for (int c = 0; c < listView1.Columns.Count; c++)
				e.Graphics.DrawString(listView1.Columns[c].Text, bold, Brushes.Black, x + tabs[c] * width, y);
			y += bold.GetHeight(e.Graphics) + 4;

			while (m_PrintLine < listView1.Items.Count)
			{
				// The check comes before drawing, so a line is never cut by the bottom margin; the
				// next page starts with this same line.
				if (y + lineHeight > e.MarginBounds.Bottom)
				{
					e.HasMorePages = true;
					font.Dispose();
					bold.Dispose();
					return;
				}
				ListViewItem item = listView1.Items[m_PrintLine];
				// This caps the cells at six because there are six tabs.
				for (int c = 0; c < item.SubItems.Count && c < tabs.Length; c++)
					e.Graphics.DrawString(item.SubItems[c].Text, font, Brushes.Black, x + tabs[c] * width, y);
				y += lineHeight;
				m_PrintLine++;
			}

			y += lineHeight;
			// The total is drawn at the Unit Price column's start, one blank line below the list.
			e.Graphics.DrawString(label_Total.Text, bold, Brushes.Black, x + tabs[3] * width, y);
			e.HasMorePages = false;
			// Also reset here, so the counter is at zero when the last page is done.
			m_PrintLine = 0;
			font.Dispose();
			bold.Dispose();
		}
	}
}
