using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// This class is used to display descriptive strings for SolmetorCompositeOperation enumeration values.
    /// </summary>
    internal sealed class SolmetorCompositeOperationConverter : EnumConverter
    {//SolmetorCompositeOperationConverter

        #region EnumConverter members

        /// <summary>
        /// Converts the specified descriptive string into a SolmetorCompositeOperation enumeration value.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns>The associated SolmetorCompositeOperation.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {//ConvertFrom
            string stringValue = value as string;
            if (stringValue != null)
            {
                // Comparison is an exact, case-sensitive match against the resource text for the
                // current UI culture, not the culture argument; text typed in another language or
                // casing falls through to the base converter.
                if (stringValue == Cognex.InSight.Properties.Resources.CompositeOperation_Add)
                {
                    return SolmetorCompositeOperation.Add;
                }
                else if (stringValue == Cognex.InSight.Properties.Resources.CompositeOperation_Subtract)
                {
                    return SolmetorCompositeOperation.Subtract;
                }
            }
            // Non-string input, or text that matches neither name, is handed to EnumConverter,
            // which may parse the enum member name or throw.
            return base.ConvertFrom(context, culture, value);
        }//ConvertFrom


        /// <summary>
        /// Converts the specified SolmetorCompositeOperation enumeration value into a descriptive string.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns>The associated descriptive string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {//ConvertTo
            // This branch returns a string whatever destinationType was asked for.
            if (value is SolmetorCompositeOperation)
            {
                SolmetorCompositeOperation op = (SolmetorCompositeOperation)value;
                if (op == SolmetorCompositeOperation.Add)
                {
                    return Cognex.InSight.Properties.Resources.CompositeOperation_Add;
                }
                else if (op == SolmetorCompositeOperation.Subtract)
                {
                    return Cognex.InSight.Properties.Resources.CompositeOperation_Subtract;
                }
                else
                {
                    // Every value other than Add and Subtract shows as the plain member name of
                    // Invalid, which ConvertFrom does not map back, so the round trip fails for
                    // it.
                    return SolmetorCompositeOperation.Invalid.ToString();
                }
            }
            // Values that are not a SolmetorCompositeOperation, such as a boxed integer, get the
            // default enum formatting.
            return base.ConvertTo(context, culture, value, destinationType);
        }//ConvertTo

        #endregion
    }//SolmetorCompositeOperationConverter

    /// <summary>
    /// This class is used to display descriptive strings for SolmetorCompositeShapeType enumeration values.
    /// </summary>
    internal sealed class SolmetorCompositeShapeTypeConverter : EnumConverter
    {//SolmetorCompositeShapeTypeConverter

        #region EnumConverter members

        /// <summary>
        /// Converts the specified descriptive string into a SolmetorCompositeShapeType value.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns>The associated SolmetorCompositeShapeType.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {//ConvertFrom
            string stringValue = value as string;
            if (stringValue != null)
            {
                // Each name is tried in turn and the first equal one wins, so if two resource
                // strings were the same text, the later type could never be chosen.
                if (stringValue == Cognex.InSight.Properties.Resources.CompositeShapeType_Circle)
                {
                    return SolmetorCompositeShapeType.CircleType ;
                }
                else if (stringValue == Cognex.InSight.Properties.Resources.CompositeShapeType_Annulus)
                {
                    return SolmetorCompositeShapeType.AnnulusType;
                }
                else if (stringValue == Cognex.InSight.Properties.Resources.CompositeShapeType_Polygon)
                {
                    return SolmetorCompositeShapeType.PolygonType ;
                }
                else if (stringValue == Cognex.InSight.Properties.Resources.CompositeShapeType_Region )
                {
                    return SolmetorCompositeShapeType.RegionType;
                }
            }
            // Unmatched text goes to the base parser, so a raw member name such as CircleType may
            // still be accepted.
            return base.ConvertFrom(context, culture, value);
        }//ConvertFrom 

        /// <summary>
        /// Converts the specified SolmetorCompositeShapeType value into a descriptive string.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns>The associated descriptive string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {//ConvertTo
            // Only the four named shape types get localized text; anything else, None included,
            // shows as the member name of None.
            if (value is SolmetorCompositeShapeType)
            {
                SolmetorCompositeShapeType shapeType = (SolmetorCompositeShapeType)value;
                switch (shapeType)
                {
                    case SolmetorCompositeShapeType.CircleType:
                        return Cognex.InSight.Properties.Resources.CompositeShapeType_Circle;
                    case SolmetorCompositeShapeType.AnnulusType:
                        return Cognex.InSight.Properties.Resources.CompositeShapeType_Annulus;
                    case SolmetorCompositeShapeType.PolygonType:
                        return Cognex.InSight.Properties.Resources.CompositeShapeType_Polygon;
                    case SolmetorCompositeShapeType.RegionType:
                        return Cognex.InSight.Properties.Resources.CompositeShapeType_Region;
                    default:
                        // This fallback text does not match any resource string, so ConvertFrom
                        // can only handle it through the base converter.
                        return SolmetorCompositeShapeType.None.ToString();
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }//ConvertTo 
        #endregion
    }//SolmetorCompositeShapeTypeConverter
}//Cognex.InSight.Graphic
