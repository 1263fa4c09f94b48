// Stand-in for the network service (proxy localhost2.Service1Wse, site path Network/Service1.asmx):
// sessions, the network sync and its replies, photos, profile, calendar and the addresses of the
// other services (GetRedirects). Nobody else is in this network, so every update it sends back is
// an empty table. Payments are never made: ChargeCC and CheckCC answer unpaid, Upgrade buys nothing.

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Services;

namespace StandInServer
{
	[WebService(Namespace = "http://www.qualador.com/webservices")]
	public class NetworkService : WebService
	{
		/// <summary>
		/// Open sessions: session id to user name.
		/// </summary>
		private static Dictionary<string, string> m_Sessions = new Dictionary<string, string>();

		private string SiteUrl(string path)
		{
			return new Uri(Context.Request.Url, path).AbsoluteUri;
		}

		private string PhotoPath(string fileName)
		{
			string folder = Server.MapPath("~/App_Data/Photos");
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, Path.GetFileName(fileName));
		}

		private void CheckSession(string sid)
		{
			lock (m_Sessions)
			{
				if (sid == null || !m_Sessions.ContainsKey(sid))
					throw new ArgumentException("Unknown session.");
			}
		}

		/// <summary>
		/// A data set as the client reads it: XML with its schema, zipped.
		/// </summary>
		private static byte[] Pack(DataSet ds)
		{
			StringWriter sw = new StringWriter();
			ds.WriteXml(sw, XmlWriteMode.WriteSchema);
			return ProspectorCommon.Zip.CompressStringToBuffer(sw.ToString());
		}

		/// <summary>
		/// A table keyed by its first column (long); the other columns are text.
		/// </summary>
		private static DataTable AddTable(DataSet ds, string name, params string[] columns)
		{
			DataTable table = ds.Tables.Add(name);
			table.PrimaryKey = new DataColumn[] { table.Columns.Add(columns[0], typeof(long)) };
			for (int i = 1; i < columns.Length; i++)
			{
				table.Columns.Add(columns[i]);
			}
			return table;
		}

		/// <summary>
		/// The tables of a network update, all empty: no profile, connection, photo or calendar changes.
		/// </summary>
		private static DataSet EmptyUpdates()
		{
			DataSet ds = new DataSet("Updates");
			AddTable(ds, "FullUpdates", "GSID", "Email", "Email2", "Email3", "First Name", "Last Name", "Company", "WebPage");
			AddTable(ds, "BusinessUpdates", "GSID", "Email", "Email2", "Email3", "First Name", "Last Name", "Company", "WebPage");
			AddTable(ds, "Contacts", "GSID", "Email");
			AddTable(ds, "Photo Updates", "GSID", "Email", "Email2", "Email3", "PhotoFileName", "PhotoAttachmentServer", "PhotoAttachmentServerPassword", "PhotoURL");
			DataTable calendar = AddTable(ds, "Calendar", "ID", "Subject", "Location", "Time Zone Name", "Note");
			calendar.Columns.Add("Start Time", typeof(DateTime));
			calendar.Columns.Add("Duration", typeof(int));
			calendar.Columns.Add("All Day Event", typeof(bool));
			return ds;
		}

		[WebMethod]
		public string InitSession(string authcode, string UserName, string Password)
		{
			string sid = Guid.NewGuid().ToString("N");
			lock (m_Sessions)
			{
				m_Sessions[sid] = UserName;
			}
			return sid;
		}

		[WebMethod]
		public void EndSession(string authcode, string sid)
		{
			lock (m_Sessions)
			{
				m_Sessions.Remove(sid);
			}
		}

		[WebMethod]
		public bool RegisterUser(string authcode, string UserName, string Password, string email, string email2, string email3,
			string FirstName, string LastName, int SecurityQuestionType, string SecurityQuestionAnswer, int DBUserType,
			DateTime Birthday, out string Message)
		{
			Message = "";
			return true;
		}

		[WebMethod]
		public bool CheckPassword(string authcode, string UserName, string Password)
		{
			return true;
		}

