// Stand-in web server, part 2: lives in the site's application domain (created by
// ApplicationHost.CreateApplicationHost) and runs one request through ASP.NET.

using System;
using System.Web;

namespace StandInServer
{
	public class SiteBridge : MarshalByRefObject
	{
		/// <summary>
		/// Lives as long as the host: the listener keeps calling it.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		public byte[] Process(string verb, string path, string query, string[] headers, byte[] body,
			out int status, out string[] responseHeaders)
		{
			SiteWorkerRequest worker = new SiteWorkerRequest(path.TrimStart('/'), query, verb, headers, body);
			HttpRuntime.ProcessRequest(worker);
			worker.WaitForEnd();
			status = worker.m_Status;
			responseHeaders = worker.m_ResponseHeaders.ToArray();
			return worker.m_Output.ToArray();
		}
	}
}
