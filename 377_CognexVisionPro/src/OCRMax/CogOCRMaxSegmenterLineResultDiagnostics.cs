using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;

#region VisionProProtectedImports
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
#endregion VisionProProtectedImports

namespace Cognex.VisionPro.OCRMax
{
	/// <summary>
	/// The results of text segmentation.
	/// Defines a collection of blob fragments and statistics from the text 
	/// segmentation process.
	/// Use the <c>Results.Diagnostics</c> propert of the 
	/// CogOCRMaxSegmenterTool (see also CogOCRMaxSegmenterSegmentationResult) 
	/// to get the diagnostics of the text segmentation process.
	/// 
	/// Consult the documentation for the members of this object
	/// for information on how to extract the vision results from
	/// this object.
	/// </summary>
	[Serializable()]
	public partial class CogOCRMaxSegmenterLineResultDiagnostics : CogSerializableChangedEventBase
	{
		/// <summary>
		/// Wraps the native list of segment elements. The source image goes with it so that each
		/// element can be tied back to the image it came from.
		/// </summary>
		static unsafe CogOCRMaxSegmenterElementInfoCollection cfMapElementInfoCollectiontoVPRO( NorbelorSegmentElementList * norbelorValue, ICogImage srcImage)
		{
			return new CogOCRMaxSegmenterElementInfoCollection(norbelorValue, srcImage);
		}

		static unsafe CogOCRMaxSegmenterCharacterStatistics cfMapCharacterStatisticstoVPRO( ccOCCharSegmentElementStats * norbelorValue)
		{
			return new CogOCRMaxSegmenterCharacterStatistics(norbelorValue);
		}

		/// <summary>
		/// Converts from degrees to radians. For example, 90 becomes 90 * PI / 180, which is about
		/// 1.5708.
		/// </summary>
		static unsafe double cfMapLineAngletoVPRO( ccDegree * norbelorValue)
		{
			return norbelorValue->angle * Math.PI / 180.0;
		}

		/// <summary>
		/// Uses the same degree-to-radian conversion as the line angle. Any change to one should
		/// also be made to the other.
		/// </summary>
		static unsafe double cfMapLineSkewtoVPRO( ccDegree * norbelorValue)
		{
			return norbelorValue->angle * Math.PI / 180.0;
		}

		static unsafe CogRectangleAffine cfMapMainLineRectangletoVPRO( ccAffineRectangle * norbelorValue, ICogImage srcImage)
		{
			CogRectangleAffine recon;
			// A rectangle whose base and both sides are all -1 means no main line was produced.
			// That case maps to null instead of to a rectangle, so callers of MainLine and
			// MainLineExpanded must handle null.
			if(norbelorValue->baseX == -1.0 && norbelorValue->baseY == -1.0 && norbelorValue->xSide == -1.0 && norbelorValue->ySide == -1.0)
			{
				recon = null;
			}
			else
			{
				// The rectangle is tagged with the space name of the source image so that it can
				// be mapped back onto that image.
				recon = norbelorValue->ToCCAffineRectangle().ToCogRectangleAffine();
				recon.SelectedSpaceName = CogOCRMaxAffineHelper.GetImageSpaceName(srcImage);
			}

			return recon;
		}

		static CogOCRMaxPolarityConstants cfMapPolaritytoVPRO( ccOCDefs.Polarity norbelorValue)
		{
			return CogOCRMaxPolarityConstantConverter.ToOcrPolarity(norbelorValue);
		}

		/// <summary>
		/// Fills every field from the native line statistics. The source image is passed on so that
		/// the fragment collections and rectangles can be tied to it.
		/// </summary>
		internal unsafe CogOCRMaxSegmenterLineResultDiagnostics( ccOCCharSegmentLineResultStats * norbelorObject, ICogImage srcImage)
		{
			this.SetFromccOCCharSegmentLineResultStats(norbelorObject, srcImage);
		}

