using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// A representation of an Image graphic.
	/// </summary>
	[Guid("20620046-135A-469a-83A0-C0BB36D5E4C5")]
	[Serializable()]
	public sealed class SolmetorGraphicImage : SolmetorGraphic, IDisposable
	{
		/// <summary>
		/// The image is held through a reference handle; Set and Get go through it rather than a
		/// plain field.
		/// </summary>
		private TelvarenReferenceHandle<SolmetorImage> mImage = default(TelvarenReferenceHandle<SolmetorImage>);
		private Color mTransparentColor = Color.Transparent;

		private SolmetorGraphicImage(SolmetorCellLocation cellLocation, SolmetorImage image) : base(cellLocation, null)
		{
			this.mImage.Set(image);
		}

		internal SolmetorGraphicImage(ImageConfig image) : base(image)
		{
			// A graphic built from an image configuration starts with a new empty image.
			this.mImage.Set(new SolmetorImage());
		}

		/// <summary>
		/// Constructs a SolmetorGraphicImage instance that references specified SolmetorGraphicImage.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicImage</c> instance.</param>
		public SolmetorGraphicImage(SolmetorGraphicImage graphic)
			: base(graphic)
		{
			// The clone refers to the same image as the source through its own handle.
			this.mImage.Set(graphic.Image);
		}


		/// <summary>
		/// Gets the image associated with the graphic.
		/// </summary>
		/// <value>The <c>SolmetorImage</c>.</value>
		public SolmetorImage Image
		{
			get { return this.mImage.Get(); }
		}

		/// <summary>
		/// Gets a value indicating whether the graphic comes from a results image.
		/// </summary>
		/// <value><c>true</c> if the graphic is the result of a tool's processing, otherwise <c>false</c>.</value>
		public bool IsResultImage
		{
			// A negative Id marks a result image; zero or above marks a source image, so exactly
			// one of the two flags is true.
			get { return (Id < 0); }
		}

		/// <summary>
		/// Gets a value indicating whether this graphic image comes from the source image, or from a tool's results.
		/// </summary>
		/// <value><c>true</c> if this graphic is from the source image, otherwise <c>false</c>.</value>
		public bool IsSourceImage
		{
			get { return (Id >= 0); }
		}

		/// <summary>
		/// Gets or sets the transparent color to use when drawing the graphic image.
		/// </summary>
		/// <value>A <c>Color</c> value that specifies the transparent color.</value>
		public Color TransparentColor
		{
			get { return this.mTransparentColor; }
			// Unlike the other setters this one has no lock check and raises no change notice.
			set { this.mTransparentColor = value; }
		}

		/// <summary>
		/// Internal implmentation of clone.
		/// </summary>
		/// <returns>The cloned object.</returns>
		internal override object InternalClone()
		{
			return new SolmetorGraphicImage(this);
		}

		/// <summary>
		/// Disposes of the SolmetorGraphicImage object.
		/// </summary>
		public void Dispose()
		{
			// Clears the handle to the image; the graphic then returns null from Image.
			this.mImage.Set(null);
		}
	}
}
