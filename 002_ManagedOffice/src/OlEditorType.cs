namespace ManagedOffice {
	/// <summary>
	/// Specifies the currently used editor.
	/// </summary>
	public enum OlEditorType {
		/// <summary>Editor is in Plain Text mode.</summary>
		olEditorText = 1,
		/// <summary>Editor is in HTML Text mode.</summary>
		olEditorHTML = 2,
		/// <summary>Editor is the built-in Word editor.</summary>
		olEditorWord = 4,
		/// <summary>Editor is in Rich Text mode.</summary>
		olEditorRTF = 3,
	}
}
