using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

#region VisionProProtectedImports
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.OCRMax.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;
#endregion VisionProProtectedImports

namespace Cognex.VisionPro.OCRMax
{
	/// <summary>
	/// The collection of segmented text line results. 
	/// </summary>
	[Serializable()]
	[DefaultMember("Item")]
	public partial class CogOCRMaxSegmenterLineResult : CogReadOnlyCollection<CogOCRMaxSegmenterPositionResult>
	{
		/// <summary>
		/// Builds the read-only list of position results from the native list in the same order.
		/// Each entry is tied to the source image.
		/// </summary>
		unsafe void cfMapThisCollectiontoVPRO(NorbelorPositionResultList * norbelorValue, ICogImage srcImage)
		{
			// The list is sized from the native Size up front. An empty native list gives an empty
			// collection.
			List<CogOCRMaxSegmenterPositionResult> list = new List<CogOCRMaxSegmenterPositionResult>((int)norbelorValue->Size);
			for(int i=0; i<norbelorValue->Size; i++)
			{
				list.Add( new CogOCRMaxSegmenterPositionResult( norbelorValue->Collection[i], srcImage ) );
			}
			this.mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogOCRMaxSegmenterPositionResult>(list);
		}

		static unsafe CogImage8Grey cfMapRectifiedLineImagetoVPRO( WideBlockThree * norbelorValue, ICogImage srcImage)
		{
			// only return the line image if the pelbuffer has length
			CogImage8Grey retImage = null;
			// A zero-length pixel buffer means no image was produced, so the property returns null
			// instead of an empty image.
			if ((*norbelorValue).GetMemSize() > 0)
			{
				retImage = CogOCRMaxAffineHelper.CreateCogImage8Grey(norbelorValue, srcImage);
			}
			return retImage;
		}
		static unsafe CogImage8Grey cfMapNormalizedRectifiedLineImagetoVPRO( WideBlockThree * norbelorValue, ICogImage srcImage)
		{
			// only return the line image if the pelbuffer has length
			CogImage8Grey retImage = null;
			if ((*norbelorValue).GetMemSize() > 0)
			{
				retImage = CogOCRMaxAffineHelper.CreateCogImage8Grey(norbelorValue, srcImage);
			}
			return retImage;
		}
		static unsafe CogImage8Grey cfMapBinarizedRectifiedLineImagetoVPRO( WideBlockThree * norbelorValue, ICogImage srcImage)
		{
			CogImage8Grey retImage = null;
			if ((*norbelorValue).GetMemSize() > 0)
			{
				retImage = CogOCRMaxAffineHelper.CreateCogImage8Grey(norbelorValue, srcImage);
			}
			return retImage;
		}
		static unsafe CogOCRMaxSegmenterLineResultDiagnostics cfMapDiagnosticsToVPRO(ccOCCharSegmentLineResultStats * norbelorValue, ICogImage srcImage)
		{
			return new CogOCRMaxSegmenterLineResultDiagnostics(norbelorValue, srcImage);
		}

		internal unsafe CogOCRMaxSegmenterLineResult(ccOCCharSegmentLineResult * norbelorObject, ICogImage srcImage)
		{
			this.SetFromccOCCharSegmentLineResult(norbelorObject, srcImage);
		}

