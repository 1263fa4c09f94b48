namespace ProspectorCommon
{
	/// <summary>
	/// The kind of user, as stored in QualaDor.UserType. The program sets 0 for a user with
	/// local program data, who administers it (backups, restore), and 2 for a site user, whose
	/// attachment space on the server is limited. The profile from the server can also give a
	/// user of a local server (no space limit) or an offline user who has no online server to
	/// sync with.
	/// </summary>
	public enum UserTypeEnum
	{
		Administrator = 0,
		LocalServerUser = 1,
		Site = 2,
		OfflineRelativityUser = 3
	}
}
