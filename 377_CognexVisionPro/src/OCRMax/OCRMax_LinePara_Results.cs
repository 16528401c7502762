using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;

namespace Cognex.VisionPro.OCRMax
{
	/// <summary>
	/// This class represents the results for a single paragraph found by an OCRMax segmenter.
	/// </summary>
	/// <remarks>
	/// It is a read-only collection of <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterLineResult"/> objects,
	/// one per line found in the paragraph.
	/// </remarks>
	/// <seealso cref="Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterResult"/>
	/// <seealso cref="Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterLineResult"/>
	[Serializable]
	[DefaultMember("Item")]
	public class CogOCRMaxSegmenterParagraphResult : CogReadOnlyCollection<CogOCRMaxSegmenterLineResult>
	{
		private unsafe void cfMapThisCollectiontoVPRO(std.fd* norbelorValue, ICogImage srcImage)
		{
			int i;
			
			// The native count is read again on each loop test; it is cast from an unsigned native
			// size to int, so the copy assumes the count fits in an int and does not change while
			// the lines are copied.
			List<CogOCRMaxSegmenterLineResult> list = new List<CogOCRMaxSegmenterLineResult>((int) global::Module1.bpu(norbelorValue));
			for (i = 0; i < (int) global::Module1.bpu(norbelorValue); i = i + 1)
			{
				// Each line result is built from the native line at index i and keeps the same
				// source image, so every line of a paragraph refers to the image the whole
				// segmentation ran on.
				list.Add(new CogOCRMaxSegmenterLineResult(global::Module1.bpt(norbelorValue, (ulong) i), srcImage));
			}
			
			mInnerList = new ReadOnlyCollection<CogOCRMaxSegmenterLineResult>(list);
		}
		
		internal unsafe CogOCRMaxSegmenterParagraphResult(global::ccOCCharSegmentParagraphResult* norbelorObject, ICogImage srcImage)
		{
			SetFromccOCCharSegmentParagraphResult(norbelorObject, srcImage);
		}
		
		/// <summary>
		/// Used by serialization; the base class restores the stored items.
		/// </summary>
		protected CogOCRMaxSegmenterParagraphResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
		{
		}
		
		/// <summary>
		/// Creates a new instance by copying another.
		/// </summary>
		/// <param name="other">
		/// The other object from which to copy.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// <c>other</c> is <c>null</c>.
		/// </exception>
		public CogOCRMaxSegmenterParagraphResult(CogOCRMaxSegmenterParagraphResult other)
		{
			if (other == null)
			{
				throw (new System.ArgumentNullException("other"));
			}
			
			int i;
			
			List<CogOCRMaxSegmenterLineResult> list = new List<CogOCRMaxSegmenterLineResult>(other.Count);
			for (i = 0; i < other.Count; i = i + 1)
			{
				// Each line is copied with its own copy constructor, so the new paragraph shares
				// no line objects with the source and changes to one do not show in the other.
				list.Add(new CogOCRMaxSegmenterLineResult(other[i]));
			}
			
			mInnerList = list.AsReadOnly();
		}
		
