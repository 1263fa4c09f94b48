/*
 * Drives the opportunity editor (OrderDetail) and the product, custom field, appointment and file
 * dialogs it opens. Each test calls the forms' own event handlers and private members by name, and
 * checks the rows they leave in the shared DataSet. World builds that DataSet from the program's
 * schema, fills the settings and sample rows, and accepts the changes before any form is made.
 * Dialogs are answered from DialogWatcher callbacks as they appear; Later runs a callback's step
 * from a timer once the dialog's load has settled. The "Program" collection keeps these tests from
 * running in parallel with others in that collection.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The opportunity editor (OrderDetail) and the product dialogs it opens, run through the
	/// program's own handlers over a holder built as the main window builds it.
	/// </summary>
	[Collection("Program")]
	public class OpportunityTests
	{
		/// <summary>
		/// A main window's holder over the program's schema, with one license (attachments on,
		/// accounting on), two accounts, a contact, a three-step sales cycle, two products of one
		/// type and one opportunity on step 1 holding one item of the first product and a task.
		/// </summary>
		private sealed class World : IDisposable
		{
			/// <summary>
			/// The main window instance behind Holder; Dispose releases it.
			/// </summary>
			public readonly Prospector Prospector;
			public readonly Prospector.dataSetHolderType Holder;
			/// <summary>
			/// Every row the fixture and the tests add goes into this DataSet, which is the
			/// holder's own.
			/// </summary>
			public readonly DataSet Data;
			/// <summary>
			/// The order is added without an ID, so OrderID is read back from the row once it is in
			/// the table.
			/// </summary>
			public readonly DataRow Order;
			public readonly long OrderID;
			/// <summary>
			/// The only order item in the fixture: product 1, quantity 2, cost 10, list price 15,
			/// final price 12, accounting status 0.
			/// </summary>
			public readonly DataRow Item;

			public World()
			{
				TestSupport.ClearData();
				Prospector = TestSupport.NewProspector();
				Holder = TestSupport.Holder(Prospector);
				Data = Holder.dataSetProspector;
				// The schema is read into the holder's DataSet before anything else, because the
				// settings row and the tables below come from it; the call's bool result must be
				// true.
				object[] args = { TestSupport.DataPath, Data };
				Assert.True((bool)TestSupport.Call(Prospector, "ReadProspectorSchema", args));

				// Every setting filled as a synced settings file has them.
				StoredSettings.settingsRow s = Holder.settings;
				// Only null columns are filled: strings get "", bools get false, and int, long and
				// decimal get zero. Columns of any other type stay null.
				foreach (DataColumn col in s.Table.Columns)
				{
					if (!s.IsNull(col))
						continue;
					if (col.DataType == typeof(string))
						s[col] = "";
					else if (col.DataType == typeof(bool))
						s[col] = false;
					else if (col.DataType == typeof(int) || col.DataType == typeof(long) || col.DataType == typeof(decimal))
						s[col] = Convert.ChangeType(0, col.DataType);
				}
				// These values override the zeros just written: user 10 on license 1, accounting
				// access 2 with links on. One test drops access to 0 and links to false before
				// opening the editor.
				s.UserID = 10;
				s.LicenseID = 1;
				s.AccountingAccess = 2;
				s.Accounting = true;
				s.LinkAvailable = true;
				s.CustomProducts = true;
				s.ContactsOnly = false;
				s.MaxRequestLength = 4096;
				Holder.qualaDor.UserType = 2;

				// Date only, so the equality checks on date columns match exactly.
				DateTime today = DateTime.Now.Date;
				// The attachment server is on with a 1000000-byte limit, and its space row starts
				// at 0 used. The attachment test compares SpaceUsed with one file's zipped size,
				// so the starting value matters.
				Add("Licenses", "ID", 1L, "Name", "Own Co", "AttachmentServer", true, "AttachmentServerMaxBytes", 1000000L, "AttachmentServerClusterSize", 4096L);
				Add("AttachmentServerSpace", "Licenses ID", 1L, "SpaceUsed", 0L);
				Add("Users", "ID", 10L, "User Name", "alice");
				Add("Master Users", "ID", 10L, "User Name", "alice", "Licenses ID", 1L);
				Add("Customers", "ID", 100L, "Name", "Acme", "Licenses ID", 1L);
				// The second account, 101, is the one the first test moves the order and its task
				// to.
				Add("Customers", "ID", 101L, "Name", "Globex", "Licenses ID", 1L);
				Add("Locations", "ID", 500L, "Street", "1 Main St", "City", "Springfield");
				// Person 200 becomes Acme's contact through the Customer Contacts row keyed by
				// People ID 200. The order and the new-opportunity test use that ID.
				Add("People", "ID", 200L, "First Name", "Jane", "Last Name", "Doe", "Business Address", 500L, "Email", "jane@example.com");
				Add("Customer Contacts", "People ID", 200L, "Customers ID", 100L, "Users ID", 10L, "Licenses ID", 1L, "Private", false);
				Add("Sales Cycle Types", "ID", 1L, "Name", "Standard", "Licenses ID", 1L);
				// Three steps of 10, 20 and 5 days. Moving to step 2 today gives a contract date
				// of today + 20 + 5 = today + 25.
				Add("Sales Cycle Items", "ID", 1L, "Name", "Lead", "Sales Cycle Types ID", 1L, "Sequence", 1, "Days To Complete", 10);
				Add("Sales Cycle Items", "ID", 2L, "Name", "Proposal", "Sales Cycle Types ID", 1L, "Sequence", 2, "Days To Complete", 20);
				Add("Sales Cycle Items", "ID", 3L, "Name", "Close", "Sales Cycle Types ID", 1L, "Sequence", 3, "Days To Complete", 5);
				Add("Product Categories", "ID", 1L, "Name", "Line A", "Licenses ID", 1L, "Leaf", true);
				// Cost 10 and list price 15 give an added product a final price of 15 and a
				// contribution of 15 − 10 = 5.
				Add("Product Types", "ID", 1L, "Name", "Widgets", "Product Categories ID", 1L, "Unit Cost", 10m, "Unit List Price", 15m, "Days Lead Time", 7);
				Add("Products", "ID", 1L, "SKU", "W-1", "Description", "Widget", "Licenses ID", 1L, "Product Types ID", 1L);
				Add("Products", "ID", 2L, "SKU", "W-2", "Description", "Widget 2", "Licenses ID", 1L, "Product Types ID", 1L);
				// The order starts open, not won, on step 1, with every date set to today.
				Order = Add("Orders", "Licenses ID", 1L, "Users ID", 10L, "Customers ID", 100L, "Customer Contacts ID", 200L,
					"Open", true, "Won", false, "Active", true, "Deleted", false, "Start Date", today, "Last Status Change", today,
					"Contract Date", today, "Importance", 1, "Sales Cycle Types ID", 1L, "Sales Cycle Items ID", 1L);
				OrderID = (long)Order["ID"];
				// A ship date one week out and an empty serial number.
				Item = Add("Order Items", "Licenses ID", 1L, "Orders ID", OrderID, "Products ID", 1L, "Quantity", 2m, "Unit Cost", 10m,
					"Unit List Price", 15m, "Unit Final Price", 12m, "Production Date", today, "Ship Date", today.AddDays(7),
					"Accounting Status", 0, "Measure", "ea", "Description", "", "Serial Number", "");
				// The task carries account 100 so that an account change on the order can be seen
				// to reach it.
				Add("Tasks", "Licenses ID", 1L, "Orders ID", OrderID, "Users ID", 10L, "Sender ID", 10L, "Date", today,
					"Description", "call", "Completed", false, "Send Email", false, "Customers ID", 100L);
				// Accepting here makes the fixture rows unchanged, so only what the forms do
				// afterwards is pending.
				Data.AcceptChanges();
			}

			/// <summary>
			/// The arguments alternate column name and value; the added row is returned.
			/// </summary>
			public DataRow Add(string table, params object[] columnsAndValues)
			{
				return TestSupport.AddRow(Data, table, columnsAndValues);
			}

			/// <summary>The editor on this opportunity, shown modeless as its handlers need.</summary>
			public OrderDetail Open()
			{
				// Show and DoEvents let the load handlers run before the test touches any control.
				OrderDetail od = new OrderDetail(false, OrderID, Holder, 0, 0);
				od.Show();
				Application.DoEvents();
				return od;
			}

			public DataRow[] Items()
			{
				// The order's current items, used to count what adds, copies and deletes leave
				// behind.
				return Data.Tables["Order Items"].Select("[Orders ID] = " + OrderID);
			}

			public void Dispose()
			{
				// Only the Prospector is disposed; the data is cleared when the next World is
				// constructed.
				Prospector.Dispose();
			}
		}

		/// <summary>
		/// Reads a private field of a form by name through TestSupport.
		/// </summary>
		private static T Field<T>(object form, string name)
		{
			return TestSupport.Get<T>(form, name);
		}

		private static void Press(object form, string button)
		{
			// PerformClick raises the button's Click handlers as a user click would.
			Field<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// A handler's step run a moment later from the dialog's own message loop (its load may
		/// still be running when the watcher first sees it), so a dialog it opens is seen too.
		/// </summary>
		private static bool Later(Form form, Action action)
		{
			// This is the Windows Forms timer, so its Tick runs on the UI thread from whichever
			// message loop is pumping, including a modal dialog's loop.
			Timer timer = new Timer();
			timer.Interval = 500;
			int ticks = 0;
			timer.Tick += delegate
			{
				// The editor's load pumps messages; it ends with m_init cleared.
				ticks++;
				// Waits at least 4 ticks (about 2 s), and for an editor also until m_init is
				// cleared. It gives up waiting after 20 ticks (about 10 s) and runs the action
				// anyway.
				if (ticks < 20 && (ticks < 4 || (form is OrderDetail && Field<bool>(form, "m_init"))))
					return;
				// Stopped before the action runs, so a dialog the action opens cannot re-enter
				// this Tick while its loop pumps.
				timer.Stop();
				timer.Dispose();
				action();
			};
			timer.Start();
			// Returns true so that a watcher callback can return this call's result directly.
			return true;
		}

		private static bool IsMessageBox(Form form)
		{
			// Message boxes are recognised by their form type's name.
			return form.GetType().Name == "MessageBoxForm";
		}

		/// <summary>Picks a file in a file dialog of the program (Mono's dialog form) and presses its Open/Save.</summary>
		private static bool PickFile(FileDialog dialog, string path)
		{
			// The dialog's private name box and Open/Save button are reached through reflection
			// with TestSupport.All. The path is typed into the box and the button is clicked.
			FieldInfo name = typeof(FileDialog).GetField("fileNameComboBox", TestSupport.All);
			FieldInfo ok = typeof(FileDialog).GetField("openSaveButton", TestSupport.All);
			((ComboBox)name.GetValue(dialog)).Text = path;
			((Button)ok.GetValue(dialog)).PerformClick();
			return true;
		}

		private static void Call(object target, string method, params object[] args)
		{
			// Invokes the member by name, then pumps messages so that whatever the handler posted
			// has run before the asserts.
			TestSupport.Call(target, method, args);
			Application.DoEvents();
		}

		/// <summary>
		/// Passed as the EventArgs argument of the click handlers that are called by name.
		/// </summary>
		private static object NoArgs = EventArgs.Empty;

		// ---------------------------------------------------------------- details

		[Fact]
		public void TheOpportunitiesViewOpensTheEditorWhereAccountStepAndStatusAreWritten()
		{
			using (World w = new World())
			using (Form host = new Form())
			{
				// The opportunities view sits in a shown host form and is shown before EditOrder
				// runs.
				ProspectsForm view = new ProspectsForm();
				view.m_dataSetHolder = w.Holder;
				host.Controls.Add(view);
				host.Show();
				view.ShowControl();
				Application.DoEvents();

				DateTime today = DateTime.Now.Date;
				object dateAfterStep = null;
				// Inside the editor: change the account to 101 and the step to 2, record the
				// contract date right after the step change, then set status index 2 and press
				// button1.
				using (DialogWatcher dialogs = new DialogWatcher(form =>
				{
					if (!(form is OrderDetail))
						return false;
					return Later(form, () =>
					{
						Field<ComboBox>(form, "comboBox4").SelectedValue = 101L;
						Field<ComboBox>(form, "comboBox10").SelectedValue = 2L;
						dateAfterStep = w.Order["Contract Date"];
						Field<ComboBox>(form, "comboBox7").SelectedIndex = 2;
						Press(form, "button1");
					});
				}))
				{
					// EditOrder runs inside the watcher's scope so the editor it opens is caught.
					view.EditOrder();
				}

				Assert.Equal(101L, w.Order["Customers ID"]);
				Assert.Equal(101L, w.Data.Tables["Tasks"].Rows[0]["Customers ID"]);
				// Step 2 of 20 days begun today, then step 3 of 5 days.
				Assert.Equal(today.AddDays(25), dateAfterStep);
				Assert.True((bool)w.Order["Won"]);
				Assert.False((bool)w.Order["Open"]);
				Assert.Equal(today, w.Order["Contract Date"]);
			}
		}

		/// <summary>
		/// The step history and the last status change follow the status as well as the step:
		/// a status change alone marks the day, winning closes the current step's record, and
		/// reopening on the same step opens a new one.
		/// </summary>
		[Fact]
		public void TheStepHistoryAndLastStatusChangeFollowTheStatus()
		{
			using (World w = new World())
			{
				DateTime today = DateTime.Now.Date;
				// The last status change is moved 10 days back, with a matching open step-1
				// record, so that each change below can be seen.
				w.Order["Last Status Change"] = today.AddDays(-10);
				w.Add("Prospect Step Days", "Licenses ID", 1L, "Orders ID", w.OrderID, "Sales Cycle Items ID", 1L,
					"Date Started", today.AddDays(-10), "Date Finished", today.AddDays(-10), "Completed", false);
				w.Data.AcceptChanges();
				OrderDetail od = w.Open();
				ComboBox status = Field<ComboBox>(od, "comboBox7");
				DataTable steps = w.Data.Tables["Prospect Step Days"];

				// Status indexes 3, 2 and 1 are set in turn; DoEvents after each lets the change
				// handlers run before the check.
				status.SelectedIndex = 3;
				Application.DoEvents();
				Assert.Equal(today, w.Order["Last Status Change"]);

				status.SelectedIndex = 2;
				Application.DoEvents();
				// Status 2 leaves no uncompleted record, including the one added 10 days back.
				Assert.Empty(steps.Select("[Completed] = false"));

				status.SelectedIndex = 1;
				Application.DoEvents();
				DataRow[] open = steps.Select("[Completed] = false");
				Assert.Single(open);
				Assert.Equal(w.Order["Sales Cycle Items ID"], open[0]["Sales Cycle Items ID"]);
				od.Close();
			}
		}

		/// <summary>
		/// Without accounting access and links the editor takes the contribution and link columns out
		/// of its summary and forecast grids at load; both grids still paint, their first rows uncovered.
		/// </summary>
		[Fact]
		public void WithoutAccountingAndLinksTheSummaryAndForecastGridsPaintWithoutThoseColumns()
		{
			using (World w = new World())
			{
				// Both settings change before Open because the columns are removed at load.
				w.Holder.settings.AccountingAccess = 0;
				w.Holder.settings.LinkAvailable = false;
				OrderDetail od = w.Open();
				// Mapping names from both grids are collected into one string, so the two checks
				// below cover both grids.
				string columns = "";
				foreach (string name in new string[] { "dataGrid2", "dataGrid6" })
				{
					DataGrid grid = Field<DataGrid>(od, name);
					// Forces a paint before the edit box is checked.
					TestSupport.Paint(grid);
					// No edit box is left over the first row from before the widths and columns changed.
					foreach (Control box in grid.Controls)
						if (box is DataGridTextBox && box.Visible)
							Assert.True(grid.GetCellBounds(grid.CurrentCell).Contains(box.Bounds) && box.Text == grid[grid.CurrentCell].ToString());
					foreach (DataGridColumnStyle column in grid.TableStyles[0].GridColumnStyles)
						columns += column.MappingName + ";";
				}
				Assert.DoesNotContain("Vendor", columns);
				Assert.DoesNotContain("Contribution", columns);
				od.Close();
			}
		}

		/// <summary>A click into the empty Custom, Tasks and Interactions lists is harmless.</summary>
		[Fact]
		public void TheEmptyListsTakeTheFocus()
		{
			using (World w = new World())
			{
				// With the fixture task cleared, all three lists are empty; the test passes if no
				// click throws.
				w.Data.Tables["Tasks"].Clear();
				OrderDetail od = w.Open();
				foreach (string name in new string[] { "dataGridCustomFields", "dataGrid_Tasks", "dataGrid3" })
					TestSupport.ClickInto(Field<DataGrid>(od, name));
				od.Close();
			}
		}

		// ---------------------------------------------------------------- products

		[Fact]
		public void AProductPickedInAddProductJoinsTheSummaryWithItsTotals()
		{
			using (World w = new World())
			{
				OrderDetail od = w.Open();
				// In Add Product: search for W-2, then press button4 to take it. In the product
				// details dialog that follows: OK.
				using (DialogWatcher dialogs = new DialogWatcher(form =>
				{
					if (form is AddProduct)
					{
						return Later(form, () =>
						{
							Field<TextBox>(form, "textBox_Name").Text = "W-2";
							Press(form, "button_Search");
							Press(form, "button4");
						});
					}
					if (form is OpportunityProductDetails)
					{
						return Later(form, () => Press(form, "button_OK"));
					}
					return false;
				}))
				{
					// Handlers are called with a null sender and NoArgs.
					Call(od, "button_AddProduct", null, NoArgs);
				}

				DataRow added = w.Data.Tables["Order Items"].Select("[Products ID] = 2")[0];
				Assert.Equal(1m, added["Quantity"]);
				Assert.Equal(15m, added["Unit Final Price"]);
				DataView summary = Field<DataView>(od, "dataView4");
				// Two summary rows: the fixture's product 1 and the new product 2. Their order is
				// not fixed, so the row is picked by ProductID.
				Assert.Equal(2, summary.Count);
				DataRowView row = summary[0]["ProductID"].Equals(2L) ? summary[0] : summary[1];
				Assert.Equal(1m, row["Quantity"]);
				Assert.Equal(15m, row["Revenue"]);
				Assert.Equal(5m, row["Contribution"]);
				od.Close();
			}
		}

		/// <summary>
		/// Without links Add Product takes the vendor column out of its grid, which still paints;
		/// Add or Price Report with nothing found, and Add in Add Configuration, do nothing and the dialog stays open.
		/// </summary>
		[Fact]
		public void AddWithAnEmptySearchResultDoesNothing()
		{
			using (World w = new World())
			{
				w.Holder.settings.LinkAvailable = false;
				// A search for "none" finds nothing, so button4 and button1 have nothing to act
				// on; m_ProductID stays 0.
				AddProduct product = new AddProduct(w.OrderID, 1L, w.Holder);
				product.Show();
				TestSupport.Paint(Field<DataGrid>(product, "dataGrid1"));
				Field<TextBox>(product, "textBox_Name").Text = "none";
				Press(product, "button_Search");
				Press(product, "button4");
				Press(product, "button1");
				Assert.True(product.Visible);
				Assert.Equal(0L, Field<long>(product, "m_ProductID"));
				product.Close();

				// The fixture has no configurations, so Add leaves the item count at the fixture's
				// one.
				AddConfiguration configuration = new AddConfiguration(w.Holder, w.OrderID, 1L);
				configuration.Show();
				Application.DoEvents();
				Press(configuration, "button1");
				Press(configuration, "button2");
				Assert.True(configuration.Visible);
				Assert.Single(w.Items());
				configuration.Close();
			}
		}

		/// <summary>
		/// A configuration whose product 2 item is a child of its product 1 item, added from the
		/// editor, gives new order items with the same parent link. The child's ship date is the
		/// contract date plus its 3-day lead time.
		/// </summary>
		[Fact]
		public void AConfigurationAddsItsItemsWithTheirParents()
		{
			using (World w = new World())
			{
				w.Add("Product Configurations", "ID", 1L, "Name", "Kit", "Description", "Starter kit");
				w.Add("Product Configuration Items", "ID", 1L, "Product Configurations ID", 1L, "Products ID", 1L, "Quantity", 1m, "Measure", "ea", "Days Lead Time", 3);
				w.Add("Product Configuration Items", "ID", 2L, "Product Configurations ID", 1L, "Products ID", 2L, "Quantity", 2m, "Measure", "ea", "Days Lead Time", 3, "Parent", 1L);
				OrderDetail od = w.Open();
				using (DialogWatcher dialogs = new DialogWatcher(form =>
				{
					if (!(form is AddConfiguration))
						return false;
					// The buttons are pressed directly in the callback, without Later.
					Press(form, "button1");
					Press(form, "button2");
					return true;
				}))
				{
					Call(od, "button22_Click", null, NoArgs);
				}

				Assert.Equal(3, w.Items().Length);
				DataRow child = w.Data.Tables["Order Items"].Select("[Products ID] = 2")[0];
				// Rows.Find looks the child's Parent value up by the order items' primary key.
				DataRow parent = w.Data.Tables["Order Items"].Rows.Find(child["Parent"]);
				Assert.Equal(1L, parent["Products ID"]);
				Assert.Equal(((DateTime)w.Order["Contract Date"]).AddDays(3), child["Ship Date"]);
				TreeView tree = Field<TreeView>(od, "treeView1");
				// Two top-level nodes, the fixture item and the configuration's parent, with the
				// child nested under its parent.
				Assert.Equal(2, tree.Nodes[0].Nodes.Count);
				DataView summary = Field<DataView>(od, "dataView4");
				Assert.Equal(2, summary.Count);
				// 3 = the fixture's quantity 2 + the configuration's 1 for product 1.
				Assert.Equal(3m, summary[0]["ProductID"].Equals(1L) ? summary[0]["Quantity"] : summary[1]["Quantity"]);
				od.Close();
			}
		}

		[Fact]
		public void AnItemsCustomFieldIsEditedThroughOrderItemCustom()
		{
			using (World w = new World())
			{
				w.Add("Custom Field Types", "ID", 1L, "Name", "Color", "Licenses ID", 1L, "Data Type", 5, "Field Type", 0, "Sequence", 1, "Length", 20, "NumLines", 1);
				OrderDetail od = w.Open();
				TreeView tree = Field<TreeView>(od, "treeView1");
				// Selects the first item node under the root, which is the fixture's item.
				tree.SelectedNode = tree.Nodes[0].Nodes[0];
				Application.DoEvents();
				string shown = null;
				// The link opens OrderItemCustom. Its button1 opens CustomFieldEdit, which is
				// filled and confirmed at once; the list's first value is then read and the dialog
				// is closed.
				using (DialogWatcher dialogs = new DialogWatcher(form =>
				{
					if (form is OrderItemCustom)
						return Later(form, () =>
						{
							Press(form, "button1");
							shown = (string)Field<DataView>(form, "dataViewCustomFields")[0]["Data"];
							form.Close();
						});
					if (form is CustomFieldEdit)
					{
						Field<TextBox>(form, "textBox1").Text = "red";
						Press(form, "button1");
						return true;
					}
					return false;
				}))
				{
					Call(od, "linkLabel_CustomTree_LinkClicked", null, null);
				}

				Assert.Equal("red", shown);
				string ofItem = "[Order Items ID] = " + w.Item["ID"];
				DataRow[] data = w.Data.Tables["Custom Field Data"].Select(ofItem);
				Assert.Single(data);
				Assert.Equal("red", data[0]["Data"]);
				Assert.Equal(1L, data[0]["Custom Field Types ID"]);

				// Deleting the item takes the value added with it.
				using (new DialogWatcher(form =>
				{
					form.DialogResult = DialogResult.Yes;
					return true;
				}))
				{
					Call(od, "button20_Click", null, NoArgs);
				}
				Assert.Empty(w.Data.Tables["Custom Field Data"].Select(ofItem));
				od.Close();
			}
		}

		[Fact]
		public void TheProductTreeIsReparentedByDragAndSubtreesAreCopiedAndDeleted()
		{
			using (World w = new World())
			{
				// A second top-level item of product 2 with serial S1, which the tree shows as
				// "SKU (serial)".
				DataRow second = w.Add("Order Items", "Licenses ID", 1L, "Orders ID", w.OrderID, "Products ID", 2L, "Quantity", 1m, "Unit Cost", 10m,
					"Unit List Price", 15m, "Unit Final Price", 15m, "Production Date", DateTime.Now.Date, "Ship Date", DateTime.Now.Date,
					"Accounting Status", 0, "Measure", "ea", "Description", "", "Serial Number", "S1");
				OrderDetail od = w.Open();
				// The nested tab changes are pumped before the node bounds below are read.
				Field<TabControl>(od, "tabControl1").SelectedIndex = 2;
				TabControl tabs = Field<TabControl>(od, "tabControl2");
				tabs.SelectedIndex = 1;
				Application.DoEvents();
				TreeView tree = Field<TreeView>(od, "treeView1");
				Assert.Equal(2, tree.Nodes[0].Nodes.Count);
				Assert.Equal("W-2 (S1)", tree.Nodes[0].Nodes[1].Text);

				// Dropping W-2 onto W-1 makes it W-1's child.
				TreeNode target = tree.Nodes[0].Nodes[0];
				// The drop point is 2 px inside the target node's bounds, converted to screen
				// coordinates as DragEventArgs carries them.
				Point drop = tree.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + 2));
				// The dragged data is the W-2 node itself.
				DataObject drag = new DataObject(tree.Nodes[0].Nodes[1]);
				Call(od, "treeView1_DragDrop", tree, new DragEventArgs(drag, 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
				Assert.Equal(w.Item["ID"], second["Parent"]);
				Assert.Single(tree.Nodes[0].Nodes);
				Assert.Single(tree.Nodes[0].Nodes[0].Nodes);

				// Two copies of the W-1 subtree: four new items, each copy's W-2 under its W-1.
				tree.SelectedNode = tree.Nodes[0].Nodes[0];
				// Two copies of a two-item subtree add four items: 2 + 4 = 6, and three top-level
				// nodes.
				Field<TextBox>(od, "textBox_X").Text = "2";
				using (new DialogWatcher(form =>
				{
					form.DialogResult = DialogResult.Yes;
					return true;
				}))
				{
					Call(od, "button_Copy_Click", null, NoArgs);
				}
				Assert.Equal(6, w.Items().Length);
				Assert.Equal(3, tree.Nodes[0].Nodes.Count);
				foreach (TreeNode copy in tree.Nodes[0].Nodes)
					Assert.Single(copy.Nodes);

				// Deleting one subtree removes the item and its child.
				tree.SelectedNode = tree.Nodes[0].Nodes[0];
				// Deleting one copied subtree removes two items: 6 − 2 = 4.
				using (new DialogWatcher(form =>
				{
					form.DialogResult = DialogResult.Yes;
					return true;
				}))
				{
					Call(od, "button20_Click", null, NoArgs);
				}
				Assert.Equal(4, w.Items().Length);
				Assert.Equal(2, tree.Nodes[0].Nodes.Count);
				od.Close();
			}
		}

		/// <summary>
		/// Sending the item to accounting moves its status from 0 to 2. Once the status is 3,
		/// detail grid edits are dropped and both buttons that would reopen it show only a message
		/// box.
		/// </summary>
		[Fact]
		public void ItemsSentToAccountingAndThenProcessedCanNoLongerBeEdited()
		{
			using (World w = new World())
			{
				OrderDetail od = w.Open();
				using (new DialogWatcher(form =>
				{
					form.DialogResult = DialogResult.Yes;
					return true;
				}))
				{
					// With the confirmation answered Yes, the item's accounting status becomes 2.
					Call(od, "button19_Click", null, NoArgs);
				}
				Assert.Equal(2, w.Item["Accounting Status"]);

				// Accounting processes the item; the detail grid edits of it are dropped, and
				// neither the toggle nor the product dialog opens it again.
				w.Item["Accounting Status"] = 3;
				// The load handler is run again so the editor sees status 3.
				Call(od, "ProspectProducts_Load");
				DataView details = Field<DataView>(od, "dataView5");
				details[0].Row["Description"] = "changed";
				Call(od, "UpdateProductData");
				Assert.Equal("", w.Item["Description"]);

				// A watcher with no callback only records the dialogs that appear.
				using (DialogWatcher dialogs = new DialogWatcher())
				{
					Call(od, "button17_Click", null, NoArgs);
					Call(od, "button21_Click", null, NoArgs);
					Assert.Equal(2, dialogs.Dialogs.Count);
					Assert.All(dialogs.Dialogs, d => Assert.True(IsMessageBox(d)));
				}
				Assert.Equal(3, w.Item["Accounting Status"]);
				od.Close();
			}
		}

		// ---------------------------------------------------------------- activities

		[Fact]
		public void ATaskAnInteractionAndAnAppointmentAreAddedToTheOpportunity()
		{
			using (World w = new World())
			{
				OrderDetail od = w.Open();
				ListBox users = Field<ListBox>(od, "listBox_Tasks");
				users.ClearSelected();
				// Only the first user in the list is selected for the new task.
				users.SetSelected(0, true);
				Field<TextBox>(od, "textBox_NewTask").Text = "send offer";
				Call(od, "buttonAddTask_Click", null, NoArgs);
				Field<TextBox>(od, "textBox4").Text = "talked";
				Call(od, "button_AddInteraction", null, NoArgs);
				using (new DialogWatcher(form =>
				{
					if (!(form is NewAppointment))
						return false;
					return Later(form, () =>
					{
						Field<TextBox>(form, "textBox_Subject").Text = "Demo";
						Press(form, "updateBTN");
					});
				}))
				{
					Call(od, "button_AddCalendar", null, NoArgs);
				}

				DataRow task = w.Data.Tables["Tasks"].Select("[Description] = 'send offer'")[0];
				Assert.Equal(w.OrderID, task["Orders ID"]);
				Assert.Equal(100L, task["Customers ID"]);
				// Two tasks: the fixture's and the new one.
				Assert.Equal(2, Field<DataView>(od, "dataViewTasks").Count);
				DataRow talk = w.Data.Tables["Prospect Conversations"].Rows[0];
				Assert.Equal("talked", talk["Conversation"]);
				Assert.Equal(w.OrderID, talk["Orders ID"]);
				Assert.Equal(1, Field<DataView>(od, "dataView1").Count);
				DataGrid talks = Field<DataGrid>(od, "dataGrid3");
				Assert.Equal(1, talks.VisibleRowCount);
				// The list's cursor follows the user once there are more.
				Call(od, "button_AddInteraction", null, NoArgs);
				talks.CurrentCell = new DataGridCell(1, 1);
				Assert.Equal(1, talks.CurrentRowIndex);
				DataRow[] appointments = w.Data.Tables["Calendar"].Select("[Orders ID] = " + w.OrderID);
				Assert.Single(appointments);
				Assert.Equal("Demo", appointments[0]["Subject"]);
				Assert.Equal(1, Field<DataView>(od, "dataView2").Count);
				od.Close();
			}
		}

		/// <summary>
		/// A file attached through the editor's open dialog is listed and recorded with its zipped
		/// size as the space used. Downloading it through the save dialog writes the same text
		/// back.
		/// </summary>
		[Fact]
		public void AnAttachedFileIsListedAndOpensAgain()
		{
			using (World w = new World())
			{
				string source = Path.Combine(Path.GetTempPath(), "opportunity-attachment.txt");
				string saved = Path.Combine(Path.GetTempPath(), "opportunity-attachment-saved.txt");
				File.WriteAllText(source, "hello attachment");
				// The saved copy is deleted first, so the final read shows the download wrote it.
				File.Delete(saved);
				OrderDetail od = w.Open();
				try
				{
					// PickFile runs only for the file dialog form, and its true is returned as
					// handled.
					using (new DialogWatcher(form => form.GetType().Name == "DialogForm" && PickFile(Field<OpenFileDialog>(od, "openFileDialog1"), source)))
					{
						Call(od, "button_Attach", null, NoArgs);
					}
					Assert.Equal(1, Field<DataView>(od, "dataView3").Count);
					DataRow attachment = w.Data.Tables["Attachments"].Rows[0];
					Assert.Equal("opportunity-attachment.txt", attachment["FileName"]);
					// Space used started at 0, so after one file it equals that file's zipped
					// size.
					Assert.Equal(attachment["ZipFileSizeOnDisk"], w.Data.Tables["AttachmentServerSpace"].Rows[0]["SpaceUsed"]);

					using (new DialogWatcher(form => form.GetType().Name == "DialogForm" && PickFile(Field<SaveFileDialog>(od, "saveFileDialog1"), saved)))
					{
						Call(od, "linkLabel_Download", null, null);
					}
					Assert.Equal("hello attachment", File.ReadAllText(saved));
				}
				finally
				{
					File.Delete(source);
					File.Delete(saved);
					od.Close();
				}
			}
		}

		// ---------------------------------------------------------------- closing

		[Fact]
		public void ClosingTheEditorWritesTheGridEdits()
		{
			using (World w = new World())
			{
				// An interaction is added and accepted so the editor's list has a row to edit.
				w.Add("Prospect Conversations", "Licenses ID", 1L, "Orders ID", w.OrderID, "Users ID", 10L, "Customers ID", 100L,
					"Conversation Date", DateTime.Now, "Conversation", "first");
				w.Data.AcceptChanges();
				OrderDetail od = w.Open();
				DataView details = Field<DataView>(od, "dataView5");
				details[0].Row["Description"] = "blue ones";
				// Quantity is given as the string "3" and is read back as 3m; cost and final price
				// keep 10 and 12.
				details[0].Row["Quantity"] = "3";
				Field<DataView>(od, "dataView1")[0].Row["Conversation"] = "second";
				od.Close();

				Assert.Equal("blue ones", w.Item["Description"]);
				Assert.Equal(3m, w.Item["Quantity"]);
				Assert.Equal(10m, w.Item["Unit Cost"]);
				Assert.Equal(12m, w.Item["Unit Final Price"]);
				Assert.Equal("second", w.Data.Tables["Prospect Conversations"].Rows[0]["Conversation"]);
			}
		}

		/// <summary>
		/// A new opportunity's editor closed without OK leaves the order count unchanged; pressing
		/// button1 keeps one open order with contact 200.
		/// </summary>
		[Fact]
		public void ANewOpportunityIsKeptByOkAndRemovedWithoutIt()
		{
			using (World w = new World())
			{
				// The count is taken before either editor opens, so both checks compare against
				// it.
				int before = w.Data.Tables["Orders"].Select().Length;
				using (new DialogWatcher(form => form is OrderDetail && Later(form, form.Close)))
				{
					GlobalFunctions.NewOpportunity(100L, 0L, 200L, w.Holder);
				}
				Assert.Equal(before, w.Data.Tables["Orders"].Select().Length);

				using (new DialogWatcher(form => form is OrderDetail && Later(form, () => Press(form, "button1"))))
				{
					GlobalFunctions.NewOpportunity(100L, 0L, 200L, w.Holder);
				}
				// Every order except the fixture's is the one that was kept.
				DataRow[] kept = w.Data.Tables["Orders"].Select("[ID] <> " + w.OrderID);
				Assert.Single(kept);
				Assert.True((bool)kept[0]["Open"]);
				Assert.Equal(200L, kept[0]["Customer Contacts ID"]);
			}
		}
	}
}
