using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Keeps one running instance per installation and lets a second start hand its request to
	/// it: activate the window (mode 0), sync (mode 1) or attach an e-mail file (mode 2).
	/// There is no window messaging between processes here, so the first instance claims a lock
	/// file and listens on a loopback socket; the lock file holds the port and a random key that
	/// every request must carry. A request is turned into the WM_COPYDATA message the main
	/// window's WndProc handles, and is delivered to that WndProc on the window's own thread.
	/// </summary>
	internal static class AppMessenger
	{
		public const int WM_COPYDATA = 0x004A;
		public const int _messageActivate = 0;
		public const int _messageSync = 1;
		public const int _messageAttach = 2;
		private const int _messagePing = -1;

		/// <summary>
		/// The layout of the WM_COPYDATA parameter: dwData carries the request, lpData the text.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct COPYDATASTRUCT
		{
			public IntPtr dwData;
			public int cbData;
			public IntPtr lpData;
		}

		private delegate void DeliverDelegate(Form form, int message, string text);

		private static TcpListener m_listener = null;
		private static string m_lockFile = null;
		private static string m_key = null;
		private static bool m_owner = false;

		/// <summary>
		/// True when another instance of this installation answers; hWnd then identifies its
		/// message channel (the port it listens on). Otherwise this process becomes the running
		/// instance and false is returned.
		/// </summary>
		public static bool AppAlreadyRunning(out IntPtr hWnd)
		{
			hWnd = IntPtr.Zero;
			try
			{
				string lockFile = GetLockFile();

				for (int attempt = 0; attempt < 5; attempt++)
				{
					int port;
					string key;
					if (ReadLockFile(lockFile, out port, out key))
					{
						if (Send(port, key, _messagePing, "", 3000))
						{
							m_key = key;
							hWnd = new IntPtr(port);
							return true;
						}
						// Nobody answers on the recorded port: the instance that wrote it is gone.
						DeleteFile(lockFile);
					}
					else if (File.Exists(lockFile) && attempt >= 2)
					{
						// Still unreadable after a while: left behind half-written.
						DeleteFile(lockFile);
					}

					if (Claim(lockFile))
					{
						return false;
					}

					// Another start claimed it at the same moment; read what it wrote.
					Thread.Sleep(200);
				}
			}
			catch
			{
				// No lock folder or no loopback socket: the program runs without the check.
			}

			return false;
		}

		public static void ActivateApp(IntPtr hWnd)
		{
			Send(hWnd.ToInt32(), m_key, _messageActivate, "", 35000);
		}

		public static void SyncApp(IntPtr hWnd)
		{
			Send(hWnd.ToInt32(), m_key, _messageSync, "", 35000);
		}

		/// <summary>
		/// The running instance has its own working folder, so the file goes over as a full path.
		/// </summary>
		public static void AttachEmailApp(IntPtr hWnd, string email)
		{
			Send(hWnd.ToInt32(), m_key, _messageAttach, Path.GetFullPath(email), 35000);
		}

		/// <summary>
		/// Reads a WM_COPYDATA message: wParam is the request (dwData) and text the string it
		/// carries. False for any other message or one without data.
		/// </summary>
		public static bool ProcessWM_COPYDATA(Message m, out int wParam, out string text)
		{
			wParam = 0;
			text = "";

			if (m.Msg != WM_COPYDATA || m.LParam == IntPtr.Zero)
				return false;

			COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(COPYDATASTRUCT));
			wParam = cds.dwData.ToInt32();
			if (cds.cbData > 0 && cds.lpData != IntPtr.Zero)
			{
				text = Marshal.PtrToStringUni(cds.lpData, cds.cbData / 2);
			}
			return true;
		}

		#region Running instance

		private static string GetLockFile()
		{
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			if (folder == null || folder == "")
				folder = Path.GetTempPath();
			folder = Path.Combine(folder, "ProspectorOffline");
			if (!Directory.Exists(folder))
				Directory.CreateDirectory(folder);

			// One instance per installation folder.
			MD5 md5 = MD5.Create();
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Application.StartupPath.ToLowerInvariant()));
			StringBuilder sb = new StringBuilder("instance-");
			for (int i = 0; i < 8; i++)
			{
				sb.Append(hash[i].ToString("x2"));
			}
			return Path.Combine(folder, sb.ToString() + ".lock");
		}

		private static bool ReadLockFile(string lockFile, out int port, out string key)
		{
			port = 0;
			key = null;
			try
			{
				if (!File.Exists(lockFile))
					return false;
				string[] lines = File.ReadAllLines(lockFile);
				if (lines.Length < 2 || !Int32.TryParse(lines[0], out port) || port <= 0 || lines[1].Trim() == "")
					return false;
				key = lines[1].Trim();
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Creates the lock file (only if none exists) and starts listening for requests.
		/// </summary>
		private static bool Claim(string lockFile)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			string key = Guid.NewGuid().ToString("N");

			try
			{
				using (FileStream fs = new FileStream(lockFile, FileMode.CreateNew, FileAccess.Write, FileShare.None))
				{
					byte[] content = Encoding.ASCII.GetBytes(port.ToString() + "\n" + key + "\n" + System.Diagnostics.Process.GetCurrentProcess().Id.ToString() + "\n");
					fs.Write(content, 0, content.Length);
				}
			}
			catch (IOException)
			{
				listener.Stop();
				return false;
			}

			m_listener = listener;
			m_lockFile = lockFile;
			m_key = key;
			m_owner = true;

			Thread t = new Thread(new ThreadStart(Listen));
			t.IsBackground = true;
			t.Name = "AppMessenger";
			t.Start();

			Application.ApplicationExit += new EventHandler(Release);
			AppDomain.CurrentDomain.ProcessExit += new EventHandler(Release);
			return true;
		}

		private static void Release(object sender, EventArgs e)
		{
			if (!m_owner)
				return;
			m_owner = false;
			try
			{
				m_listener.Stop();
			}
			catch
			{
			}
			// Removed only while it still names this instance.
			int port;
			string key;
			if (ReadLockFile(m_lockFile, out port, out key) && key == m_key)
			{
				DeleteFile(m_lockFile);
			}
		}

		private static void Listen()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = m_listener.AcceptTcpClient();
				}
				catch
				{
					// Stopped.
					return;
				}
				ThreadPool.QueueUserWorkItem(new WaitCallback(HandleRequest), client);
			}
		}

		private static void HandleRequest(object state)
		{
			TcpClient client = (TcpClient)state;
			try
			{
				client.ReceiveTimeout = 5000;
				NetworkStream ns = client.GetStream();
				StreamReader reader = new StreamReader(ns, Encoding.UTF8);
				string key = reader.ReadLine();
				string message = reader.ReadLine();
				string text = reader.ReadLine();
				int messageID;

				if (key != m_key || message == null || !Int32.TryParse(message, out messageID))
					return;

				text = text == null || text == "" ? "" : Encoding.UTF8.GetString(Convert.FromBase64String(text));

				if (messageID != _messagePing)
				{
					Deliver(messageID, text);
				}

				byte[] ok = Encoding.ASCII.GetBytes("OK\n");
				ns.Write(ok, 0, ok.Length);
				ns.Flush();
			}
			catch
			{
			}
			finally
			{
				client.Close();
			}
		}

		/// <summary>
		/// Waits (up to 30 seconds) for the main window to exist, then hands the request to its
		/// thread. A process that never shows its window (a sync or attach started from the
		/// command line) drops the request.
		/// </summary>
		private static void Deliver(int message, string text)
		{
			for (int i = 0; i < 150; i++)
			{
				Form target = FindMainWindow();
				if (target != null)
				{
					target.BeginInvoke(new DeliverDelegate(DeliverToWindow), new object[] { target, message, text });
					return;
				}
				Thread.Sleep(200);
			}
		}

		private static Form FindMainWindow()
		{
			try
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f is Prospector && f.IsHandleCreated && !f.IsDisposed && f.Visible)
						return f;
				}
			}
			catch
			{
				// The collection changed while it was read; the caller tries again.
			}
			return null;
		}

		/// <summary>
		/// Runs on the window's thread: brings the window forward and, for a sync or attach
		/// request, sends it the WM_COPYDATA message through its WndProc.
		/// </summary>
		private static void DeliverToWindow(Form form, int message, string text)
		{
			if (form.WindowState == FormWindowState.Minimized)
				form.WindowState = FormWindowState.Normal;
			form.Activate();
			form.BringToFront();

			if (message == _messageActivate)
				return;

			COPYDATASTRUCT cds = new COPYDATASTRUCT();
			cds.dwData = new IntPtr(message);
			cds.cbData = text.Length * 2;
			cds.lpData = Marshal.StringToHGlobalUni(text);
			IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COPYDATASTRUCT)));
			try
			{
				Marshal.StructureToPtr(cds, lParam, false);
				Message m = Message.Create(form.Handle, WM_COPYDATA, IntPtr.Zero, lParam);
				// WndProc is protected; called through reflection it still runs the window's own
				// override.
				MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic,
					null, new Type[] { typeof(Message).MakeByRefType() }, null);
				wndProc.Invoke(form, new object[] { m });
			}
			finally
			{
				Marshal.FreeHGlobal(lParam);
				Marshal.FreeHGlobal(cds.lpData);
			}
		}

		#endregion

		#region Second instance

		/// <summary>
		/// Sends one request and waits for the running instance to confirm it. False when nothing
		/// answers on the port or the key is refused.
		/// </summary>
		private static bool Send(int port, string key, int message, string text, int timeout)
		{
			if (port <= 0 || key == null)
				return false;
			TcpClient client = new TcpClient();
			try
			{
				IAsyncResult ar = client.BeginConnect(IPAddress.Loopback, port, null, null);
				if (!ar.AsyncWaitHandle.WaitOne(3000))
					return false;
				client.EndConnect(ar);
				client.ReceiveTimeout = timeout;
				NetworkStream ns = client.GetStream();
				string request = key + "\n" + message.ToString() + "\n" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "\n";
				byte[] buffer = Encoding.UTF8.GetBytes(request);
				ns.Write(buffer, 0, buffer.Length);
				ns.Flush();
				StreamReader reader = new StreamReader(ns, Encoding.ASCII);
				return reader.ReadLine() == "OK";
			}
			catch
			{
				return false;
			}
			finally
			{
				client.Close();
			}
		}

		private static void DeleteFile(string file)
		{
			try
			{
				File.Delete(file);
			}
			catch
			{
			}
		}

		#endregion
	}
}