		/// <summary>
		/// Gets the segmented text together with all spaces and new lines.
		/// </summary>
		/// <param name="unknownCharacterMarker">
		/// The substitute for characters that are too poor to be recognized.<para/>
		/// Must not be <c>null</c> or <see cref="System.String.Empty"/>.
		/// </param>
		/// <returns>
		/// The segmented string.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">
		/// <c>unknownCharacterMarker</c> is <c>null</c>.
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// <c>unknownCharacterMarker</c> is <c>String.Empty</c>.
		/// </exception>
		/// <exception cref="System.InvalidOperationException">
		/// A contained <see cref="CogOCRMaxSegmenterLineResult"/> object was <c>null</c>.
		/// </exception>
		public string GetString(string unknownCharacterMarker)
		{
			if (unknownCharacterMarker == null)
			{
				throw (new System.ArgumentNullException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeNull), "unknownCharacterMarker")));
			}
			// The marker must have at least one character; an empty marker would let unreadable
			// characters vanish from the text without trace.
			if (unknownCharacterMarker.Length == 0)
			{
				throw (new System.ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeEmpty), "unknownCharacterMarker")));
			}
			
			int i;
			
			StringBuilder stringBuilder = new StringBuilder();
			for (i = 0; i < Count; i = i + 1)
			{
				// A null line is reported as an InvalidOperationException naming the containing
				// property, rather than surfacing as a NullReferenceException from the call below.
				if (this[i] == null)
				{
					throw (new InvalidOperationException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkContainedPropIsNull), "CogOCRMaxSegmenterParagraphResult", "LineResult")));
				}
				// AppendLine adds Environment.NewLine after every line, including the last, so the
				// returned text always ends with a newline unless the paragraph has no lines, in
				// which case the result is an empty string.
				stringBuilder.AppendLine(this[i].GetString(unknownCharacterMarker));
			}
			
			return stringBuilder.ToString();
		}
		
		/// <summary>
		/// Gets the segmented text together with all spaces and new lines.
		/// </summary>
		/// <returns>
		/// The segmented string.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// A contained <see cref="CogOCRMaxSegmenterLineResult"/> object was <c>null</c>.
		/// </exception>
		[CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.OneHundred)]
		public string GetString()
		{
			// A single question mark stands in for every character that could not be read.
			return (GetString("?"));
		}
		
		internal unsafe void SetFromccOCCharSegmentParagraphResult(global::ccOCCharSegmentParagraphResult* norbelorObject, ICogImage srcImage)
		{
			// When the native paragraph reports no line content, an empty read-only list is stored
			// so Count is zero and GetString returns an empty string rather than failing on an
			// unset inner list.
			if (global::Module1.bte(norbelorObject))
			{
				cfMapThisCollectiontoVPRO(global::Module1.btf(norbelorObject), srcImage);
			}
			else
			{
				mInnerList = new ReadOnlyCollection<CogOCRMaxSegmenterLineResult>(new List<CogOCRMaxSegmenterLineResult>(0));
			}
		}
	}
	
	/// <summary>
	/// This class represents the results of an OCRMax segmenter that ran successfully.
	/// </summary>
	/// <remarks>
	/// It is a read-only collection of <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterParagraphResult"/> objects,
	/// one per paragraph found in the image.
	/// </remarks>
	/// <seealso cref="Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterParagraphResult"/>
	[Serializable]
	[DefaultMember("Item")]
	public class CogOCRMaxSegmenterResult : CogReadOnlyCollection<CogOCRMaxSegmenterParagraphResult>
	{
		private unsafe void cfMapThisCollectiontoVPRO(std.fe* norbelorValue, ICogImage srcImage)
		{
			int i;
			
			// Paragraphs are copied in native order, each one building its own lines, so the
			// managed tree mirrors the native result at the moment of copying and owns no native
			// pointer afterwards.
			List<CogOCRMaxSegmenterParagraphResult> list = new List<CogOCRMaxSegmenterParagraphResult>((int) global::Module1.bpr(norbelorValue));
			for (i = 0; i < (int) global::Module1.bpr(norbelorValue); i = i + 1)
			{
				list.Add(new CogOCRMaxSegmenterParagraphResult(global::Module1.bpq(norbelorValue, (ulong) i), srcImage));
			}
			
			mInnerList = new ReadOnlyCollection<CogOCRMaxSegmenterParagraphResult>(list);
		}
		
		internal unsafe CogOCRMaxSegmenterResult(global::ccOCCharSegmentResult* norbelorObject, ICogImage srcImage)
		{
			SetFromccOCCharSegmentResult(norbelorObject, srcImage);
		}
		
		protected CogOCRMaxSegmenterResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
		{
		}
		
		/// <summary>
		/// Creates a new instance by copying another.
		/// </summary>
		/// <param name="other">
		/// The other object from which to copy.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// <c>other</c> is <c>null</c>.
		/// </exception>
		public CogOCRMaxSegmenterResult(CogOCRMaxSegmenterResult other)
		{
			if (other == null)
			{
				throw (new System.ArgumentNullException("other"));
			}
			
			int i;
			
			List<CogOCRMaxSegmenterParagraphResult> list = new List<CogOCRMaxSegmenterParagraphResult>(other.Count);
			for (i = 0; i < other.Count; i = i + 1)
			{
				// Paragraphs are copied one by one, and each copy duplicates its lines in turn,
				// giving a deep copy of the whole result.
				list.Add(new CogOCRMaxSegmenterParagraphResult(other[i]));
			}
			
			mInnerList = list.AsReadOnly();
		}
		
		/// <summary>
		/// Gets the segmented text including spaces and new lines as a string.
		/// </summary>
		/// <param name="unknownCharacterMarker">
		/// The substitute for characters that cannot be labeled or classified.<para/>
		/// Must not be <c>null</c> or <see cref="System.String.Empty"/>.
		/// </param>
		/// <returns>
		/// The segmented string.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">
		/// <c>unknownCharacterMarker</c> is <c>null</c>.
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// <c>unknownCharacterMarker</c> is <c>String.Empty</c>.
		/// </exception>
		/// <exception cref="System.InvalidOperationException">
		/// A contained <see cref="CogOCRMaxSegmenterParagraphResult"/> object is <c>null</c>.
		/// </exception>
		public string GetString(string unknownCharacterMarker)
		{
			if (unknownCharacterMarker == null)
			{
				throw (new System.ArgumentNullException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeNull), "unknownCharacterMarker")));
			}
			if (unknownCharacterMarker.Length == 0)
			{
				throw (new System.ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeEmpty), "unknownCharacterMarker")));
			}
			
			int i;
			
			StringBuilder stringBuilder = new StringBuilder();
			for (i = 0; i < Count; i = i + 1)
			{
				if (this[i] == null)
				{
					throw (new InvalidOperationException(string.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkContainedPropIsNull), "CogOCRMaxSegmenterParagraphResult", "LineResult")));
				}
				stringBuilder.AppendLine(this[i].GetString(unknownCharacterMarker));
			}
			
			return stringBuilder.ToString();
		}
		
		/// <summary>
		/// Gets the segmented text including spaces and new lines as a string.
		/// </summary>
		/// <returns>
		/// The segmented string.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// A contained <see cref="CogOCRMaxSegmenterParagraphResult"/> object was <c>null</c>.
		/// </exception>
		[CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.OneHundred)]
		public string GetString()
		{
			// Uses the same question mark marker as the paragraph overload, so both levels render
			// unreadable characters alike.
			return (GetString("?"));
		}
		
		internal unsafe void SetFromccOCCharSegmentResult(global::ccOCCharSegmentResult* norbelorObject, ICogImage srcImage)
		{
			// When the native result reports no paragraph content, the collection is set to an
			// empty read-only list instead of being left unset, so Count and GetString work on
			// every instance built from native data.
			if (global::Module1.bwu(norbelorObject))
			{
				cfMapThisCollectiontoVPRO(global::Module1.bwv(norbelorObject), srcImage);
			}
			else
			{
				mInnerList = new ReadOnlyCollection<CogOCRMaxSegmenterParagraphResult>(new List<CogOCRMaxSegmenterParagraphResult>(0));
			}
		}
	}
}
