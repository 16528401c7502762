/*
 * Draws an image graphic into a display buffer, clipped to the image's input region when it has
 * one and otherwise to the image's clipping region mapped to client coordinates. Paint keeps a
 * copy of the image buffer transposed to the display's current orientation and rebuilds it only
 * when the orientation changes. It swaps the buffer's clip in for the draw and restores the
 * previous clip afterwards, even if drawing throws. Contains hit-tests a client point against the
 * same corner-based region.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using ISolmetorImageBuffer = Cognex.InSight.Internal.ISolmetorImageBuffer;

namespace Cognex.InSight.Controls.Display.Internal {
	internal class SolmetorDisplayableImage : SolmetorDisplayableGraphic {
		/// <summary>
		/// The source image; its Buffer, InputRegion and IncomingCroppedRegion are read on every
		/// Paint.
		/// </summary>
		private readonly SolmetorImage mImage;
		/// <summary>
		/// Cached transposed copy of the image buffer; null until the first Paint.
		/// </summary>
		private ISolmetorImageBuffer mTransposedBuffer;
		/// <summary>
		/// Built once, at construction, from the image's clipping region; both Contains and the
		/// fallback clip use its corner client points.
		/// </summary>
		private readonly SolmetorDisplayableRegion mDisplayableRegion;
		
// Keep track of the orientation of the transposed image buffer. If the image orientation changes between a flip
// along the x-axis and a flip along the y-axis, the transposed image buffer needs to be updated.
		private SolmetorImageOrientation mTransposedBufferOrientation;

		public SolmetorDisplayableImage (SolmetorGraphicImage graphic) : this (graphic.Image)
		{
		}

		public SolmetorDisplayableImage (SolmetorImage image)
		{
			this.mImage = image;
			this.mDisplayableRegion = new SolmetorDisplayableRegion (this.mImage.ClippingRegion);
		}

		public bool Contains (Point clientPt, ISolmetorDisplayContext context)
		{
			// The temporary clipping region is disposed as soon as the visibility test returns.
			using (SolmetorClippingRegion region = new SolmetorClippingRegion (this.mDisplayableRegion.GetCornerClientPoints (context))) {
				return region.GetRegion ().IsVisible (clientPt);
			}
		}

		/// <summary>
		/// Returns null when the input region is null or is neither a composite nor a region
		/// graphic; callers treat null as "no input region".
		/// </summary>
		private static Region CreateInputRegion (SolmetorGraphic inputRegion, ISolmetorDisplayContext context)
		{
			Region region = (Region)null;
			if (inputRegion != null) {
				if (inputRegion is SolmetorGraphicComposite) {
					SolmetorGraphicComposite inputRegion1 = inputRegion as SolmetorGraphicComposite;
					SolmetorDisplayableComposite displayableComposite = new SolmetorDisplayableComposite (inputRegion1);
					region = displayableComposite.CreateRegion (context);
				}
				else if (inputRegion is SolmetorGraphicRegion) {
					SolmetorGraphicRegion inputRegion2 = inputRegion as SolmetorGraphicRegion;
					SolmetorDisplayableRegion displayableRegion = new SolmetorDisplayableRegion (inputRegion2);
					region = displayableRegion.CreateRegion (context);
				}
			}
			return region;
		}

		/// <summary>
		/// With an input region, the GDI+ region is turned into an HRGN using a Graphics borrowed
		/// from the image's own buffer. That Graphics is released back to the buffer and then
		/// disposed in the finally block, so it is returned even if GetHrgn fails.
		/// </summary>
		private SolmetorClippingRegion CreateClipRegion (ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
		{
			using (Region inputRegion = SolmetorDisplayableImage.CreateInputRegion (this.mImage.InputRegion, context)) {
				if (inputRegion == null) {
					return new SolmetorClippingRegion (this.mDisplayableRegion.GetCornerClientPoints (context));
				}
				Graphics graphics = (Graphics)null;
				SolmetorClippingRegion clippingRegion;
				try {
					graphics = this.mImage.Buffer.GetGraphics ();
					IntPtr hrgn = inputRegion.GetHrgn (graphics);
					clippingRegion = new SolmetorClippingRegion (hrgn);
				}
				finally {
					if (graphics != null) {
						this.mImage.Buffer.ReleaseGraphics ();
						graphics.Dispose ();
					}
				}
				return clippingRegion;
			}
		}

		public override void Paint (ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
		{
			if (this.mTransposedBuffer == null || this.mTransposedBufferOrientation != context.ImageOrientation) {
				this.mTransposedBuffer = this.mImage.Buffer.Transpose (context.ImageOrientation);
				this.mTransposedBufferOrientation = context.ImageOrientation;
			}
			SolmetorClippingRegion clipRegion = buffer.Clip;
			try {
				// The previous clip was saved above so the finally block can restore it after this
				// clip region is disposed.
				using (SolmetorClippingRegion clippingRegion = this.CreateClipRegion (buffer, context)) {
					buffer.Clip = clippingRegion;
					// Shifts the cropped region by half a pixel before mapping it to client space:
					// a crop at X 10, Y 20 maps from 9.5, 19.5.
					RectangleF croppedRegion = new RectangleF (
						this.mImage.IncomingCroppedRegion.X - 0.5f,
						this.mImage.IncomingCroppedRegion.Y - 0.5f,
						this.mImage.IncomingCroppedRegion.Width,
						this.mImage.IncomingCroppedRegion.Height
					);
					Rectangle clientRegion = Rectangle.Round(context.SensorToClient(croppedRegion));
					// In any crop-scale mode, a negative X or Y is clamped to 0 while width and
					// height are kept, so X -15 with width 200 becomes X 0 with width 200.
					if (context.ActualCropScaleMode != SolmetorInSightDisplayCropScaleMode.None) {
						clientRegion = new Rectangle(Math.Max(clientRegion.X, 0), 
						Math.Max(clientRegion.Y, 0), 
						clientRegion.Width, 
						clientRegion.Height);
					}
					// The whole transposed buffer is the source and is stretched into the client
					// rectangle.
					Rectangle sourceRegion = new Rectangle(0, 0, this.mTransposedBuffer.Size.Width, this.mTransposedBuffer.Size.Height);
					// Color.Empty means no transparency, so the plain draw is used.
					if (transparentColor != Color.Empty) {
						buffer.DrawImageTransparent(this.mTransposedBuffer, clientRegion, sourceRegion, transparentColor);
					} else {
						buffer.DrawImage(this.mTransposedBuffer, clientRegion, sourceRegion);
					}
				}
			}
			finally {
				buffer.Clip = clipRegion;
			}
		}

	}
}
