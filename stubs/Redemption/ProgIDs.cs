// Part of the stand-in for the Redemption library: not a Redemption type itself. Redemption's objects
// are created from COM ProgIDs ("Octopus2.RDOSession", "Octopus2.MAPIUtils", "Octopus2.MAPITable",
// "Octopus2.SafeContactItem"); there is no COM here (Mono's Type.GetTypeFromProgID throws), so the
// program's creation sites ask this class instead, and get the stand-in class that carries that
// [ProgId], which Activator.CreateInstance then builds as before.

using System;
using System.Runtime.InteropServices;

namespace Redemption
{
	public static class ProgIDs
	{
		/// <summary>The stand-in type registered under progID, or null when there is none (like
		/// Type.GetTypeFromProgID for an unregistered ProgID).</summary>
		public static Type GetTypeFromProgID(string progID)
		{
			foreach (Type t in typeof(ProgIDs).Assembly.GetTypes())
			{
				if (t.Namespace != "Redemption") continue;
				foreach (ProgIdAttribute a in t.GetCustomAttributes(typeof(ProgIdAttribute), false))
					if (string.Compare(a.Value, progID, true) == 0) return t;
			}
			return null;
		}
	}
}
