namespace Cognex.VisionPro
{
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Internal;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractVocabularyConstants"]/CONTENT' />
	[CogDocSummary("Enumeration of primitive shapes that may be extracted.  The shape vocabulary is an integer that is " +
	               "obtained by ORing together the vocabulary constants of the desired primitive shapes.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractVocabularyConstants\"]/CONTENT' />")]
	public enum CogShapeExtractVocabularyConstants
	{
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractVocabularyConstants"]/constant[@name="cogShapeExtractVocabularyLineSegment"]/CONTENT' />
		[CogDocSummary("Setting this bit enables extraction of line segments.  This includes line " +
		               "segments that may be part of a contour.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractVocabularyConstants\"]/constant[@name=\"cogShapeExtractVocabularyLineSegment\"]/CONTENT' />")]
		LineSegment = 0x00001,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractVocabularyConstants"]/constant[@name="cogShapeExtractVocabularyCircle"]/CONTENT' />
		[CogDocSummary("Setting this bit enables extraction of circles.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractVocabularyConstants\"]/constant[@name=\"cogShapeExtractVocabularyCircle\"]/CONTENT' />")]
		Circle = 0x00002,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractVocabularyConstants"]/constant[@name="cogShapeExtractVocabularyEllipse"]/CONTENT' />
		[CogDocSummary("Setting this bit enables extraction of ellipses.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractVocabularyConstants\"]/constant[@name=\"cogShapeExtractVocabularyEllipse\"]/CONTENT' />")]
		Ellipse = 0x00004,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractVocabularyConstants"]/constant[@name="cogShapeExtractVocabularyCircularArc"]/CONTENT' />
		[CogDocSummary("Setting this bit enables extraction of elliptical arcs that are constrained to be " +
		               "circular.  This includes arcs that may be part of a contour.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractVocabularyConstants\"]/constant[@name=\"cogShapeExtractVocabularyCircularArc\"]/CONTENT' />")]
		CircularArc = 0x00008,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractVocabularyConstants"]/constant[@name="cogShapeExtractVocabularyEllipticalArc"]/CONTENT' />
		[CogDocSummary("Setting this bit enables extraction of elliptical arcs.  This includes " +
		               "arcs that may be part of a contour.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractVocabularyConstants\"]/constant[@name=\"cogShapeExtractVocabularyEllipticalArc\"]/CONTENT' />")]
		EllipticalArc = 0x00010,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractVocabularyConstants"]/constant[@name="cogShapeExtractVocabularyAll"]/CONTENT' />
		[CogDocSummary("Enables extraction of all available primitive shapes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractVocabularyConstants\"]/constant[@name=\"cogShapeExtractVocabularyAll\"]/CONTENT' />")]
		All = unchecked((int)0xFFFFFFFF)
	}

	/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractRankModeConstants"]/CONTENT' />
	[CogDocSummary("Enumeration of possible shape ranking modes.  The returned collection of shapes is sorted " +
	               "from highest rank to lowest.  If more shapes than the maximum number requested are found " +
	               "then the lowest ranking shapes are discarded.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractRankModeConstants\"]/CONTENT' />")]
	public enum CogShapeExtractRankModeConstants
	{
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractRankModeConstants"]/constant[@name="cogShapeExtractRankModePerimeter"]/CONTENT' />
		[CogDocSummary("Rank shapes based on perimeter length.  Longer shapes rank higher.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractRankModeConstants\"]/constant[@name=\"cogShapeExtractRankModePerimeter\"]/CONTENT' />")]
		Perimeter = 0,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractRankModeConstants"]/constant[@name="cogShapeExtractRankModeContrast"]/CONTENT' />
		[CogDocSummary("Rank shapes based on average contrast along their length.  Higher contrast shapes rank higher.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractRankModeConstants\"]/constant[@name=\"cogShapeExtractRankModeContrast\"]/CONTENT' />")]
		Contrast = 1,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractRankModeConstants"]/constant[@name="cogShapeExtractRankModeProximity"]/CONTENT' />
		[CogDocSummary("Rank shapes based on their distance from the shape specified by the ProximityShape parameter.  " +
		               "Shapes closer to the proximity shape rank higher.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractRankModeConstants\"]/constant[@name=\"cogShapeExtractRankModeProximity\"]/CONTENT' />")]
		Proximity = 2
	}

