namespace ProspectorOffline
{
	/// <summary>
	/// The "Importance" of an opportunity or case, from 1 to 10; new items start in the middle.
	/// </summary>
	public enum ProspectPriority
	{
		Normal = 5
	}
}
