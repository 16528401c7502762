/*
 * Holds the read-only outcome of verifying one whole arrangement: timeout and verified flags, the
 * arrangement pose in selected space with its validity flag, the average score, OR-combined key
 * and full violation flags, the count of verified paragraphs and one result per attempted
 * paragraph. Values are reached only through getters over private fields. The public constructor
 * makes a deep copy of another result, building new shared-result, transform and paragraph-result
 * objects instead of sharing the source's. As a record constructor, it turns the paragraph results
 * into one graphic collection for a record's content, adds no annotation or sub-records, and
 * copies itself through the copy constructor.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.OCVMax;
using Cognex.VisionPro.OCVMax.Implementation.Internal;
using Cognex.VisionPro.OCVMax.Resources;

namespace Cognex.VisionPro.OCVMax
{
	/// <summary>
	/// This class holds all of the result information for an entire pattern. 
	/// </summary>
	[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This class holds all of the result information for an entire pattern. ") ]
	[Serializable()]
	public class CogOCVMaxResult : CogSerializableObjectBase, ICogRecordConstructor
	{
		#region Results
		/// <summary>
		/// This read-only property is of type Boolean.
		/// </summary>
		[ Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("This read-only property is of type Boolean.") ]
		[ Cognex.VisionPro.Implementation.CogFilterThreshold((Cognex.VisionPro.Implementation.CogFilterThresholdConstants)100) ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Whether or not the operator timed out while this result was being generated. If true, then these results should be assumed to be incomplete.") ]
		public bool TimedOut
		{
			// Marshals the return as a one-byte value when called across an interop boundary,
			// instead of the default four-byte BOOL; the other Boolean getters here carry the same
			// attribute.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// False after the private constructor; the copy constructor takes it from the
				// source result.
				return this.timedOut_;
			}
		}

		/// <summary>
		/// This read-only property is of type Boolean.
		/// </summary>
		[ Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("This read-only property is of type Boolean.") ]
		[ Cognex.VisionPro.Implementation.CogFilterThreshold((Cognex.VisionPro.Implementation.CogFilterThresholdConstants)100) ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Whether or not ALL character positions in this arrangement have been verified.") ]
		public bool Verified
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.verified_;
			}
		}

		/// <summary>
		/// This read-only property is of type Boolean.
		/// </summary>
		[ Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("This read-only property is of type Boolean.") ]
		[ Cognex.VisionPro.Implementation.CogFilterThreshold((Cognex.VisionPro.Implementation.CogFilterThresholdConstants)50) ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Whether or not the pose of the entire arrangement in selected space was successfully computed.") ]
		public bool ArrangementSelectedPoseValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.arrangementSelectedPoseValid_;
			}
		}

		/// <summary>
		/// This read-only property is of type CogTransform2DLinear.
		/// </summary>
		[ Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("This read-only property is of type CogTransform2DLinear.") ]
		[ Cognex.VisionPro.Implementation.CogFilterThreshold((Cognex.VisionPro.Implementation.CogFilterThresholdConstants)50) ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The pose of the entire arrangement in selected space. Note that this property is only meaningf" +
			"ul if ArrangementSelectedPoseValid is true.") ]
		public CogTransform2DLinear ArrangementSelectedPose
		{
			get
			{
				// Returns the field itself, not a copy, so a caller that changes this transform
				// changes the pose held by this result; it is null after the private constructor.
				return this.arrangementSelectedPose_;
			}
		}

		/// <summary>
		/// This read-only property of type System::Double will be in the range from zero (worst) to one (best).
		/// </summary>
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The overall score of the arrangement. This is the average of the scores of all of the" +
			" paragraphs that the operator attempted to verify.") ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("This read-only property of type System::Double will be in the range from zero (worst) to" +
			" one (best).") ]
		[ Cognex.VisionPro.Implementation.CogFilterThreshold((Cognex.VisionPro.Implementation.CogFilterThresholdConstants)100) ]
		public double VerificationScore
		{
			get
			{
				return this.verificationScore_;
			}
		}

		/// <summary>
		/// This read-only property is a bit-wise OR of CogOCVMaxDOFConstants for all characters in all lines in all paragraphs in this arrangement.
		/// </summary>
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The verification key violations.") ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("This read-only property is a bit-wise OR of CogOCVMaxDOFConstants for all characters i" +
			"n all lines in all paragraphs in this arrangement.") ]
		[ Cognex.VisionPro.Implementation.CogFilterThreshold((Cognex.VisionPro.Implementation.CogFilterThresholdConstants)50) ]
		public Cognex.VisionPro.OCVMax.CogOCVMaxDOFConstants VerificationKeyViolations
		{
			get
			{
				// Zero means no violation flag is set; test a single flag with a bitwise AND
				// against a CogOCVMaxDOFConstants value.
				return this.verificationKeyViolations_;
			}
		}

		/// <summary>
		/// This read-only property is a bit-wise OR of CogOCVMaxDOFConstants for all characters in all lines in all paragraphs in this arrangement.
		/// </summary>
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The verification full violations.") ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("This read-only property is a bit-wise OR of CogOCVMaxDOFConstants for all characters i" +
			"n all lines in all paragraphs in this arrangement.") ]
		[ Cognex.VisionPro.Implementation.CogFilterThreshold((Cognex.VisionPro.Implementation.CogFilterThresholdConstants)50) ]
		public Cognex.VisionPro.OCVMax.CogOCVMaxDOFConstants VerificationFullViolations
		{
			get
			{
				return this.verificationFullViolations_;
			}
		}

		/// <summary>
		/// This read-only property of type System::Int32 will be greater than or equal to zero.
		/// </summary>
		[ Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("This read-only property of type System::Int32 will be greater than or equal to zero.") 
			]
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The number of paragraphs in this arrangement that were verified.") ]
		public int NumParagraphsVerified
		{
			get
			{
				return this.numParagraphsVerified_;
			}
		}

		/// <summary>
		/// This read-only property is of type System::Array of CogOCVMaxParagraph.
		/// </summary>
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("A System::Array of paragraph results, one for every paragraph for which verification" +
			" was attempted.") ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("This read-only property is of type System::Array of CogOCVMaxParagraph.") ]
		public Cognex.VisionPro.OCVMax.CogOCVMaxParagraphResult[] ParagraphResults
		{
			get
			{
				// Returns the internal array itself, so replacing an element through the returned
				// array alters this result.
				return this.paragraphResults_;
			}
		}
		#endregion Results

		#region Serialization

		#region Constructors
		/// <summary>
		/// Sets every field to its empty value (flags false, score, count and violation masks zero,
		/// references null); being private, it can only be called from inside this class.
		/// </summary>
		private CogOCVMaxResult()
		{
			this.sharedResult_ = null;
			this.timedOut_ = (bool)false;
			this.verified_ = (bool)false;
			this.arrangementSelectedPoseValid_ = (bool)false;
			this.arrangementSelectedPose_ = null;
			this.verificationScore_ = (double)0;
			this.verificationKeyViolations_ = (Cognex.VisionPro.OCVMax.CogOCVMaxDOFConstants)0;
			this.verificationFullViolations_ = (Cognex.VisionPro.OCVMax.CogOCVMaxDOFConstants)0;
			this.numParagraphsVerified_ = (int)0;
			this.paragraphResults_ = null;
		}

		/// <summary>
		/// Used by .NET serialization; the body assigns nothing, so all state handling is left to
		/// the base constructor with the same info and context.
		/// </summary>
		protected CogOCVMaxResult(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}
		#endregion Constructors

		#region Data Members
		/// <summary>
		/// No property of this class returns it; the copy constructor passes the source's instance
		/// to a new CogOCVMaxSharedResult.
		/// </summary>
		private Cognex.VisionPro.OCVMax.Implementation.Internal.CogOCVMaxSharedResult sharedResult_;
		private bool timedOut_;
		private bool verified_;
		private bool arrangementSelectedPoseValid_;
		/// <summary>
		/// Meaningful only when arrangementSelectedPoseValid_ is true, yet the copy constructor
		/// copies it whatever that flag holds.
		/// </summary>
		private Cognex.VisionPro.CogTransform2DLinear arrangementSelectedPose_;
		private double verificationScore_;
		private Cognex.VisionPro.OCVMax.CogOCVMaxDOFConstants verificationKeyViolations_;
		private Cognex.VisionPro.OCVMax.CogOCVMaxDOFConstants verificationFullViolations_;
		private int numParagraphsVerified_;
		/// <summary>
		/// One element per paragraph for which verification was attempted, counted apart from
		/// numParagraphsVerified_, which counts only paragraphs that were verified.
		/// </summary>
		private Cognex.VisionPro.OCVMax.CogOCVMaxParagraphResult[] paragraphResults_;
		#endregion Data Members
		#endregion Serialization

		#region Copying
		/// <summary>
		/// Construct a deep copy of the supplied CogOCVMaxResult object.
		/// </summary>
		/// <param name="pOther">
		/// The CogOCVMaxResult object to be copied. May not be NULL.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// If the input argument is NULL.
		/// </exception>
		/// <exception cref="OutOfMemoryException">
		/// If memory cannot be allocated for this object.
		/// </exception>
		[ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Construct a deep copy of the supplied CogOCVMaxResult object.") ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.ArgumentNullException", "If the input argument is NULL.") ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.OutOfMemoryException", "If memory cannot be allocated for this object.") ]
		[ Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("pOther", "The CogOCVMaxResult object to be copied. May not be NULL.") ]
		public CogOCVMaxResult(CogOCVMaxResult pOther)
		{
			// Checked before any member of the source is read, so a null argument fails with
			// ArgumentNullException instead of a NullReferenceException.
			if (pOther == null)
			{
				throw new ArgumentNullException("pOther");
			}

			// initialize shared result
			this.sharedResult_ = new CogOCVMaxSharedResult(pOther.sharedResult_);

			// These are value types, so plain assignment already gives the copy its own values.
			this.timedOut_ = pOther.timedOut_;
			this.verified_ = pOther.verified_;

			this.arrangementSelectedPoseValid_ = pOther.arrangementSelectedPoseValid_;
			// Builds a new transform from the source's, so the two results never share one pose
			// object and changing one pose leaves the other unchanged.
			if ((this.arrangementSelectedPose_ = new CogTransform2DLinear(pOther.arrangementSelectedPose_)) == null)
			{
				throw new OutOfMemoryException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkCouldNotAllocateCogOCVMaxResult));
			}
			
			this.verificationScore_ = pOther.verificationScore_;
			this.verificationKeyViolations_ = pOther.verificationKeyViolations_;
			this.verificationFullViolations_ = pOther.verificationFullViolations_;
			this.numParagraphsVerified_ = pOther.numParagraphsVerified_;
			// Allocates an array of the source's length, then fills it with a new copy of each
			// paragraph result; for a source with three paragraphs this gives a new array of three
			// independent objects, in the same order. The source's array must not be null, because
			// its Length is read.
			this.paragraphResults_ = new CogOCVMaxParagraphResult[pOther.paragraphResults_.Length];
			for (int i = 0; i < pOther.paragraphResults_.Length; i++)
			{
				this.paragraphResults_[i] = new CogOCVMaxParagraphResult(pOther.paragraphResults_[i]);
			}
		}

		#endregion Copying

		#region Construct Records
		/// <summary>
		/// Casts iFlags to CogOCVMaxParagraphResultGraphicConstants and passes the same flags to
		/// every paragraph, so one flag set controls the graphics of all paragraphs; with two
		/// paragraphs, the collection holds two graphics, paragraph 0 first.
		/// </summary>
		void ICogRecordConstructor.ConstructContent(ICogRecord pRecord, int iFlags)
		{
			CogGraphicCollection parentGraphics = new CogGraphicCollection();

			// An empty array gives an empty collection, which still replaces the record's Content.
			int tempParagraphCount = this.paragraphResults_.Length;
			for (int tempParagraphIndex = 0; tempParagraphIndex < tempParagraphCount; ++tempParagraphIndex)
			{
				ICogGraphic tempParagraphResultGraphic = this.paragraphResults_[tempParagraphIndex].CreateResultGraphics((CogOCVMaxParagraphResultGraphicConstants)iFlags);
				parentGraphics.Add(tempParagraphResultGraphic);
			}

			// Assigned once after the loop, so the record's content is replaced by the full
			// collection rather than updated per paragraph.
			pRecord.Content = parentGraphics;
		}

		/// <summary>
		/// Empty: the record gets no annotation from this result.
		/// </summary>
		void ICogRecordConstructor.ConstructAnnotation(ICogRecord pRecord, int iFlags)
		{
		}

		/// <summary>
		/// Empty: this result adds no sub-records, even though it holds paragraph results.
		/// </summary>
		void ICogRecordConstructor.ConstructSubRecords(ICogRecord pRecord, int iFlags)
		{
		}
		
		ICogRecordConstructor ICogRecordConstructor.Copy()
		{
			// Returns a deep copy through the copy constructor, so the copy shares no paragraph,
			// pose or shared-result objects with this one.
			return new CogOCVMaxResult(this);
		}
		#endregion Construct Records
	}
}
