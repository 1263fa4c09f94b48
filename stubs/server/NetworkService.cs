// Stand-in for the network service (proxy localhost2.Service1Wse, site path Network/Service1.asmx):
// sessions, the network sync and its replies, photos, profile, calendar and the addresses of the
// other services (GetRedirects). The network is the users who synced with it (in memory while it
// runs): the profile and photo each one sent, and what each one shares with whom (the e-mails of
// its network contacts, the answers it gave). A sync answers with what changed since the caller's
// SyncID: its own profile as sent from elsewhere, and the profiles shared with it. Payments are
// never made: ChargeCC and CheckCC answer unpaid, Upgrade buys nothing.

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

		/// <summary>
		/// The profile fields that a business share shows, and the others that a full share adds;
		/// "Mailing Address" (int: -1 none, 0 business, 1 home, 2 other) goes with a full share.
		/// </summary>
		private static readonly string[] s_BusinessFields = { "Email", "Email2", "Email3", "Company", "WebPage",
			"First Name", "Middle Name", "Last Name", "Title", "Business Telephone", "Business Fax", "Prefix", "Suffix",
			"IM Address", "Business Street", "Business Street2", "Business Street3", "Business City",
			"Business State/Province", "Business ZIP/Postal Code", "Business Country/Region" };
		private static readonly string[] s_FullFields = { "Mobile Telephone", "Home Telephone", "Assistant Telephone",
			"Business2 Telephone", "Callback Telephone", "Car Telephone", "Company Telephone", "Home2 Telephone", "Home Fax",
			"ISDN Telephone", "Other Telephone", "Other Fax", "Pager Telephone", "Primary Telephone", "Radio Telephone",
			"Telex Telephone", "TTY/TDD Telephone", "Department", "Office", "Profession", "Manager Name", "Assistant Name",
			"Nickname", "Spouse Name", "Home Street", "Home Street2", "Home Street3", "Home City", "Home State/Province",
			"Home ZIP/Postal Code", "Home Country/Region", "Other Street", "Other Street2", "Other Street3", "Other City",
			"Other State/Province", "Other ZIP/Postal Code", "Other Country/Region" };

		/// <summary>
		/// A user of the network: its network id, the profile and photo it last sent, and the
		/// update id of their last change.
		/// </summary>
		private class Member
		{
			public string UserName;
			public long GSID;
			public Dictionary<string, string> Profile;
			public int MailingAddress = -1;
			public string PhotoFileName = "";
			public long UpdateID;
		}

		/// <summary>
		/// What a user shares with another (UpdateType 0 none, 1 full, 2 business) and whether it
		/// takes the other's updates: asked in its sync for an e-mail of its network contacts, or
		/// answered to a new connection (by GSID).
		/// </summary>
		private class Share
		{
			public string From;
			public string ToEmail;
			public long ToGSID;
			public int UpdateType;
			public bool Accepted;
			public long UpdateID;
		}

		private static Dictionary<string, Member> m_Members = new Dictionary<string, Member>(StringComparer.OrdinalIgnoreCase);
		private static List<Share> m_Shares = new List<Share>();
		private static long m_LastUpdateID = 0;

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

		/// <summary>
		/// The user of an open session.
		/// </summary>
		private string CheckSession(string sid)
		{
			lock (m_Sessions)
			{
				if (sid == null || !m_Sessions.ContainsKey(sid))
					throw new ArgumentException("Unknown session.");
				return m_Sessions[sid];
			}
		}

		private static DataSet Unpack(byte[] data)
		{
			DataSet ds = new DataSet();
			string s = data == null ? "" : ProspectorCommon.Zip.DecompressBufferToString(data);
			if (s != "")
				ds.ReadXml(new StringReader(s), XmlReadMode.ReadSchema);
			return ds;
		}

		private static Member GetMember(string userName)
		{
			Member member;
			if (!m_Members.TryGetValue(userName, out member))
			{
				member = new Member();
				member.UserName = userName;
				member.GSID = m_Members.Count + 1;
				m_Members[userName] = member;
			}
			return member;
		}

		private static bool HasEmail(Member member, string email)
		{
			if (member.Profile == null || string.IsNullOrEmpty(email))
				return false;
			foreach (string column in new string[] { "Email", "Email2", "Email3" })
			{
				if (string.Equals(member.Profile[column].Trim(), email.Trim(), StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		/// <summary>
		/// The share of one user with another member, if any.
		/// </summary>
		private static Share FindShare(string from, Member to)
		{
			foreach (Share share in m_Shares)
			{
				if (string.Equals(share.From, from, StringComparison.OrdinalIgnoreCase)
					&& (share.ToGSID == to.GSID || HasEmail(to, share.ToEmail)))
					return share;
			}
			return null;
		}

		/// <summary>
		/// Records what a user shares with an e-mail or a GSID; a change is a new update.
		/// </summary>
		private static void SetShare(string from, string toEmail, long toGSID, int updateType, bool accepted)
		{
			Share share = null;
			foreach (Share s in m_Shares)
			{
				if (string.Equals(s.From, from, StringComparison.OrdinalIgnoreCase)
					&& (toEmail != null ? string.Equals(s.ToEmail, toEmail, StringComparison.OrdinalIgnoreCase) : s.ToGSID == toGSID))
					share = s;
			}
			if (share == null)
			{
				share = new Share();
				share.From = from;
				share.ToEmail = toEmail;
				share.ToGSID = toGSID;
				m_Shares.Add(share);
			}
			else if (share.UpdateType == updateType && share.Accepted == accepted)
				return;
			share.UpdateType = updateType;
			share.Accepted = accepted;
			share.UpdateID = ++m_LastUpdateID;
		}

		/// <summary>
		/// Keeps the profile a member sent (its QualaDor row); a change is a new update.
		/// </summary>
		private static void StoreProfile(Member member, DataTable table)
		{
			if (table.Rows.Count == 0)
				return;
			DataRow dr = table.Rows[0];
			Dictionary<string, string> profile = new Dictionary<string, string>();
			bool changed = member.Profile == null;
			foreach (string column in s_BusinessFields)
				changed |= ReadField(dr, column, profile, member.Profile);
			foreach (string column in s_FullFields)
				changed |= ReadField(dr, column, profile, member.Profile);
			int mailing = table.Columns["Mailing Address"] == null || dr.IsNull("Mailing Address") ? -1 : Convert.ToInt32(dr["Mailing Address"]);
			changed |= mailing != member.MailingAddress;
			member.Profile = profile;
			member.MailingAddress = mailing;
			if (changed)
				member.UpdateID = ++m_LastUpdateID;
		}

		private static bool ReadField(DataRow dr, string column, Dictionary<string, string> profile, Dictionary<string, string> old)
		{
			profile[column] = dr.Table.Columns[column] == null || dr.IsNull(column) ? "" : dr[column].ToString();
			return old == null || old[column] != profile[column];
		}

		/// <summary>
		/// A member's profile as a row of an update table (only the columns the table has).
		/// </summary>
		private static DataRow AddProfileRow(DataTable table, Member member)
		{
			DataRow dr = table.NewRow();
			if (table.Columns["GSID"] != null)
				dr["GSID"] = member.GSID;
			foreach (KeyValuePair<string, string> field in member.Profile)
			{
				if (table.Columns[field.Key] != null)
					dr[field.Key] = field.Value;
			}
			if (table.Columns["Mailing Address"] != null)
				dr["Mailing Address"] = member.MailingAddress;
			table.Rows.Add(dr);
			return dr;
		}

		/// <summary>
		/// What the network sends a member, changed since its sync id: the profiles shared with it,
		/// as new connections (it has not answered yet) or as updates of its connections (it asked
		/// for them or accepted them), with their photos.
		/// </summary>
		private void AddNetworkUpdates(DataSet ds, Member me, long since)
		{
			foreach (Member other in m_Members.Values)
			{
				if (other == me || other.Profile == null)
					continue;
				Share shared = FindShare(other.UserName, me);
				if (shared == null || shared.UpdateType == 0)
					continue;
				Share answer = FindShare(me.UserName, other);
				if (answer != null && !answer.Accepted)
					continue;
				if (answer != null)
					ds.Tables["Contacts"].Rows.Add(new object[] { other.GSID, other.Profile["Email"] });
				if (Math.Max(shared.UpdateID, other.UpdateID) <= since)
					continue;
				DataRow dr = AddProfileRow(ds.Tables[shared.UpdateType == 1 ? "FullUpdates" : "BusinessUpdates"], other);
				if (other.PhotoFileName != "")
				{
					DataRow photo = AddProfileRow(ds.Tables["Photo Updates"], other);
					photo["PhotoFileName"] = other.PhotoFileName;
					photo["PhotoAttachmentServer"] = "";
					photo["PhotoAttachmentServerPassword"] = "";
					photo["PhotoURL"] = "";
				}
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
			List<string> full = new List<string>(s_BusinessFields);
			full.AddRange(s_FullFields);
			full.Insert(0, "GSID");
			AddTable(ds, "FullUpdates", full.ToArray()).Columns.Add("Mailing Address", typeof(int));
			List<string> business = new List<string>(s_BusinessFields);
			business.Insert(0, "GSID");
			AddTable(ds, "BusinessUpdates", business.ToArray());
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
			string user = CheckSession(sid);
			DataSet ds = Unpack(InData);
			lock (m_Members)
			{
				DataTable accepts = ds.Tables["NewAccepts"];
				if (accepts != null)
					accepts.PrimaryKey = new DataColumn[] { accepts.Columns["GSID"] };
				if (ds.Tables["Replies"] != null)
				{
					foreach (DataRow dr in ds.Tables["Replies"].Rows)
						SetShare(user, null, (long)dr["GSID"], (int)dr["UpdateType"], accepts != null && accepts.Rows.Find(dr["GSID"]) != null);
				}
			}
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
		/// Keeps what the caller sent (its profile and photo, the e-mails of its network contacts with
		/// what it shares with each) and answers with what changed since SyncID: its profile and
		/// photo when they came from elsewhere (it did not send its own), and the network updates.
		/// SyncID becomes the last update id.
		/// </summary>
		[WebMethod]
		public byte[] SyncQualaDor(string authcode, string sid, byte[] InData, byte[] photo, string PhotoFileName, ref long SyncID,
			out byte[] OutPhoto, out string OutPhotoFileName)
		{
			string user = CheckSession(sid);
			DataSet inData = Unpack(InData);
			DataSet ds = EmptyUpdates();
			OutPhoto = null;
			OutPhotoFileName = "";
			lock (m_Members)
			{
				Member me = GetMember(user);
				DataTable profile = inData.Tables["QualaDor"];
				if (profile != null)
					StoreProfile(me, profile);
				if (photo != null && !string.IsNullOrEmpty(PhotoFileName))
				{
					File.WriteAllBytes(PhotoPath(PhotoFileName), photo);
					me.PhotoFileName = Path.GetFileName(PhotoFileName);
					me.UpdateID = ++m_LastUpdateID;
				}
				if (inData.Tables["ContactEmails"] != null)
				{
					foreach (DataRow dr in inData.Tables["ContactEmails"].Rows)
					{
						foreach (string column in new string[] { "Email", "Email2", "Email3" })
						{
							string email = dr.IsNull(column) ? "" : ((string)dr[column]).Trim();
							if (email != "")
								SetShare(user, email, 0, (int)dr["UpdateType"], true);
						}
					}
				}

				if (profile == null && me.Profile != null && me.UpdateID > SyncID)
				{
					DataTable table = ds.Tables["FullUpdates"].Clone();
					table.TableName = "Profile";
					table.PrimaryKey = null;
					table.Columns.Remove("GSID");
					ds.Tables.Add(table);
					AddProfileRow(table, me);
					if (me.PhotoFileName != "" && File.Exists(PhotoPath(me.PhotoFileName)))
					{
						OutPhoto = File.ReadAllBytes(PhotoPath(me.PhotoFileName));
						OutPhotoFileName = me.PhotoFileName;
					}
				}
				AddNetworkUpdates(ds, me, SyncID);
				SyncID = m_LastUpdateID;
			}
			return Pack(ds);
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
