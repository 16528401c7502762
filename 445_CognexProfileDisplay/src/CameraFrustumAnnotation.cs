/*
 * Draws a camera's field of view as a cyan trapezoid outline on an OxyPlot plot. Render reads the
 * frustum's near and far field widths, its horizontal offset, the camera distance and the
 * measuring range, and turns them into four screen corners. It then draws the outline clipped to
 * the plot area. Nothing is drawn while no frustum is set or the annotation is hidden.
 */
using Cognex.Tuna.Common;
using OxyPlot;
using OxyPlot.Annotations;
using System.Collections.Generic;

namespace Cognex.ProfileDisplay
{
    public class CameraFrustumAnnotation : TextualAnnotation
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CameraFrustumAnnotation(bool visible)
        {
            Visible = visible;
        }

        public bool Visible { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        // The plot library's annotations transform a DataPoint; these callers pass its two coordinates.
        private ScreenPoint Transform(double x, double y) => Transform(new DataPoint(x, y));

        public ICameraFrustum CameraFrustum { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Render(IRenderContext rc)
        {
            if (CameraFrustum == null)
            {
                return;
            }

            if (Visible)
            {
                double halfNearFov = CameraFrustum.NearFov / 2;
                double halfFarFov = CameraFrustum.FarFov / 2;

                var points = new List<ScreenPoint>();
                // The near edge lies at y = CamDistance and is centred on XCorrection; for example
                // NearFov 10 and XCorrection 2 give x from -3 to 7.
                points.Add(Transform(CameraFrustum.XCorrection - halfNearFov, CameraFrustum.CamDistance));
                points.Add(Transform(CameraFrustum.XCorrection + halfNearFov, CameraFrustum.CamDistance));
                // The far edge lies MeasRange beyond the near edge, and its width is FarFov. The
                // corner order is near-left, near-right, far-right, far-left, which keeps the
                // outline from crossing itself.
                points.Add(Transform(CameraFrustum.XCorrection + halfFarFov, CameraFrustum.CamDistance + CameraFrustum.MeasRange));
                points.Add(Transform(CameraFrustum.XCorrection - halfFarFov, CameraFrustum.CamDistance + CameraFrustum.MeasRange));

                var bounds = this.PlotModel.PlotArea;
                // OxyRect.Create takes two corner coordinates, so passing Left, Top, Right and
                // Bottom rebuilds the plot-area rectangle.
                var exclusionBounds = OxyRect.Create(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);

                // The clip keeps the outline off the axes, and each PushClip needs its PopClip.
                // The fill is transparent and the stroke is 2 px cyan.
                rc.PushClip(exclusionBounds); rc.DrawReducedPolygon(points, 2.0, OxyColors.Transparent, OxyColors.Cyan, 2.0, EdgeRenderingMode.Automatic, LineStyle.Solid, LineJoin.Miter); rc.PopClip();
            }
        }
    }
}
