// Stand-in for the add-in server (proxy localhost4.Service1Wse, site path Addin/Service1.asmx).
// No user holds an add-in permission here.

using System.Web.Services;

namespace StandInServer
{
	[WebService(Namespace = "http://www.qualador.com/webservices")]
	public class AddinService : WebService
	{
		[WebMethod]
		public bool UserHasPermission(string UserName, long AddinID)
		{
			return false;
		}
	}
}
