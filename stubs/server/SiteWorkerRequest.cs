// Stand-in web server, part 3: one HTTP request as ASP.NET sees it. SimpleWorkerRequest only knows
// GET without headers; this adds the verb, the request headers (Content-Type, SOAPAction, Host)
// and the body, and keeps the status, headers and bytes of the answer.

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace StandInServer
{
	/// <summary>
	/// Carries one request from SiteBridge into HttpRuntime. The page, verb, header pairs and fully
	/// preloaded body go in, and ASP.NET's status, response header pairs and output bytes are
	/// gathered in the internal fields. SiteBridge reads those fields after WaitForEnd returns,
	/// once EndOfRequest has set the event.
	/// </summary>
	public class SiteWorkerRequest : SimpleWorkerRequest
	{
		private string m_Page;
		private string m_Verb;
		private string[] m_Headers;
		private byte[] m_Body;
		private ManualResetEvent m_Ended = new ManualResetEvent(false);

		internal int m_Status = 200;
		internal List<string> m_ResponseHeaders = new List<string>();
		internal MemoryStream m_Output = new MemoryStream();

		public SiteWorkerRequest(string page, string query, string verb, string[] headers, byte[] body)
			: base(page, query, TextWriter.Null)
		{
			m_Page = page;
			m_Verb = verb;
			m_Headers = headers;
			m_Body = body;
		}

		internal void WaitForEnd()
		{
			m_Ended.WaitOne();
		}

		private string GetHeader(string name)
		{
			for (int i = 0; i < m_Headers.Length; i += 2)
			{
				if (string.Equals(m_Headers[i], name, StringComparison.OrdinalIgnoreCase))
				{
					return m_Headers[i + 1];
				}
			}
			return null;
		}

		// The page is a path below the site root, folders included (SimpleWorkerRequest would take
		// all after its first folder for path info).
		public override string GetUriPath()
		{
			return "/" + m_Page;
		}

		public override string GetFilePath()
		{
			return "/" + m_Page;
		}

		public override string GetPathInfo()
		{
			return "";
		}

		public override string GetFilePathTranslated()
		{
			return Path.Combine(GetAppPathTranslated(), m_Page);
		}

		public override string GetHttpVerbName()
		{
			return m_Verb;
		}

		public override string GetKnownRequestHeader(int index)
		{
			return GetHeader(GetKnownRequestHeaderName(index));
		}

		public override string GetUnknownRequestHeader(string name)
		{
			return GetHeader(name);
		}

		public override string[][] GetUnknownRequestHeaders()
		{
			List<string[]> unknown = new List<string[]>();
			for (int i = 0; i < m_Headers.Length; i += 2)
			{
				if (GetKnownRequestHeaderIndex(m_Headers[i]) < 0)
				{
					unknown.Add(new string[] { m_Headers[i], m_Headers[i + 1] });
				}
			}
			return unknown.ToArray();
		}

		public override string GetServerName()
		{
			return "127.0.0.1";
		}

		public override int GetLocalPort()
		{
			string host = GetHeader("Host");
			int colon = host == null ? -1 : host.LastIndexOf(':');
			return colon < 0 ? 80 : int.Parse(host.Substring(colon + 1));
		}

		public override byte[] GetPreloadedEntityBody()
		{
			return m_Body;
		}

		public override bool IsEntireEntityBodyIsPreloaded()
		{
			return true;
		}

		public override int GetTotalEntityBodyLength()
		{
			return m_Body.Length;
		}

		public override int ReadEntityBody(byte[] buffer, int size)
		{
			return 0;
		}

		public override void SendStatus(int statusCode, string statusDescription)
		{
			m_Status = statusCode;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			m_ResponseHeaders.Add(GetKnownResponseHeaderName(index));
			m_ResponseHeaders.Add(value);
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			m_ResponseHeaders.Add(name);
			m_ResponseHeaders.Add(value);
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			m_Output.Write(data, 0, length);
		}

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream file = File.OpenRead(filename))
			{
				file.Seek(offset, SeekOrigin.Begin);
				byte[] data = new byte[length];
				int read = file.Read(data, 0, data.Length);
				m_Output.Write(data, 0, read);
			}
		}

		public override void EndOfRequest()
		{
			m_Ended.Set();
		}
	}
}
