namespace ManagedOffice {
	/// <summary>
	/// Interface to deal with Attachments
	/// </summary>
	public interface Attachments : Collection {
		/// <summary>
		/// Adds an Attachment to the Collection Attachments
		/// </summary>
		/// <param name="source">Can be a string or an Item</param>
		/// <param name="type">An OlAttachmentType</param>
		/// <param name="position">Can be a string or an integer</param>
		/// <param name="displayName">The name displayed</param>
		Attachment Add(object source, object type, object position, object displayName);

		/// <summary>
		/// search a UserProperty with its name
		/// </summary>
		UserProperty Find(string Name, object Custom);

	}
}
