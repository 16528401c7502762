using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>Constants used to specify desired result graphics for CreateResultGraphics().</summary>
	/// <remarks>
	/// <para>
	/// All constants can be ORed together and <c>CogFitLineResultGraphicConstants.All</c>
	/// is provided for convenience.</para>
	/// </remarks>
	[Flags]
	[CogDocSummary("Constants used to specify desired result graphics for CreateResultGraphics().")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineResultGraphicConstants\"]/CONTENT' />")]
	public enum CogFitLineResultGraphicConstants
	{
		/// <summary>Add tooltip text to each graphic drawn.</summary>
		[CogDocSummary("Add tooltip text to each graphic drawn.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineResultGraphicConstants\"]/constant[@name=\"cogFitLineResultGraphicTipText\"]/CONTENT' />")]
		TipText = 0x0001,
		/// <summary>Draw the points used in the fitting operation as green point markers.</summary>
		[CogDocSummary("Draw the points used in the fitting operation as green point markers.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineResultGraphicConstants\"]/constant[@name=\"cogFitLineResultGraphicUsedPoints\"]/CONTENT' />")]
		UsedPoints = 0x0002,
		/// <summary>Draw the points ignored in the fitting operation as red point markers.</summary>
		[CogDocSummary("Draw the points ignored in the fitting operation as red point markers.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineResultGraphicConstants\"]/constant[@name=\"cogFitLineResultGraphicIgnoredPoints\"]/CONTENT' />")]
		IgnoredPoints = 0x0004,
		/// <summary>Draw the shape that was fit through the supplied points.</summary>
		[CogDocSummary("Draw the shape that was fit through the supplied points.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineResultGraphicConstants\"]/constant[@name=\"cogFitLineResultGraphicLine\"]/CONTENT' />")]
		Line = 0x0008,
		/// <summary>Draw all the result graphics.</summary>
		[CogDocSummary("Draw all the result graphics.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineResultGraphicConstants\"]/constant[@name=\"cogFitLineResultGraphicAll\"]/CONTENT' />")]
		All = unchecked((int)0xFFFFFFFF),
	}
	
}
