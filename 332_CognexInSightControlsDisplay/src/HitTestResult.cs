/*
 * Describes where a mouse position hit an editable graphic handle: the handle, the mouse location,
 * a distance and a hit classification. Each nested static class (Interior, OpenSpace, Edge, Point)
 * builds a result for one classification through the shared protected Create method. Interior and
 * OpenSpace always record a distance of zero, while Edge and Point record a caller-supplied
 * distance. The properties have private setters, so values are set only at creation.
 */
using System;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// HitTestResult
    /// </summary>
    internal class HitTestResult : ISolmetorHitTestResult
    {
        /// <summary>
        /// HitTestResult
        /// </summary>
        public HitTestResult() { }

        /// <summary>
        /// ToString()
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Prints the handle's runtime type rather than the handle itself, so EditHandle must
            // be non-null here or the GetType call throws.
            return string.Format("{0} Distance={1} Handle={2}",
                Classification,
                DistanceToMouse,
                EditHandle.GetType());
        }

        /// <summary>
        /// The generic parameter lets a derived result type reuse this initialization; an instance
        /// is created reflectively and its four properties are filled in order before it is
        /// returned.
        /// </summary>
        protected static THitTestResult Create<THitTestResult>(
            ISolmetorEditHandle handle, SolmetorImageLocation mouse, double distanceToMouse,
            SolmetorHitTestClassification classification) where THitTestResult : HitTestResult, new()
        {
            THitTestResult x = (THitTestResult)Activator.CreateInstance(typeof(THitTestResult));
            x.EditHandle = handle;
            x.MouseLocation = mouse;
            x.DistanceToMouse = distanceToMouse;
            x.Classification = classification;
            return x;
        }

        /// <summary>
        /// EditHandle
        /// </summary>
        public ISolmetorEditHandle EditHandle { get; private set; }

        /// <summary>
        /// SolmetorImageLocation of the mouse hit
        /// </summary>
        public SolmetorImageLocation MouseLocation { get; private set; }

        /// <summary>
        /// Distance
        /// </summary>
        public double DistanceToMouse { get; private set; }

        /// <summary>
        /// Classification
        /// </summary>
        public SolmetorHitTestClassification Classification { get; private set; }

        /// <summary>
        /// Create HitTestResult for interior hits.
        /// </summary>
        public static class Interior
        {
            public static HitTestResult Create(ISolmetorEditHandle handle, SolmetorImageLocation mouse)
            {
                // An interior hit is inside the shape, so the distance is fixed at 0.
                return HitTestResult.Create<HitTestResult>(handle, mouse, 0, SolmetorHitTestClassification.Interior);
            }
        }

        /// <summary>
        /// Create HitTestResult for open space hits.
        /// </summary>
        public static class OpenSpace
        {
            public static HitTestResult Create(ISolmetorEditHandle handle, SolmetorImageLocation mouse)
            {
                // Open-space hits also carry a distance of 0; only the classification tells them
                // apart from interior hits.
                return HitTestResult.Create<HitTestResult>(handle, mouse, 0, SolmetorHitTestClassification.OpenSpace);
            }
        }

        /// <summary>
        /// Create HitTestResult for edge hits.
        /// </summary>
        public static class Edge
        {
            public static HitTestResult Create(ISolmetorEditHandle handle, SolmetorImageLocation mouse, double distanceToEdge)
            {
                // The distance to the edge is passed through unchanged.
                return HitTestResult.Create<HitTestResult>(handle, mouse, distanceToEdge, SolmetorHitTestClassification.Edge);
            }
        }

        /// <summary>
        /// Create HitTestResult for point hits.
        /// </summary>
        public static class Point
        {
            public static HitTestResult Create(ISolmetorEditHandle handle, SolmetorImageLocation mouse, double distanceToPoint)
            {
                // The distance to the point is passed through unchanged.
                return HitTestResult.Create<HitTestResult>(handle, mouse, distanceToPoint, SolmetorHitTestClassification.Point);
            }
        }
    }
}
