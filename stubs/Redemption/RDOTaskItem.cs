// Stand-in for Redemption's RDOTaskItem (an Outlook task, message class IPM.Task) in the stand-in
// store: subject, body, due date (a date) and the complete flag.

using System;

namespace Redemption
{
	public class RDOTaskItem : RDOMail, IRDOTaskItem
	{
		internal RDOTaskItem(OutlookStore store, RDOFolder folder, string msgClass)
			: base(store, folder, msgClass)
		{
		}

		internal override object GetTagValue(string name)
		{
			if (name == "Complete") return Complete;
			return base.GetTagValue(name);
		}

		/// <summary>The due date; none reads as 1 January 4501, as Outlook shows it.</summary>
		public DateTime DueDate
		{
			get { object d = GetProp("DueDate"); return d == null ? new DateTime(4501, 1, 1) : ((DateTime)d).Date; }
			set { SetProp("DueDate", value.Date); }
		}

		public bool Complete
		{
			get { object b = GetProp("Complete"); return b != null && (bool)b; }
			set { SetProp("Complete", value); }
		}
	}
}
