using System;
using System.Globalization;

using Cognex.Telvaren;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Geometry
{
    /// <summary>
    /// TelvarenAnnulus defines an annular region.
    /// </summary>
    public struct TelvarenAnnulus
    {
        /// <summary>
        /// Center point of the annulus.
        /// </summary>
        public TelvarenVector2F Center;
        /// <summary>
        /// The annulus inner radius.
        /// </summary>
        public float InnerRadius;
        /// <summary>
        /// The annulus outer radius.
        /// </summary>
        public float OuterRadius;

        /// <summary>
        /// Construct a new TelvarenAnnulus.
        /// </summary>
        /// <param name="center">Center point of this annulus.</param>
        /// <param name="innerRadius">The inner radius.</param>
        /// <param name="outerRadius">The outer radius</param>
        public TelvarenAnnulus( TelvarenVector2F center, float innerRadius, float outerRadius )
        {
            // Radii are stored as given; their order and sign are not checked.
            this.Center = center;
            this.InnerRadius = innerRadius;
            this.OuterRadius = outerRadius;
        }

        /// <summary>
        /// Checks if two TelvarenAnnuli are equal by comparing the center points, inner radii
        /// and the outer radii.
        /// </summary>
        /// <param name="first">The first TelvarenAnnulus</param>
        /// <param name="second">The second TelvarenAnnulus</param>
        /// <returns>True if the two TelvarenAnnuli have the same Center, InnerRadius and OuterRadius</returns>
        public static bool operator ==( TelvarenAnnulus first, TelvarenAnnulus second )
        {
            // Compares the center and both radii with exact float equality and no tolerance, so
            // values from arithmetic can differ by rounding.
            return first.Center == second.Center && first.InnerRadius == second.InnerRadius && first.OuterRadius == second.OuterRadius;
        }

        /// <summary>
        /// Checks if two TelvarenAnnuli are not equal by comparing the center points, inner radii
        /// and the outer radii. 
        /// </summary>
        /// <param name="first">The first TelvarenAnnulus.</param>
        /// <param name="second">The second TelvarenAnnulus.</param>
        /// <returns>False if the two TelvarenAnnuli have the same Center, InnerRadius and OuterRadius</returns>
        public static bool operator !=( TelvarenAnnulus first, TelvarenAnnulus second )
        {
            return !(first == second);
        }

        /// <summary>
        /// Checks if this TelvarenAnnulus and the provided object are equal.
        /// Returns false if the provided object is not an TelvarenAnnulus.
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>True if the provided object is an TelvarenAnnulus and its center, inner and outer radii
        /// equal this annulus.</returns>
        public override bool Equals( object obj )
        {
            return obj is TelvarenAnnulus ? (this == (TelvarenAnnulus)obj) : false;
        }

        /// <summary>
        /// Returns the hash code of this annulus.
        /// </summary>
        /// <returns>A hash of the center and radii.</returns>
        [CoverageExclude]
        public override int GetHashCode()
        {
            // XOR is symmetric, so swapping the inner and outer radii gives the same hash. Equal
            // annuli always hash alike.
            return this.Center.GetHashCode() ^ this.InnerRadius.GetHashCode() ^ this.OuterRadius.GetHashCode();
        }

        /// <summary>
        /// Returns a string describing this annulus.
        /// </summary>
        /// <returns>A string describing this annulus.</returns>
        public override string ToString()
        {
            // Formatted with the current culture, so the decimal separator in the text follows
            // that culture.
            return 
                "CenterX=" + this.Center.X.ToString( System.Globalization.CultureInfo.CurrentCulture ) + 
                ",CenterY=" + this.Center.Y.ToString( System.Globalization.CultureInfo.CurrentCulture ) +
                ",InnerRadius=" + this.InnerRadius.ToString( System.Globalization.CultureInfo.CurrentCulture ) +
                ",OuterRadius=" + this.OuterRadius.ToString( System.Globalization.CultureInfo.CurrentCulture );
        }

        /// <summary>
        /// Checks if the annulus center and radii are empty (0).
        /// </summary>
        public bool IsEmpty { get { return this.Center.IsEmpty && this.InnerRadius == 0f && this.OuterRadius == 0f; } }
        /// <summary>
        /// An empty, 0 TelvarenAnnulus.
        /// </summary>
        [CoverageExclude]
        public static TelvarenAnnulus Empty { get { return new TelvarenAnnulus(); } }

        /// <summary>
        /// Uses the larger radius, so the box covers the ring even when the radii are swapped.
        /// Example: center (10,10) with radii 3 and 5 gives x=5, y=5, width=height=10.
        /// </summary>
        public TelvarenRectangleF BoundingBox
        {
            get
            {
                var maxRadius = Math.Max( InnerRadius, OuterRadius );
                var width = 2 * maxRadius;
                var rect = new TelvarenRectangleF(this.Center.X - maxRadius, this.Center.Y - maxRadius, width, width);
                return rect;
            }
        }
    }
}
