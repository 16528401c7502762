// The cross-section profile that the cross-section operators work on, and the parameters that say where
// it is taken. No part holds them; their members are those the operators (267) and their edit controls
// (201) use. A profile is a row of heights sampled at a fixed spacing along the profile region: sample i
// stands at (i * SampleSpacing, height[i]) in the profile's default 2D space (NaN: no height there).
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DRangeImageCrossSectionProfile : CogSerializableObjectBase
	{
		private double[] mProfileData;
		private double mSampleSpacing;
		private string mProfileDefaultSpace;
		private CogCoordinateSpaceTree mProfileSpaceTree;
		private string mProfileSelectedSpaceName;
		private Cog3DCoordinateSpaceTree mCoordinateSpaceTree3D;
		private string mSelectedSpaceName3D;
		private CogImage8Grey mDisplayImage;

		/// <summary>
		/// A profile of the given heights, whose default space (a space of profileSpaceTree) maps
		/// sample positions and heights; the 3D tree and space are those of the range image it was taken from.
		/// </summary>
		internal Cog3DRangeImageCrossSectionProfile(double[] profileData, double sampleSpacing, CogCoordinateSpaceTree profileSpaceTree,
			string profileDefaultSpace, Cog3DCoordinateSpaceTree coordinateSpaceTree3D, string selectedSpaceName3D, CogImage8Grey displayImage)
		{
			mProfileData = (double[])(profileData ?? throw new ArgumentNullException("profileData")).Clone();
			mSampleSpacing = sampleSpacing;
			mProfileSpaceTree = profileSpaceTree;
			mProfileDefaultSpace = profileDefaultSpace;
			mProfileSelectedSpaceName = "@\\" + profileDefaultSpace;
			mCoordinateSpaceTree3D = coordinateSpaceTree3D;
			mSelectedSpaceName3D = selectedSpaceName3D;
			mDisplayImage = displayImage;
		}

		public Cog3DRangeImageCrossSectionProfile(Cog3DRangeImageCrossSectionProfile other)
		{
			if (other == null) throw new ArgumentNullException("other");
			mProfileData = other.mProfileData == null ? null : (double[])other.mProfileData.Clone();
			mSampleSpacing = other.mSampleSpacing;
			mProfileDefaultSpace = other.mProfileDefaultSpace;
			mProfileSpaceTree = other.mProfileSpaceTree == null ? null : new CogCoordinateSpaceTree(other.mProfileSpaceTree);
			mProfileSelectedSpaceName = other.mProfileSelectedSpaceName;
			mCoordinateSpaceTree3D = other.mCoordinateSpaceTree3D == null ? null : new Cog3DCoordinateSpaceTree(other.mCoordinateSpaceTree3D);
			mSelectedSpaceName3D = other.mSelectedSpaceName3D;
			mDisplayImage = other.mDisplayImage;
		}

		protected Cog3DRangeImageCrossSectionProfile(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		/// <summary>The heights, one a sample (a copy).</summary>
		public double[] GetProfileData() { return mProfileData == null ? null : (double[])mProfileData.Clone(); }

		/// <summary>Name of the profile's default space, under the root of ProfileSpaceTree.</summary>
		public string GetProfileDefaultSpace() { return mProfileDefaultSpace; }

		public CogCoordinateSpaceTree ProfileSpaceTree { get { return mProfileSpaceTree; } }

		public string ProfileSelectedSpaceName
		{
			get { return mProfileSelectedSpaceName; }
			set { mProfileSelectedSpaceName = value; }
		}

		public Cog3DCoordinateSpaceTree CoordinateSpaceTree3D { get { return mCoordinateSpaceTree3D; } }

		public string SelectedSpaceName3D { get { return mSelectedSpaceName3D; } }

		/// <summary>The image the profile is drawn over, or null.</summary>
		public CogImage8Grey ImageUsedForProfileDisplay() { return mDisplayImage; }

		/// <summary>The box around the samples that have a height, in the default space; null when none has.</summary>
		public CogRectangle GetBoundingBoxInProfileDefaultSpace()
		{
			double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
			for (int i = 0; mProfileData != null && i < mProfileData.Length; i++)
			{
				double y = mProfileData[i];
				if (double.IsNaN(y) || double.IsInfinity(y)) continue;
				double x = i * mSampleSpacing;
				minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
				minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
			}
			if (minX > maxX) return null;
			CogRectangle box = new CogRectangle();
			box.SelectedSpaceName = "@\\" + mProfileDefaultSpace;
			box.SetXYWidthHeight(minX, minY, maxX - minX, maxY - minY);
			return box;
		}

		/// <summary>A space name that ProfileSpaceTree does not hold yet: the default space's name with the first free number.</summary>
		public string GetUniqueSpaceName()
		{
			string stem = string.IsNullOrEmpty(mProfileDefaultSpace) ? "Profile" : mProfileDefaultSpace;
			for (int n = 1; ; n++)
			{
				string name = stem + n;
				if (mProfileSpaceTree == null || mProfileSpaceTree.FindNames(name).Count == 0)
					return name;
			}
		}
	}

	/// <summary>Where the profile is taken: the region of the range image and the name of the profile's default space.</summary>
	[Serializable]
	public class Cog3DRangeImageCrossSectionProfileParams : CogSerializableChangedEventBase
	{
		public const long SfRegion = 1L;
		public const long SfProfileDefaultSpaceName = 2L;

		private CogRectangleAffine mRegion;
		// No source gives the default name; "Profile" is chosen (see the session note).
		private string mProfileDefaultSpaceName = "Profile";

		public Cog3DRangeImageCrossSectionProfileParams() { mRegion = new CogRectangleAffine(); }

		public Cog3DRangeImageCrossSectionProfileParams(Cog3DRangeImageCrossSectionProfileParams other)
		{
			if (other == null) throw new ArgumentNullException("other");
			mRegion = other.mRegion == null ? null : new CogRectangleAffine(other.mRegion);
			mProfileDefaultSpaceName = other.mProfileDefaultSpaceName;
		}

		protected Cog3DRangeImageCrossSectionProfileParams(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public CogRectangleAffine Region
		{
			get { return mRegion; }
			set { if (!ReferenceEquals(value, mRegion)) { mRegion = value; OnChanged(SfRegion); } }
		}

		public string ProfileDefaultSpaceName
		{
			get { return mProfileDefaultSpaceName; }
			set
			{
				if (string.IsNullOrEmpty(value) || value.IndexOf('\\') >= 0) throw new ArgumentException("A plain space name is required.", "value");
				if (value != mProfileDefaultSpaceName) { mProfileDefaultSpaceName = value; OnChanged(SfProfileDefaultSpaceName); }
			}
		}
	}
}
