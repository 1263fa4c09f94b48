// Part of the stand-in for the Redemption (MAPI) library: not a Redemption type itself. It is the
// Outlook message store that the stand-in RDOSession logs on to: one XML file holding the store's
// folders and items, read at Logon and written back whenever an item or folder is saved, deleted
// or moved, so a run can start with contacts, appointments and tasks in it and show what a sync wrote.
//
// Where the file is: the environment variable PROSPECTOR_OUTLOOK_STORE, else "outlook-store.xml"
// beside the program. No file means no Outlook profile: Logon fails (the program then turns its
// Outlook sync off). An empty <OutlookStore/> is a new store: Logon adds the standard folders.
// When the file is changed by hand while the program runs, the session reads it again.
//
// Format (element and attribute names are case-sensitive; every attribute is optional):
//   <OutlookStore name="Personal Folders" kind="PstUnicode|PstAnsi|Exchange" entryID="hex">
//     <Folder name="Top of Personal Folders">                      the IPM root (top of the tree)
//       <Folder name="Contacts" type="Contact" default="Contacts">  type: Mail, Appointment, Contact,
//                                                                   Task, Journal, Note (or 0..5);
//                                                                   default: Inbox, Outbox, SentMail,
//                                                                   DeletedItems, Drafts, Calendar,
//                                                                   Contacts, Tasks
//         <Item class="IPM.Contact" entryID="hex">
//           <FirstName>Ann</FirstName> <LastName>Lee</LastName> <CompanyName>Acme</CompanyName>
//           <Email1Address>ann@acme.example</Email1Address>       (Email1AddressType is set to SMTP,
//                                                                   or EX for an address like /o=...)
//           <BusinessAddressCity>Leeds</BusinessAddressCity> <Categories>Customers, VIP</Categories>
//         </Item>
//         <Folder name="Suppliers" type="Contact"> ...items and subfolders... </Folder>
//       </Folder>
//       <Folder name="Calendar" type="Appointment" default="Calendar">
//         <Item class="IPM.Appointment"><Subject>Review</Subject><Location>Room 1</Location>
//           <Start>2026-12-14T09:00:00</Start><Duration>60</Duration><Body>text</Body>
//           <Recurrence type="1" dayOfWeekMask="2" interval="1" occurrences="10" start="2026-12-14"/>
//         </Item>
//       </Folder>
//       <Folder name="Tasks" type="Task" default="Tasks">
//         <Item class="IPM.Task"><Subject>Call back</Subject><DueDate>2026-12-20</DueDate>
//           <Complete>false</Complete></Item>
//       </Folder>
//     </Folder>
//     <AddressBook>                                                 the Exchange address book that
//       <Entry name="Bob Ray" address="/o=Org/ou=Site/cn=Recipients/cn=bray" smtp="bob@org.example"/>
//     </AddressBook>                                                resolves "EX" e-mail addresses
//   </OutlookStore>
// Item elements are the property names of RDOContactItem / RDOAppointmentItem / RDOTaskItem / RDOMail
// (times local, "yyyy-MM-ddTHH:mm:ss"; dates "yyyy-MM-dd"; Categories comma-separated). Recurrence
// attributes: type (0 daily, 1 weekly, 2 monthly, 3 month-nth, 5 yearly, 6 year-nth), dayOfWeekMask
// (Sunday 1 ... Saturday 64), dayOfMonth, monthOfYear, interval, instance, occurrences, noEndDate,
// start (else the appointment's start date), end. A folder without default="..." that sits at the
// top, has a standard name (Inbox, Outbox, Sent Items, Deleted Items, Drafts, Calendar, Contacts,
// Tasks) and the matching type is taken as that default folder; missing standard folders are made.
// Missing entry IDs are made up at Logon and written back.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Redemption
{
	internal class OutlookStore
	{
		internal const string StoreVariable = "PROSPECTOR_OUTLOOK_STORE";

		internal string		m_path;
		internal DateTime	m_stamp;		// the file's write time when this store last read or wrote it
		internal string		m_name = "Personal Folders";
		internal string		m_kind = "PstUnicode";
		internal string		m_entryID;
		internal RDOFolder	m_root;			// hidden store root; its one child is the IPM root
		internal RDOFolder	m_ipmRoot;
		internal ArrayList	m_addressBook = new ArrayList();	// string[3]: name, address, smtp
		readonly Dictionary<string, int> m_namedIDs = new Dictionary<string, int>();
		readonly Dictionary<int, string> m_namedByID = new Dictionary<int, string>();

		static readonly string[][] s_defaults = new string[][] {
			new string[] { "Inbox", "Inbox", "Mail" },
			new string[] { "Outbox", "Outbox", "Mail" },
			new string[] { "SentMail", "Sent Items", "Mail" },
			new string[] { "DeletedItems", "Deleted Items", "Mail" },
			new string[] { "Drafts", "Drafts", "Mail" },
			new string[] { "Calendar", "Calendar", "Appointment" },
			new string[] { "Contacts", "Contacts", "Contact" },
			new string[] { "Tasks", "Tasks", "Task" } };

		static readonly string[] s_typeNames = { "Mail", "Appointment", "Contact", "Task", "Journal", "Note" };

		internal static string DefaultPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable(StoreVariable);
				if (path == null || path.Trim() == "")
					path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "outlook-store.xml");
				return path;
			}
		}

		internal static OutlookStore Open(string path)
		{
			if (!File.Exists(path))
				throw new System.Runtime.InteropServices.COMException("MAPI_E_NOT_FOUND: no Outlook store at " + path, MapiProps.MAPI_E_NOT_FOUND);
			OutlookStore store = new OutlookStore();
			store.m_path = path;
			foreach (string key in MapiProps.NamedKeys) store.NamedID(key);
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			XmlElement top = doc.DocumentElement;
			store.m_name = Attr(top, "name", store.m_name);
			store.m_kind = Attr(top, "kind", store.m_kind);
			store.m_entryID = ValidID(Attr(top, "entryID", null));
			store.m_root = new RDOFolder2(store, null, "Root", 0);
			XmlElement ipm = null;
			foreach (XmlNode n in top.ChildNodes)
			{
				XmlElement e = n as XmlElement;
				if (e == null) continue;
				if (e.Name == "Folder" && ipm == null) ipm = e;
				if (e.Name == "AddressBook")
					foreach (XmlNode a in e.ChildNodes)
						if (a is XmlElement)
							store.m_addressBook.Add(new string[] { Attr((XmlElement)a, "name", ""), Attr((XmlElement)a, "address", ""), Attr((XmlElement)a, "smtp", "") });
			}
			if (ipm != null)
				store.m_ipmRoot = store.ReadFolder(ipm, store.m_root);
			else
				store.m_ipmRoot = new RDOFolder2(store, store.m_root, "Top of " + store.m_name, 0);
			// the standard folders every store has
			// the standard folders every store has: a top folder of the standard name and kind
			// is taken as the default folder, else one is made
			foreach (string[] d in s_defaults)
			{
				if (store.FindDefault(d[0]) != null) continue;
				RDOFolder f = null;
				foreach (RDOFolder c in store.m_ipmRoot.m_children)
					if (c.m_default == null && string.Compare(c.m_name, d[1], true) == 0 && c.m_itemType == TypeOf(d[2])) { f = c; break; }
				if (f == null) f = new RDOFolder2(store, store.m_ipmRoot, d[1], TypeOf(d[2]));
				f.m_default = d[0];
			}
			store.Save();
			return store;
		}

		RDOFolder ReadFolder(XmlElement e, RDOFolder parent)
		{
			RDOFolder folder = new RDOFolder2(this, parent, Attr(e, "name", "Folder"), TypeOf(Attr(e, "type", "Mail")));
			folder.m_entryID = ValidID(Attr(e, "entryID", folder.m_entryID));
			string def = Attr(e, "default", null);
			if (def != null) folder.m_default = def.StartsWith("olFolder") ? def.Substring(8) : def;
			foreach (XmlNode n in e.ChildNodes)
			{
				XmlElement c = n as XmlElement;
				if (c == null) continue;
				if (c.Name == "Folder") ReadFolder(c, folder);
				else if (c.Name == "Item") ReadItem(c, folder);
			}
			return folder;
		}

		void ReadItem(XmlElement e, RDOFolder folder)
		{
			string msgClass = Attr(e, "class", DefaultClass(folder.m_itemType));
			RDOMail item = RDOMail.Create(this, folder, msgClass);
			item.m_entryID = ValidID(Attr(e, "entryID", item.m_entryID));
			// properties first, so that a series starts from the item's Start
			foreach (XmlNode n in e.ChildNodes)
				if (n is XmlElement && n.Name != "Recurrence")
					item.SetProp(n.Name, MapiProps.FromText(n.Name, n.InnerText));
			foreach (XmlNode n in e.ChildNodes)
			{
				XmlElement p = n as XmlElement;
				if (p == null) continue;
				if (p.Name == "Recurrence" && item is RDOAppointmentItem)
				{
					RDORecurrencePattern r = ((RDOAppointmentItem)item).GetRecurrencePattern();
					r.m_type = (rdoRecurrenceType)int.Parse(Attr(p, "type", "1"));
					r.m_dayOfWeekMask = int.Parse(Attr(p, "dayOfWeekMask", "0"));
					r.m_dayOfMonth = int.Parse(Attr(p, "dayOfMonth", "0"));
					r.m_monthOfYear = int.Parse(Attr(p, "monthOfYear", "0"));
					r.m_interval = int.Parse(Attr(p, "interval", "1"));
					r.m_instance = int.Parse(Attr(p, "instance", "0"));
					r.m_noEndDate = Attr(p, "noEndDate", "false").ToLowerInvariant() == "true";
					string start = Attr(p, "start", null);
					if (start != null) r.m_patternStart = DateTime.Parse(start, CultureInfo.InvariantCulture).Date;
					string end = Attr(p, "end", null);
					string occ = Attr(p, "occurrences", null);
					if (end != null) r.PatternEndDate = DateTime.Parse(end, CultureInfo.InvariantCulture).Date;
					else if (occ != null) r.Occurrences = int.Parse(occ);
					else r.m_noEndDate = true;
				}
			}
			folder.m_items.Add(item);
			item.m_saved = true;
		}

		/// <summary>Writes the whole store back to its file.</summary>
		internal void Save()
		{
			lock (this)
				SaveFile();
		}

		void SaveFile()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement top = doc.CreateElement("OutlookStore");
			doc.AppendChild(top);
			top.SetAttribute("name", m_name);
			top.SetAttribute("kind", m_kind);
			top.SetAttribute("entryID", m_entryID);
			top.AppendChild(WriteFolder(doc, m_ipmRoot));
			XmlElement book = doc.CreateElement("AddressBook");
			foreach (string[] a in m_addressBook)
			{
				XmlElement e = doc.CreateElement("Entry");
				e.SetAttribute("name", a[0]);
				e.SetAttribute("address", a[1]);
				e.SetAttribute("smtp", a[2]);
				book.AppendChild(e);
			}
			top.AppendChild(book);
			string tmp = m_path + ".tmp";
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "  ";
			using (XmlWriter w = XmlWriter.Create(tmp, settings))
				doc.Save(w);
			if (File.Exists(m_path)) File.Delete(m_path);
			File.Move(tmp, m_path);
			m_stamp = File.GetLastWriteTimeUtc(m_path);
		}

		/// <summary>True when the file was written by someone else since this store read or wrote it.</summary>
		internal bool ChangedOnDisk
		{
			get { return File.Exists(m_path) && File.GetLastWriteTimeUtc(m_path) != m_stamp; }
		}

		XmlElement WriteFolder(XmlDocument doc, RDOFolder folder)
		{
			XmlElement e = doc.CreateElement("Folder");
			e.SetAttribute("name", folder.m_name);
			e.SetAttribute("type", folder.m_itemType >= 0 && folder.m_itemType < s_typeNames.Length ? s_typeNames[folder.m_itemType] : folder.m_itemType.ToString());
			if (folder.m_default != null) e.SetAttribute("default", folder.m_default);
			e.SetAttribute("entryID", folder.m_entryID);
			foreach (RDOMail item in folder.m_items)
			{
				XmlElement i = doc.CreateElement("Item");
				i.SetAttribute("class", item.m_class);
				i.SetAttribute("entryID", item.m_entryID);
				foreach (KeyValuePair<string, object> p in item.m_props)
				{
					if (p.Value == null) continue;
					XmlElement v = doc.CreateElement(p.Key);
					v.InnerText = MapiProps.ToText(p.Value);
					i.AppendChild(v);
				}
				RDOAppointmentItem appt = item as RDOAppointmentItem;
				if (appt != null && appt.m_pattern != null)
				{
					RDORecurrencePattern r = appt.m_pattern;
					XmlElement v = doc.CreateElement("Recurrence");
					v.SetAttribute("type", ((int)r.m_type).ToString());
					v.SetAttribute("dayOfWeekMask", r.m_dayOfWeekMask.ToString());
					v.SetAttribute("dayOfMonth", r.m_dayOfMonth.ToString());
					v.SetAttribute("monthOfYear", r.m_monthOfYear.ToString());
					v.SetAttribute("interval", r.m_interval.ToString());
					v.SetAttribute("instance", r.m_instance.ToString());
					v.SetAttribute("noEndDate", r.m_noEndDate ? "true" : "false");
					if (r.m_patternStart.HasValue)
						v.SetAttribute("start", r.m_patternStart.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
					if (!r.m_noEndDate)
					{
						v.SetAttribute("occurrences", r.Occurrences.ToString());
						v.SetAttribute("end", r.PatternEndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
					}
					i.AppendChild(v);
				}
				e.AppendChild(i);
			}
			foreach (RDOFolder child in folder.m_children)
				e.AppendChild(WriteFolder(doc, child));
			return e;
		}

		internal RDOFolder FindDefault(string name)
		{
			return FindFolder(m_ipmRoot, delegate(RDOFolder f) { return f.m_default == name; });
		}

		internal RDOFolder FindFolderByID(string entryID)
		{
			if (entryID == null) return null;
			if (string.Compare(m_root.m_entryID, entryID, true) == 0) return m_root;
			return FindFolder(m_ipmRoot, delegate(RDOFolder f) { return string.Compare(f.m_entryID, entryID, true) == 0; });
		}

		internal RDOMail FindItemByID(string entryID)
		{
			RDOMail found = null;
			FindFolder(m_ipmRoot, delegate(RDOFolder f)
			{
				foreach (RDOMail m in f.m_items)
					if (string.Compare(m.m_entryID, entryID, true) == 0) { found = m; return true; }
				return false;
			});
			return found;
		}

		static RDOFolder FindFolder(RDOFolder start, Predicate<RDOFolder> match)
		{
			if (start == null) return null;
			if (match(start)) return start;
			foreach (RDOFolder child in start.m_children)
			{
				RDOFolder f = FindFolder(child, match);
				if (f != null) return f;
			}
			return null;
		}

		/// <summary>The id (0x8000 and up) this store gives a named property, made on first use.</summary>
		internal int NamedID(string key)
		{
			int id;
			if (!m_namedIDs.TryGetValue(key, out id))
			{
				id = 0x8000 + m_namedIDs.Count;
				m_namedIDs[key] = id;
				m_namedByID[id] = key;
			}
			return id;
		}

		/// <summary>Stored property name for a property tag, or null when the tag names nothing here.</summary>
		internal string NameOfTag(int tag)
		{
			int id = (tag >> 16) & 0xFFFF;
			if (id >= 0x8000)
			{
				string key;
				if (!m_namedByID.TryGetValue(id, out key)) return null;
				return MapiProps.NameOfNamedKey(key) ?? key;
			}
			return MapiProps.NameOfId(id);
		}

		internal bool IsAnsi
		{
			get { return m_kind == "PstAnsi"; }
		}

		internal static string NewEntryID()
		{
			return BitConverter.ToString(Guid.NewGuid().ToByteArray()).Replace("-", "");
		}

		/// <summary>An entry ID given in the file when it is hex (upper-cased), else a new one.</summary>
		static string ValidID(string entryID)
		{
			if (entryID == null || entryID.Length == 0 || entryID.Length % 2 != 0) return NewEntryID();
			foreach (char c in entryID)
				if (!Uri.IsHexDigit(c)) return NewEntryID();
			return entryID.ToUpperInvariant();
		}

		internal static byte[] EntryIDBytes(string entryID)
		{
			byte[] bytes = new byte[entryID.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = byte.Parse(entryID.Substring(i * 2, 2), NumberStyles.HexNumber);
			return bytes;
		}

		internal static int TypeOf(string type)
		{
			int n;
			if (int.TryParse(type, out n)) return n;
			int i = Array.IndexOf(s_typeNames, type);
			return i < 0 ? 0 : i;
		}

		internal static string DefaultClass(int itemType)
		{
			switch (itemType)
			{
				case 1: return "IPM.Appointment";
				case 2: return "IPM.Contact";
				case 3: return "IPM.Task";
				default: return "IPM.Note";
			}
		}

		static string Attr(XmlElement e, string name, string def)
		{
			return e.HasAttribute(name) ? e.GetAttribute(name) : def;
		}
	}
}
