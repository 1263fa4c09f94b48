// Stand-in for the web servers of the program's services (offline data, attachments, network,
// web-mail library, add-ins). It serves the ASP.NET web-service site in the folder above its own
// bin/ (stubs/server/site) on http://127.0.0.1:<port>/ only. Debian's xsp4 does not start on this
// Mono, so an HttpListener takes each request and hands it to ASP.NET's own hosting (SiteBridge).
// Usage: mono site/bin/StandInServer.exe [port]   (default 8780, the port of the app.config URLs)

using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web.Hosting;

namespace StandInServer
{
	public static class Host
	{
		private static string m_SiteDir;
		private static SiteBridge m_Site;

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8780;
			m_SiteDir = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(Host).Assembly.Location)));
			m_Site = HostSite();

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Serving " + m_SiteDir + " on http://127.0.0.1:" + port + "/");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(delegate { Serve(context); });
			}
		}

		/// <summary>
		/// The site runs in an application domain of its own, as under a web server.
		/// </summary>
		private static SiteBridge HostSite()
		{
			return (SiteBridge) ApplicationHost.CreateApplicationHost(typeof(SiteBridge), "/", m_SiteDir);
		}

		/// <summary>
		/// ASP.NET unloads the site's domain when the site's files change (Mono reports the lost domain
		/// as a remoting error); the site is then hosted again and the request passed once more.
		/// </summary>
		private static byte[] Process(string verb, string path, string query, string[] headers, byte[] body,
			out int status, out string[] responseHeaders)
		{
			SiteBridge site = m_Site;
			try
			{
				return site.Process(verb, path, query, headers, body, out status, out responseHeaders);
			}
			catch (Exception e) when (e is AppDomainUnloadedException || e is System.Runtime.Remoting.RemotingException)
			{
				lock (typeof(Host))
				{
					if (m_Site == site)
					{
						m_Site = HostSite();
					}
				}
				return m_Site.Process(verb, path, query, headers, body, out status, out responseHeaders);
			}
		}

		/// <summary>
		/// Passes the verb, path, query, headers and body of one request to the site and writes
		/// its status, headers and body back.
		/// </summary>
		private static void Serve(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			try
			{
				MemoryStream body = new MemoryStream();
				if (request.HasEntityBody)
				{
					request.InputStream.CopyTo(body);
				}
				string[] headers = new string[request.Headers.Count * 2];
				for (int i = 0; i < request.Headers.Count; i++)
				{
					headers[2 * i] = request.Headers.GetKey(i);
					headers[2 * i + 1] = request.Headers.Get(i);
				}

				int status;
				string[] responseHeaders;
				byte[] output = Process(request.HttpMethod, request.Url.AbsolutePath, request.Url.Query.TrimStart('?'),
					headers, body.ToArray(), out status, out responseHeaders);

				response.StatusCode = status;
				for (int i = 0; i < responseHeaders.Length; i += 2)
				{
					if (string.Equals(responseHeaders[i], "Content-Type", StringComparison.OrdinalIgnoreCase))
					{
						response.ContentType = responseHeaders[i + 1];
					}
					else if (!string.Equals(responseHeaders[i], "Content-Length", StringComparison.OrdinalIgnoreCase))
					{
						response.AddHeader(responseHeaders[i], responseHeaders[i + 1]);
					}
				}
				response.ContentLength64 = output.Length;
				response.OutputStream.Write(output, 0, output.Length);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				response.StatusCode = 500;
			}
			finally
			{
				response.Close();
			}
		}
	}
}
