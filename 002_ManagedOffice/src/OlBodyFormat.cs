namespace ManagedOffice {
	/// <summary>
	/// Specifies the formatting of the body of an item.
	/// </summary>
	public enum OlBodyFormat {
		/// <summary>Format is unknown.</summary>
		olFormatUnspecified = 0,
		/// <summary>Item is in Plain text format.</summary>
		olFormatPlain = 1,
		/// <summary>Item is in Rich Text format.</summary>
		olFormatRichText = 3,
		/// <summary>Item is in HTML format.</summary>
		olFormatHTML = 2,
	}
}
