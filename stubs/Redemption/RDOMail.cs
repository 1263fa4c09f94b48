// Stand-in for Redemption's RDOMail (an Outlook/MAPI message) over the stand-in's XML store
// (OutlookStore.cs), and the base of the contact, appointment and task items. An item keeps its
// values by property name (the elements of an <Item> in the store file); Fields[tag] and MAPI
// tables reach the same values by property tag (MapiProps.cs). Items.Add makes an unsaved item;
// Save puts it in its folder and writes the store file.

using System;
using System.Collections.Generic;

namespace Redemption
{
	public class RDOMail : IRDOMail
	{
		internal OutlookStore				m_store;
		internal RDOFolder					m_folder;
		internal string						m_entryID;
		internal string						m_class;
		internal bool						m_saved;
		internal Dictionary<string, object>	m_props = new Dictionary<string, object>();

		internal RDOMail(OutlookStore store, RDOFolder folder, string msgClass)
		{
			m_store = store;
			m_folder = folder;
			m_class = msgClass;
			m_entryID = OutlookStore.NewEntryID();
		}

		internal static RDOMail Create(OutlookStore store, RDOFolder folder, string msgClass)
		{
			if (msgClass.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase))
				return new RDOContactItem(store, folder, msgClass);
			if (msgClass.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase))
				return new RDOAppointmentItem(store, folder, msgClass);
			if (msgClass.StartsWith("IPM.Task", StringComparison.OrdinalIgnoreCase))
				return new RDOTaskItem(store, folder, msgClass);
			return new RDOMail(store, folder, msgClass);
		}

		#region stored values
		internal object GetProp(string name)
		{
			object value;
			return m_props.TryGetValue(name, out value) ? value : null;
		}

		/// <summary>Sets a stored value; null removes the property.</summary>
		internal virtual void SetProp(string name, object value)
		{
			value = MapiProps.FromValue(name, value);
			if (value == null) m_props.Remove(name);
			else m_props[name] = value;
		}

		/// <summary>A property's value as a tag sees it (computed ones included); null when missing.</summary>
		internal virtual object GetTagValue(string name)
		{
			return GetProp(name);
		}

		internal string Str(string name)
		{
			object value = GetProp(name);
			return value == null ? "" : MapiProps.ToText(value);
		}

		internal object TagValue(int tag)
		{
			int id = (tag >> 16) & 0xFFFF;
			if (id == 0x0FFF) return OutlookStore.EntryIDBytes(m_entryID);
			if (id == 0x001A) return m_class;
			string name = m_store.NameOfTag(tag);
			if (name == null) return null;
			return MapiProps.ToMapi(name, GetTagValue(name), tag & 0xFFFF);
		}
		#endregion

		public string EntryID
		{
			get { return m_entryID; }
		}

		/// <summary>The folder the item is in.</summary>
		public object Parent
		{
			get { return m_folder; }
		}

		public string Subject
		{
			get { return Str("Subject"); }
			set { SetProp("Subject", value); }
		}

		public string Body
		{
			get { return Str("Body"); }
			set { SetProp("Body", value); }
		}

		public string HTMLBody
		{
			get { return Str("HTMLBody"); }
			set { SetProp("HTMLBody", value); SetProp("BodyFormat", 2); }
		}

		/// <summary>1 plain text (the default), 2 HTML, 3 rich text.</summary>
		public int BodyFormat
		{
			get { object f = GetProp("BodyFormat"); return f == null ? 1 : (int)f; }
			set { SetProp("BodyFormat", value); }
		}

		public string To
		{
			get { return Str("To"); }
			set { SetProp("To", value); }
		}

		/// <summary>The item's categories, comma-separated.</summary>
		public string Categories
		{
			get { return Str("Categories"); }
			set { SetProp("Categories", value); }
		}

		/// <summary>The underlying MAPI object (here the item itself), for MAPIUtils calls.</summary>
		public object MAPIOBJECT
		{
			get { return this; }
		}

		public virtual void Save()
		{
			if (!m_saved)
			{
				m_folder.m_items.Add(this);
				m_saved = true;
			}
			m_store.Save();
		}

		/// <summary>Sends the message: it goes to the Sent Items folder.</summary>
		public void Send()
		{
			if (To.Trim() == "") throw new System.Runtime.InteropServices.COMException("The message has no recipients", unchecked((int)0x80040605));
			RDOFolder sent = m_store.FindDefault("SentMail");
			SetProp("Sent", DateTime.Now.ToString("s"));
			if (m_saved) m_folder.m_items.Remove(this);
			m_folder = sent;
			m_saved = false;
			Save();
		}

		/// <summary>Deletes the item from the store.</summary>
		public void Delete()
		{
			if (m_saved) m_folder.m_items.Remove(this);
			m_saved = false;
			m_store.Save();
		}

		public void Delete(object deleteFlags)
		{
			Delete();
		}

		/// <summary>Moves the item to another folder and returns it (it keeps its entry ID here).</summary>
		public RDOMail Move(RDOFolder destFolder)
		{
			if (destFolder == null || destFolder.m_store != m_store) throw new ArgumentException("destFolder");
			if (m_saved) m_folder.m_items.Remove(this);
			m_folder = destFolder;
			m_saved = false;
			Save();
			return this;
		}

		/// <summary>The property tag (id in the high word, no type) of a named property with a numeric id.</summary>
		public int GetIDsFromNames(string guid, int id)
		{
			return m_store.NamedID(MapiProps.NamedKey(guid, id)) << 16;
		}

		public object get_Fields(object propTag)
		{
			return TagValue(Convert.ToInt32(propTag));
		}

		/// <summary>Sets a property by tag; null removes it.</summary>
		public void set_Fields(object propTag, object value)
		{
			int tag = Convert.ToInt32(propTag);
			string name = m_store.NameOfTag(tag);
			if (name == null) throw new System.Runtime.InteropServices.COMException("Unknown property tag", unchecked((int)0x80070057));
			SetProp(name, value);
		}
	}
}
