/*
 * Defines six enumerations for the OC namespace. They cover how an arranged character's position
 * was obtained, the shape of a text baseline, how line orientation is chosen, what orientations
 * are measured against, the kind of font model, and the outcome of a character verification. Each
 * type and member carries a CogDocSummary with its short text and a CogDocRemarks whose string is
 * an include directive that selects a node by XPath in CognexOC.merged.xml. Every member has an
 * explicit integer starting at zero, so reordering the declarations leaves the numbers unchanged.
 * No state or behaviour lives here.
 */
namespace Cognex.VisionPro.OC
{
	/// <summary>
	/// The include path spells the enum name CogOCArrangerCharacterStatusConstants literally, so
	/// renaming the enum without editing this string leaves the path naming the old type. Joining
	/// the pieces with + still yields a single compile-time constant, which attribute arguments
	/// require.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Specifies how an individual character\'s position in the returned arrangement was computed.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerCharacterStatusConstant" +
    	"s\"]/CONTENT\' />")]
	public enum CogOCArrangerCharacterStatusConstants
	{
		/// <summary>
		/// Matched is 0, so default(CogOCArrangerCharacterStatusConstants) and any unassigned field
		/// of this type read as Matched. The remarks path uses the constant name
		/// cogOCArrangerCharacterStatusMatched rather than the C# member name, so the two must be
		/// kept in step when renaming.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerCharacterStatusConstant" +
    	"s\"]/constant[@name=\"cogOCArrangerCharacterStatusMatched\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("The character was matched to an appropriate representation in the image, and its posi" +
    	"tion determined from that representation.")]
		Matched = 0,
		
		/// <summary>
		/// Only Matched (0) comes from a direct match. Both 1 and 2 describe characters that were
		/// not matched, so a test for "not matched" has to accept Inferred as well as Unknown.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerCharacterStatusConstant" +
    	"s\"]/constant[@name=\"cogOCArrangerCharacterStatusInferred\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("The character was not matched to the image, but it occurs within the interior of a " +
    	"text line, and its position is inferred from the poses of surrounding matched" +
    	" characters.")]
		Inferred = 1,
		
		/// <summary>
		/// Per the summary, the pose of an Unknown character is the identity and not a measurement,
		/// so check the status before using the pose. Casting an integer such as 3 to this enum
		/// compiles but yields an unnamed value.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerCharacterStatusConstant" +
    	"s\"]/constant[@name=\"cogOCArrangerCharacterStatusUnknown\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Unknown: The character was not matched to the image, and it occurs within its own t" +
    	"ext line.  Its pose is completely unknown and is simply returned as the identit" +
    	"y pose.")]
		Unknown = 2,
	}
	
	/// <summary>
	/// The members are plain values, not flags. No [Flags] attribute is present, so combining them
	/// bitwise does not produce Any.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerLineTypeConstants\"]/CO" +
    	"NTENT\' />")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Specifies the geometric form of a line of text, that is, the shape of a baseline.  Th" +
    	"e values indicate that a baseline is a line segment, a circular arc, or either " +
    	"type, respectively.")]
	public enum CogOCArrangerLineTypeConstants
	{
		/// <summary>
		/// Straight is 0 and is therefore the default value of this enum.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerLineTypeConstants\"]/co" +
    	"nstant[@name=\"cogOCArrangerLineTypeStraight\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Specifies that the shape of the baseline of a line of text is a line segment.")]
		Straight = 0,
		
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerLineTypeConstants\"]/co" +
    	"nstant[@name=\"cogOCArrangerLineTypeCircular\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Specifies that the shape of the baseline of a line of text is a circular arc.")]
		Circular = 1,
		
		/// <summary>
		/// Any is its own choice with the value 2. Straight | Circular evaluates to 0 | 1 = 1,
		/// which is Circular, so code that wants either shape must use Any explicitly.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerLineTypeConstants\"]/co" +
    	"nstant[@name=\"cogOCArrangerLineTypeAny\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Specifies that the shape of the baseline of a line of text is either a line segment" +
    	" or a circular arc.")]
		Any = 2,
	}
	
	/// <summary>
	/// Two modes pick where a line's expected orientation comes from: a value supplied by the
	/// client, or a value computed from the characters on that line.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Specifies whether the expected orientation of a character is explicitly specified by" +
    	" the client, or is the average of all orientations of characters along the sam" +
    	"e line of text.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerOrientationModeConst" +
    	"ants\"]/CONTENT\' />")]
	public enum CogOCArrangerOrientationModeConstants
	{
		/// <summary>
		/// Specified is 0, so an unset value of this type means the client-supplied orientation is
		/// used.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerOrientationModeConst" +
    	"ants\"]/constant[@name=\"cogOCArrangerOrientationModeSpecified\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("The orientation of the lines of text are explicitly specified by the client.")]
		Specified = 0,
		
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerOrientationModeConst" +
    	"ants\"]/constant[@name=\"cogOCArrangerOrientationModeAverage\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("The orientation of a line of text is the average of all orientations of characters" +
    	" along that same line of text.")]
		Average = 1,
	}
	
	/// <summary>
	/// Chooses the frame in which character orientations are expressed: the image's selected space
	/// or the local baseline direction.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerOrientationReferenceCons" +
    	"tants\"]/CONTENT\' />")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Specifies whether character orientations are referenced to the selected space of the" +
    	" image or the local baseline direction.")]
	public enum CogOCArrangerOrientationReferenceConstants
	{
		/// <summary>
		/// SelectedSpace is 0 and is therefore the default reference.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerOrientationReferenceCons" +
    	"tants\"]/constant[@name=\"cogOCArrangerOrientationReferenceSelectedSpace\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Character orientations are referenced to the selected space of the image.")]
		SelectedSpace = 0,
		
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCArrangerOrientationReferenceCons" +
    	"tants\"]/constant[@name=\"cogOCArrangerOrientationReferenceBaseline\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Character orientations are referenced to the local baseline direction.")]
		Baseline = 1,
	}
	
	/// <summary>
	/// Distinguishes font models that check for a character being present from those that check for
	/// it being absent.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Enumeration of optical character font model types.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCFontModelTypeConstants\"]/CO" +
    	"NTENT\' />")]
	public enum CogOCFontModelTypeConstants
	{
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCFontModelTypeConstants\"]/co" +
    	"nstant[@name=\"cogOCFontModelTypeNormal\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("A normal font model is used to inspect for the presence of a character.  The normal f" +
    	"ont model is defined by providing an image of the character.")]
		Normal = 0,
		
		/// <summary>
		/// A Blank model has no image pixels, so any code that reads model pixels needs a separate
		/// path for this value. Its extent comes from BlankWidth and BlankHeight instead.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCFontModelTypeConstants\"]/co" +
    	"nstant[@name=\"cogOCFontModelTypeBlank\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("A blank font model is used to inspect for the absence of a character.  A blank mode" +
    	"l does not have any image pixels.  Instead, it is defined by its BlankWidth and" +
    	" BlankHeight properties.")]
		Blank = 1,
	}
	
	/// <summary>
	/// The three outcomes follow from two thresholds checked in turn: the accept threshold on the
	/// matching score, then the confidence threshold on the confidence score.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCVCharacterStatusConstants\"]/CO" +
    	"NTENT\' />")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummary("The status of an OCV character position inspection.")]
	public enum CogOCVCharacterStatusConstants
	{
		/// <summary>
		/// Verified is 0, so a default-valued status reads as a pass unless it is set explicitly.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCVCharacterStatusConstants\"]/co" +
    	"nstant[@name=\"cogOCVCharacterStatusVerified\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("The character position passed verification.  The verified font model has a matchin" +
    	"g score greater than or equal to the accept threshold and a confidence score gr" +
    	"eater than or equal to the confidence threshold.")]
		Verified = 0,
		
		/// <summary>
		/// Worked example: with an accept threshold of 0.5 and a confidence threshold of 0.2, a
		/// score of 0.7 with confidence 0.1 gives Confused, and a score of 0.7 with confidence 0.3
		/// gives Verified.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCVCharacterStatusConstants\"]/co" +
    	"nstant[@name=\"cogOCVCharacterStatusConfused\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("The character position failed verification due to confusion.  The found font model" +
    	" has a matching score greater than or equal to the accept threshold.  However, " +
    	"the confidence score is less then confidence threshold.")]
		Confused = 1,
		
		/// <summary>
		/// Failed applies when no model reaches the accept threshold, whatever the confidence. With
		/// the thresholds above, a best score of 0.4 gives Failed.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexOC.merged.xml\' path=\'//enum[@name=\"CogOCVCharacterStatusConstants\"]/co" +
    	"nstant[@name=\"cogOCVCharacterStatusFailed\"]/CONTENT\' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("The character position failed verification.  No model found that scored above the " +
    	"accept threshold.")]
		Failed = 2,
	}
}
