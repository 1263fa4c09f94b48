// Stand-in for Redemption's IRDOTaskItem interface (an Outlook task): the members the program calls
// through the interface. Implemented by RDOTaskItem.

using System;

namespace Redemption
{
	public interface IRDOTaskItem : IRDOMail
	{
		DateTime DueDate { get; set; }
		bool Complete { get; set; }
	}
}