		/// <summary>
		/// The serialization constructor.
		/// </summary>
		/// <remarks>
		/// </remarks>
		protected CogOCRMaxSegmenterLineResultDiagnostics(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		/// <summary>
		/// The copy constructor.
		/// </summary>
		public CogOCRMaxSegmenterLineResultDiagnostics(CogOCRMaxSegmenterLineResultDiagnostics other)
		{
			// Each reference member gets a new instance built by its own copy constructor, so the
			// copy shares no collections, statistics or rectangles with the original. A member
			// that is null in the original stays null in the copy.
			if (other == null)
				throw new ArgumentNullException("other");

			CogOCRMaxSegmenterElementInfoCollection o_initialFragments_ = other.initialFragments_ as CogOCRMaxSegmenterElementInfoCollection;
			if(o_initialFragments_ != null)
			{
				initialFragments_ = new CogOCRMaxSegmenterElementInfoCollection(o_initialFragments_);
			}
			CogOCRMaxSegmenterElementInfoCollection o_rejectedFragments_ = other.rejectedFragments_ as CogOCRMaxSegmenterElementInfoCollection;
			if(o_rejectedFragments_ != null)
			{
				rejectedFragments_ = new CogOCRMaxSegmenterElementInfoCollection(o_rejectedFragments_);
			}
			CogOCRMaxSegmenterFragmentStatistics o_rejectedFragmentStatistics_ = other.rejectedFragmentStatistics_ as CogOCRMaxSegmenterFragmentStatistics;
			if(o_rejectedFragmentStatistics_ != null)
			{
				rejectedFragmentStatistics_ = new CogOCRMaxSegmenterFragmentStatistics(o_rejectedFragmentStatistics_);
			}
			CogOCRMaxSegmenterElementInfoCollection o_finalFragments_ = other.finalFragments_ as CogOCRMaxSegmenterElementInfoCollection;
			if(o_finalFragments_ != null)
			{
				finalFragments_ = new CogOCRMaxSegmenterElementInfoCollection(o_finalFragments_);
			}
			CogOCRMaxSegmenterFragmentStatistics o_finalFragmentStatistics_ = other.finalFragmentStatistics_ as CogOCRMaxSegmenterFragmentStatistics;
			if(o_finalFragmentStatistics_ != null)
			{
				finalFragmentStatistics_ = new CogOCRMaxSegmenterFragmentStatistics(o_finalFragmentStatistics_);
			}
			CogOCRMaxSegmenterElementInfoCollection o_initialCharacters_ = other.initialCharacters_ as CogOCRMaxSegmenterElementInfoCollection;
			if(o_initialCharacters_ != null)
			{
				initialCharacters_ = new CogOCRMaxSegmenterElementInfoCollection(o_initialCharacters_);
			}
			CogOCRMaxSegmenterElementInfoCollection o_rejectedCharacters_ = other.rejectedCharacters_ as CogOCRMaxSegmenterElementInfoCollection;
			if(o_rejectedCharacters_ != null)
			{
				rejectedCharacters_ = new CogOCRMaxSegmenterElementInfoCollection(o_rejectedCharacters_);
			}
			CogOCRMaxSegmenterCharacterStatistics o_rejectedCharacterStatistics_ = other.rejectedCharacterStatistics_ as CogOCRMaxSegmenterCharacterStatistics;
			if(o_rejectedCharacterStatistics_ != null)
			{
				rejectedCharacterStatistics_ = new CogOCRMaxSegmenterCharacterStatistics(o_rejectedCharacterStatistics_);
			}
			CogOCRMaxSegmenterElementInfoCollection o_finalCharacters_ = other.finalCharacters_ as CogOCRMaxSegmenterElementInfoCollection;
			if(o_finalCharacters_ != null)
			{
				finalCharacters_ = new CogOCRMaxSegmenterElementInfoCollection(o_finalCharacters_);
			}
			CogOCRMaxSegmenterCharacterStatistics o_finalCharacterStatistics_ = other.finalCharacterStatistics_ as CogOCRMaxSegmenterCharacterStatistics;
			if(o_finalCharacterStatistics_ != null)
			{
				finalCharacterStatistics_ = new CogOCRMaxSegmenterCharacterStatistics(o_finalCharacterStatistics_);
			}
			// Value-type members are copied as they are.
			lineAngle_ = other.lineAngle_;
			lineSkew_ = other.lineSkew_;
			CogRectangleAffine o_mainLine_ = other.mainLine_ as CogRectangleAffine;
			if(o_mainLine_ != null)
			{
				mainLine_ = new CogRectangleAffine(o_mainLine_);
			}
			CogRectangleAffine o_mainLineExpanded_ = other.mainLineExpanded_ as CogRectangleAffine;
			if(o_mainLineExpanded_ != null)
			{
				mainLineExpanded_ = new CogRectangleAffine(o_mainLineExpanded_);
			}
			threshold_ = other.threshold_;
			invert_ = other.invert_;
			polarity_ = other.polarity_;
			minIntercharacterGap_ = other.minIntercharacterGap_;
			maxIntercharacterGap_ = other.maxIntercharacterGap_;
			minIntracharacterGap_ = other.minIntracharacterGap_;
			maxIntracharacterGap_ = other.maxIntracharacterGap_;
			minPitch_ = other.minPitch_;
			maxPitch_ = other.maxPitch_;
			lineHeight_ = other.lineHeight_;
			numRejectedCharacterFragmentsBorderFragment_ = other.numRejectedCharacterFragmentsBorderFragment_;
			numRejectedCharacterFragmentsOutsideLineBounds_ = other.numRejectedCharacterFragmentsOutsideLineBounds_;
			numRejectedCharactersTooFewPels_ = other.numRejectedCharactersTooFewPels_;
			numRejectedCharactersTooNarrow_ = other.numRejectedCharactersTooNarrow_;
			numRejectedCharactersTooShort_ = other.numRejectedCharactersTooShort_;
			numTrimmedCharactersTooTall_ = other.numTrimmedCharactersTooTall_;
		}

		/// <summary>
		/// The fragment and character collections and their statistics are not given values here.
		/// Until they are filled, ToString throws when it reads their Count.
		/// </summary>
		CogOCRMaxSegmenterElementInfoCollection initialFragments_;
		CogOCRMaxSegmenterElementInfoCollection rejectedFragments_;
		CogOCRMaxSegmenterFragmentStatistics rejectedFragmentStatistics_;
		CogOCRMaxSegmenterElementInfoCollection finalFragments_;
		CogOCRMaxSegmenterFragmentStatistics finalFragmentStatistics_;
		CogOCRMaxSegmenterElementInfoCollection initialCharacters_;
		CogOCRMaxSegmenterElementInfoCollection rejectedCharacters_;
		CogOCRMaxSegmenterCharacterStatistics rejectedCharacterStatistics_;
		CogOCRMaxSegmenterElementInfoCollection finalCharacters_;
		CogOCRMaxSegmenterCharacterStatistics finalCharacterStatistics_;
		double lineAngle_;
		double lineSkew_;
		/// <summary>
		/// Stays null when the native rectangle carries the all -1 marker for no line.
		/// </summary>
		CogRectangleAffine mainLine_ = null;
		CogRectangleAffine mainLineExpanded_ = null;
		int threshold_;
		bool invert_;
		CogOCRMaxPolarityConstants polarity_;
		/// <summary>
		/// The defaults for the minimum gaps and pitch are int.MaxValue and those for the maximums
		/// are 0. This suggests each min starts high and each max starts low before measured values
		/// replace them.
		/// </summary>
		int minIntercharacterGap_;
		int maxIntercharacterGap_;
		int minIntracharacterGap_;
		int maxIntracharacterGap_;
		int minPitch_;
		int maxPitch_;
		int lineHeight_;
		int numRejectedCharacterFragmentsBorderFragment_;
		int numRejectedCharacterFragmentsOutsideLineBounds_;
		int numRejectedCharactersTooFewPels_;
		int numRejectedCharactersTooNarrow_;
		int numRejectedCharactersTooShort_;
		int numTrimmedCharactersTooTall_;

		/// <summary>
		/// The segmentation character fragments originally found.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterElementInfoCollection InitialFragments
		{
			get
			{
				return initialFragments_;
			}
		}

		/// <summary>
		/// The collection of rejected character fragments.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterElementInfoCollection RejectedFragments
		{
			get
			{
				return rejectedFragments_;
			}
		}

		/// <summary>
		/// Statistics about the rejected character fragments.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterFragmentStatistics RejectedFragmentStatistics
		{
			get
			{
				return rejectedFragmentStatistics_;
			}
		}

		/// <summary>
		/// The collection of fragments remaining after the text segmentation analysis completes.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterElementInfoCollection FinalFragments
		{
			get
			{
				return finalFragments_;
			}
		}

		/// <summary>
		/// Statistics about the final fragments.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterFragmentStatistics FinalFragmentStatistics
		{
			get
			{
				return finalFragmentStatistics_;
			}
		}

		/// <summary>
		/// The collection of segmented character fragments that make up a character.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterElementInfoCollection InitialCharacters
		{
			get
			{
				return initialCharacters_;
			}
		}

		/// <summary>
		/// The collection of rejected character fragments.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterElementInfoCollection RejectedCharacters
		{
			get
			{
				return rejectedCharacters_;
			}
		}

		/// <summary>
		/// Statistics about the rejected characters.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterCharacterStatistics RejectedCharacterStatistics
		{
			get
			{
				return rejectedCharacterStatistics_;
			}
		}

		/// <summary>
		/// The collection of characters remaining after the text segmentation analysis completes.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterElementInfoCollection FinalCharacters
		{
			get
			{
				return finalCharacters_;
			}
		}

		/// <summary>
		/// Statistics about the final characters.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterCharacterStatistics FinalCharacterStatistics
		{
			get
			{
				return finalCharacterStatistics_;
			}
		}

		/// <summary>
		/// The angle of the main line in RightHand or down.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public double LineAngle
		{
			get
			{
				return lineAngle_;
			}
		}

		/// <summary>
		/// The angle of the main line in RightHand or up.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public double LineSkew
		{
			get
			{
				return lineSkew_;
			}
		}

		/// <summary>
		/// The main line used in segmentation.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogRectangleAffine MainLine
		{
			get
			{
				return mainLine_;
			}
		}

		/// <summary>
		/// The expanded main line used in segmentation.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogRectangleAffine MainLineExpanded
		{
			get
			{
				return mainLineExpanded_;
			}
		}

		/// <summary>
		/// The value used to set the difference in gray value between background and foreground.
		/// Pixels in the rectified line space with values
		/// exceeding input are classified as foregound (marked) and others
		/// are background (unmarked), by default.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int Threshold
		{
			get
			{
				return threshold_;
			}
		}

		/// <summary>
		/// Whether the foreground when binarizing the line is the pixels
		/// with gray values within the threshold (True) or the background (False).
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(false)]
		public bool Invert
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return invert_;
			}
		}

		/// <summary>
		/// The polarity of the line.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(CogOCRMaxPolarityConstants.Unknown)]
		public CogOCRMaxPolarityConstants Polarity
		{
			get
			{
				return polarity_;
			}
		}

		/// <summary>
		/// The minimum distance between the edges of neighboring character fragments that merge together to be a character.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(int.MaxValue)]
		public int MinIntercharacterGap
		{
			get
			{
				return minIntercharacterGap_;
			}
		}

		/// <summary>
		/// The maximum distance between the edges of neighboring character fragments that merge together to be a character.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int MaxIntercharacterGap
		{
			get
			{
				return maxIntercharacterGap_;
			}
		}

		/// <summary>
		/// The minimum diagonal distance between character fragments that merge to form a character.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(int.MaxValue)]
		public int MinIntracharacterGap
		{
			get
			{
				return minIntracharacterGap_;
			}
		}

		/// <summary>
		/// The maximum diagonal distance between character fragments that merge to form a character.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int MaxIntracharacterGap
		{
			get
			{
				return maxIntracharacterGap_;
			}
		}

		/// <summary>
		/// The minimum horizontal distance across a character between (top or bottom) edges facing each other.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(int.MaxValue)]
		public int MinPitch
		{
			get
			{
				return minPitch_;
			}
		}

		/// <summary>
		/// The maximum horizontal distance across a character between (top or bottom) edges facing each other.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int MaxPitch
		{
			get
			{
				return maxPitch_;
			}
		}

		/// <summary>
		/// Median nominal height of segmented characters in the line, in rectified image space pixels.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int LineHeight
		{
			get
			{
				return lineHeight_;
			}
		}

		/// <summary>
		/// The number of segmentation fragments rejected due to border fragment rule.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int NumRejectedCharacterFragmentsBorderFragment
		{
			get
			{
				return numRejectedCharacterFragmentsBorderFragment_;
			}
		}

		/// <summary>
		/// The number of segmentation fragments rejected outside the bounds of the line.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int NumRejectedCharacterFragmentsOutsideLineBounds
		{
			get
			{
				return numRejectedCharacterFragmentsOutsideLineBounds_;
			}
		}

		/// <summary>
		/// The number of characters rejected because they have too few pixels.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int NumRejectedCharactersTooFewPels
		{
			get
			{
				return numRejectedCharactersTooFewPels_;
			}
		}

		/// <summary>
		/// The number of characters rejected because they are too narrow.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int NumRejectedCharactersTooNarrow
		{
			get
			{
				return numRejectedCharactersTooNarrow_;
			}
		}

		/// <summary>
		/// The number of characters rejected because they are too short.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int NumRejectedCharactersTooShort
		{
			get
			{
				return numRejectedCharactersTooShort_;
			}
		}

		/// <summary>
		/// The number of characters trimmed due to being too tall.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		[DefaultValue(0)]
		public int NumTrimmedCharactersTooTall
		{
			get
			{
				return numTrimmedCharactersTooTall_;
			}
		}

		/// <summary>
		/// High fidelity text report containing all the segmentation diagnostics results.
		/// </summary>
		/// <remarks>
		/// This information is intended for diagnostic purposes only. It is not
		/// intended for use in an MMI.
		/// </remarks>
		public override string ToString() 
		{

			// The report comes in four sections: line data, then rejected fragments, final
			// fragments, rejected characters and final characters. Statistics and rejection counts
			// are printed only when their collection is not empty.
			StringBuilder sb = new StringBuilder();

			AddHeader(sb, "LineData:");
			// The g4 format limits the angles to four significant digits. For example, 0.0174533
			// prints as 0.01745.
			AddLine(sb, "LineAngle = [{0:g4}]", lineAngle_);
			AddLine(sb, "LineSkew = [{0:g4}]", lineSkew_);

			AddLine(sb, "LineHeight = [{0}]", lineHeight_);
			AddLine(sb, "Threshold = [{0}]", threshold_);
			AddLine(sb, "IntercharacterGap [Min = {0}] [Max = {1}]", minIntercharacterGap_, maxIntercharacterGap_);
			AddLine(sb, "IntracharacterGap [Min = {0}] [Max = {1}]", minIntracharacterGap_, maxIntracharacterGap_);
			AddLine(sb, "Pitch [Min = {0}] [Max = {1}]", minPitch_, maxPitch_);

			AddHeader(sb, "RejectedFragments:");
			// This assumes all four collections are set. If any of them is null, the report throws
			// instead of printing zero.
			AddLine(sb, "Num = [{0}]", rejectedFragments_.Count);
			if(rejectedFragments_.Count > 0)
			{
				// The statistics text is added as it comes, so it must supply its own line breaks
				// and indentation.
				sb.Append( rejectedFragmentStatistics_.ToString() );
				AddLine(sb, "NumBorderFragments = [{0}]", numRejectedCharacterFragmentsBorderFragment_);
				AddLine(sb, "NumOutsideLineBounds = [{0}]", numRejectedCharacterFragmentsOutsideLineBounds_);
			}

			AddHeader(sb, "FinalFragments:");
			AddLine(sb, "Num = [{0}]", finalFragments_.Count);
			if(finalFragments_.Count > 0)
			{
				sb.Append( finalFragmentStatistics_.ToString() );
			}

			AddHeader(sb, "RejectedCharacters:");
			AddLine(sb, "Num = [{0}]", rejectedCharacters_.Count);
			if(rejectedCharacters_.Count > 0)
			{
				sb.Append( rejectedCharacterStatistics_.ToString() );
				AddLine(sb, "NumTooFewPixels = [{0}]", numRejectedCharactersTooFewPels_);
				AddLine(sb, "NumTooNarrow = [{0}]", numRejectedCharactersTooNarrow_);
				AddLine(sb, "NumTooShort = [{0}]", numRejectedCharactersTooShort_);
				AddLine(sb, "NumTrimmedTooTall = [{0}]", numTrimmedCharactersTooTall_);
			}

			AddHeader(sb, "FinalCharacters:");
			AddLine(sb, "Num = [{0}]", finalCharacters_.Count);
			if(finalCharacters_.Count > 0)
			{
				sb.Append( finalCharacterStatistics_.ToString() );
			}

			return sb.ToString();
		}

		/// <summary>
		/// Items are indented by four spaces and headers by two, so items nest under their header.
		/// </summary>
		void AddLine(StringBuilder sb, string text, params object[] args)
		{
			sb.Append("    ");
			sb.AppendFormat(text, args);
			sb.AppendLine();
		}

		void AddHeader(StringBuilder sb, string text)
		{
			sb.Append("  ");
			sb.AppendLine(text);
		}
	}
}
