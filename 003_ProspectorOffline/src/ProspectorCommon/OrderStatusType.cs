namespace ProspectorCommon
{
	/// <summary>
	/// Status of an opportunity (order), from its Active, Open and Won flags: inactive is
	/// Deleted, active and open is Pipeline, closed and won is Won, closed and not won is Lost.
	/// </summary>
	public enum OrderStatusType
	{
		Deleted = 0,
		Pipeline = 1,
		Won = 2,
		Lost = 3
	}
}