	/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractPolarityConstants"]/CONTENT' />
	[CogDocSummary("Enumeration of options used to specify the desired polarity of any extracted closed shapes.  The " +
	               "polarity setting has no effect on the extraction of open shapes.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractPolarityConstants\"]/CONTENT' />")]
	public enum CogShapeExtractPolarityConstants
	{
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractPolarityConstants"]/constant[@name="cogShapeExtractPolarityDontCare"]/CONTENT' />
		[CogDocSummary("Extract all closed shapes regardless of polarity.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractPolarityConstants\"]/constant[@name=\"cogShapeExtractPolarityDontCare\"]/CONTENT' />")]
		DontCare = 0,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractPolarityConstants"]/constant[@name="cogShapeExtractPolarityLightOnDark"]/CONTENT' />
		[CogDocSummary("Extract only those closed shapes which are light on a dark background.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractPolarityConstants\"]/constant[@name=\"cogShapeExtractPolarityLightOnDark\"]/CONTENT' />")]
		LightOnDark = 1,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractPolarityConstants"]/constant[@name="cogShapeExtractPolarityDarkOnLight"]/CONTENT' />
		[CogDocSummary("Extract only those closed shapes which are dark on a light background.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractPolarityConstants\"]/constant[@name=\"cogShapeExtractPolarityDarkOnLight\"]/CONTENT' />")]
		DarkOnLight = 2
	}

	/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractClosureConstants"]/CONTENT' />
	[CogDocSummary("Enumeration of options used to indicate whether open and/or closed shapes should be extracted from the input image.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractClosureConstants\"]/CONTENT' />")]
	public enum CogShapeExtractClosureConstants
	{
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractClosureConstants"]/constant[@name="cogShapeExtractClosureDontCare"]/CONTENT' />
		[CogDocSummary("Extract both open and closed shapes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractClosureConstants\"]/constant[@name=\"cogShapeExtractClosureDontCare\"]/CONTENT' />")]
		DontCare = 0,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractClosureConstants"]/constant[@name="cogShapeExtractClosureOpen"]/CONTENT' />
		[CogDocSummary("Extract only open shapes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractClosureConstants\"]/constant[@name=\"cogShapeExtractClosureOpen\"]/CONTENT' />")]
		Open = 1,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeExtractClosureConstants"]/constant[@name="cogShapeExtractClosureClosed"]/CONTENT' />
		[CogDocSummary("Extract only closed shapes.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeExtractClosureConstants\"]/constant[@name=\"cogShapeExtractClosureClosed\"]/CONTENT' />")]
		Closed = 2
	}

	/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeModelPolarityAdornmentConstants"]/CONTENT' />
	[CogDocSummary("Enumeration of adornments for a CogShapeModel.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeModelPolarityAdornmentConstants\"]/CONTENT' />")]
	public enum CogShapeModelPolarityAdornmentConstants
	{
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeModelPolarityAdornmentConstants"]/constant[@name="cogShapeModelPolarityAdornmentNone"]/CONTENT' />
		[CogDocSummary("Show no adornments on the shape model.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeModelPolarityAdornmentConstants\"]/constant[@name=\"cogShapeModelPolarityAdornmentNone\"]/CONTENT' />")]
		None = 0,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeModelPolarityAdornmentConstants"]/constant[@name="cogShapeModelPolarityAdornmentSolidArrow"]/CONTENT' />
		[CogDocSummary("Show a solid arrow pointing in the direction expected to be brighter, according to shape's polarity.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeModelPolarityAdornmentConstants\"]/constant[@name=\"cogShapeModelPolarityAdornmentSolidArrow\"]/CONTENT' />")]
		SolidArrow = 2,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeModelPolarityAdornmentConstants"]/constant[@name="cogShapeModelPolarityAdornmentSolidArrowWithTangentArrow"]/CONTENT' />
		[CogDocSummary("Show a solid arrow pointing in the tangent direction, and a solid arrow normal vector, pointing to the side expected to be brighter, according to the shape's polarity.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeModelPolarityAdornmentConstants\"]/constant[@name=\"cogShapeModelPolarityAdornmentSolidArrowWithTangentArrow\"]/CONTENT' />")]
		SolidArrowWithTangentArrow = 16,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeModelPolarityAdornmentConstants"]/constant[@name="cogShapeModelPolarityAdornmentSolidDiamond"]/CONTENT' />
		[CogDocSummary("Show a diamond shape with the two triangular halves filled oppositely black or white, with black on the side expected to be darker, and white on the side expected to be brighter, based on the shape's polarity.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeModelPolarityAdornmentConstants\"]/constant[@name=\"cogShapeModelPolarityAdornmentSolidDiamond\"]/CONTENT' />")]
		SolidDiamond = 17
	}

