#if !CORE_OPTIMIZE
using System;
using System.Security.Permissions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Enumeration for the graphic degree of freedom enable constants of an interactive coordinate axes.
	/// </summary>
	/// <remarks>
	/// <para>
	/// CogCoordinateAxesDOFConstants is a flags enumeration.
	/// </para>
	/// </remarks>
	[Flags]
	[CogDocSummary("Enumeration for the graphic degree of freedom enable constants of an interactive coordinate axes.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesDOFConstants\"]/CONTENT' />")]
	public enum CogCoordinateAxesDOFConstants
	{
		/// <summary>
		/// Disables interactive manipulation of all degrees of freedom of the coordinate axes.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesDOFConstants"]/constant[@name="cogCoordinateAxesDOFNone"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Disables interactive manipulation of all degrees of freedom of the coordinate axes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesDOFConstants\"]/constant[@name=\"cogCoordinateAxesDOFNone\"]/CONTENT' />")]
		None						= 0,
	
		/// <summary>
		/// Enables interactive manipulation of the size of the axis arms of the coordinate axes.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesDOFConstants"]/constant[@name="cogCoordinateAxesDOFScale"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of the size of the axis arms of the coordinate axes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesDOFConstants\"]/constant[@name=\"cogCoordinateAxesDOFScale\"]/CONTENT' />")]
		Scale						= 1 << 0,

		/// <summary>
		/// Enables interactive manipulation of X-axis of the coordinate axes independently of the Y-axis.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesDOFConstants"]/constant[@name="cogCoordinateAxesDOFAspect"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of X-axis of the coordinate axes independently of the Y-axis.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesDOFConstants\"]/constant[@name=\"cogCoordinateAxesDOFAspect\"]/CONTENT' />")]
		Aspect						= 1 << 1,

		/// <summary>
		/// Enables interactive manipulation of the rotation of the coordinate axes.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesDOFConstants"]/constant[@name="cogCoordinateAxesDOFRotation"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of the rotation of the coordinate axes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesDOFConstants\"]/constant[@name=\"cogCoordinateAxesDOFRotation\"]/CONTENT' />")]
		Rotation					= 1 << 2,

		/// <summary>
		/// Enables interactive manipulation of the skew of the coordinate axes.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesDOFConstants"]/constant[@name="cogCoordinateAxesDOFSkew"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of the skew of the coordinate axes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesDOFConstants\"]/constant[@name=\"cogCoordinateAxesDOFSkew\"]/CONTENT' />")]
		Skew						= 1 << 3,

		/// <summary>
		/// Enables interactive manipulation of the X,Y position of the coordinate axes.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesDOFConstants"]/constant[@name="cogCoordinateAxesDOFPosition"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of the X,Y position of the coordinate axes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesDOFConstants\"]/constant[@name=\"cogCoordinateAxesDOFPosition\"]/CONTENT' />")]
		Position					= unchecked((int)unchecked(1 << 31)),

		/// <summary>
		/// Enables interactive manipulation of all degrees of freedom of the coordinate axes.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesDOFConstants"]/constant[@name="cogCoordinateAxesDOFAll"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of all degrees of freedom of the coordinate axes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesDOFConstants\"]/constant[@name=\"cogCoordinateAxesDOFAll\"]/CONTENT' />")]
		All							= -1
	}

	/// <summary>
	/// Enumeration for coordinate axes endpoint adornments.
	/// </summary>
	/// <remarks>
	/// <para>
	/// CogCoordinateAxesEndPointAdornmentConstants is not a flags enumeration.
	/// </para>
	/// </remarks>
	[CogDocSummary("Enumeration for coordinate axes endpoint adornments.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesEndPointAdornmentConstants\"]/CONTENT' />")]
	public enum CogCoordinateAxesEndPointAdornmentConstants
	{
		/// <summary>
		/// Show no adornments at the end of the coordinate axes.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesEndPointAdornmentConstants"]/constant[@name="cogCoordinateAxesEndPointAdornmentNone"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Show no adornments at the end of the coordinate axes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesEndPointAdornmentConstants\"]/constant[@name=\"cogCoordinateAxesEndPointAdornmentNone\"]/CONTENT' />")]
		None				= 0,

		/// <summary>
		/// Show an open arrow head at the end of the coordinate axes.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesEndPointAdornmentConstants"]/constant[@name="cogCoordinateAxesEndPointAdornmentArrow"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Show an open arrow head at the end of the coordinate axes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesEndPointAdornmentConstants\"]/constant[@name=\"cogCoordinateAxesEndPointAdornmentArrow\"]/CONTENT' />")]
		Arrow				= 1,

		/// <summary>
		/// Show a solid (filled) arrow head at the end of the coordinate axes.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesEndPointAdornmentConstants"]/constant[@name="cogCoordinateAxesEndPointAdornmentSolidArrow"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Show a solid (filled) arrow head at the end of the coordinate axes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesEndPointAdornmentConstants\"]/constant[@name=\"cogCoordinateAxesEndPointAdornmentSolidArrow\"]/CONTENT' />")]
		SolidArrow			= 2
	};

	/// <summary>
	/// Controls which properties determine how the axes is drawn and how interactive manipulation of the axes affects the axes mathematical properties.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Using the <b>Mathematical</b> mode, the graphic image is drawn from the mathematical properties of <see cref="CogCoordinateAxes.XAxisLength">XAxisLength</see>
	/// , <see cref="CogCoordinateAxes.YAxisLength">YAxisLength</see>, <see cref="CogCoordinateAxes.DisplayedScaleFactorX">DisplayedScaleFactorX</see>, and <see cref="CogCoordinateAxes.DisplayedScaleFactorY">DisplayedScaleFactorY</see>.
	/// When the user moves a drag handle that represents the endpoint of the axes arm on the screen, the interactive manipulation will modify either the <see cref="CogCoordinateAxes.XAxisLength">XAxisLength</see> and <see cref="CogCoordinateAxes.YAxisLength">YAxisLength</see>
	/// properties or the <see cref="CogCoordinateAxes.DisplayedScaleFactorX">DisplayedScaleFactorX</see> and <see cref="CogCoordinateAxes.DisplayedScaleFactorY">DisplayedScaleFactorY</see> properties of the CogCoordinateAxes instance.
	/// In both circumstances, the CogCoordinateAxes instance will be modified.
	/// </para>
	/// <para>
	/// Using the <b>Screen</b> mode, the graphic image is drawn from the mathematical properties of <see cref="CogCoordinateAxes.DisplayedXAxisLength">DisplayedXAxisLength</see> and <see cref="CogCoordinateAxes.DisplayedAspect">DisplayedAspect</see>.
	/// Interactive manipulation of the axes will not modify the mathematical properties of the axes;
	/// it will only affect the <see cref="CogCoordinateAxes.DisplayedXAxisLength">DisplayedXAxisLength</see> and <see cref="CogCoordinateAxes.DisplayedAspect">DisplayedAspect</see> properties.
	/// </para>
	/// <para>
	/// The scale mode draws and manipulates the axes differently from the mathematical mode.  With respect to the drawing of the graphics, it is
	/// exactly the same as the mathematical mode.  However, with regard to interactive manipulation, it provides different behavior.
	/// In the scale mode, when the user moves a drag handle that represents the endpoint of the axes arm on the screen,
	/// the interactive manipulation will modify the <see cref="CogCoordinateAxes.DisplayedScaleFactorX">DisplayedScaleFactorX</see> and <see cref="CogCoordinateAxes.DisplayedScaleFactorY">DisplayedScaleFactorY</see> 
	/// properties of the <see cref="CogCoordinateAxes"/> instance. It will not modify the <see cref="CogCoordinateAxes.XAxisLength">XAxisLength</see>
	/// and <see cref="CogCoordinateAxes.YAxisLength">YAxisLength</see> properties.
	/// </para>
	/// <para>
	/// CogCoordinateAxesModeConstants is not a flags enumeration.
	/// </para>
	/// </remarks>
	[CogDocSummary("Controls which properties determine how the axes is drawn and how interactive manipulation of the axes affects the axes mathematical properties.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesModeConstants\"]/CONTENT' />")]
	public enum CogCoordinateAxesModeConstants
	{
		/// <summary>
		/// The graphic is drawn from the <see cref="CogCoordinateAxes.XAxisLength">XAxisLength</see>, <see cref="CogCoordinateAxes.Aspect">Aspect</see>, <see cref="CogCoordinateAxes.DisplayedScaleFactorX">DisplayedScaleFactorX</see> and <see cref="CogCoordinateAxes.DisplayedScaleFactorY">DisplayedScaleFactorY</see> properties.  Interactive manipulation of the axes size will modify the <see cref="CogCoordinateAxes.XAxisLength">XAxisLength</see> and <see cref="CogCoordinateAxes.Aspect">Aspect</see> properties.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesModeConstants"]/constant[@name="cogCoordinateAxesModeMathematical"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The graphic is drawn from the XAxisLength, Aspect, DisplayedScaleFactorX and DisplayedScaleFactorY properties.  Interactive manipulation of the axes size will modify the XAxisLength and Aspect properties.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesModeConstants\"]/constant[@name=\"cogCoordinateAxesModeMathematical\"]/CONTENT' />")]
		Mathematical					= 0,

		/// <summary>
		/// The <see cref="CogCoordinateAxes"/> is drawn from the <see cref="CogCoordinateAxes.DisplayedXAxisLength">DisplayedXAxisLength</see> and <see cref="CogCoordinateAxes.DisplayedAspect">DisplayedAspect</see> properties.  Interactive manipulation of the arm lengths will only modify the displayed representation of the axes and not the mathematical properties.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesModeConstants"]/constant[@name="cogCoordinateAxesModeScreen"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The CogCoordinateAxes is drawn from the DisplayedXAxisLength and DisplayedAspect properties.  Interactive manipulation of the arm lengths will only modify the displayed representation of the axes and not the mathematical properties.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesModeConstants\"]/constant[@name=\"cogCoordinateAxesModeScreen\"]/CONTENT' />")]
		Screen							= 1,

		/// <summary>
		/// The graphic is drawn from the <see cref="CogCoordinateAxes.XAxisLength">XAxisLength</see>, <see cref="CogCoordinateAxes.Aspect">Aspect</see>, <see cref="CogCoordinateAxes.DisplayedScaleFactorX">DisplayedScaleFactorX</see> and <see cref="CogCoordinateAxes.DisplayedScaleFactorY">DisplayedScaleFactorY</see> properties.  Interactive manipulation of the axes size will modify the <see cref="CogCoordinateAxes.DisplayedScaleFactorX">DisplayedScaleFactorX</see> and <see cref="CogCoordinateAxes.DisplayedScaleFactorY">DisplayedScaleFactorY</see> properties.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateAxesModeConstants"]/constant[@name="cogCoordinateAxesModeScale"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The graphic is drawn from the XAxisLength, Aspect, DisplayedScaleFactorX and DisplayedScaleFactorY properties.  Interactive manipulation of the axes size will modify the DisplayedScaleFactorX and DisplayedScaleFactorY properties.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateAxesModeConstants\"]/constant[@name=\"cogCoordinateAxesModeScale\"]/CONTENT' />")]
		Scale							= 2,

		// The mode 267's height calculator tool draws its histogram axes in (no source gives it): the next free value.
		Origin							= 3
	}
}
#endif
