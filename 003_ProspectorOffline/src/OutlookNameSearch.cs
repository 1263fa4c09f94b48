/*
 * Matches Outlook folders, contacts, appointments and tasks to Prospector dataset rows that have
 * no EntryID mapping yet, and returns the Prospector ID or 0 when nothing fits. A folder is
 * matched by name and item type, and ties are broken in stages: first by comparing ancestor names
 * level by level, then by the nearest shared ancestor name (Stage3Test), then by the gap between
 * item counts (Stage4), then by the type of the top-level folder (Stage5). For items, each
 * Init*Cache method builds a pair of tables keyed on a composite match string: a Find table with
 * the first row for each key and a Select table with the later duplicates. The matching Find*
 * method reads that pair and marks the row it returns as Mapped, so a repeated key gives a
 * different row next time. The caches stay null until their Init method runs, so it must be called
 * before the Find method.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using Redemption;
using System.Runtime.InteropServices;

namespace ProspectorOffline
{
    public class OutlookNameSearch
    {
        /// <summary>
        /// One step of a Prospector folder's ancestry; chains built in SearchFolderByName start
        /// with the candidate folder itself at index 0 and move upward.
        /// </summary>
        private struct ancestorRec {
            public string Name;
            public long FolderID;
        }

        private Prospector.dataSetHolderType m_dataSetHolder;
        private RDOSession m_ns;
        /// <summary>
        /// First contact row for each match key; duplicates of a key go to
        /// m_ProspectorContactSelect.
        /// </summary>
        private DataTable m_ProspectorContactFind;
        private DataTable m_ProspectorContactSelect;

        private DataTable m_CalendarFind;
        private DataTable m_CalendarSelect;

        private DataTable m_TaskFind;
        private DataTable m_TaskSelect;

        /// <summary>
        /// Rows.Find is called on this table with a folder EntryID, so its primary key must be the
        /// EntryID column.
        /// </summary>
        private DataTable m_DefaultFolderEntryIDs;

        public OutlookNameSearch(Prospector.dataSetHolderType dataSetHolder, RDOSession ns, DataTable DefaultFolderEntryIDs) {
            m_dataSetHolder = dataSetHolder;
            m_DefaultFolderEntryIDs = DefaultFolderEntryIDs;
            m_ns = ns;
            m_ProspectorContactFind = null;
            m_ProspectorContactSelect = null;
            m_CalendarFind = null;
            m_CalendarSelect = null;
            m_TaskFind = null;
            m_TaskSelect = null;
        }

        /// <summary>
        /// Returns the smallest entry, or int.MaxValue for an empty list; for example [3, 1,
        /// int.MaxValue] gives 1.
        /// </summary>
        private int Min(ArrayList folder) {
            int min = (folder.Count < 1) ? int.MaxValue : (int) folder[0];
            foreach (int t in folder) {
                if (t < min) {
                    min = t;
                }
            }
            return min;
        }

		/// <summary>
		/// Stage3FinalTies holds indexes into tiedFoldersStage3. The candidate whose contact count
		/// is closest to the Outlook item count wins; for example, with 10 Outlook items,
		/// candidates holding 8 and 13 contacts differ by 2 and 3, so the first one wins.
		/// </summary>
		private long Stage4(ArrayList tiedFoldersStage3, ArrayList Stage3FinalTies, RDOFolder folder) {
			long Stage4Min = long.MaxValue;
			ArrayList Stage4FinalTies = new ArrayList();
			long folderID = 0;

			int OutlookFolderCount = 0, UnitCount = 0;
			int DBFolderCount = 0;
			// Count the number of items present in folder
			RDOItems items = folder.Items;
			OutlookFolderCount = items.Count;
			try {
				// The RDOItems wrapper is released as soon as its count is read; any failure to
				// release is ignored.
				Marshal.ReleaseComObject(items);
			} 
			catch { }

			DataRelation relation;
			// The relation is added to the shared dataset only once and reused by later calls;
			// with createConstraints false, no constraints are added to either table.
			if (m_dataSetHolder.dataSetProspector.Relations["relFolCon"] == null) {
				relation = new DataRelation("relFolCon",
					m_dataSetHolder.dataSetProspector.Tables["Folders"].Columns["ID"],
					m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Columns["Folders ID"], false);
				m_dataSetHolder.dataSetProspector.Relations.Add(relation);
			}

			foreach (int T3 in Stage3FinalTies) {
				ArrayList s3 = (ArrayList) tiedFoldersStage3[T3];
				ancestorRec rec = (ancestorRec) s3[0];
				// Index 0 of a chain is the candidate folder itself.
				DataRow drDBFolder = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(rec.FolderID);
				DataRow[] drContacts = drDBFolder.GetChildRows("relFolCon");
				DBFolderCount = drContacts.Length;
				UnitCount = Math.Abs(DBFolderCount - OutlookFolderCount);

				// An equal distance adds to the ties, and a smaller one starts a new list;
				// folderID is returned only when exactly one tie remains.
				if (UnitCount == Stage4Min) {
					Stage4FinalTies.Add(T3);
					Stage4Min = UnitCount;
					folderID = rec.FolderID;
				}
				else if (UnitCount < Stage4Min) {
					Stage4FinalTies.Clear();
					Stage4FinalTies.Add(T3);
					Stage4Min = UnitCount;
					folderID = rec.FolderID;
				}
			}

			if (Stage4FinalTies.Count == 1) {
				return folderID;
			} else {
				return Stage5(tiedFoldersStage3, Stage4FinalTies, folder);
			}
		}

        /// <summary>
        /// Walks up from the Outlook folder to the folder directly below the default store's IPM
        /// root and keeps the tie whose topmost recorded ancestor has the same Type as that
        /// folder's DefaultItemType.
        /// </summary>
        private long Stage5(ArrayList tiedFoldersStage3, ArrayList Stage4FinalTies, RDOFolder folder) {
            int FolderType = 0;
            int TestType = 0;
            RDOStores stores = m_ns.Stores;
            RDOStore store = stores.DefaultStore;
            RDOFolder root = store.IPMRootFolder;
            RDOFolder parent = folder.Parent;
            RDOFolder child = folder;
            // Ends when the parent is the IPM root, so child is the top-level folder. This needs
            // the folder to sit under the default store's root.
            while (parent.EntryID != root.EntryID) {
                try { Marshal.ReleaseComObject(child); } catch {}
                child = parent;
                parent = child.Parent;
            }

            FolderType = child.DefaultItemType;

            try {
                Marshal.ReleaseComObject(child);
                Marshal.ReleaseComObject(parent);
                Marshal.ReleaseComObject(root);
                Marshal.ReleaseComObject(store);
                Marshal.ReleaseComObject(stores);
            } 
            catch { }

            ArrayList Stage5FinalTies = new ArrayList();
            foreach (int T4 in Stage4FinalTies) {
                ArrayList S4 = (ArrayList) tiedFoldersStage3[T4];
                // The last chain entry is the folder just below the Prospector top-level row,
                // because the chain stops before reaching a row with no Parent.
                ancestorRec Last = (ancestorRec) S4[S4.Count-1];
                DataRow parFolder = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(Last.FolderID);
                TestType = (int) parFolder["Type"];
                if (TestType == FolderType) {
                    Stage5FinalTies.Add(T4);
                }
            }

            // When no tie or several ties share the type, the first Stage4 tie is returned.
            if (Stage5FinalTies.Count != 1) {
                int T4 = (int) Stage4FinalTies[0];
                ArrayList s4 = (ArrayList) tiedFoldersStage3[T4];
                ancestorRec FirstD = (ancestorRec) s4[0];
                return FirstD.FolderID;
            } 
            else {
                int T5 = (int) Stage5FinalTies[0];
                ArrayList s5 = (ArrayList) tiedFoldersStage3[T5];
                ancestorRec First = (ancestorRec) s5[0];
                return First.FolderID;
            }
        }

		/// <summary>
		/// For each chain, finds the first path position at or after i whose name appears in the
		/// chain at depth i or more, and records that position and its depth. Chains with the
		/// lowest position win, and then those with the lowest depth. Example: i=1, path [Leads,
		/// East, Sales], chain A [Leads, West, Sales] gives (2,2) and chain B [Leads, North,
		/// Archive] gives nothing, so A wins.
		/// </summary>
		private long Stage3Test(int i, ArrayList tiedFoldersStage3, ArrayList folderPath, RDOFolder folder) {
			ArrayList Stage4FinalTies = new ArrayList();
			ArrayList Stage3IndexList = new ArrayList(tiedFoldersStage3.Count);
			ArrayList Stage3LvlDepList = new ArrayList(tiedFoldersStage3.Count);
			bool matchfound;
			int mfi, N3, N4;
			ancestorRec rec;

			for (N3 = 0; N3 < tiedFoldersStage3.Count; ++N3) {
				matchfound = false;
				ArrayList s3 = (ArrayList) tiedFoldersStage3[N3];
				for (mfi = i; mfi < folderPath.Count; ++mfi) {
					for (N4 = i; N4 < s3.Count; ++N4) {
						rec = (ancestorRec) s3[N4];
						if (((string) folderPath[mfi]).Trim().ToUpper() == rec.Name.Trim().ToUpper()) {
							// N3 grows by one and each pass inserts exactly once, so Insert(N3)
							// behaves like Add and keeps both lists aligned with
							// tiedFoldersStage3.
							Stage3IndexList.Insert(N3, mfi);
							Stage3LvlDepList.Insert(N3, N4);
							matchfound = true;
							break;
						}
					}
					if (matchfound) break;
				}
				if (!matchfound) {
					Stage3IndexList.Insert(N3, int.MaxValue);
					Stage3LvlDepList.Insert(N3, int.MaxValue);
				}
			}

			int Stage3mini = Min(Stage3IndexList);
			int Stage3minlev;

			// No chain shares any remaining name, so every chain goes on to the item-count test.
			if (Stage3mini == int.MaxValue) {
				for (Stage3minlev = 0; Stage3minlev < tiedFoldersStage3.Count; ++Stage3minlev) {
					Stage4FinalTies.Add(Stage3minlev);
				}

				return Stage4(tiedFoldersStage3, Stage4FinalTies, folder);
			} 
			else {
				ArrayList Stage3MinFoundIndexList = new ArrayList();
				for (Stage3minlev = 0; Stage3minlev < Stage3IndexList.Count; ++Stage3minlev) {
					if ((int) Stage3IndexList[Stage3minlev] == Stage3mini) {
						Stage3MinFoundIndexList.Add(Stage3minlev);
					}
				}

				ArrayList lvldeps = new ArrayList();
				foreach (int Stage3MinFoundIndex in Stage3MinFoundIndexList) {
					lvldeps.Add(Stage3LvlDepList[Stage3MinFoundIndex]);
				}

				int Stage3lvldepmin = Min(lvldeps);

				foreach (int Stage3index in Stage3MinFoundIndexList) {
					if ((int) Stage3LvlDepList[Stage3index] == Stage3lvldepmin) {
						Stage4FinalTies.Add(Stage3index);
					}
				}

				// With one tie left, its own folder ID, at chain index 0, is returned.
				if (Stage4FinalTies.Count > 1) {
					return Stage4(tiedFoldersStage3, Stage4FinalTies, folder);
				} 
				else {
					int T3 = (int) Stage4FinalTies[0];
					ArrayList s3 = (ArrayList) tiedFoldersStage3[T3];
					ancestorRec rec1 = (ancestorRec) s3[0];
					return (rec1.FolderID);
				}
			}
		}
        /// <summary>
        /// Returns "" when no row has this ID, and callers read "" as not mapped; the table's
        /// primary key must be the long ID column.
        /// </summary>
        private string GetEntryIDByID(DataTable inTable, long ID) {
            DataRow dr = inTable.Rows.Find(ID);
            string result = "";
            if (dr != null) {
                result = (string) dr["EntryID"];
            }
            return result;
        }

        /// <summary>
        /// Returns 0 when absent, the same "no match" value the search methods return.
        /// </summary>
        private long GetIDByEntryID(DataTable inTable, string EntryID) {
            DataRow dr = inTable.Rows.Find(EntryID);
            long result = 0;
            if (dr != null) {
                result = (long) dr["ID"];
            }
            return result;            
        } 

        public bool IsDefaultFolder(RDOFolder folder) {
            if (m_DefaultFolderEntryIDs.Rows.Find(folder.EntryID) != null) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the row has a parent and that parent has no Parent itself, so the row
        /// sits directly under a top-level row.
        /// </summary>
        private bool ParentIsRoot(DataRow dr) {
            if (dr.IsNull("Parent")) {
                return false;
            }
         
            DataRow parent = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find((long) dr["Parent"]);
            if (!parent.IsNull("Parent")) {
                return false;
            }
            return true;
        }

		/// <summary>
		/// Returns the Prospector folder ID that best matches the Outlook folder, or 0 if none
		/// does.
		/// </summary>
		public long SearchFolderByName(RDOFolder folder) {
			if (m_dataSetHolder.dataSetProspector.Tables["Folders"] == null) {
				return 0;
			}

			// Outlook default folders may only match Prospector folders directly under a top-level
			// row.
			bool filtered = IsDefaultFolder(folder);
			ArrayList matchIDs = new ArrayList();
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows) {
				if (dr.RowState != DataRowState.Deleted && folder.DefaultItemType == (int) dr["Type"] &&
					folder.Name.Trim().ToUpper() == ((string) dr["Name"]).Trim().ToUpper()) {
					if (!filtered || ParentIsRoot(dr)) {
						// Rows that already have an EntryID in dataSetEntryID are mapped, so they
						// are skipped.
						if (GetEntryIDByID(m_dataSetHolder.dataSetEntryID.Tables["Folders"], (long) dr["ID"]) == "") {
							matchIDs.Add((long) dr["ID"]);
						}
					}
				}
			}

			if (matchIDs.Count == 0) {
				return 0;
			}
			if (matchIDs.Count == 1) {
				return (long) matchIDs[0];
			} else if (matchIDs.Count > 1) {
				ArrayList folderPath = new ArrayList();
				// Folder names from the folder itself up to, but not including, the IPM root;
				// index 0 is the folder's own name, to line up with chain index 0.
				for (RDOFolder i = folder; i.EntryID != m_ns.Stores.DefaultStore.IPMRootFolder.EntryID; i = i.Parent) {
					folderPath.Add(i.Name);
				}

				ArrayList AncestorArrayList = new ArrayList();
				ArrayList tiedFoldersStage2 = new ArrayList();
				DataRow drDBFolder;
				ancestorRec ancestorRecd;
				foreach (long matchID in matchIDs) {
					ArrayList ar = new ArrayList();
					drDBFolder = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find(matchID);

					// Builds the chain from the bottom up and stops before the top-level row with
					// no Parent, so chain depth can be compared with folderPath, which also leaves
					// out its root.
					while (drDBFolder != null) {
						ancestorRecd = new ancestorRec();
						ancestorRecd.Name = (string) drDBFolder["Name"];
						ancestorRecd.FolderID = (long) drDBFolder["ID"];
						ar.Add(ancestorRecd);
						if (drDBFolder.IsNull("Parent")) {
							drDBFolder = null;
						} 
						else {
							drDBFolder = m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Find((long) drDBFolder["Parent"]);
							if (drDBFolder.IsNull("Parent")) {
								drDBFolder = null;
							}
						}
					}
					AncestorArrayList.Add(ar);
					// Both lists start with the same chain objects. AncestorArrayList shrinks
					// within each level, while tiedFoldersStage2 keeps the previous level's
					// survivors for Stage3Test.
					tiedFoldersStage2.Add(ar);
				}

				matchIDs.Clear();
				for (int level = 0; level < folderPath.Count; level++) {
					ArrayList indexesToRemove = new ArrayList();
					// Walking backward means RemoveAt never shifts an index not yet visited.
					// indexesToRemove then comes out in descending order, which keeps the removals
					// from tiedFoldersStage2 valid, since both lists are aligned when each level
					// begins.
					for (int m = AncestorArrayList.Count - 1; m >= 0; m--) {
						ArrayList at = (ArrayList) AncestorArrayList[m];
						if (at.Count > level) {
							ancestorRec ar = (ancestorRec) at[level];
							if (((string) folderPath[level]).Trim().ToUpper() != ar.Name.Trim().ToUpper()) {
								AncestorArrayList.RemoveAt(m);
								indexesToRemove.Add(m);
							}
						} 
						else {
							AncestorArrayList.RemoveAt(m);
							indexesToRemove.Add(m);
						}
					}

					// Every chain failed at this level, so Stage3Test resumes from here on the
					// previous survivors.
					if (AncestorArrayList.Count == 0) {
						return Stage3Test(level, tiedFoldersStage2, folderPath, folder);
					} 
					else if (AncestorArrayList.Count == 1) {
						ArrayList hd = (ArrayList) AncestorArrayList[0];
						ancestorRec h = (ancestorRec) hd[0];
						return h.FolderID;
					}
					else {
						// With several chains still alive, the removed ones are dropped from the
						// tie list too, so the two lists stay aligned.
						foreach(int k in indexesToRemove) {
							tiedFoldersStage2.RemoveAt(k);
						}
					}
				}

				// All survivors matched every path name; a chain of the same depth wins. For
				// example, path [Sales, East] picks chain [Sales, East] over [Sales, East, Old].
				foreach (ArrayList tiedFolder in tiedFoldersStage2) {
					if (folderPath.Count == tiedFolder.Count) {
						ancestorRec e = (ancestorRec) tiedFolder[0];
						return e.FolderID;
					}
				}

				// With i equal to folderPath.Count, Stage3Test finds no names to compare, so all
				// survivors go to the item-count test.
				return Stage3Test(folderPath.Count, tiedFoldersStage2, folderPath, folder);
			}

			return 0;
		}

        /// <summary>
        /// The match key is the customer Name followed by the person's First Name and Last Name, in
        /// upper case. Select PK is 0 on Find rows, while Select rows get 1, 2, ... from the
        /// auto-increment, and UpdateMappedField uses this to tell the two apart.
        /// </summary>
        public void InitProspectorContactCache() {
            m_ProspectorContactFind = new DataTable("ProspectorContactFind");
            m_ProspectorContactFind.Columns.Add(new DataColumn("ContactMatch", typeof(string)));
            m_ProspectorContactFind.Columns.Add(new DataColumn("ID", typeof(long)));
            m_ProspectorContactFind.Columns.Add(new DataColumn("FolderID", typeof(long)));
            m_ProspectorContactFind.Columns.Add(new DataColumn("Email", typeof(string)));   
            m_ProspectorContactFind.Columns.Add(new DataColumn("Mapped", typeof(bool)));
            m_ProspectorContactFind.Columns.Add(new DataColumn("Select PK", typeof(long)));

            // Clone copies the schema before the keys are set, so each table gets its own primary
            // key.
            m_ProspectorContactSelect = m_ProspectorContactFind.Clone();

            DataColumn[] dca = new DataColumn[1];
            dca[0] = m_ProspectorContactFind.Columns["ContactMatch"];
            m_ProspectorContactFind.PrimaryKey = dca;

            DataColumn[] dcs = new DataColumn[1];
            dcs[0] = m_ProspectorContactSelect.Columns["Select PK"];
            m_ProspectorContactSelect.PrimaryKey = dcs;
            m_ProspectorContactSelect.Columns["Select PK"].AutoIncrement = true;
            m_ProspectorContactSelect.Columns["Select PK"].AutoIncrementSeed = 1;

            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows) {
                // Only rows that are not deleted and belong to the current user are cached.
                if (dr.RowState != DataRowState.Deleted && (long) dr["Users ID"] == m_dataSetHolder.settings.UserID) {
                    DataRow CurrContact = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long) dr["People ID"]);
                    DataRow Currow = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find((long) dr["Customers ID"]);
                    String CompanyName = CurrContact.IsNull("First Name") ? "" : ((string) CurrContact["First Name"]).Trim();
                    String LastName = CurrContact.IsNull("Last Name") ? "" : ((string) CurrContact["Last Name"]).Trim();
                    String CustomerName = ((string) Currow["Name"]).Trim();           
                    String Match = (CustomerName + CompanyName + LastName).ToUpper();
                    
                    if (m_ProspectorContactFind.Rows.Find(Match) == null) {
                        DataRow newItem = m_ProspectorContactFind.NewRow();
                        newItem["ContactMatch"] = Match;
                        newItem["ID"] = dr["People ID"];
                        newItem["FolderID"] = dr["Folders ID"];
                        newItem["Email"] = (CurrContact.IsNull("Email") ? "" : ((string) CurrContact["Email"]).Trim().ToUpper());
                        // The row counts as already mapped when its People ID has a row in the
                        // EntryID Contacts table.
                        newItem["Mapped"] = !(m_dataSetHolder.dataSetEntryID.Tables["Contacts"].Rows.Find((long) dr["People ID"]) == null);
                        newItem["Select PK"] = 0;
                        m_ProspectorContactFind.Rows.Add(newItem);
                    } else {
                        DataRow newItem = m_ProspectorContactSelect.NewRow();
                        newItem["ContactMatch"] = Match;
                        newItem["ID"] = dr["People ID"];
                        newItem["FolderID"] = dr["Folders ID"];
                        newItem["Email"] = (CurrContact.IsNull("Email") ? "" : ((string) CurrContact["Email"]).Trim().ToUpper());
                        newItem["Mapped"] = !(m_dataSetHolder.dataSetEntryID.Tables["Contacts"].Rows.Find((long) dr["People ID"]) == null);
                        m_ProspectorContactSelect.Rows.Add(newItem);
                    }
                }           
            }
        }

        /// <summary>
        /// dr is an imported copy inside a results table, so the flag is written back to the cache
        /// row it came from, found by key when Select PK is 0 and by Select PK otherwise.
        /// </summary>
        private void UpdateMappedField(DataRow dr) {
            if ((long) dr["Select PK"] == 0) {
                DataRow fndrow = m_ProspectorContactFind.Rows.Find((string) dr["ContactMatch"]);
                fndrow["Mapped"] = true;
            } else {
                DataRow selrow = m_ProspectorContactSelect.Rows.Find((long) dr["Select PK"]);
                selrow["Mapped"] = true;
            }
        }

        /// <summary>
        /// Builds a key of the same shape as the cache key. The company comes first, or "First
        /// Last" when it is empty, or "[Company Unassigned]" when both are empty. For example, no
        /// company with Ann and Lee gives "ANN LEEANNLEE".
        /// </summary>
        public long FindContactByName(OutlookContactsDS.OutlookContactsRow contactRec, long FolderID) {
            string CompanyName;
            CompanyName = contactRec.Company;
            if (CompanyName == null) {
                CompanyName = "";
            }

            if (CompanyName.Trim() == "") {
                CompanyName = contactRec.First_Name + " " + contactRec.Last_Name;
            }
            if (CompanyName.Trim() == "") {
                CompanyName = "[Company Unassigned]";
            }

            String lookfor = (CompanyName.Trim() + contactRec.First_Name.Trim() + contactRec.Last_Name.Trim()).ToUpper();

            DataRow findrow = m_ProspectorContactFind.Rows.Find(lookfor);
            // Duplicates exist in the Select table only when a Find row holds the same key, so a
            // missing Find row means no match at all.
            if (findrow == null) {
                return 0;
            }

            DataTable tResults = m_ProspectorContactSelect.Clone();
            if (!((bool) findrow["Mapped"])) {
                tResults.ImportRow(findrow);
            }
            // Single quotes are doubled so the key stays a valid string literal in the filter
            // expression.
            DataRow[] selresults = m_ProspectorContactSelect.Select("ContactMatch = '" + lookfor.Replace("'", "''") + "' and Mapped=0");
            foreach (DataRow dr in selresults) {
                tResults.ImportRow(dr);
            }       

            if (tResults.Rows.Count == 0) {
                return 0;
            }
            if (tResults.Rows.Count == 1) {
                UpdateMappedField(tResults.Rows[0]);
                return (long) tResults.Rows[0]["ID"];
            } else {
                DataTable fResults = m_ProspectorContactSelect.Clone();
                foreach (DataRow row in tResults.Rows) {
                    // When several rows are unmapped, those in the given Prospector folder are
                    // preferred.
                    if ((long) row["FolderID"] == FolderID) {
                        fResults.ImportRow(row);
                    }
                }

                if (fResults.Rows.Count == 1) {
                    UpdateMappedField(fResults.Rows[0]);
                    return (long) fResults.Rows[0]["ID"];
                }

                DataTable dr;
                // If no candidate is in that folder, all candidates stay in play.
                if (fResults.Rows.Count == 0) {
                    dr = tResults;
                } else {
                    dr = fResults;
                }

                String Email = contactRec.Email.Trim().ToUpper();

                // The copy is filtered so the cache is never changed. AcceptChanges removes the
                // deleted rows, so Rows.Count and the indexes cover only rows whose email matches.
                DataTable filtertable = dr.Copy();
                DataRow row1 = null;

                for (int ee = filtertable.Rows.Count - 1; ee >= 0; ee--) {
                    row1 = filtertable.Rows[ee];
                    if ((string) row1["Email"] != Email) {
                        filtertable.Rows[ee].Delete();
                    }
                }
                filtertable.AcceptChanges();

                if (filtertable.Rows.Count >= 1) {
                    UpdateMappedField(filtertable.Rows[0]);
                    return (long) filtertable.Rows[0]["ID"];
                }

                // With no email match, the first candidate is used, which is the Find row when
                // that row is unmapped.
                UpdateMappedField(dr.Rows[0]);
                return (long) dr.Rows[0]["ID"];
            }
        }

        /// <summary>
        /// The key joins start time, duration, trimmed subject, trimmed location and the all-day
        /// flag as strings, in upper case. A lookup matches only if its ToString forms equal the
        /// ones built here.
        /// </summary>
        public void InitCalendarCache() {
            m_CalendarFind = new DataTable("CalendarFind");
            m_CalendarFind.Columns.Add(new DataColumn("ID", typeof(long)));
            m_CalendarFind.Columns.Add(new DataColumn("CalendarMatch", typeof(string)));
            m_CalendarFind.Columns.Add(new DataColumn("Mapped", typeof(bool)));
            m_CalendarFind.Columns.Add(new DataColumn("Select PK", typeof(long)));

            m_CalendarSelect = m_CalendarFind.Clone();

            DataColumn[] dca = new DataColumn[1];
            dca[0] = m_CalendarFind.Columns["CalendarMatch"];
            m_CalendarFind.PrimaryKey = dca;

            DataColumn[] dcs = new DataColumn[1];
            dcs[0] = m_CalendarSelect.Columns["Select PK"];
            m_CalendarSelect.PrimaryKey = dcs;
            m_CalendarSelect.Columns["Select PK"].AutoIncrement = true;
            m_CalendarSelect.Columns["Select PK"].AutoIncrementSeed = 1;

            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows) {
                if (dr.RowState != DataRowState.Deleted && (long) dr["Users ID"] == m_dataSetHolder.settings.UserID) {
                    string Match = (dr["Start Time"].ToString() + dr["Duration"].ToString() + dr["Subject"].ToString().Trim() + 
                        dr["Location"].ToString().Trim() + dr["All Day Event"].ToString()).ToUpper();

                    if (m_CalendarFind.Rows.Find(Match) == null) {
                        DataRow newItem = m_CalendarFind.NewRow();
                        newItem["ID"] = dr["ID"];
                        newItem["CalendarMatch"] = Match;
                        newItem["Mapped"] = !(m_dataSetHolder.dataSetEntryID.Tables["Calendar"].Rows.Find((long)dr["ID"]) == null);
                        newItem["Select PK"] = 0;
                        m_CalendarFind.Rows.Add(newItem);
                    } else {
                        DataRow newItem = m_CalendarSelect.NewRow();
                        newItem["ID"] = dr["ID"];
                        newItem["CalendarMatch"] = Match;
                        newItem["Mapped"] = !(m_dataSetHolder.dataSetEntryID.Tables["Calendar"].Rows.Find((long)dr["ID"]) == null);
                        m_CalendarSelect.Rows.Add(newItem);
                    }
                }
            }
        }

        /// <summary>
        /// Writes Mapped back to the calendar cache row a result copy came from, found by key when
        /// Select PK is 0 and by Select PK otherwise.
        /// </summary>
        private void UpdateCalMappedField(DataRow dr) {
            if ((long) dr["Select PK"] == 0) {
                DataRow fndrow = m_CalendarFind.Rows.Find((string) dr["CalendarMatch"]);
                fndrow["Mapped"] = true;
            } else {
                DataRow selrow = m_CalendarSelect.Rows.Find((long) dr["Select PK"]);
                selrow["Mapped"] = true;
            }
        }

        /// <summary>
        /// Unlike contacts, there is no folder or email tie-break: the first unmapped candidate is
        /// taken, which is the Find row when that row is unmapped.
        /// </summary>
        public long FindAppointmentByLookup(OutlookAppointmentsDS.OutlookAppointmentsRow calendarRec) {
            string lookfor = (calendarRec.Start.ToString() + calendarRec.Duration.ToString() + calendarRec.Subject.Trim() +
                calendarRec.Location.Trim() + calendarRec.AllDayEvent.ToString()).ToUpper();

            DataRow findrow = m_CalendarFind.Rows.Find(lookfor);
            if (findrow == null) {
                return 0;
            }
            DataTable tResults = m_CalendarSelect.Clone();
            if (!((bool)findrow["Mapped"])) {
                tResults.ImportRow(findrow);
            }
            // Single quotes in the key are doubled for the filter expression.
            DataRow[] selresults = m_CalendarSelect.Select("CalendarMatch = '" + lookfor.Replace("'","''") + "' and Mapped=0");
            foreach (DataRow dr in selresults) {
                tResults.ImportRow(dr);
            }                

            if (tResults.Rows.Count == 0) {
                return 0;
            }

            UpdateCalMappedField(tResults.Rows[0]);
            return (long)tResults.Rows[0]["ID"];
        }

        /// <summary>
        /// The key joins the date, the trimmed description and the completed flag as strings, in
        /// upper case; duplicates go to m_TaskSelect.
        /// </summary>
        public void InitTaskCache() {
            m_TaskFind = new DataTable("TaskFind");
            m_TaskFind.Columns.Add(new DataColumn("ID", typeof(long)));
            m_TaskFind.Columns.Add(new DataColumn("TaskMatch", typeof(string)));  
            m_TaskFind.Columns.Add(new DataColumn("Mapped", typeof(bool)));
            m_TaskFind.Columns.Add(new DataColumn("Select PK", typeof(long)));

            m_TaskSelect = m_TaskFind.Clone();

            DataColumn[] dca = new DataColumn[1];
            dca[0] = m_TaskFind.Columns["TaskMatch"];
            m_TaskFind.PrimaryKey = dca;

            DataColumn[] dcs = new DataColumn[1];
            dcs[0] = m_TaskSelect.Columns["Select PK"];
            m_TaskSelect.PrimaryKey = dcs;
            m_TaskSelect.Columns["Select PK"].AutoIncrement = true;
            m_TaskSelect.Columns["Select PK"].AutoIncrementSeed = 1;

            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows) {
                if (dr.RowState != DataRowState.Deleted && (long)dr["Users ID"] == m_dataSetHolder.settings.UserID) {
                    string Match = (dr["Date"].ToString() + ((string)dr["Description"]).Trim() +
                                dr["Completed"].ToString()).ToUpper();

                    if (m_TaskFind.Rows.Find(Match) == null) {
                        DataRow newItem = m_TaskFind.NewRow();
                        newItem["ID"] = dr["ID"];
                        newItem["TaskMatch"] = Match;
                        newItem["Mapped"] = !(m_dataSetHolder.dataSetEntryID.Tables["Tasks"].Rows.Find((long)dr["ID"]) == null);
                        newItem["Select PK"] = 0;
                        m_TaskFind.Rows.Add(newItem);
                    } else {
                        DataRow newItem = m_TaskSelect.NewRow();
                        newItem["ID"] = dr["ID"];
                        newItem["TaskMatch"] = Match;
                        newItem["Mapped"] = !(m_dataSetHolder.dataSetEntryID.Tables["Tasks"].Rows.Find((long)dr["ID"]) == null);
                        m_TaskSelect.Rows.Add(newItem);
                    }
                }
            }
        }

        /// <summary>
        /// Writes Mapped back to the task cache row a result copy came from, found by key when
        /// Select PK is 0 and by Select PK otherwise.
        /// </summary>
        private void UpdateTaskMappedField(DataRow dr) {
            if ((long) dr["Select PK"] == 0) {
                DataRow fndrow = m_TaskFind.Rows.Find((string)dr["TaskMatch"]);
                fndrow["Mapped"] = true;
            } else {
                DataRow selrow = m_TaskSelect.Rows.Find((long) dr["Select PK"]);
                selrow["Mapped"] = true;
            }
        }

        /// <summary>
        /// Returns 0 when the key is unknown or every row with that key is already mapped.
        /// Otherwise it marks the first candidate as mapped and returns its ID.
        /// </summary>
        public long FindTaskByLookup(OutlookTasksDS.OutlookTasksRow taskRec) {
            string lookfor = (taskRec.Date.ToString() + taskRec.Description.Trim() + taskRec.Completed.ToString()).ToUpper();

            DataRow findrow = m_TaskFind.Rows.Find(lookfor);
            if (findrow == null) {
                return 0;
            }
            DataTable tResults = m_TaskSelect.Clone();
            if (!((bool)findrow["Mapped"])) {
                tResults.ImportRow(findrow);
            }
            DataRow[] selresults = m_TaskSelect.Select("TaskMatch = '" + lookfor.Replace("'", "''") + "' and Mapped=0");
            foreach (DataRow dr in selresults) {
                tResults.ImportRow(dr);
            } 
            
            if (tResults.Rows.Count == 0) {
                return 0;
            }
            UpdateTaskMappedField(tResults.Rows[0]);
            return (long)tResults.Rows[0]["ID"];
        }
    }
}