		/// <summary>
		/// The serialization constructor.
		/// </summary>
		/// <remarks>
		/// </remarks>
		protected CogOCRMaxSegmenterLineResult(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		/// <summary>
		/// The copy constructor.
		/// </summary>
		public CogOCRMaxSegmenterLineResult(CogOCRMaxSegmenterLineResult other)
		{
			if (other == null)
				throw new ArgumentNullException("other");

			// Each position result is copied in turn, so the copy and the original share no
			// entries.
			List<CogOCRMaxSegmenterPositionResult> list = new List<CogOCRMaxSegmenterPositionResult>(other.Count);
			for(int i=0; i<other.Count; i++)
			{
				list.Add( new CogOCRMaxSegmenterPositionResult(other[i]) );
			}
			this.mInnerList = list.AsReadOnly();
			// Images and diagnostics are copied only when they are present. Absent ones stay null
			// in the copy.
			CogImage8Grey o_rectifiedLineImage_ = other.rectifiedLineImage_ as CogImage8Grey;
			if(o_rectifiedLineImage_ != null)
			{
                rectifiedLineImage_ = new CogImage8Grey(o_rectifiedLineImage_);
            }
			CogImage8Grey o_normalizedRectifiedLineImage_ = other.normalizedRectifiedLineImage_ as CogImage8Grey;
			if(o_normalizedRectifiedLineImage_ != null)
			{
                normalizedRectifiedLineImage_ = new CogImage8Grey(o_normalizedRectifiedLineImage_);
            }
			threshold_ = other.threshold_;
			invert_ = other.invert_;
			CogImage8Grey o_binarizedRectifiedLineImage_ = other.binarizedRectifiedLineImage_ as CogImage8Grey;
			if(o_binarizedRectifiedLineImage_ != null)
			{
                binarizedRectifiedLineImage_ = new CogImage8Grey(o_binarizedRectifiedLineImage_);
            }
			CogOCRMaxSegmenterLineResultDiagnostics o_diagnostics_ = other.diagnostics_ as CogOCRMaxSegmenterLineResultDiagnostics;
			if(o_diagnostics_ != null)
			{
                diagnostics_ = new CogOCRMaxSegmenterLineResultDiagnostics(o_diagnostics_);
            }
		}

		CogImage8Grey rectifiedLineImage_ = null;
		CogImage8Grey normalizedRectifiedLineImage_ = null;
		int threshold_;
		bool invert_ = false;
		CogImage8Grey binarizedRectifiedLineImage_ = null;
		CogOCRMaxSegmenterLineResultDiagnostics diagnostics_;

		/// <summary>
		/// The diagnostics of the line segmentation.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public CogOCRMaxSegmenterLineResultDiagnostics Diagnostics
		{
			get
			{
				return this.diagnostics_;
			}
		}

		/// <summary>
		/// The rectified line image, half resolution
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Program)]
		public CogImage8Grey RectifiedLineImage
		{
			get
			{
				return this.rectifiedLineImage_;
			}
		}

		/// <summary>
		/// The normalized rectified line image, half resolution
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Program)]
		public CogImage8Grey NormalizedRectifiedLineImage
		{
			get
			{
				return this.normalizedRectifiedLineImage_;
			}
		}

		/// <summary>
		/// The threshold value for foreground/background.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Program)]
		[DefaultValue(-1)]
		public int Threshold
		{
			get
			{
				return this.threshold_;
			}
		}

		/// <summary>
		/// The polarity of the line.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Program)]
		[DefaultValue(false)]
		public bool Invert
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.invert_;
			}
		}

		/// <summary>
		/// The binarized rectified line image, half resolution 
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Program)]
		public CogImage8Grey BinarizedRectifiedLineImage
		{
			get
			{
				return this.binarizedRectifiedLineImage_;
			}
		}

		/// <summary>
		/// Composes all string read from segmentation results into a single string, 
		/// replacing unknown characters with the specified marker
		/// </summary>
		/// <param name="unknownCharacterMarker">String to use to replace unknown characters</param>
		/// <returns>The composed string</returns>
		public string GetString(string unknownCharacterMarker)
		{
			// A null marker raises ArgumentNullException. An empty marker is caught by the
			// following check and raises ArgumentException.
			if (unknownCharacterMarker == null)
				throw new ArgumentNullException(String.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeNull), "unknownCharacterMarker"));
			if (string.IsNullOrEmpty(unknownCharacterMarker))
				throw new ArgumentException(String.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeEmpty), "unknownCharacterMarker"));

			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			// Joins the text of each position in collection order with no separator. With no
			// positions the result is an empty string.
			for (int index = 0; index < Count; ++index)
			{
				// A null entry stops the whole call with an exception rather than being skipped.
				if (this[index] == null)
					throw new InvalidOperationException(String.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkContainedPropIsNull), "CogOCRMaxSegmenterLineResult", "PositionResult"));

				builder.Append(this[index].GetString(unknownCharacterMarker));
			}

			return builder.ToString();
		}

		/// <summary>
		/// Composes all string read from segmentation results into a single string, 
		/// replacing unknown characters with the default unknown character marker ('?')
		/// </summary>
		/// <returns>The composed string</returns>
		[CogFilterThreshold(CogFilterThresholdConstants.Debug)]
		public string GetString()
		{
			return GetString("?");
		}
	}
}
