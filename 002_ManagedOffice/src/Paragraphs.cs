using System;
using System.Runtime;

namespace ManagedOffice
{
	/// <summary>
	/// The Paragraphs reference must be released when you are finished with it. 
	/// For example, if you are using the Microsoft Office Word 2003 object model from Microsoft Visual Basic, 
	/// Scripting Edition (VBScript), you need to release the reference by setting the object variable to the VB Nothing keyword (VBScript Nothing keyword). 
	/// </summary>
	public interface Paragraphs : IDisposable {
		
		/// <summary>
		/// Formatting set here applies to every paragraph in the collection; release the reference
		/// when done.
		/// </summary>
		WdParagraphAlignment Alignment{
			get;
			set;
		}

		WdLineSpacing LineSpacingRule{
			get;
			set;
		}

		/// <summary>
		/// Space after each paragraph, given as a float.
		/// </summary>
		float SpaceAfter{
		get;
		set;
		}
	}
}
