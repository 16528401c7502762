/*
 * Converts SolmetorCompositeShapeType values to and from the localized display names of the
 * annulus, circle, polygon and region shapes stored in the InSight resources. ConvertFrom compares
 * the input string with each resource string using exact, case-sensitive equality and returns the
 * first match. A string matching none of them, or a value that is not a string, falls through to
 * the EnumConverter base, which handles enum names.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight.Resources;

namespace Cognex.InSight {
    [ComVisible(false)]
    internal sealed class SolmetorCompositeShapeTypeConverter: EnumConverter {

        public SolmetorCompositeShapeTypeConverter() : base(typeof(SolmetorCompositeShapeType)) {
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            var val = value as string;
            if (val != null) {
                // The four comparisons use the current resource text, so a string from another
                // culture's resources matches only if the texts are identical.
                if (val == global::Cognex.InSight.Resources.InSight.CompositeShapeType_Annulus) {
                    return SolmetorCompositeShapeType.AnnulusType;
                }
                if(val == global::Cognex.InSight.Resources.InSight.CompositeShapeType_Circle) {
                    return SolmetorCompositeShapeType.CircleType;
		} 
                if(val == global::Cognex.InSight.Resources.InSight.CompositeShapeType_Polygon) {
                    return SolmetorCompositeShapeType.PolygonType;
		}
                if(val == global :: Cognex.InSight.Resources.InSight.CompositeShapeType_Region) {
                    return SolmetorCompositeShapeType.RegionType;
		}
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// An enum value is turned into its localized text no matter which destinationType is
        /// requested; other values go to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value is SolmetorCompositeShapeType) {
                var val = (SolmetorCompositeShapeType)value;
                switch (val) {
                case SolmetorCompositeShapeType.AnnulusType:
                    return global::Cognex.InSight.Resources.InSight.CompositeShapeType_Annulus;
    
                case SolmetorCompositeShapeType.CircleType:
                    return global::Cognex.InSight.Resources.InSight.CompositeShapeType_Circle;
    
                case SolmetorCompositeShapeType.PolygonType:
                    return global::Cognex.InSight.Resources.InSight.CompositeShapeType_Polygon;
    
                case SolmetorCompositeShapeType.RegionType:
                    return global::Cognex.InSight.Resources.InSight.CompositeShapeType_Region;
    
                // Shape types without a localized name, such as None, come back as the enum name
                // of None rather than a localized string.
                default:
                    return SolmetorCompositeShapeType.None.ToString();
	        }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
