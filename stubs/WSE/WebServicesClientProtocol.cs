// Stand-in for Microsoft.Web.Services3.WebServicesClientProtocol (WSE 3.0), the base class of the
// program's *Wse web-service proxies. WSE is not available here, so the proxies speak plain SOAP
// through SoapHttpClientProtocol; RequireMtom is kept as a setting the proxies carry, but messages
// are sent as ordinary text/xml SOAP whatever its value.

using System.Web.Services.Protocols;

namespace Microsoft.Web.Services3
{
	public class WebServicesClientProtocol : SoapHttpClientProtocol
	{
		private bool m_requireMtom = false;

		/// <summary>
		/// Asked for by the callers before each use of a proxy. The stand-in has no MTOM encoder,
		/// so the request is encoded as plain SOAP either way.
		/// </summary>
		public bool RequireMtom
		{
			get { return m_requireMtom; }
			set { m_requireMtom = value; }
		}
	}
}
