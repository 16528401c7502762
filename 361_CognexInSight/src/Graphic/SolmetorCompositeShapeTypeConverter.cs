using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Defines a type converter for the `SolmetorCompositeShapeType` enumeration.
    /// </summary>
    internal sealed class SolmetorCompositeShapeTypeConverter : EnumConverter
    {
        public SolmetorCompositeShapeTypeConverter() : base(typeof(SolmetorCompositeShapeType)) { }

        /// <summary>
        /// Converts a `SolmetorCompositeShapeType` from a quoted string.
        /// </summary>
        /// <param name="context">Context of the type descriptor.</param>
        /// <param name="culture">Language-specific information.</param>
        /// <param name="value">`SolmetorCompositeShapeType`.</param>
        /// <returns>A `SolmetorCompositeShapeType` if successful, or default implementation attempts to parse it with the converter.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The four display strings are compared in order, and the first one that matches wins.
            // If two resources share the same text, the earlier branch always takes it.
            if (value is string shapeType)
            {
                // Comparison is exact and case-sensitive against the localized text. Anything
                // else, including enum member names such as "CircleType", is left for the base
                // converter to parse.
                if (shapeType == Resources.InSight.CompositeShapeType_Annulus)
                {
                    return SolmetorCompositeShapeType.AnnulusType;
                }
                else if (shapeType == Resources.InSight.CompositeShapeType_Circle)
                {
                    return SolmetorCompositeShapeType.CircleType;
                }
                else if (shapeType == Resources.InSight.CompositeShapeType_Region)
                {
                    return SolmetorCompositeShapeType.RegionType;
                }
                else if (shapeType == Resources.InSight.CompositeShapeType_Polygon)
                {
                    return SolmetorCompositeShapeType.PolygonType;
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts a `SolmetorCompositeShapeType` to its quoted string representation.
        /// </summary>
        /// <param name="context">Context of the type descriptor.</param>
        /// <param name="culture">Language-specific information.</param>
        /// <param name="value">`SolmetorCompositeShapeType`.</param>
        /// <param name="destinationType">Destination type of the conversion.</param>
        /// <returns>The quoted string representation of a `SolmetorCompositeShapeType`.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // For a shape value the result is always a string, whatever destinationType asks for.
            // Other values go to the base converter.
            if (value is SolmetorCompositeShapeType shapeType)
            {
                switch (shapeType)
                {
                    case SolmetorCompositeShapeType.AnnulusType:
                        return Resources.InSight.CompositeShapeType_Annulus;
                    case SolmetorCompositeShapeType.CircleType:
                        return Resources.InSight.CompositeShapeType_Circle;
                    case SolmetorCompositeShapeType.PolygonType:
                        return Resources.InSight.CompositeShapeType_Polygon;
                    case SolmetorCompositeShapeType.RegionType:
                        return Resources.InSight.CompositeShapeType_Region;
                    // Unlisted values, including None, fall back to the literal member name
                    // "None". The base ConvertFrom can parse that name back to None, so the round
                    // trip holds. A new shape kind added to the enumeration needs its own case
                    // here and in ConvertFrom, or it will display as "None".
                    default:
                        return SolmetorCompositeShapeType.None.ToString();
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