	/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeModelPolarityConstants"]/CONTENT' />
	[CogDocSummary("Enumeration of possible polarity values for model features.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeModelPolarityConstants\"]/CONTENT' />")]
	public enum CogShapeModelPolarityConstants
	{
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeModelPolarityConstants"]/constant[@name="cogShapeModelPolarityUndefined"]/CONTENT' />
		[CogDocSummary("The polarity of the feature is not defined.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeModelPolarityConstants\"]/constant[@name=\"cogShapeModelPolarityUndefined\"]/CONTENT' />")]
		Undefined = 0,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeModelPolarityConstants"]/constant[@name="cogShapeModelPolarityPositiveOne"]/CONTENT' />
		[CogDocSummary("If the feature is a closed shape, a polarity of positive " +
		               "one means the image is brighter outside the shape than inside. For open shapes, " +
		               "positive polarity means that following the tangent vector along the shape, " +
		               "brighter pixels are on the left.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeModelPolarityConstants\"]/constant[@name=\"cogShapeModelPolarityPositiveOne\"]/CONTENT' />")]
		PositiveOne = 1,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogShapeModelPolarityConstants"]/constant[@name="cogShapeModelPolarityNegativeOne"]/CONTENT' />
		[CogDocSummary("If the feature is a closed shape, a polarity of " +
		               "negative one means the image is brighter inside the shape than outside. For open shapes, " +
		               "negative polarity means that following the tangent vector along the shape, " +
		               "brighter pixels are on the right.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogShapeModelPolarityConstants\"]/constant[@name=\"cogShapeModelPolarityNegativeOne\"]/CONTENT' />")]
		NegativeOne = -1
	}

	/// <summary>Represents the method that will handle the VertexChanged event of a CogPolygon.  The method must have the same parameters as this delegate.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">An instance of CogVertexChangedEventArgs containing the data for this event.</param>
	[CogDocSummary("Represents the method that will handle the VertexChanged event of a CogPolygon.  The method must have the same parameters " +
	               "as this delegate.")]
	[CogDocParam("sender", "The source of the event.")]
	[CogDocParam("e", "An instance of CogVertexChangedEventArgs containing the data for this event.")]
	public delegate void CogVertexChangedEventHandler(object sender, CogVertexChangedEventArgs e);

	/// <include file='CognexCore.merged.xml' path='//enum[@name="PellaRioToolMultiThreadingModeConstants"]/CONTENT' />
	[CogDocSummary("Enumeration for vision tools multithreading modes.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"PellaRioToolMultiThreadingModeConstants\"]/CONTENT' />")]
	public enum PellaRioToolMultiThreadingThreadCountModeConstants
	{
		/// <include file='CognexCore.merged.xml' path='//enum[@name="PellaRioToolMultiThreadingThreadCountModeConstants"]/constant[@name="pellaRioToolMultiThreadingThreadCountModeHardwareDefined"]/CONTENT' />
		[CogDocSummary("Specify that multithreaded aware vision tools should use" +
		               "as many threads as there are processor cores.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"PellaRioToolMultiThreadingThreadCountModeConstants\"]/constant[@name=\"pellaRioToolMultiThreadingThreadCountModeHardwareDefined\"]/CONTENT' />")]
		HardwareDefined = 0,
		/// <include file='CognexCore.merged.xml' path='//enum[@name="PellaRioToolMultiThreadingThreadCountModeConstants"]/constant[@name="pellaRioToolMultiThreadingThreadCountModeUserSpecified"]/CONTENT' />
		[CogDocSummary("Specify that multithreaded aware vision tools should use" +
		               "the user specified (via the ThreadCount property) number of threads.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"PellaRioToolMultiThreadingThreadCountModeConstants\"]/constant[@name=\"pellaRioToolMultiThreadingThreadCountModeUserSpecified\"]/CONTENT' />")]
		UserSpecified = 1
	}
}
