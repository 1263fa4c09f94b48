// Part of the stand-in for the Redemption (MAPI) library: not a Redemption type itself. The catalogue
// that joins MAPI property tags (plain ones like 0x3A06001F, and named ones resolved through
// GetIDsFromNames) to the property names under which the stand-in store keeps an item's values (the
// element names of an <Item> in the store file, see OutlookStore.cs), and the conversion of a stored
// value to what a MAPI table or Fields[] hands back for a tag's property type.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Redemption
{
	internal static class MapiProps
	{
		internal const string PSETID_Address = "{00062004-0000-0000-C000-000000000046}";
		internal const string PSETID_Appointment = "{00062002-0000-0000-C000-000000000046}";
		internal const string PSETID_Task = "{00062003-0000-0000-C000-000000000046}";
		internal const string PS_PUBLIC_STRINGS = "{00020329-0000-0000-C000-000000000046}";

		/// <summary>MAPI's "not found" error; a table cell for a missing property holds this int.</summary>
		internal const int MAPI_E_NOT_FOUND = -2147221233;

		// kinds of stored values
		internal const int KString = 0, KInt = 1, KBool = 2, KTime = 3, KDate = 4, KList = 5;

		// plain property ids (high word of a tag) -> stored name
		static readonly Dictionary<int, string> s_ids = new Dictionary<int, string>();
		// named properties: "guid|lid" or "guid|name" (upper-case guid) -> stored name; in catalogue order
		static readonly List<string> s_namedKeys = new List<string>();
		static readonly Dictionary<string, string> s_named = new Dictionary<string, string>();
		// stored name -> kind
		static readonly Dictionary<string, int> s_kinds = new Dictionary<string, int>();

		static MapiProps()
		{
			Id(0x001A, "MessageClass", KString);
			Id(0x0037, "Subject", KString);
			Id(0x1000, "Body", KString);
			Id(0x1013, "HTMLBody", KString);
			Id(0x0E04, "To", KString);
			// contact (MAPI address-book style ids); the business address ids are MAPI's aliases of
			// the business address
			Id(0x3A16, "CompanyName", KString);
			Id(0x3A17, "JobTitle", KString);
			Id(0x3A06, "FirstName", KString);
			Id(0x3A44, "MiddleName", KString);
			Id(0x3A11, "LastName", KString);
			Id(0x3A29, "BusinessAddressStreet", KString);
			Id(0x3A27, "BusinessAddressCity", KString);
			Id(0x3A28, "BusinessAddressState", KString);
			Id(0x3A2A, "BusinessAddressPostalCode", KString);
			Id(0x3A26, "BusinessAddressCountry", KString);
			Id(0x3A08, "BusinessTelephoneNumber", KString);
			Id(0x3A24, "BusinessFaxNumber", KString);
			Id(0x3A1C, "MobileTelephoneNumber", KString);
			Id(0x3A09, "HomeTelephoneNumber", KString);
			Id(0x3A51, "WebPage", KString);
			Id(0x3A45, "Title", KString);
			Id(0x3A05, "Suffix", KString);
			Id(0x3A2E, "AssistantTelephoneNumber", KString);
			Id(0x3A1B, "Business2TelephoneNumber", KString);
			Id(0x3A02, "CallbackTelephoneNumber", KString);
			Id(0x3A1E, "CarTelephoneNumber", KString);
			Id(0x3A57, "CompanyMainTelephoneNumber", KString);
			Id(0x3A2F, "Home2TelephoneNumber", KString);
			Id(0x3A25, "HomeFaxNumber", KString);
			Id(0x3A2D, "ISDNNumber", KString);
			Id(0x3A1F, "OtherTelephoneNumber", KString);
			Id(0x3A23, "OtherFaxNumber", KString);
			Id(0x3A21, "PagerNumber", KString);
			Id(0x3A1A, "PrimaryTelephoneNumber", KString);
			Id(0x3A1D, "RadioTelephoneNumber", KString);
			Id(0x3A2C, "TelexNumber", KString);
			Id(0x3A4B, "TTYTDDTelephoneNumber", KString);
			Id(0x3A18, "Department", KString);
			Id(0x3A19, "OfficeLocation", KString);
			Id(0x3A46, "Profession", KString);
			Id(0x3A4E, "ManagerName", KString);
			Id(0x3A30, "AssistantName", KString);
			Id(0x3A48, "Spouse", KString);
			Id(0x3A42, "Birthday", KDate);
			Id(0x3A41, "Anniversary", KDate);
			Id(0x3A5D, "HomeAddressStreet", KString);
			Id(0x3A59, "HomeAddressCity", KString);
			Id(0x3A5C, "HomeAddressState", KString);
			Id(0x3A5B, "HomeAddressPostalCode", KString);
			Id(0x3A5A, "HomeAddressCountry", KString);
			Id(0x3A63, "OtherAddressStreet", KString);
			Id(0x3A5F, "OtherAddressCity", KString);
			Id(0x3A62, "OtherAddressState", KString);
			Id(0x3A61, "OtherAddressPostalCode", KString);
			Id(0x3A60, "OtherAddressCountry", KString);
			Id(0x3A4F, "NickName", KString);

			// named properties, in a fixed order so their ids are the same in every run
			Named(PSETID_Address, "32837", "BusinessAddressStreet");		// 0x8045
			Named(PSETID_Address, "32838", "BusinessAddressCity");		// 0x8046
			Named(PSETID_Address, "32839", "BusinessAddressState");		// 0x8047
			Named(PSETID_Address, "32840", "BusinessAddressPostalCode");	// 0x8048
			Named(PSETID_Address, "32841", "BusinessAddressCountry");		// 0x8049
			Named(PSETID_Address, "32811", "WebPage");					// 0x802B
			Named(PSETID_Address, "32866", "IMAddress");				// 0x8062
			Named(PSETID_Address, "32802", "SelectedMailingAddress");		// 0x8022
			Named(PSETID_Address, "32896", "Email1DisplayName");			// 0x8080
			Named(PSETID_Address, "32898", "Email1AddressType");			// 0x8082
			Named(PSETID_Address, "32899", "Email1Address");				// 0x8083
			Named(PSETID_Address, "32912", "Email2DisplayName");			// 0x8090
			Named(PSETID_Address, "32914", "Email2AddressType");			// 0x8092
			Named(PSETID_Address, "32915", "Email2Address");				// 0x8093
			Named(PSETID_Address, "32928", "Email3DisplayName");			// 0x80A0
			Named(PSETID_Address, "32930", "Email3AddressType");			// 0x80A2
			Named(PSETID_Address, "32931", "Email3Address");				// 0x80A3
			Named(PSETID_Appointment, "33293", "Start");					// 0x820D
			Named(PSETID_Appointment, "33294", "End");					// 0x820E
			Named(PSETID_Appointment, "33288", "Location");				// 0x8208
			Named(PSETID_Appointment, "33301", "AllDayEvent");			// 0x8215
			Named(PSETID_Appointment, "33315", "IsRecurring");			// 0x8223
			Named(PSETID_Appointment, "33299", "Duration");				// 0x8213
			Named(PSETID_Task, "33029", "DueDate");						// 0x8105
			Named(PSETID_Task, "33052", "Complete");						// 0x811C
			Named(PS_PUBLIC_STRINGS, "Keywords", "Categories");

			s_kinds["SelectedMailingAddress"] = KInt;
			s_kinds["Start"] = KTime;
			s_kinds["End"] = KTime;
			s_kinds["AllDayEvent"] = KBool;
			s_kinds["IsRecurring"] = KBool;
			s_kinds["Duration"] = KInt;
			s_kinds["DueDate"] = KDate;
			s_kinds["Complete"] = KBool;
			s_kinds["Categories"] = KList;
			s_kinds["BodyFormat"] = KInt;
		}

		static void Id(int id, string name, int kind)
		{
			s_ids[id] = name;
			s_kinds[name] = kind;
		}

		static void Named(string guid, string lidOrName, string name)
		{
			string key = guid.ToUpperInvariant() + "|" + lidOrName;
			s_namedKeys.Add(key);
			s_named[key] = name;
			if (!s_kinds.ContainsKey(name)) s_kinds[name] = KString;
		}

		/// <summary>The catalogue's named-property keys in order; a store gives them ids 0x8000, 0x8001, ...</summary>
		internal static IList<string> NamedKeys { get { return s_namedKeys; } }

		internal static string NamedKey(string guid, object lidOrName)
		{
			return guid.ToUpperInvariant() + "|" + Convert.ToString(lidOrName, CultureInfo.InvariantCulture);
		}

		internal static int KindOf(string name)
		{
			int kind;
			return s_kinds.TryGetValue(name, out kind) ? kind : KString;
		}

		/// <summary>Stored name of a plain property id or of a named key, or a "Tag_XXXX" name for others.</summary>
		internal static string NameOfId(int id)
		{
			string name;
			return s_ids.TryGetValue(id, out name) ? name : "Tag_" + id.ToString("X4");
		}

		internal static string NameOfNamedKey(string key)
		{
			string name;
			return s_named.TryGetValue(key, out name) ? name : null;
		}

		/// <summary>Converts a stored value to what MAPI gives for the tag's property type.</summary>
		internal static object ToMapi(string name, object value, int propType)
		{
			if (value == null) return null;
			switch (propType)
			{
				case 0x001E:
				case 0x001F:
					if (value is DateTime) return ((DateTime)value).ToString("s", CultureInfo.InvariantCulture);
					if (value is string[]) return string.Join(", ", (string[])value);
					return Convert.ToString(value, CultureInfo.InvariantCulture);
				case 0x0003:
					return Convert.ToInt32(value, CultureInfo.InvariantCulture);
				case 0x000B:
					return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
				case 0x0040:
					if (!(value is DateTime)) return null;
					// times are kept local and handed out in UTC; plain dates (birthday, due
					// date) are kept as the date at midnight UTC, as the store does
					if (KindOf(name) == KDate) return DateTime.SpecifyKind(((DateTime)value).Date, DateTimeKind.Utc);
					return ((DateTime)value).ToUniversalTime();
				case 0x101E:
				case 0x101F:
					string[] list = value as string[] ?? SplitList(value.ToString());
					object[] ret = new object[list.Length];
					Array.Copy(list, ret, list.Length);
					return ret;
				default:
					return value;
			}
		}

		/// <summary>Converts a value given to set_Fields or a typed setter to the stored kind.</summary>
		internal static object FromValue(string name, object value)
		{
			if (value == null || value is System.Reflection.Missing || value is DBNull) return null;
			switch (KindOf(name))
			{
				case KInt: return Convert.ToInt32(value, CultureInfo.InvariantCulture);
				case KBool: return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
				case KTime:
				case KDate:
					DateTime d = (value is DateTime) ? (DateTime)value : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
					if (d.Kind == DateTimeKind.Utc && KindOf(name) == KTime) d = d.ToLocalTime();
					// no date (MinValue, or Outlook's "none" year 4501) means no property
					if (d == DateTime.MinValue || d.Year >= 4501) return null;
					return DateTime.SpecifyKind(d, DateTimeKind.Unspecified);
				case KList:
					if (value is object[])
					{
						ArrayList parts = new ArrayList();
						foreach (object o in (object[])value) if (o != null && o.ToString().Trim() != "") parts.Add(o.ToString().Trim());
						return (string[])parts.ToArray(typeof(string));
					}
					string[] split = SplitList(value.ToString());
					return split.Length == 0 ? null : split;
				default:
					// an empty text is kept as no property, as the store keeps the file short
					string s = Convert.ToString(value, CultureInfo.InvariantCulture);
					return s.Length == 0 ? null : s;
			}
		}

		internal static string[] SplitList(string text)
		{
			ArrayList parts = new ArrayList();
			foreach (string p in text.Split(new char[] { ',', ';' }))
				if (p.Trim() != "") parts.Add(p.Trim());
			return (string[])parts.ToArray(typeof(string));
		}

		/// <summary>Text form of a stored value in the store file.</summary>
		internal static string ToText(object value)
		{
			if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
			if (value is bool) return ((bool)value) ? "true" : "false";
			if (value is string[]) return string.Join(", ", (string[])value);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		internal static object FromText(string name, string text)
		{
			switch (KindOf(name))
			{
				case KInt: return int.Parse(text.Trim(), CultureInfo.InvariantCulture);
				case KBool: return text.Trim() == "1" || text.Trim().ToLowerInvariant() == "true";
				case KTime:
				case KDate: return DateTime.Parse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None);
				case KList: return SplitList(text);
				default: return text;
			}
		}
	}
}
