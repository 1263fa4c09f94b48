/*
 * Keeps contact category text and the Categories table of the shared dataset in step. A category
 * list is stored in a row's "Categories" column as comma-separated text. Methods split that text
 * into sorted, trimmed, duplicate-free ArrayLists through TrimAndUnique, and
 * GetCategoryStringFromArrayList joins a list back into text of fewer than 255 characters. The add
 * methods merge names into a contact row and, when asked, append rows for unseen names to the
 * Categories table, stamped with the current license and user IDs. The read methods collect names
 * from child rows of a Folders row, keeping only rows of the current user.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml.XPath;

namespace ProspectorOffline {
	internal static class CategoryManager {
		/// <summary>
		/// Finds the contact by primary key in "Customer Contacts" and merges each name from the
		/// comma-separated toAddCategory into its "Categories" column. Empty input, a blank list or
		/// an unknown PeopleID changes nothing. With addToDataSet true, each name is also
		/// registered in the Categories table.
		/// </summary>
		internal static void AddCategoryToContact(long PeopleID, string toAddCategory, Prospector.dataSetHolderType dataSetHolder, bool addToDataSet) {
			if (toAddCategory == null || toAddCategory == string.Empty) return;

			ArrayList toAddCategories = GetCategoriesFromCSV(toAddCategory);

			if (toAddCategories == null) return;

			DataRow row = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(PeopleID);

			if (row == null) return;

			foreach (string category in toAddCategories) {

				if (addToDataSet) AddCategoryToDataSet(category, dataSetHolder);

				// A blank column takes the first name as it is. Later names in the same call see a
				// filled column and go through the merge branch, which rebuilds the whole string
				// in sorted order, e.g. "b" plus "a" becomes "a, b".
				if (row["Categories"] == DBNull.Value || ((string)row["Categories"]).Trim() == string.Empty) {
					row["Categories"] = category;
				} else {
					ArrayList temp = GetCategoriesFromContact(row);
					if (!temp.Contains(category)) {
						temp.Add(category);
						row["Categories"] = GetCategoryStringFromArrayList(ref temp);
					}
				}
			}
		}

		/// <summary>
		/// Does the same merge as the overload above, but on a row the caller already holds. The
		/// null check sits inside the loop after the dataset step, so with a null row the first
		/// name still reaches the Categories table before the method returns.
		/// </summary>
		internal static void AddCategoryToContact(ref DataRow customerContactsRow, string toAddCategory, Prospector.dataSetHolderType dataSetHolder, bool addToDataSet) {

			if (toAddCategory == null || toAddCategory == string.Empty) return;

			ArrayList toAddCategories = GetCategoriesFromCSV(toAddCategory);

			if (toAddCategories == null) return;

			foreach (string category in toAddCategories) {
				if (addToDataSet) AddCategoryToDataSet(category, dataSetHolder);

				if (customerContactsRow == null) return;

				if (customerContactsRow["Categories"] == DBNull.Value || ((string)customerContactsRow["Categories"]).Trim() == string.Empty) {
					customerContactsRow["Categories"] = category;
				} else {
					ArrayList temp = GetCategoriesFromContact(customerContactsRow);
					if (!temp.Contains(category)) {
						temp.Add(category);
						customerContactsRow["Categories"] = GetCategoryStringFromArrayList(ref temp);
					}
				}
			}
		}

		/// <summary>
		/// Collects the categories of every non-deleted child row of the folder through "relfolCon"
		/// whose "Users ID" is the current user, then trims and de-duplicates them.
		/// </summary>
		internal static ArrayList GetCategoriesFromFolder(long webMailFolderID, Prospector.dataSetHolderType dataSetHolder) {
			ArrayList rtnArrayList = new ArrayList();
			long userID = dataSetHolder.settings.UserID;

			DataRow drFolders = dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(webMailFolderID);

			DataRow[] dataRows;
			// An unknown folder ID leaves drFolders null, so this call throws and the catch
			// returns the empty list.
			try {
				dataRows = drFolders.GetChildRows("relfolCon");
			} catch {
				return rtnArrayList;
			}

			foreach (DataRow dataRow in dataRows) {
				if (dataRow.RowState != DataRowState.Deleted) {
					if ((long)dataRow["Users ID"] == userID) {
						if (!dataRow.IsNull("Categories")) {
							rtnArrayList.AddRange(dataRow["Categories"].ToString().Trim().Split(_seperator, StringSplitOptions.RemoveEmptyEntries));
						}
					}
				}
			}

			rtnArrayList = CategoryManager.TrimAndUnique(ref rtnArrayList);
			return rtnArrayList;
		}

		/// <summary>
		/// Gathers categories across the folder IDs from GlobalFunctions.GetWebMailFolderIDs. The
		/// second TrimAndUnique removes names that several folders share.
		/// </summary>
		internal static ArrayList GetWebMailCategories(Prospector.dataSetHolderType dataSetHolder) {
			ArrayList rtnArrayList = new ArrayList();

			ArrayList webMailFolders = GlobalFunctions.GetWebMailFolderIDs(0, dataSetHolder);

			foreach (long webMailFolderID in webMailFolders) {
				rtnArrayList.AddRange(GetCategoriesFromFolder(webMailFolderID, dataSetHolder));
			}

			rtnArrayList = CategoryManager.TrimAndUnique(ref rtnArrayList);
			return rtnArrayList;
		}

		/// <summary>
		/// Sorts the given list in place, so the caller's list is reordered too. It then copies
		/// each trimmed value not yet in the result, and the BinarySearch relies on the result
		/// staying sorted. For example, "b","a","b" sorts to "a","b","b" and yields "a","b". Null
		/// gives an empty list, and every element must be a string.
		/// </summary>
		internal static ArrayList TrimAndUnique(ref ArrayList categoryArrayList) {
			ArrayList rtnArrayList = new ArrayList();

			if (categoryArrayList == null) {
				return new ArrayList();
			}

			categoryArrayList.Sort();

			foreach (string tempString in categoryArrayList) {
				if (rtnArrayList.BinarySearch(tempString.Trim()) < 0) {
					rtnArrayList.Add(tempString.Trim());
				}
			}

			return rtnArrayList;
		}

		/// <summary>
		/// Replaces the caller's list with its trimmed, de-duplicated form. It then appends items
		/// followed by ", " while the text so far plus the next item stays under 255 characters.
		/// The first item that doesn't fit ends the loop, so later, shorter items are dropped as
		/// well.
		/// </summary>
		internal static string GetCategoryStringFromArrayList(ref ArrayList categoryArrayList) {
			int i = 0;
			string rtnCategoryString = "";

			if (categoryArrayList == null) {
				return "";
			}

			categoryArrayList = TrimAndUnique(ref categoryArrayList);

			string[] staticCategoryArrayList = (string[])categoryArrayList.ToArray(typeof(string));

			while (i <= staticCategoryArrayList.Length - 1 && rtnCategoryString.Length + staticCategoryArrayList[i].Length < 255) {
				rtnCategoryString += staticCategoryArrayList[i] + ", ";
				i++;
			}

			//---- Remove last ','
			i = rtnCategoryString.LastIndexOf(",");
			// Every appended item ends with ", ", so cutting at the last comma removes that tail:
			// "a, b, " becomes "a, b". If nothing fit, for instance a single item of 255 or more
			// characters, there is no comma and the result is empty.
			if (i != -1) {
				rtnCategoryString = rtnCategoryString.Remove(i).Trim();
			} else {
				rtnCategoryString = "";
			}

			return rtnCategoryString;

		}

		/// <summary>
		/// Adds a Categories row for the trimmed name unless a non-deleted row already has exactly
		/// that Name. The comparison is case-sensitive and scans every row.
		/// </summary>
		internal static void AddCategoryToDataSet(string toAddCategory, Prospector.dataSetHolderType dataSetHolder) {

			if (toAddCategory == null || toAddCategory.Trim() == string.Empty) {
				return;
			}

			toAddCategory = toAddCategory.Trim();

			if (toAddCategory != string.Empty) {

				bool found = false;

				foreach (DataRow dataRow in dataSetHolder.dataSetProspector.Tables["Categories"].Rows) {
					if (dataRow.RowState != DataRowState.Deleted) {
						if (dataRow["Name"] != System.DBNull.Value && (string)dataRow["Name"] == toAddCategory) {
							found = true;
							break;
						}
					}
				}

				if (!found) {
					// New rows carry the current license and user IDs and Sync false.
					DataRow newDataRow = dataSetHolder.dataSetProspector.Tables["Categories"].NewRow();
					newDataRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
					newDataRow["Users ID"] = dataSetHolder.settings.UserID;
					newDataRow["Name"] = toAddCategory;
					newDataRow["Sync"] = false;
					dataSetHolder.dataSetProspector.Tables["Categories"].Rows.Add(newDataRow);
				}
			}
		}

		/// <summary>
		/// Registers each category from the contact's column that the Categories table lacks.
		/// Contains compares against the raw Name values, so matching is exact. Because the names
		/// are already unique, one call adds each name at most once.
		/// </summary>
		internal static void AddContactCategoriesToDataSet(DataRow customerContactsRow, Prospector.dataSetHolderType dataSetHolder) {

			ArrayList toAddCategories = GetCategoriesFromContact(customerContactsRow);

			if (toAddCategories == null) {
				return;
			}

			ArrayList existingCategories = GetAllCategoriesFromDataSet(dataSetHolder);

			toAddCategories = TrimAndUnique(ref toAddCategories);

			foreach (object toAddCategory in toAddCategories) {
				if (!existingCategories.Contains(toAddCategory)) {
					DataRow newDataRow = dataSetHolder.dataSetProspector.Tables["Categories"].NewRow();
					newDataRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
					newDataRow["Users ID"] = dataSetHolder.settings.UserID;
					newDataRow["Name"] = toAddCategory;
					newDataRow["Sync"] = false;
					dataSetHolder.dataSetProspector.Tables["Categories"].Rows.Add(newDataRow);
				}
			}
		}

		/// <summary>
		/// Does the same for a list the caller supplies. Because TrimAndUnique sorts in place, the
		/// caller's list ends up sorted.
		/// </summary>
		internal static void AddCategoriesToDataSet(ArrayList toAddCategories, Prospector.dataSetHolderType dataSetHolder) {

			if (toAddCategories == null) {
				return;
			}

			if (toAddCategories.Count == 0) {
				return;
			}

			ArrayList existingCategories = GetAllCategoriesFromDataSet(dataSetHolder);

			//---- Remove duplicates
			toAddCategories = TrimAndUnique(ref toAddCategories);

			foreach (object toAddCategory in toAddCategories) {
				if (!existingCategories.Contains(toAddCategory)) {
					DataRow newDataRow = dataSetHolder.dataSetProspector.Tables["Categories"].NewRow();
					newDataRow["Licenses ID"] = dataSetHolder.settings.LicenseID;
					newDataRow["Users ID"] = dataSetHolder.settings.UserID;
					newDataRow["Name"] = toAddCategory;
					newDataRow["Sync"] = false;
					dataSetHolder.dataSetProspector.Tables["Categories"].Rows.Add(newDataRow);
				}
			}
		}

		/// <summary>
		/// Returns null rather than an empty list for a DBNull or blank column, so callers must
		/// check for null before iterating.
		/// </summary>
		internal static ArrayList GetCategoriesFromContact(DataRow customerContactsRow) {

			//	Categories
			if (customerContactsRow["Categories"] == (object)DBNull.Value) {
				return null;
			} else {
				if (((string)customerContactsRow["Categories"]).Trim() == string.Empty) {
					return null;
				}
			}

			ArrayList rtnArrayList = new ArrayList();

			rtnArrayList.AddRange(((string)customerContactsRow["Categories"]).Split(_seperator, StringSplitOptions.RemoveEmptyEntries));
			//---- Remove duplicates
			rtnArrayList = TrimAndUnique(ref rtnArrayList);

			return rtnArrayList;
		}

		/// <summary>
		/// Takes an object so that raw cell values can be passed. Null, DBNull, non-strings and
		/// blank text all yield null; otherwise the text is split on commas, trimmed and
		/// de-duplicated.
		/// </summary>
		internal static ArrayList GetCategoriesFromCSV(object csvStringObject) {

			if (csvStringObject == null) {
				return null;
			}

			if (csvStringObject == (object)DBNull.Value) {
				return null;
			}

			if (!(csvStringObject is string)) {
				return null;
			}

			string csvString = csvStringObject as string;

			if (csvString.Trim() == string.Empty) {
				return null;
			}

			ArrayList rtnArrayList = new ArrayList();
			rtnArrayList.AddRange(csvString.Split(_seperator, StringSplitOptions.RemoveEmptyEntries));

			rtnArrayList = TrimAndUnique(ref rtnArrayList);

			return rtnArrayList;
		}

		/// <summary>
		/// Returns the Name values of non-deleted rows as stored, untrimmed and possibly DBNull.
		/// </summary>
		internal static ArrayList GetAllCategoriesFromDataSet(Prospector.dataSetHolderType dataSetHolder) {
			ArrayList rtnArrayList = new ArrayList();

			foreach (DataRow dataRow in dataSetHolder.dataSetProspector.Tables["Categories"].Rows) {
				if (dataRow.RowState != DataRowState.Deleted) {
					rtnArrayList.Add(dataRow["Name"]);
				}
			}

			return rtnArrayList;
		}

		/// <summary>
		/// Turns free text into the stored form, e.g. "b,a,b" becomes "a, b". Null or blank input
		/// gives an empty string.
		/// </summary>
		internal static string FormatCategoryString(string unfromattedCategoryString) {

			if (unfromattedCategoryString == null) {
				return "";
			}

			ArrayList toAddCategories = GetCategoriesFromCSV(unfromattedCategoryString);

			if (toAddCategories == null) return string.Empty;

			return GetCategoryStringFromArrayList(ref toAddCategories);
		}


		/// <summary>
		/// Delimiter for every split in this class. Joining writes ", ", and the later trimming
		/// removes the space again.
		/// </summary>
		private static string[] _seperator = new string[] { "," };
	}
}
