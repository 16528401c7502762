/*
 * Draws a semi-transparent teal band inside the camera frustum, between the near or far edge and a
 * chosen height Z, marking a region of interest. The constructor fixes which edge the band starts
 * from, and callers set Z and Visible. PlaneHandle reads Visible, Z and CameraFrustum to place its
 * handle. Render finds the slope of the frustum's slanted sides and slides the band's free corners
 * along them to height Z, then draws the shape clipped to the plot area.
 */
using System;
using System.Collections.Generic;
using Cognex.Tuna.Common;
using OxyPlot;
using OxyPlot.Annotations;

namespace Cognex.ProfileDisplay
{
    public class RoiPlaneAnnotation : TextualAnnotation
    {
        private WhichPlane whichPlane;

        // The plot library's annotations transform a DataPoint; these callers pass its two coordinates.
        private ScreenPoint Transform(double x, double y) => Transform(new DataPoint(x, y));

        /// <summary>
        /// While this is null, Render draws nothing; PlaneHandle also reads it.
        /// </summary>
        public ICameraFrustum CameraFrustum;

        public enum WhichPlane
        {
            Near,
            Far
        }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RoiPlaneAnnotation(WhichPlane plane, bool visible)
        {
            whichPlane = plane;
            Visible = visible;
        }

        /// <summary>
        /// The y coordinate of the band's free edge, in the same units as CamDistance.
        /// </summary>
        public double Z { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        public bool Visible { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Render(IRenderContext rc)
        {
            if (CameraFrustum == null)
            {
                return;
            }

            if (Visible)
            {
                double camDistance = CameraFrustum.CamDistance;
                double farDistance = CameraFrustum.MeasRange + CameraFrustum.CamDistance;
                double nearLeft = CameraFrustum.XCorrection - CameraFrustum.NearFov / 2;
                double nearRight = CameraFrustum.XCorrection + CameraFrustum.NearFov / 2;
                double farLeft = CameraFrustum.XCorrection - CameraFrustum.FarFov / 2;
                double farRight = CameraFrustum.XCorrection + CameraFrustum.FarFov / 2;

                // This is the slope of the left side. The rise is -MeasRange and the run is
                // (FarFov - NearFov) / 2. For example NearFov 10, FarFov 30 and MeasRange 40 give
                // a tangent of -40 / 10 = -4. Equal widths divide by zero, which makes the angle
                // -π/2 and the offsets near zero, so the sides come out vertical.
                var angle = Math.Atan((camDistance - farDistance) / (nearLeft - farLeft));

                var planePoints = new List<ScreenPoint>();

                var bounds = PlotModel.PlotArea;
                var exclusionBounds = OxyRect.Create(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);

                if (whichPlane == WhichPlane.Near)
                {
                    planePoints.Add(Transform(nearLeft, camDistance));
                    planePoints.Add(Transform(nearRight, camDistance));
                    // With a tangent of -4 and Z eight units past camDistance, the offset is -8 /
                    // -4 = 2. The band therefore widens by 2 on each side, following the slanted
                    // sides.
                    planePoints.Add(Transform(nearRight + (camDistance - Z) / Math.Tan(angle), Z));
                    planePoints.Add(Transform(nearLeft - (camDistance - Z) / Math.Tan(angle), Z));
                }
                else
                {
                    planePoints.Add(Transform(farLeft, farDistance));
                    planePoints.Add(Transform(farRight, farDistance));
                    // Z lies before farDistance, so Z - farDistance is negative. With Z eight
                    // units short of the far edge, the offset is 2, and the far corners move 2
                    // inward.
                    planePoints.Add(Transform(farRight - (Z - farDistance) / Math.Tan(angle), Z));
                    planePoints.Add(Transform(farLeft + (Z - farDistance) / Math.Tan(angle), Z));
                }

                // The band is filled at alpha 100 with no stroke, and the clip keeps it within the
                // plot area.
                rc.PushClip(exclusionBounds); rc.DrawReducedPolygon(planePoints, 2.0, OxyColor.FromArgb(100, 0, 128, 128), OxyColors.Transparent, 2.0, EdgeRenderingMode.Automatic, LineStyle.Solid, LineJoin.Miter); rc.PopClip();
            }
        }
    }
}
