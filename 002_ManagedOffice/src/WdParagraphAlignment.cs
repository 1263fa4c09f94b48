namespace ManagedOffice {
	/// <summary>
	/// Specifies paragraph alignment.
	/// </summary>
	public enum WdParagraphAlignment {
		/// <summary>Left-aligned.</summary>
		wdAlignParagraphLeft = 0,
		/// <summary>Centered.</summary>
		wdAlignParagraphCenter = 1,
		/// <summary>Right-aligned.</summary>
		wdAlignParagraphRight = 2,
		/// <summary>Justified.</summary>
		wdAlignParagraphJustify = 3,
		/// <summary>Distributed.</summary>
		wdAlignParagraphDistribute = 4,
		/// <summary>Medium kashida-length, high priority Arabic justification</summary>
		wdAlignParagraphJustifyMed = 5,
		/// <summary>No alignment (Left alignment for Arabic text).</summary>
		None = 6,
		/// <summary>Justified high.</summary>
		wdAlignParagraphJustifyHi = 7,
		/// <summary>Justified low.</summary>
		wdAlignParagraphJustifyLow = 8,
		/// <summary>Thai-style distribute</summary>
		wdAlignParagraphThaiJustify = 9,
	}
}
