/*
 * Draws a small cyan square handle at the centre of the near field of view, at the height Z of the
 * linked RoiPlaneAnnotation, so the handle follows that plane. Each Render recomputes the
 * rectangle bounds from the current frustum and axis scale, which keeps the handle a fixed size on
 * screen. Hit testing is turned off while the plane is hidden.
 */
using System;
using OxyPlot;
using OxyPlot.Annotations;

namespace Cognex.ProfileDisplay
{
    public class PlaneHandle : RectangleAnnotation
    {
        /// <summary>
        /// Handle size in screen pixels. Integer division makes the half-size 6 px.
        /// </summary>
        int handleHeight = 12;

        RoiPlaneAnnotation planeAnnotation;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PlaneHandle(RoiPlaneAnnotation planeAnnotation)
        {
            Fill = OxyColors.Cyan;
            StrokeThickness = 0.0;
            Stroke = OxyColors.Transparent;
            this.planeAnnotation = planeAnnotation;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Render(IRenderContext rc)
        {
            if (planeAnnotation.Visible && planeAnnotation.CameraFrustum != null)
            {
                DataPoint bottom = InverseTransform(new ScreenPoint(0, 0));
                DataPoint top = InverseTransform(new ScreenPoint(0, handleHeight / 2));

                // This is the data-unit height of 6 screen pixels on the Y axis. The same value is
                // used for X, so the box is square on screen only when both axes share a scale.
                double halfSize = Math.Abs(top.Y - bottom.Y);

                double xMinFov = planeAnnotation.CameraFrustum.XCorrection - planeAnnotation.CameraFrustum.NearFov / 2;
                double xMaxFov = planeAnnotation.CameraFrustum.XCorrection + planeAnnotation.CameraFrustum.NearFov / 2;
                // This midpoint works out to XCorrection itself.
                var xCenter = xMinFov + (xMaxFov - xMinFov) * 0.5;

                MaximumX = xCenter + halfSize;
                MinimumX = xCenter - halfSize;
                MaximumY = planeAnnotation.Z + halfSize;
                MinimumY = planeAnnotation.Z - halfSize;

                // The base class draws with the bounds just set.
                base.Render(rc);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override HitTestResult HitTestOverride(HitTestArguments args)
        {
            // A null result means the handle is not hit, so a hidden plane's handle cannot be
            // grabbed.
            return planeAnnotation.Visible ? base.HitTestOverride(args) : null;
        }
    }
}
