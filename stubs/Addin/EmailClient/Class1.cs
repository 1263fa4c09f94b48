// Stand-in for the e-mail client add-in (OCPop3Client.exe, found through the registry value
// HKLM\Software\Jaltelin Technology\OCEmailClient\AppPath and entered through the public static
// Class1.Run, see the program's LoadEmailClient). Run hands back the client's control, which the
// program shows on its Email/Chat tab, and the client's e-mail blast entry (none here). No mail is
// fetched: the control names the signed-in user and lists the e-mail addresses of the program's
// contacts, the addresses the client would write to.

using System;
using System.Data;
using System.Windows.Forms;

namespace OCPop3Client
{
	public class Class1
	{
		public static object[] Run(string userName, string password, DataRow settings, DataRow qualaDor, DataSet data,
			bool proxyServer, string proxyServerAddress, string proxyServerAddressSecure,
			Delegate getContacts, Delegate setAppointment, Delegate getBrowserControl)
		{
			return new object[] { new MailClient(userName, data), null };
		}
	}
}
