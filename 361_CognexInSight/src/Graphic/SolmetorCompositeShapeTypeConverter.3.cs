/*
 * Maps each of four SolmetorCompositeShapeType kinds (annulus, circle, polygon and region) to its
 * display string from Resources and back, as a TypeConverter for that enum. The two methods match
 * each other case for case, so a value shown through ConvertTo reads back through ConvertFrom. Any
 * input outside those four cases falls to EnumConverter, except enum values with no case in
 * ConvertTo, which return an enum name instead.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;

using Cognex.InSight.Common;
using Cognex.InSight.Graphic;
using Cognex.InSight.Properties;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Graphic
{
    internal sealed class SolmetorCompositeShapeTypeConverter : EnumConverter
    {
        // Overrides the ConvertFrom method of TypeConverter.
        public override object ConvertFrom(ITypeDescriptorContext context,
            CultureInfo culture, object value)
        {
            // The string is tested against the four resource texts in order, stopping at the first
            // match; == is exact and case-sensitive, and the culture argument plays no part.
            if ((value is string) == true)
            {
                string svalue = (string)value;
                if (svalue == Resources.CompositeShapeType_Annulus)
                {
                    return SolmetorCompositeShapeType.AnnulusType;
                }
                else if (svalue == Resources.CompositeShapeType_Circle)
                {
                    return SolmetorCompositeShapeType.CircleType;
                }
                else if (svalue == Resources.CompositeShapeType_Polygon)
                {
                    return SolmetorCompositeShapeType.PolygonType;
                }
                else if (svalue == Resources.CompositeShapeType_Region)
                {
                    return SolmetorCompositeShapeType.RegionType;
                }
            }
            // Non-string input, and strings matching none of the four resource texts, are left to
            // EnumConverter's base handling.
            return base.ConvertFrom(context, culture, value);
        }

        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType)
        {
            if ((value is SolmetorCompositeShapeType) == true)
            {
                switch ((SolmetorCompositeShapeType)value)
                {
                    case SolmetorCompositeShapeType.AnnulusType:
                        return Resources.CompositeShapeType_Annulus;
                    case SolmetorCompositeShapeType.CircleType:
                        return Resources.CompositeShapeType_Circle;
                    case SolmetorCompositeShapeType.PolygonType:
                        return Resources.CompositeShapeType_Polygon;
                    case SolmetorCompositeShapeType.RegionType:
                        return Resources.CompositeShapeType_Region;
                    // Reached for None or any other value without a case here; debug builds fail
                    // the assert, while release builds return None's enum name rather than a
                    // resource text.
                    default:
                        Debug.Assert(false);
                        return SolmetorCompositeShapeType.None.ToString();
                }
            }
            // Anything that is not a SolmetorCompositeShapeType goes to the base converter with
            // destinationType unchanged.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
