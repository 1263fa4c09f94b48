using System;

namespace ManagedOffice
{
	/// <summary>
	/// Enum for AttachmentType
	/// </summary>
	public enum OlAttachmentType {
		/// <summary>Attachment object contains an OLE Object.</summary>
		olOLE = 6,
		/// <summary>Attachment object is an e-mail message.</summary>
		olEmbeddeditem = 5,
		/// <summary>Attachment object is a reference or shortcut to a file on the file system.</summary>
		olByReference = 4,
		/// <summary>Attachment object is a copy of the attached file.</summary>
		olByValue = 1,
	}
}
