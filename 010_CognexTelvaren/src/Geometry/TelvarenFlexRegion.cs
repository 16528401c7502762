using System.Globalization;
using System.Text;

using Cognex.Telvaren;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Geometry
{
    /// <summary>
    /// TelvarenFlexRegion defines an non axis aligned rectangular region.
    /// </summary>
    [TelvarenSerializable]
    public struct TelvarenFlexRegion
    {
        /// <summary>
        /// Location in its coordinate system.
        /// </summary>
        public TelvarenVector2F Location;

        /// <summary>
        /// Size in its coordinate system.
        /// </summary>
        public TelvarenVector2F Size;

        /// <summary>
        /// Angle in the coordinate system.
        /// </summary>
        public float Angle;

        /// <summary>
        /// Bending/Curve that is applied to the flexible region
        /// </summary>
        public float Curve;

        /// <summary>
        /// Constructor, setting the location, size and angle.
        /// </summary>
        /// <param name="location">Location value.</param>
        /// <param name="size">Size value.</param>
        /// <param name="angle">Angle value.</param>
        /// <param name="curve">The relative amount of curve to be applied to the legs of the flex in system units</param>
        public TelvarenFlexRegion(TelvarenVector2F location, TelvarenVector2F size, float angle, float curve)
        {
            // Values are stored as given. Size is not checked for zero or sign; IsZeroSize reports
            // a zero side.
            this.Location = location;
            this.Size = size;
            this.Angle = angle;
            this.Curve = curve;
        }

        /// <summary>
        /// Constructor, setting the location, size from the provided rectangle.
        /// </summary>
        /// <param name="rectangle">A TelvarenRectangle containing the location and size of this flex region.</param>
        public TelvarenFlexRegion(TelvarenRectangleF rectangle)
        {
            // An axis-aligned rectangle maps to angle 0 with no curve.
            this.Location = rectangle.Location;
            this.Size = rectangle.Size;
            this.Angle = 0f;
            this.Curve = 0f;
        }

        /// <summary>
        /// The empty value.
        /// </summary>
        [CoverageExclude]
        public static TelvarenFlexRegion Empty { get { return new TelvarenFlexRegion(); } }

        /// <summary>
        /// Compares two TelvarenFlexRegions for equality.
        /// </summary>
        /// <param name="first">The first TelvarenFlexRegion.</param>
        /// <param name="second">The second TelvarenFlexRegion.</param>
        /// <returns>True if they have the same Location, Size and Angle, else false.</returns>
        public static bool operator ==( TelvarenFlexRegion first, TelvarenFlexRegion second )
        {
            // Curve is compared as well as Location, Size and Angle, all with exact float
            // equality.
            return 
               first.Location == second.Location && 
               first.Size == second.Size && 
               first.Angle == second.Angle &&
               first.Curve == second.Curve;
        }

        /// <summary>
        /// Compares two TelvarenFlexRegions for inequality
        /// </summary>
        /// <param name="first">The first TelvarenFlexRegion.</param>
        /// <param name="second">The second TelvarenFlexRegion.</param>
        /// <returns>True if they differ by Location, Size or Angle, False otherwise.</returns>
        public static bool operator !=( TelvarenFlexRegion first, TelvarenFlexRegion second )
        {
            return !(first == second);
        }

        /// <summary>
        /// Compares this TelvarenFlexRegion to another object. 
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True if obj is a TelvarenFlexRegion and has the same Location, Size and Angle, false
        /// in all other cases.</returns>
        public override bool Equals( object obj )
        {
            // Uses the same test as ==, so Curve counts here too; any object that is not a region
            // gives false.
            return obj is TelvarenFlexRegion ? (this == (TelvarenFlexRegion)obj) : false;
        }

        /// <summary>
        /// Gets the hash code for this region. 
        /// </summary>
        /// <returns>A hash incorporating the X, Y position, width, height and angle.</returns>
        [CoverageExclude]
        public override int GetHashCode()
        {
            // XOR of the four field hashes; equal regions always hash alike.
            return this.Location.GetHashCode() ^ this.Size.GetHashCode() ^ this.Angle.GetHashCode() ^ this.Curve.GetHashCode();
        }

        /// <summary>
        /// Checks if this region has zero position, size and angle.
        /// </summary>
        public bool IsEmpty
        {
           // Needs Location and Size to report empty and both Angle and Curve to be zero; a region
           // with only a nonzero curve is not empty.
           get { return this.Location.IsEmpty && this.Size.IsEmpty && this.Angle == 0f && this.Curve == 0f; }
        }

        /// <summary>
        /// Checks if either the region width or height is 0.
        /// </summary>
        public bool IsZeroSize { get { return this.Size.X == 0f || this.Size.Y == 0f; } }

        /// <summary>
        /// Returns a string describing this region.
        /// </summary>
        /// <returns>A string describing this region.</returns>
        public override string ToString()
        {
            StringBuilder toStr = new StringBuilder();

            // Numbers use the current culture, so the separators in the text vary with it.
            toStr.Append("LocationX=" + this.Location.X.ToString( CultureInfo.CurrentCulture ) + 
                ",LocationY=" + this.Location.Y.ToString( CultureInfo.CurrentCulture ) +
                ",SizeX=" +     this.Size.X.ToString( CultureInfo.CurrentCulture ) +
                ",SizeY=" +     this.Size.Y.ToString( CultureInfo.CurrentCulture ) );
            // Angle and Curve are written only when nonzero, so an unrotated, uncurved region
            // prints just location and size.
            if( this.Angle != 0f )
            {
                toStr.Append( ",Angle=" + this.Angle.ToString( CultureInfo.CurrentCulture ) );
            }

            if (this.Curve != 0f)
            { 
               toStr.Append( ",Curve=" + this.Curve.ToString( CultureInfo.CurrentCulture ) ); 
            }

            return toStr.ToString();
        }
    }
}
