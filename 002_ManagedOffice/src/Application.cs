namespace ManagedOffice
{
	/// <summary>
	/// The Office application that owns every object (Common.Application).
	/// </summary>
	public interface Application : Common {
	}
}
