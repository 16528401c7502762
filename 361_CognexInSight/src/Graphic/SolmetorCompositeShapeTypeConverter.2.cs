/*
 * Converts SolmetorCompositeShapeType values to and from the display strings held in the project
 * resources, building on EnumConverter. ConvertFrom compares an incoming string with each resource
 * string, and ConvertTo maps the four known members back to those same strings.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

namespace Cognex.InSight.Graphic
{
    internal sealed class SolmetorCompositeShapeTypeConverter : EnumConverter
    {
        public SolmetorCompositeShapeTypeConverter()
            : base(typeof(SolmetorCompositeShapeType))
        {
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Matching uses ordinal string equality against the current resource text, so a string
            // that differs only in case does not match here.
            if (value is string str)
            {
                if (str == Properties.Resources.CompositeShapeType_Region)
                    return SolmetorCompositeShapeType.RegionType;
                if (str == Properties.Resources.CompositeShapeType_Polygon)
                    return SolmetorCompositeShapeType.PolygonType;
                if (str == Properties.Resources.CompositeShapeType_Circle)
                    return SolmetorCompositeShapeType.CircleType;
                if (str == Properties.Resources.CompositeShapeType_Annulus)
                    return SolmetorCompositeShapeType.AnnulusType;
            }
            // Unmatched strings, such as the member name "CircleType", and any non-string input go
            // to EnumConverter.
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The destinationType is not consulted on this path, so every enum value returns a
            // string.
            if (value is SolmetorCompositeShapeType type)
            {
                switch (type)
                {
                    case SolmetorCompositeShapeType.RegionType:
                        return Properties.Resources.CompositeShapeType_Region;

                    case SolmetorCompositeShapeType.PolygonType:
                        return Properties.Resources.CompositeShapeType_Polygon;

                    case SolmetorCompositeShapeType.CircleType:
                        return Properties.Resources.CompositeShapeType_Circle;

                    case SolmetorCompositeShapeType.AnnulusType:
                        return Properties.Resources.CompositeShapeType_Annulus;
                }
                // Any other member, including None, yields the None member's name.
                return SolmetorCompositeShapeType.None.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
