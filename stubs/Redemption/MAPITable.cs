// Stand-in for Redemption's MAPITable (COM ProgID "Octopus2.MAPITable"): a MAPI contents table over
// the items of a folder in the stand-in store. Item takes the RDOItems (or the RDOFolder), Columns
// the property tags; GetRow returns one object[] per item, in column order, and null after the last.
// A cell whose property the item lacks (or whose column is null) holds the int MAPI_E_NOT_FOUND
// (-2147221233); binary properties (PR_ENTRYID) come as byte[]; times (PT_SYSTIME) in UTC;
// multi-valued strings (categories) as object[]. PR_LONGTERM_ENTRYID_FROM_TABLE (0x66700102) is not
// kept by this store, so those cells are MAPI_E_NOT_FOUND too.

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Redemption
{
	[ProgId("Octopus2.MAPITable")]
	public class MAPITable : _IMAPITable
	{
		List<RDOMail>	m_rows = new List<RDOMail>();
		object[]		m_columns = new object[0];
		int				m_position;

		public MAPITable()
		{
		}

		public object Item
		{
			set
			{
				RDOFolder folder = value as RDOFolder;
				if (value is RDOItems) folder = ((RDOItems)value).m_folder;
				if (folder == null) throw new ArgumentException("Item must be an RDOItems or RDOFolder");
				m_rows = new List<RDOMail>(folder.m_items);
				m_position = 0;
			}
		}

		public object Columns
		{
			set
			{
				m_columns = (object[])value;
				m_position = 0;
			}
		}

		public int RowCount
		{
			get { return m_rows.Count; }
		}

		public object GetRow()
		{
			if (m_position >= m_rows.Count) return null;
			RDOMail item = m_rows[m_position++];
			object[] row = new object[m_columns.Length];
			for (int i = 0; i < m_columns.Length; i++)
			{
				object value = null;
				if (m_columns[i] != null)
				{
					int tag = Convert.ToInt32(m_columns[i]);
					if (((tag >> 16) & 0xFFFF) != 0x6670) value = item.TagValue(tag);
				}
				row[i] = value ?? MapiProps.MAPI_E_NOT_FOUND;
			}
			return row;
		}
	}
}
