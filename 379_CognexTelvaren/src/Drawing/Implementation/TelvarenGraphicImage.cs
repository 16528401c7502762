/*
 * Draws an image as a graphic, optionally clipped to a flex region, and shares it under a
 * reference count. Fill first reorients the image to match the surface transform. It then draws
 * the image directly, under a narrowed clip rectangle when the region's angle is a multiple of 90,
 * or through a colour-keyed mask otherwise. Outline draws either the image bounds or the region
 * outline. AddReference and Dispose keep the count, and the image handle is released only when the
 * count falls below one.
 */
using System;

using ITelvarenReferenceCount = Cognex.Telvaren.ComponentModel.ITelvarenReferenceCount;
using TelvarenReferenceHandle = Cognex.Telvaren.ComponentModel.Implementation.TelvarenReferenceHandle<Cognex.Telvaren.Imaging.ITelvarenImage>;

using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.Drawing.Implementation
{
    public class TelvarenGraphicImage : TelvarenGraphicBase, ITelvarenReferenceCount, IDisposable
    {
        /// <summary>
        /// Null when the constructor received an empty region; that null selects the unclipped
        /// paths in Fill and Outline.
        /// </summary>
        private readonly TelvarenGraphicFlexRegion _clippingRegion;
        private TelvarenReferenceHandle _image;
        private int _referenceCount;

        #region constructor / accessors

        public TelvarenGraphicImage(ITelvarenImage image, TelvarenFlexRegion clippingRegion)
        {
            _image.Set(image);
            if (clippingRegion.IsEmpty == false)
            {
                _clippingRegion = new TelvarenGraphicFlexRegion(TelvarenBrushes.Green, TelvarenPens.Red, clippingRegion, DrawAxis.None);
            }
        }

        public override TelvarenVector2F Location
        {
            get { return _image.Get().Bounds.Location; }
            set
            {
                if (_image.Get().Bounds.Location != value) { Invalidate(); }
            }
        }

        #endregion

        #region drawing

        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            // With no surface the bounds stay in frame coordinates; otherwise they are mapped to
            // client coordinates.
            return surface != null 
                ? _image.Get().Bounds.MapLinear(surface.FrameToClientTransform) 
                : _image.Get().Bounds;
        }

        public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            ITelvarenImage image = _image.Get();
            if (image == null) { return; }

            // Infers the orthogonal operation in the surface transform and the orientation it
            // yields from top-left; the image is converted to that orientation when its own
            // differs.
            TelvarenCoordinateOrientation reorientation =
                TelvarenOrthogonalOperation.InferOperation(surface.FrameToClientTransform)
                    .Reorient(TelvarenCoordinateOrientation.TopLeft);
            if (image.Orientation != reorientation)
            {
                image = TelvarenOrthogonalOperation.ReorientationOperation(image.Orientation, reorientation).ReorientImage(image);
            }

            if (_clippingRegion == null)
            {
                surface.DrawImage(image, image.Bounds.MapLinear(surface.FrameToClientTransform),
                    image.Bounds);
                return;
            }

            // Only the surface clip rectangle is changed, narrowed to its intersection with the
            // region's bounding box, and the original is restored after drawing.
            if (_clippingRegion.Shape.Angle % 90.0f == 0.0f)
            {
                TelvarenRectangleF originalClippingRect = surface.ClipBounds;
                surface.ClipBounds = TelvarenRectangleF.Intersect(originalClippingRect, _clippingRegion.GetBoundingBox(surface));
                surface.DrawImage(image, image.Bounds.MapLinear(surface.FrameToClientTransform), image.Bounds);
                surface.ClipBounds = originalClippingRect;
                return;
            }

            // The mask starts filled with transColor, and the region is then filled into it with
            // transColor2 in buffer coordinates. Drawing the mask onto the image with transColor2
            // transparent paints transColor over the image pixels outside the region. The final
            // draw treats transColor as transparent, so only pixels inside the region reach the
            // surface.
            TelvarenColor transColor = new TelvarenColor(0x08, 0x44, 0x88);
            TelvarenColor transColor2 = new TelvarenColor(0x88, 0x44, 0x08);
            TelvarenImage mask = new TelvarenImage(image.BufferBounds.Size, TelvarenPixelFormat.Image8Bit, null, true);
            using (ITelvarenSurface surface2 = TelvarenDrawing.CreateSurface(mask))
            {
                surface2.FillRectangle(TelvarenBrush.Get(transColor), mask.Bounds);
                surface2.FrameToClientTransform = image.ImageToBufferTransform;
                _clippingRegion.Fill(surface2, TelvarenBrush.Get(transColor2));
            }
            using (ITelvarenSurface surface3 = TelvarenDrawing.CreateSurface(image))
            {
                surface3.DrawImageTransparent(mask, image.BufferBounds, mask.BufferBounds, transColor2);
            }
            surface.DrawImageTransparent(image, image.Bounds.MapLinear(surface.FrameToClientTransform),
                image.Bounds, transColor);
            mask.Dispose();
        }

        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            if (pen == null) { return; }
            if (_clippingRegion == null)
            {
                surface.DrawRectangle(pen, GetBoundingBox(surface));
            }
            else
            {
                _clippingRegion.Outline(surface, pen);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Decrements the count and releases only when it drops below one. Because the count starts
        /// at 0, a Dispose without any AddReference releases at once. Example: after two
        /// AddReference calls, the first Dispose leaves 1 and the second releases.
        /// </summary>
        public void Dispose()
        {
            --_referenceCount;
            if (_referenceCount < 1) { Dispose(true); }
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed == false)
            {
                // Only the image handle is released here, and only for explicit disposal; the base
                // is disposed in every case.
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

        #region ITelvarenReferenceCount Members

        int ITelvarenReferenceCount.AddReference()
        {
            return ++_referenceCount;
        }

        #endregion
    }
}
