#pragma warning disable 0618, 0162, 0219

namespace Cognex.VisionPro.ImageProcessing
{
	using System;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.Exceptions.Internal;

	/// <summary>
	/// Enumeration of data that can be included in the tool's CurrentRecord.
	/// </summary>
	[System.Flags]
	public enum CogMaskCreatorCurrentRecordConstants 
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Input image record.</summary>
		InputImage = 1,
		/// <summary>MaskRegions record.</summary>
		MaskRegions = 2,
		/// <summary>All records.</summary>
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.
	/// </summary>
	[System.Flags]
	public enum CogMaskCreatorLastRunRecordConstants 
	{
		/// <summary>Include no data in the LastRunRecord.</summary>
		None = 0,
		/// <summary>OutputMask record.</summary>
		OutputMask = 1,
		/// <summary>All records.</summary>
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.
	/// </summary>
	[System.Flags]
	public enum CogMaskCreatorLastRunRecordDiagConstants 
	{
		/// <summary>Include None.</summary>
		None = 0,
		/// <summary>Include input image by reference.</summary>
		InputImageByReference = 1,
		/// <summary>Include copy of input image.</summary>
		InputImageDeepCopy = 2,
		/// <summary>Include All.</summary>
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Bitmask settings.
	/// </summary>
	public enum CogMaskValueConstants 
	{
		/// <summary>0x00 (don't care).</summary>
		DontCare = 0,
		/// <summary>0xFF (care)..</summary>
		Care = 1
	}
}
