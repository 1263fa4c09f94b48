namespace ProspectorOffline
{
	/// <summary>
	/// The "Data Type" of a custom field: the kind of record it belongs to. Account fields are
	/// 2 and opportunity-product (order item) fields 5, as the forms filter them.
	/// </summary>
	public enum CustomFieldDataType
	{
		Orders = 1,
		Contact = 2,
		OpportunityProducts = 5
	}
}
