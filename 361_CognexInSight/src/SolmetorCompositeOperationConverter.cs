/*
 * Converts SolmetorCompositeOperation values to and from the localized display strings in the
 * InSight resources, for use through a type descriptor. Strings are matched by exact,
 * case-sensitive equality against the current resource text, and anything unmatched, including
 * non-string input, is handed to the EnumConverter base, which handles enum names.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight.Resources;

namespace Cognex.InSight {
    [ComVisible(false)]
    internal sealed class SolmetorCompositeOperationConverter: EnumConverter {

        public SolmetorCompositeOperationConverter() : base(typeof(SolmetorCompositeOperation)) {
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            var val = value as string;
            if (val != null) {
                if(val == global::Cognex.InSight.Resources.InSight.CompositeOperation_Add) {
                    return SolmetorCompositeOperation.Add;
		} else if(val == global::Cognex.InSight.Resources.InSight.CompositeOperation_Subtract) {
                    return SolmetorCompositeOperation.Subtract;
		}
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// For an enum value the localized text is returned whatever destinationType asks for;
        /// values other than Add and Subtract yield the name of Invalid, and non-enum values go to
        /// the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value is SolmetorCompositeOperation) {
                var val = (SolmetorCompositeOperation)value;
                switch (val) {
                case SolmetorCompositeOperation.Subtract:
                    return global::Cognex.InSight.Resources.InSight.CompositeOperation_Subtract;
    
                case SolmetorCompositeOperation.Add:
                    return global::Cognex.InSight.Resources.InSight.CompositeOperation_Add;
    
                default:
                    return SolmetorCompositeOperation.Invalid.ToString();
	        }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
