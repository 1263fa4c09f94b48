using System;

namespace ManagedOffice
{
	/// <summary>
	/// The Selection reference must be released when you are finished with it. 
	/// For example, if you are using Word 2003 from Microsoft Visual Basic, Scripting Edition (VBScript), 
	/// you can release the reference by setting the object variable to the VB Nothing keyword (VBScript Nothing Statement). 
	/// </summary>
	public interface Selection : IDisposable {
		/// <summary>
		/// Typing acts on the current selection; release the reference when done.
		/// </summary>
		void TypeParagraph();
		/// <summary>
		/// Text goes by ref, as the COM signature requires.
		/// </summary>
		void TypeText(ref object Text);
		Range Range{
			get;
		}
	}
}
