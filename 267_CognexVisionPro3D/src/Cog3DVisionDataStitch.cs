// Stand-in for the 3D engine's stitching operator (the engine is not part of this build; no part held this
// class). It keeps the settings its callers give it (raising Changed with its own flags, values chosen as plain
// bits) and takes the input images out of the vision data and checks them; rendering them into the shared space
// (ProcessImages, so Execute) throws, as no range image can be rendered into a shared space without the engine.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DVisionDataStitch : CogSerializableChangedEventBase
	{
		public const long SfSharedSpaceName3D = 1L << 0;
		public const long SfOutputSpaceName3D = 1L << 1;
		public const long SfOutputSpaceSource = 1L << 2;
		public const long SfOutputEnable = 1L << 3;
		public const long SfOutputImageScaleMode = 1L << 4;
		public const long SfOutputImageXScale = 1L << 5;
		public const long SfOutputImageYScale = 1L << 6;
		public const long SfOutputImageZScale = 1L << 7;
		public const long SfOutputImageXYMode = 1L << 8;
		public const long SfOutputImageXMin = 1L << 9;
		public const long SfOutputImageXMax = 1L << 10;
		public const long SfOutputImageYMin = 1L << 11;
		public const long SfOutputImageYMax = 1L << 12;
		public const long SfOutputImageZMode = 1L << 13;
		public const long SfOutputImageZMin = 1L << 14;
		public const long SfOutputImageZContinuityThresholdEnabled = 1L << 15;
		public const long SfOutputImageZContinuityThreshold = 1L << 16;

		private string mSharedSpaceName3D, mOutputSpaceName3D, mOutputSpaceSource;
		private Cog3DVisionDataStitchOutputConstants mOutputEnable;
		private Cog3DVisionDataStitchScaleModeConstants mOutputImageScaleMode;
		private double mOutputImageXScale, mOutputImageYScale, mOutputImageZScale;
		private Cog3DVisionDataStitchXYModeConstants mOutputImageXYMode = Cog3DVisionDataStitchXYModeConstants.Auto;
		private double mOutputImageXMin, mOutputImageXMax, mOutputImageYMin, mOutputImageYMax;
		private Cog3DVisionDataStitchZModeConstants mOutputImageZMode = Cog3DVisionDataStitchZModeConstants.Auto;
		private double mOutputImageZMin;
		private bool mOutputImageZContinuityThresholdEnabled;
		private double mOutputImageZContinuityThreshold;

		public Cog3DVisionDataStitch() { }

		/// <summary>A copy of other's settings.</summary>
		public Cog3DVisionDataStitch(Cog3DVisionDataStitch other)
		{
			if (other == null)
				throw new ArgumentNullException("other");
			mSharedSpaceName3D = other.mSharedSpaceName3D; mOutputSpaceName3D = other.mOutputSpaceName3D; mOutputSpaceSource = other.mOutputSpaceSource;
			mOutputEnable = other.mOutputEnable; mOutputImageScaleMode = other.mOutputImageScaleMode;
			mOutputImageXScale = other.mOutputImageXScale; mOutputImageYScale = other.mOutputImageYScale; mOutputImageZScale = other.mOutputImageZScale;
			mOutputImageXYMode = other.mOutputImageXYMode;
			mOutputImageXMin = other.mOutputImageXMin; mOutputImageXMax = other.mOutputImageXMax;
			mOutputImageYMin = other.mOutputImageYMin; mOutputImageYMax = other.mOutputImageYMax;
			mOutputImageZMode = other.mOutputImageZMode; mOutputImageZMin = other.mOutputImageZMin;
			mOutputImageZContinuityThresholdEnabled = other.mOutputImageZContinuityThresholdEnabled;
			mOutputImageZContinuityThreshold = other.mOutputImageZContinuityThreshold;
		}

		protected Cog3DVisionDataStitch(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		private void Set<T>(ref T field, T value, long flag)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return;
			field = value;
			OnChanged(flag);
		}

		/// <summary>The 3D space that all inputs share.</summary>
		public string SharedSpaceName3D { get { return mSharedSpaceName3D; } set { Set(ref mSharedSpaceName3D, value, SfSharedSpaceName3D); } }

		/// <summary>The 3D space the output is rendered in.</summary>
		public string OutputSpaceName3D { get { return mOutputSpaceName3D; } set { Set(ref mOutputSpaceName3D, value, SfOutputSpaceName3D); } }

		/// <summary>The key of the input whose tree gives the output space.</summary>
		public string OutputSpaceSource { get { return mOutputSpaceSource; } set { Set(ref mOutputSpaceSource, value, SfOutputSpaceSource); } }

		/// <summary>The outputs made (range image, grey image).</summary>
		public Cog3DVisionDataStitchOutputConstants OutputEnable { get { return mOutputEnable; } set { Set(ref mOutputEnable, value, SfOutputEnable); } }

		/// <summary>How the output image's scales are chosen.</summary>
		public Cog3DVisionDataStitchScaleModeConstants OutputImageScaleMode { get { return mOutputImageScaleMode; } set { Set(ref mOutputImageScaleMode, value, SfOutputImageScaleMode); } }

		public double OutputImageXScale { get { return mOutputImageXScale; } set { Set(ref mOutputImageXScale, value, SfOutputImageXScale); } }

		public double OutputImageYScale { get { return mOutputImageYScale; } set { Set(ref mOutputImageYScale, value, SfOutputImageYScale); } }

		public double OutputImageZScale { get { return mOutputImageZScale; } set { Set(ref mOutputImageZScale, value, SfOutputImageZScale); } }

		/// <summary>Whether the output covers all inputs (Auto) or the X and Y limits below (Limit).</summary>
		public Cog3DVisionDataStitchXYModeConstants OutputImageXYMode { get { return mOutputImageXYMode; } set { Set(ref mOutputImageXYMode, value, SfOutputImageXYMode); } }

		public double OutputImageXMin { get { return mOutputImageXMin; } set { Set(ref mOutputImageXMin, value, SfOutputImageXMin); } }

		public double OutputImageXMax { get { return mOutputImageXMax; } set { Set(ref mOutputImageXMax, value, SfOutputImageXMax); } }

		public double OutputImageYMin { get { return mOutputImageYMin; } set { Set(ref mOutputImageYMin, value, SfOutputImageYMin); } }

		public double OutputImageYMax { get { return mOutputImageYMax; } set { Set(ref mOutputImageYMax, value, SfOutputImageYMax); } }

		public Cog3DVisionDataStitchZModeConstants OutputImageZMode { get { return mOutputImageZMode; } set { Set(ref mOutputImageZMode, value, SfOutputImageZMode); } }

		public double OutputImageZMin { get { return mOutputImageZMin; } set { Set(ref mOutputImageZMin, value, SfOutputImageZMin); } }

		public bool OutputImageZContinuityThresholdEnabled { get { return mOutputImageZContinuityThresholdEnabled; } set { Set(ref mOutputImageZContinuityThresholdEnabled, value, SfOutputImageZContinuityThresholdEnabled); } }

		public double OutputImageZContinuityThreshold { get { return mOutputImageZContinuityThreshold; } set { Set(ref mOutputImageZContinuityThreshold, value, SfOutputImageZContinuityThreshold); } }

		/// <summary>
		/// The inputs of inputVisionData, one an entry: a range image, or a container of a range image and a grey
		/// image; identifiers are the entries' keys. The output space comes from the input keyed OutputSpaceSource
		/// (the first input where none is named).
		/// </summary>
		public void ExtractImages(PellaRioDataContainer inputVisionData, out CogImage16Range[] inputRangeImages, out CogImage16Grey[] inputGreyImages,
			out string[] inputIdentifiers, out CogImage16Range outputSpaceSourceImage)
		{
			if (inputVisionData == null)
				throw new ArgumentNullException("inputVisionData");
			List<CogImage16Range> ranges = new List<CogImage16Range>();
			List<CogImage16Grey> greys = new List<CogImage16Grey>();
			List<string> ids = new List<string>();
			outputSpaceSourceImage = null;
			for (int i = 0; i < inputVisionData.Count; i++)
			{
				IPellaRioData data = inputVisionData[i];
				if (data == null)
					continue;
				CogImage16Range range = data as CogImage16Range;
				CogImage16Grey grey = null;
				PellaRioDataContainer pair = data as PellaRioDataContainer;
				if (pair != null)
				{
					foreach (IPellaRioData element in pair.Values)
					{
						if (element is CogImage16Range) range = (CogImage16Range)element;
						else if (element is CogImage16Grey) grey = (CogImage16Grey)element;
					}
				}
				if (range == null)
					throw new ArgumentException("The input " + inputVisionData.GetKey(i) + " holds no range image.", "inputVisionData");
				string key = inputVisionData.GetKey(i);
				ranges.Add(range);
				greys.Add(grey);
				ids.Add(key);
				if (outputSpaceSourceImage == null && (string.IsNullOrEmpty(mOutputSpaceSource) || key == mOutputSpaceSource))
					outputSpaceSourceImage = range;
			}
			inputRangeImages = ranges.ToArray();
			inputGreyImages = greys.ToArray();
			inputIdentifiers = ids.ToArray();
		}

		/// <summary>Checks the extracted inputs: at least one allocated range image, each grey image the size of its range image, an output space source.</summary>
		public void ValidateImages(PellaRioDataContainer inputVisionData, CogImage16Range[] inputRangeImages, CogImage16Grey[] inputGreyImages,
			CogImage16Range outputSpaceSourceImage)
		{
			if (inputVisionData == null)
				throw new ArgumentNullException("inputVisionData");
			if (inputRangeImages == null || inputRangeImages.Length == 0)
				throw new ArgumentException("No input vision data to stitch.", "inputVisionData");
			for (int i = 0; i < inputRangeImages.Length; i++)
			{
				CogImage16Range range = inputRangeImages[i];
				if (range == null || !range.Allocated)
					throw new ArgumentException("An input range image is missing or not allocated.", "inputRangeImages");
				CogImage16Grey grey = inputGreyImages != null && i < inputGreyImages.Length ? inputGreyImages[i] : null;
				if (grey != null && (grey.Width != range.Width || grey.Height != range.Height))
					throw new ArgumentException("An input grey image differs in size from its range image.", "inputGreyImages");
			}
			if (outputSpaceSourceImage == null)
				throw new ArgumentException("No input gives the output space " + mOutputSpaceSource + ".", "inputVisionData");
		}

		/// <summary>Renders the inputs into the output space: needs the 3D engine.</summary>
		public Cog3DVisionDataStitchResult ProcessImages(CogImage16Range[] inputRangeImages, CogImage16Grey[] inputGreyImages, string[] inputIdentifiers,
			CogImage16Range outputSpaceSourceImage)
		{
			throw new NotSupportedException("Stitching 3D vision data needs the 3D engine, which is not part of this build.");
		}

		/// <summary>Stitches the inputs into one range image (and grey image): needs the 3D engine.</summary>
		public Cog3DVisionDataStitchResult Execute(PellaRioDataContainer inputVisionData)
		{
			if (inputVisionData == null)
				throw new ArgumentNullException("inputVisionData");
			if (inputVisionData.Count == 0)
				throw new ArgumentException("No input vision data to stitch.", "inputVisionData");
			CogImage16Range[] ranges;
			CogImage16Grey[] greys;
			string[] ids;
			CogImage16Range source;
			ExtractImages(inputVisionData, out ranges, out greys, out ids, out source);
			ValidateImages(inputVisionData, ranges, greys, source);
			return ProcessImages(ranges, greys, ids, source);
		}
	}
}
