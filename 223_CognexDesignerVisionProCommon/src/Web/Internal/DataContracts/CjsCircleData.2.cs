using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// Represents data about a circle shape
    /// </summary>
    [DataContract(Name = "Circle")]
    public class CjsCircleData : CjsShapeBase
    {
        /// <summary>
        /// Serialized through Radius under "radius". There is no range check, so zero or negative
        /// radii pass through as given.
        /// </summary>
        private double _radius;

        /// <summary>
        /// Parameterised ctor to set X, Y, Radius, and optionally Color Thickness and Source
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="radius"></param>
        /// <param name="color"></param>
        /// <param name="lineThickness"></param>
        /// <param name="source"></param>
        public CjsCircleData(double x, double y, double radius, long color = -16711681, int lineThickness = 1, string source="")
        {
            // X and Y are the centre. Color, Source and LineThickness are inherited from
            // CjsShapeBase. Callers that omit them get color -16711681, thickness 1 and an empty
            // source. All values are stored as given.
            X = x;

            Y = y;

            Radius = radius;

            Color = color;

            Source = source;

            LineThickness = lineThickness;
        }

        #region Properties

        /// <summary>
        /// Represents the radius of the circle
        /// </summary>
        [DataMember(Name = "radius")]
        public double Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }

        /// <summary>
        /// Represents the X coordinate of the center of the circle
        /// </summary>
        [DataMember(Name = "x")]
        public double X { get; set; }

        /// <summary>
        /// Represents the Y coordinate of the center of the circle
        /// </summary>
        [DataMember(Name = "y")]
        public double Y { get; set; }

        #endregion Properties
    }
}
