// Stand-in for the control of the e-mail client add-in (OCPop3Client.exe): the signed-in user and
// the e-mail addresses of the program's contacts (the People table of the data it is given).

using System;
using System.Data;
using System.Windows.Forms;

namespace OCPop3Client
{
	public class MailClient : UserControl
	{
		private readonly Label m_userLabel = new Label();
		private readonly ListBox m_addresses = new ListBox();

		public MailClient(string userName, DataSet data)
		{
			m_userLabel.Text = "Mailbox of " + userName;
			m_userLabel.Dock = DockStyle.Top;
			m_addresses.Name = "addresses";
			m_addresses.Dock = DockStyle.Fill;
			if (data != null && data.Tables["People"] != null)
			{
				foreach (DataRow person in data.Tables["People"].Rows)
				{
					if (person.RowState != DataRowState.Deleted && !person.IsNull("Email") && (string)person["Email"] != "")
						m_addresses.Items.Add(person["Email"]);
				}
			}
			Controls.Add(m_addresses);
			Controls.Add(m_userLabel);
		}
	}
}