		/// <summary>
		/// A photo the server does not hold gives null.
		/// </summary>
		[WebMethod]
		public byte[] GetPhoto(string authcode, string photoFileName, string photoAttachmentServer, string photoAttachmentServerPassword)
		{
			string path = PhotoPath(photoFileName);
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		[WebMethod]
		public byte[] GetMyProfile(string authcode, string UserName, string Password, out byte[] photo, out string FileName)
		{
			photo = null;
			FileName = "";
			return Pack(new DataSet());
		}

		[WebMethod]
		public void QualaDorReply(string authcode, string sid, byte[] InData)
		{
			CheckSession(sid);
		}

		[WebMethod]
		public bool UpdateCalendar(string authcode, string UserName, string Password, byte[] InData)
		{
			return true;
		}

		/// <summary>
		/// No paid options are held.
		/// </summary>
		[WebMethod]
		public byte[] GetAccountOptions(string authcode, string UserName, string Password)
		{
			return Pack(new DataSet());
		}

		/// <summary>
		/// Nothing is bought, so there is no upgrade to send.
		/// </summary>
		[WebMethod]
		public byte[] Upgrade(string authcode, string UserName, string Password, byte[] InData)
		{
			return null;
		}

		[WebMethod]
		public bool ChangePassword(string authcode, string UserName, string OldPassword, string NewPassword)
		{
			return true;
		}

		[WebMethod]
		public void SendPlatinumEmail(string authcode, string email)
		{
		}

		[WebMethod]
		public bool ChargeCC(string authcode, string UserName, string Password, decimal saleAmt, byte[] InData, out string Message)
		{
			Message = "The payment was not made.";
			return false;
		}

		[WebMethod]
		public bool CheckCC(string authcode, byte[] InData)
		{
			return false;
		}

		[WebMethod]
		public void UpdateMyNetwork(string authcode, string UserName, string Password, byte[] InData, byte[] photo, string PhotoFileName)
		{
		}

		[WebMethod]
		public void SendMessageEmail(string authcode, string UserName, string Password, string Subject, string Message, byte[] InData)
		{
		}

		[WebMethod]
		public void SendInvitesOnline(string authcode, string UserName, string Password, byte[] InData)
		{
		}

		[WebMethod]
		public void DeleteNewConnectionRecordsOnline(string authcode, string UserName, string Password, string InStr)
		{
		}

		[WebMethod]
		public void DeleteUpdateRecordsOnline(string authcode, string UserName, string Password)
		{
		}

		[WebMethod]
		public void DeleteCalendarRecordsOnline(string authcode, string UserName, string Password, byte[] InData)
		{
		}

		[WebMethod]
		public byte[] GetUpdatesOnline(string authcode, string UserName, string Password)
		{
			return Pack(EmptyUpdates());
		}

		[WebMethod]
		public string UploadPhoto(string authcode, string UserName, string Password, byte[] photo, string PhotoFileName)
		{
			File.WriteAllBytes(PhotoPath(PhotoFileName), photo);
			return Path.GetFileName(PhotoFileName);
		}

		/// <summary>
		/// Keeps the photo it is sent and answers with no updates; SyncID stays where it was.
		/// </summary>
		[WebMethod]
		public byte[] SyncQualaDor(string authcode, string sid, byte[] InData, byte[] photo, string PhotoFileName, ref long SyncID,
			out byte[] OutPhoto, out string OutPhotoFileName)
		{
			CheckSession(sid);
			if (photo != null && !string.IsNullOrEmpty(PhotoFileName))
			{
				File.WriteAllBytes(PhotoPath(PhotoFileName), photo);
			}
			OutPhoto = null;
			OutPhotoFileName = "";
			return Pack(EmptyUpdates());
		}

		[WebMethod]
		public byte[] GetBirthdays(string authcode, string UserName, string Password)
		{
			return Pack(new DataSet());
		}

		[WebMethod]
		public string GetRedirects(out string QualaDorHomeURL, out string QualaDorURL, out string WebMailServicesURL,
			out string ProspectorAddinServerURL, out string UpgradeURL, out string SecurityQuestionURL)
		{
			QualaDorHomeURL = SiteUrl("/Home.htm");
			QualaDorURL = SiteUrl("/Network/Service1.asmx");
			WebMailServicesURL = SiteUrl("/WebMail/Service1.asmx");
			ProspectorAddinServerURL = SiteUrl("/Addin/Service1.asmx");
			UpgradeURL = SiteUrl("/Upgrade.htm");
			SecurityQuestionURL = SiteUrl("/SecurityQuestion.htm");
			return "";
		}

		[WebMethod]
		public bool PingServer()
		{
			return true;
		}
	}
}
