// Stand-in for the attachment server of a licence (proxy localhost1.AttachmentServerWse, site path
// AttachmentServer.asmx; the licence's AttachmentServerURL is the site root). It keeps the files
// it is sent under App_Data/Attachments/<licence id>/ of the site. The stand-in has no licence
// records, so the attachment-server password is not checked.

using System.IO;
using System.Web.Services;

namespace StandInServer
{
	[WebService(Namespace = "http://www.qualador.com/webservices")]
	public class AttachmentServer : WebService
	{
		private string StorePath(long LicenseID, string ZipFileName)
		{
			string folder = Server.MapPath("~/App_Data/Attachments/" + LicenseID);
			Directory.CreateDirectory(folder);
			// Only the file name counts, so a name cannot reach outside the licence's folder.
			return Path.Combine(folder, Path.GetFileName(ZipFileName));
		}

		[WebMethod]
		public void DeleteList(string Password, long LicenseID, string[] ZipFileNames)
		{
			foreach (string zipFileName in ZipFileNames)
			{
				File.Delete(StorePath(LicenseID, zipFileName));
			}
		}

		[WebMethod]
		public void Upload(string Password, long LicenseID, string ZipFileName, byte[] blob)
		{
			File.WriteAllBytes(StorePath(LicenseID, ZipFileName), blob);
		}

		/// <summary>
		/// A file the server does not hold gives null.
		/// </summary>
		[WebMethod]
		public byte[] Download(string Password, long LicenseID, string ZipFileName)
		{
			string path = StorePath(LicenseID, ZipFileName);
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}
	}
}
