using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The web-service proxies, their settings and the stand-in server (stubs/server, on the
	/// address of Properties.Settings): calls made through the program's own proxy factories.
	/// </summary>
	[Collection("Program")]
	public class ServiceTests
	{
		/// <summary>The stand-in server's site, as the program's settings address it.</summary>
		private static readonly string StandInSite = new Uri(Properties.Settings.Default.ProspectorOffline_localhost1_AttachmentServer).GetLeftPart(UriPartial.Authority);

		/// <summary>
		/// A watcher handler that keeps the message of each dialog and lets the watcher close it.
		/// Mono's message box draws its message and keeps it in a field, not in a control, so the
		/// watcher's own texts hold only its title and buttons.
		/// </summary>
		private static Func<Form, bool> KeepMessages(List<string> messages)
		{
			return form =>
			{
				FieldInfo text = form.GetType().GetField("msgbox_text", TestSupport.All);
				messages.Add(form.Text + ": " + (text == null ? DialogWatcher.AllText(form) : (string)text.GetValue(form)));
				return false;
			};
		}

		[Fact]
		public void ProxiesReachTheStandInServerAndAStaleOfflineAddressIsReplaced()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);

				// A cached address that no longer answers is dropped and looked up again.
				holder.settings.OfflineURL = "http://127.0.0.1:1/Offline/Service1.asmx";
				typeof(Prospector).GetField("m_svc", TestSupport.All).SetValue(null, null);
				Assert.True(prospector.SetOfflineURL("bob"));
				Assert.Equal(StandInSite + "/Offline/Service1.asmx", holder.settings.OfflineURL);
				Assert.Equal(StandInSite + "/Upgrade.htm", holder.settings.UpgradeURL);

				// The server's version is one this client may sync with.
				Assert.False(prospector.NeedsUpdate());

				localhost2.Service1Wse network = Prospector.GetWebService2(0, holder);
				Assert.Equal(90000, network.Timeout);
				Assert.True(network.PingServer());
				string sid = network.InitSession("YOUR_SERVICE_KEY", "bob", "secret");
				Assert.False(string.IsNullOrEmpty(sid));
				network.EndSession("YOUR_SERVICE_KEY", sid);
			}
		}

		[Fact]
		public void ReadFromServerStopsAtTheExpiredLicenceAndMergesNothing()
		{
			TestSupport.ClearData();
			List<string> messages = new List<string>();
			using (Prospector prospector = TestSupport.NewProspector())
			using (new DialogWatcher(KeepMessages(messages)))
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				Assert.True((bool)TestSupport.Call(prospector, "ReadProspectorSchema", TestSupport.DataPath, holder.dataSetProspector));
				holder.settings.Version = "1.0";
				int tables = holder.dataSetProspector.Tables.Count;

				Assert.False(prospector.ReadFromServer("bob", "secret", true, false, false, false, true));

				Assert.Equal(new[] { "Alert: Your license has expired.  Please contact Jaltelin Technology for more information." }, messages);
				Assert.Equal(tables, holder.dataSetProspector.Tables.Count);
				Assert.Empty(holder.dataSetProspector.Tables["Licenses"].Rows);
				Assert.Equal(0L, holder.settings.LicenseID);
				Assert.NotEqual(ProspectorCommon.Encryption.Encrypt("secret", "bob" + PasswordConst()), holder.settings.Password);
				// The refused read leaves the version blank, so the next start reads the data again.
				Assert.Equal("", holder.settings.Version);
			}
		}

		[Fact]
		public void AnAttachmentUploadedThroughTheAttachmentProxyIsDownloadedEqualAndDeleted()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				localhost1.AttachmentServerWse attachments = Prospector.GetWebService1(0, StandInSite + "/AttachmentServer.asmx", holder);
				string name = Guid.NewGuid().ToString("N") + ".zip";
				byte[] blob = new byte[70000];
				new Random(6).NextBytes(blob);

				attachments.Upload("pw", 6, name, blob);
				Assert.Equal(blob, attachments.Download("pw", 6, name));
				// Another licence's store does not hold it.
				Assert.Null(attachments.Download("pw", 7, name));

				attachments.DeleteList("pw", 6, new string[] { name });
				Assert.Null(attachments.Download("pw", 6, name));
			}
		}

		private static string PasswordConst()
		{
			return (string)typeof(Prospector).GetField("passwordConst", TestSupport.All).GetValue(null);
		}
	}
}
