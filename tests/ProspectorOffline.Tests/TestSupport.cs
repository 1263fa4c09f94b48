using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program's forms and data files are shared by every test (one output folder, one display).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// What the tests share: the program's folders, calls into the program's own private members,
	/// a fresh main window over a clean data folder, and the closing of the dialogs that a job opens.
	/// </summary>
	internal static class TestSupport
	{
		public const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		private static readonly string[] s_programFolders = { "data", "images", "help", "Attachments", "Temp" };
		private static readonly List<string> s_created = new List<string>();

		/// <summary>
		/// The program finds its files beside the executable that started the process, here the test
		/// host: the build's data, images and help are laid there for the tests, and what the tests
		/// laid there is removed when they end.
		/// </summary>
		static TestSupport()
		{
			// CodeBase, not Location: the runner may load a shadow copy from elsewhere.
			string built = Path.GetDirectoryName(new Uri(typeof(TestSupport).Assembly.CodeBase).LocalPath);
			foreach (string folder in s_programFolders)
			{
				string target = Path.Combine(StartupPath, folder);
				if (Directory.Exists(target))
					continue;
				s_created.Add(target);
				Directory.CreateDirectory(target);
				string source = Path.Combine(built, folder);
				if (Directory.Exists(source))
					Copy(source, target);
			}
		}

		/// <summary>Removes the folders that the tests laid beside the test host.</summary>
		public static void RemoveProgramFolders()
		{
			foreach (string target in s_created)
				Directory.Delete(target, true);
			s_created.Clear();
		}

		private static void Copy(string source, string target)
		{
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
			foreach (string dir in Directory.GetDirectories(source))
			{
				string sub = Path.Combine(target, Path.GetFileName(dir));
				Directory.CreateDirectory(sub);
				Copy(dir, sub);
			}
		}

		/// <summary>The program's folder as the program sees it (tests run from the same output).</summary>
		public static string StartupPath
		{
			get { return Application.StartupPath; }
		}

		/// <summary>The program's data folder, in the form its code builds paths (MONO_IOMAP=all maps the backslashes).</summary>
		public static string DataPath
		{
			get { return Application.StartupPath + "\\data\\"; }
		}

		public static object Call(object target, string method, params object[] args)
		{
			return Invoke(target.GetType(), target, method, args);
		}

		public static object CallStatic(Type type, string method, params object[] args)
		{
			return Invoke(type, null, method, args);
		}

		private static object Invoke(Type type, object target, string method, object[] args)
		{
			foreach (MethodInfo m in type.GetMethods(All))
			{
				if (m.Name == method && m.GetParameters().Length == args.Length)
				{
					try
					{
						return m.Invoke(target, args);
					}
					catch (TargetInvocationException e)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
				}
			}
			throw new MissingMethodException(type.Name, method);
		}

		public static T Get<T>(object target, string name)
		{
			FieldInfo f = target.GetType().GetField(name, All);
			if (f != null)
				return (T)f.GetValue(target);
			return (T)target.GetType().GetProperty(name, All).GetValue(target, null);
		}

		public static void Set(object target, string name, object value)
		{
			target.GetType().GetField(name, All).SetValue(target, value);
		}

		/// <summary>
		/// Empties the data folder but for the schema that the build puts there, so the program
		/// starts as on a first run.
		/// </summary>
		public static void ClearData()
		{
			string dir = Path.Combine(StartupPath, "data");
			foreach (string file in Directory.GetFiles(dir))
			{
				if (Path.GetFileName(file) != "prospector.xsd")
					File.Delete(file);
			}
		}

		/// <summary>A main window as Main creates it, over the data folder as it is.</summary>
		public static Prospector NewProspector()
		{
			Prospector prospector = new Prospector();
			Call(prospector, "CloseSplashScreen");
			return prospector;
		}

		/// <summary>The holder of a main window.</summary>
		public static Prospector.dataSetHolderType Holder(Prospector prospector)
		{
			return Get<Prospector.dataSetHolderType>(prospector, "m_dataSetHolder");
		}

		/// <summary>
		/// Brings a control's tab pages to the front and paints it as its window would be painted;
		/// an exception of its painting comes out here.
		/// </summary>
		public static void Paint(Control control)
		{
			for (Control page = control; page != null; page = page.Parent)
				if (page is TabPage)
					((TabControl)page.Parent).SelectedTab = (TabPage)page;
			Application.DoEvents();
			using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(control.Width, control.Height))
				control.DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, control.Width, control.Height));
		}

		/// <summary>
		/// Paints a grid, gives it the focus, clicks where the middle of its first row is drawn and
		/// leaves it, as a user's click into the list and out again does; an exception of the grid
		/// comes out here.
		/// </summary>
		public static void ClickInto(DataGrid grid)
		{
			Paint(grid);
			Call(grid, "OnEnter", EventArgs.Empty);
			int y = 0;
			while (y < grid.Height / 2 && grid.HitTest(grid.Width / 2, y).Type != DataGrid.HitTestType.Cell)
				y++;
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, grid.Width / 2, y + 2, 0);
			Call(grid, "OnMouseDown", click);
			Call(grid, "OnMouseUp", click);
			Call(grid, "OnLeave", EventArgs.Empty);
		}

		/// <summary>Adds a row with the given column values to a table of the main data set, and returns it.</summary>
		public static DataRow AddRow(DataSet ds, string table, params object[] columnsAndValues)
		{
			DataRow row = ds.Tables[table].NewRow();
			for (int i = 0; i < columnsAndValues.Length; i += 2)
				row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
			ds.Tables[table].Rows.Add(row);
			return row;
		}
	}

	/// <summary>
	/// Every test runs in this one collection, one at a time, over the program's one folder; when
	/// the last has run, the folders laid for them are removed.
	/// </summary>
	[CollectionDefinition("Program")]
	public class ProgramCollection : ICollectionFixture<ProgramFolder>
	{
	}

	public sealed class ProgramFolder : IDisposable
	{
		public void Dispose()
		{
			TestSupport.RemoveProgramFolders();
		}
	}

	/// <summary>
	/// Closes the modal dialogs (message boxes included) that a job opens on this thread, and keeps
	/// their titles and texts. A handler may act on a dialog first (fill it, press its OK) and
	/// return true when it has closed it itself.
	/// </summary>
	internal sealed class DialogWatcher : IDisposable
	{
		private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
		private readonly Func<Form, bool> m_handler;
		private readonly HashSet<Form> m_seen = new HashSet<Form>();
		public readonly List<string> Texts = new List<string>();
		public readonly List<Form> Dialogs = new List<Form>();

		public DialogWatcher() : this(null)
		{
		}

		public DialogWatcher(Func<Form, bool> handler)
		{
			m_handler = handler;
			m_timer.Interval = 150;
			m_timer.Tick += Tick;
			m_timer.Start();
		}

		private void Tick(object sender, EventArgs e)
		{
			List<Form> open = new List<Form>();
			foreach (Form form in Application.OpenForms)
				open.Add(form);
			foreach (Form form in open)
			{
				if (!form.Modal || !form.Visible || !form.IsHandleCreated || m_seen.Contains(form))
					continue;
				m_seen.Add(form);
				Dialogs.Add(form);
				Texts.Add(form.Text + ": " + AllText(form));
				// Ends the modal loop the way a Cancel button does; the caller may still read the form.
				if (m_handler == null || !m_handler(form))
					form.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>The texts of a form's controls, a message box's message among them.</summary>
		public static string AllText(Control control)
		{
			// Mono draws a message box's message itself instead of putting it in a control.
			FieldInfo message = control.GetType().GetField("msgbox_text", TestSupport.All);
			string text = message == null ? "" : message.GetValue(control) + " ";
			foreach (Control child in control.Controls)
				text += child.Text + " " + AllText(child);
			return text;
		}

		public string All
		{
			get { return string.Join("\n", Texts.ToArray()); }
		}

		public void Dispose()
		{
			m_timer.Stop();
			m_timer.Dispose();
		}
	}
}
