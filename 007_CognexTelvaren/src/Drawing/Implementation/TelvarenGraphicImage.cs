/*
 * Paints a reference-held image onto a surface, optionally limited by a clipping region and a mask
 * graphic. Fill first reorients the image to match the surface's frame-to-client transform and
 * narrows the surface clip to the clipping region. It then takes one of three paths: a plain draw,
 * a transparent draw keyed on the brush color, or a keyed draw after stamping an 8-bit alpha mask
 * into the image. Outline traces either the clipping region or the image bounds. Disposal is
 * governed by a count raised through AddReference.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.Drawing.Implementation
{
	public class TelvarenGraphicImage : TelvarenGraphicBase, ITelvarenReferenceCount, IDisposable
	{
		/// <summary>
		/// Dispose lowers this and disposes once it drops below 1. Two AddReference calls give 2;
		/// the first Dispose leaves 1 and keeps the object, the second reaches 0 and disposes it. A
		/// Dispose with no AddReference goes from 0 to -1 and disposes at once.
		/// </summary>
		private int _referenceCount;
		/// <summary>
		/// Stays null when the constructor gets an empty region; Fill and Outline then treat the
		/// whole image as visible.
		/// </summary>
		private readonly TelvarenGraphicFlexRegion _clippingRegion;
		private TelvarenReferenceHandle<ITelvarenImage> _image = new TelvarenReferenceHandle<ITelvarenImage>();
		private ITelvarenGraphic _mask;

		public TelvarenGraphicImage(ITelvarenImage image, TelvarenFlexRegion clippingRegion)
			: this(image, clippingRegion, null, null)
		{ }

		public TelvarenGraphicImage(ITelvarenImage image, TelvarenFlexRegion clippingRegion, ITelvarenBrush brush)
			: this(image, clippingRegion, brush, null) { }

		public TelvarenGraphicImage(ITelvarenImage image, TelvarenFlexRegion clippingRegion, ITelvarenBrush brush, ITelvarenGraphic mask) : base(brush, null)
		{
			_image.Set(image);
			if (!clippingRegion.IsEmpty)
			{
				_clippingRegion = new TelvarenGraphicFlexRegion(TelvarenBrushes.Green, TelvarenPens.Red, clippingRegion, DrawAxis.None);
			}
			_mask = mask;
		}

		#region Public Methods

		public override TelvarenVector2F Location
		{
			get
			{
				TelvarenRectangleF boundsImage = _image.Get().Bounds;
				return boundsImage.Location;
			}
			set
			{
				// The value is not stored, since the location is always read from the image
				// bounds; only a differing value triggers Invalidate.
				if (_image.Get().Bounds.Location != value)
				{
					Invalidate();
				}
			}
		}


		public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
		{
			// With no surface, the bounds stay in frame coordinates; otherwise they are mapped to
			// client coordinates.
			if (surface == null)
			{
				return _image.Get().Bounds;
			}
			else
			{
				TelvarenRectangleF boundingBox;
				boundingBox = _image.Get().Bounds.MapLinear(surface.FrameToClientTransform);
				return boundingBox;
			}
		}


		public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
		{
			ITelvarenImage image = _image.Get();
			if (image == null) return;

			// Reorient the image depending upon the frame to client transform 
			TelvarenOrthogonalOperation orientationOperation = TelvarenOrthogonalOperation.InferOperation(surface.FrameToClientTransform);
			TelvarenCoordinateOrientation drawingOrientation = orientationOperation.Reorient(TelvarenCoordinateOrientation.Orthogonal_1);
			IDisposable reorientedImage = null;
			if (image.Orientation != drawingOrientation)
			{
				TelvarenOrthogonalOperation reorientationOperation = TelvarenOrthogonalOperation.ReorientationOperation(image.Orientation,
					drawingOrientation);
				ITelvarenImage reoriented = reorientationOperation.ReorientImage(image);
				// ReorientImage may hand back the input image, which belongs to the handle, so
				// only a new image is tracked for disposal.
				if (reoriented != image)
					reorientedImage = reoriented as IDisposable;
				image = reoriented;
			}

			TelvarenColor fillColor = (brush == null) ? TelvarenColors.Empty : brush.Color;

			// A clipping region is rectangular when its angle is a multiple of 90 and it has no
			// curve, so clip bounds alone suffice. An angle of 180 with curve 0 passes; an angle
			// of 45 falls through to the alpha mask path.
			bool isAlignedQuad = (_clippingRegion == null) || (((_clippingRegion.Shape.Angle % 90F) == 0F) && (_clippingRegion.Shape.Curve == 0F));

			// Saved so the finally block restores it on every exit, including the early returns.
			TelvarenRectangleF savedClipBounds = surface.ClipBounds;
			try
			{
				if (_clippingRegion != null)
				{
					TelvarenRectangleF croppedClipBounds = TelvarenRectangleF.Intersect(savedClipBounds, _clippingRegion.GetBoundingBox(surface));
					surface.ClipBounds = croppedClipBounds;
				}

				if ((_mask == null) && (fillColor == TelvarenColors.Empty) && isAlignedQuad)
				{
					surface.DrawImage(image, image.Bounds.MapLinear(surface.FrameToClientTransform), image.Bounds);
					return;
				}

				if ((_mask == null) && (isAlignedQuad))
				{
					surface.DrawImageTransparent(image, image.Bounds.MapLinear(surface.FrameToClientTransform), image.Bounds, fillColor);
					return;
				}

				// Buffer-sized mask in which each pixel ends up either maskColor (hidden) or
				// imgColor (kept). The two colors must differ.
				using (TelvarenImage alphaMask = new TelvarenImage(image.BufferBounds.Size, TelvarenPixelFormat.Format8BppIndexed, null, true))
				{
					TelvarenColor maskColor = (fillColor == TelvarenColors.Empty) ? new TelvarenColor(8, 68, 136) : fillColor;
					TelvarenColor imgColor = new TelvarenColor(136, 68, 8);	// Inner non-matte color
					using (ITelvarenSurface alphaMaskSurface = TelvarenDrawing.CreateSurface(alphaMask))
					{
						alphaMaskSurface.FillRectangle(TelvarenBrush.Get(maskColor), alphaMask.Bounds);
						// Set after the full-buffer fill, so the shapes below are drawn in image
						// coordinates mapped into the buffer.
						alphaMaskSurface.FrameToClientTransform = image.ImageToBufferTransform;

						if (_mask == null)
						{
							_clippingRegion.Fill(alphaMaskSurface, TelvarenBrush.Get(imgColor));
						}
						else if (isAlignedQuad)
						{
							_mask.Fill(alphaMaskSurface, TelvarenBrush.Get(imgColor));
						}
						else
						{
							// The mask goes on a second image, and its imgColor pixels are keyed
							// out when copied back. Only pixels inside both the region and the
							// mask therefore stay imgColor.
							_clippingRegion.Fill(alphaMaskSurface, TelvarenBrush.Get(imgColor));

							// Draw shape on temporary image
							using (TelvarenImage alphaMask2 = new TelvarenImage(image.BufferBounds.Size, TelvarenPixelFormat.Format8BppIndexed, null, true))
							{
								using (ITelvarenSurface alphaMaskSurface2 = TelvarenDrawing.CreateSurface(alphaMask2))
								{
									alphaMaskSurface2.FillRectangle(TelvarenBrush.Get(maskColor), alphaMask2.Bounds);
									alphaMaskSurface2.FrameToClientTransform = image.ImageToBufferTransform;
									_mask.Fill(alphaMaskSurface2, TelvarenBrush.Get(imgColor));
								}

								// Mask mask image
								alphaMaskSurface.DrawImageTransparent(alphaMask2, image.BufferBounds, alphaMask2.BufferBounds, imgColor);

							} // using alphaMask2
						}
					} // using alphaMaskSurface

					using (ITelvarenSurface imageSurface = TelvarenDrawing.CreateSurface(image))
					{
						// This writes maskColor into the image buffer wherever the mask is not
						// imgColor. The next draw keys out those pixels.
						imageSurface.DrawImageTransparent(alphaMask, image.BufferBounds, alphaMask.BufferBounds, imgColor);
					}

					surface.DrawImageTransparent(image, image.Bounds.MapLinear(surface.FrameToClientTransform), image.Bounds, maskColor);
				} // using alphaMask
			}
			finally
			{
				surface.ClipBounds = savedClipBounds;
				if (reorientedImage != null)
				{
					reorientedImage.Dispose();
				}
			}
		}


		public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
		{
			// A null pen draws nothing.
			if (pen != null)
			{
				if (_clippingRegion == null)
				{
					surface.DrawRectangle(pen, GetBoundingBox(surface));
				}
				else
				{
					_clippingRegion.Outline(surface, pen);
				}
			}
		}

		#endregion

		#region ITelvarenFrameworkObject implementation

		public void Dispose()
		{
			this._referenceCount--;
			if (_referenceCount < 1)
			{
				Dispose(true);
			}
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			// The handle is released only on an explicit dispose of a live object; the base call
			// runs in every case.
			if (!IsDisposed)
			{
				lock (this)
				{
					if (disposing)
					{
						_image.Set(null);
					}
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region ITelvarenReferenceCount implementation

		/// <summary>
		/// Returns the count after the increment.
		/// </summary>
		int ITelvarenReferenceCount.AddReference()
		{
			return ++_referenceCount;
		}

		#endregion
	}
}
