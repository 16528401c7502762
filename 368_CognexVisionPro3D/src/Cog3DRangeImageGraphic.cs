using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// A 3D graphic that shows a range image, optionally with the grey image taken with it.
	/// No part held this class; written from its callers (the acquisition wizard and the 3D renderers).
	/// </summary>
	[Serializable]
	public class Cog3DRangeImageGraphic : Cog3DVisionDataGraphicBase
	{
		private CogImage16Range mRangeImage;
		private CogImage16Grey mGreyImage;
		private bool mShowGreyImage = true;

		/// <summary>Graphic state flag for <see cref="ShowGreyImage" /></summary>
		public const long SfShowGreyImage = SfNextSf;

		protected Cog3DRangeImageGraphic(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		public Cog3DRangeImageGraphic(CogImage16Range rangeImage)
			: this(rangeImage, null)
		{
		}

		public Cog3DRangeImageGraphic(CogImage16Range rangeImage, CogImage16Grey greyImage)
			: base(CogColorConstants.Cyan, Cog3DGraphicDisplayStateConstants.Surface)
		{
			if (rangeImage == null) throw new ArgumentNullException("rangeImage");
			mRangeImage = rangeImage;
			mGreyImage = greyImage;
		}

		/// <summary>The range image shown.</summary>
		public CogImage16Range RangeImage
		{
			get { return mRangeImage; }
		}

		/// <summary>The grey image taken with the range image, or null.</summary>
		public CogImage16Grey GreyImage
		{
			get { return mGreyImage; }
		}

		/// <summary>Whether the graphic was made with a grey image besides the range image.</summary>
		public bool RangeWithGrey
		{
			get { return mGreyImage != null; }
		}

		/// <summary>The transform between two 3D spaces of the range image.</summary>
		public override ICog3DTransform GetTransform3D(string toSpaceName, string fromSpaceName)
		{
			return mRangeImage.GetTransform3D(toSpaceName, fromSpaceName);
		}

		/// <summary>The selected 3D space of the range image.</summary>
		public override string SelectedSpaceName3D
		{
			get { return mRangeImage.SelectedSpaceName3D; }
		}

		/// <summary>With a grey image: true shades the range image by the grey values (black up to the graphic's
		/// colour), false colours it flat in the graphic's colour.</summary>
		public bool ShowGreyImage
		{
			get { return mShowGreyImage; }
			set { if (value != mShowGreyImage) { mShowGreyImage = value; OnChanged(SfShowGreyImage); } }
		}
	}
}
