namespace ManagedOffice {
	/// <summary>
	/// A folder is the primary container in Outlook.
	/// </summary>
	public interface MAPIFolder : Common{
		/// <summary>
		/// Subfolders of this folder, and the items it holds.
		/// </summary>
		Folders Folders{
			get;
		}
		void Display();
		string FullFolderPath{
			get;
		}
		Items Items{
			get;
		}
	}
}
