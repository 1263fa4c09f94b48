// Stand-in for the program's offline data web service (proxy localhost.Service1Wse, site path
// Offline/Service1.asmx): version, the user's offline server, data download/upload, workflows.
// The licence of every user has expired: GetData answers Expired and UpdateData answers
// TrialExpired / NotExpired=false, so the program's own checks stop those syncs.

using System;
using System.Configuration;
using System.Web.Services;

namespace StandInServer
{
	[WebService(Namespace = "http://www.qualador.com/webservices")]
	public class OfflineService : WebService
	{
		/// <summary>
		/// The client version this server is set to (web.config, ProspectorOfflineVersion).
		/// </summary>
		[WebMethod]
		public string ProspectorOfflineVersion()
		{
			return ConfigurationManager.AppSettings["ProspectorOfflineVersion"];
		}

		/// <summary>
		/// Every user is kept on this one server.
		/// </summary>
		[WebMethod]
		public bool UserOnServer(string UserName)
		{
			return true;
		}

		[WebMethod]
		public string OfflineURL(string UserName, out string UpgradeURL)
		{
			UpgradeURL = new Uri(Context.Request.Url, "/Upgrade.htm").AbsoluteUri;
			return new Uri(Context.Request.Url, "/Offline/Service1.asmx").AbsoluteUri;
		}

		[WebMethod]
		public long GetData(string UserName, string Password, byte[] eventBuffer, out byte[] messageBuffer, out long OutUserID,
			out bool Active, out bool PasswordCorrect, out bool Expired, out string ErrorMessage)
		{
			// The licence has expired: nothing is sent.
			messageBuffer = null;
			OutUserID = 0;
			Active = true;
			PasswordCorrect = true;
			Expired = true;
			ErrorMessage = "";
			return 0;
		}

		[WebMethod]
		public void UpdateData(string UserName, string Password, byte[] Data, byte[] Schema, out long newSyncID, out bool NotExpired,
			out bool Valid, out bool TrialExpired, out byte[] outData, out string Error, out string Message)
		{
			// The licence has expired: nothing is taken in.
			newSyncID = 0;
			NotExpired = false;
			Valid = true;
			TrialExpired = true;
			outData = null;
			Error = "";
			Message = "";
		}

		/// <summary>
		/// The stand-in holds no workflows, so there is none to run or to clear.
		/// </summary>
		[WebMethod]
		public void ProcessWorkflow(string UserName, string Password, long LicenseID)
		{
		}

		[WebMethod]
		public void ClearWorkflowInProcess(string UserName, string Password, long LicenseID)
		{
		}
	}
}
