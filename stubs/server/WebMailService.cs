// Stand-in for the web-mail service (proxy localhost3.Service1Wse, site path WebMail/Service1.asmx).
// It hands out the web-sync library that the program loads at run time: its version, and the zip
// OctopusWebLib.zip whose one entry is the library assembly. The library file is named in
// web.config (WebSyncLib); without it both methods fail with "file not found".

using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web.Services;

namespace StandInServer
{
	[WebService(Namespace = "http://www.qualador.com/webservices")]
	public class WebMailService : WebService
	{
		private string LibraryPath()
		{
			return Server.MapPath(ConfigurationManager.AppSettings["WebSyncLib"]);
		}

		[WebMethod]
		public string GetWebSyncLibVersion()
		{
			return AssemblyName.GetAssemblyName(LibraryPath()).Version.ToString();
		}

		[WebMethod]
		public byte[] GetZipBytes()
		{
			string library = LibraryPath();
			// Zipped in a temporary file: the site has no App_Data folder, and files written inside the
			// site could restart it.
			string zipPath = Path.GetTempFileName();
			try
			{
				new ProspectorCommon.Zip().CreateZipFromBuffer(Path.GetFileName(library), zipPath, File.ReadAllBytes(library), 9, null);
				return File.ReadAllBytes(zipPath);
			}
			finally
			{
				File.Delete(zipPath);
			}
		}
	}
}
