/*
 * Translates SolmetorCompositeOperation values to and from display strings kept in Resources, as a
 * TypeConverter for that enum. ConvertFrom and ConvertTo mirror each other for Add and Subtract,
 * so a value shown through ConvertTo reads back through ConvertFrom; other input drops to
 * EnumConverter.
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
    internal sealed class SolmetorCompositeOperationConverter : EnumConverter
    {
        // Overrides the ConvertFrom method of TypeConverter.
        public override object ConvertFrom(ITypeDescriptorContext context,
           CultureInfo culture, object value)
        {
            // Only string input is compared with the resource texts; == is exact and
            // case-sensitive, and the culture argument is not used in the test.
            if ((value is string) == true)
            {
                string svalue = (string)value;
                if (svalue == Resources.CompositeOperation_Add)
                {
                    return SolmetorCompositeOperation.Add;
                }
                else if (svalue == Resources.CompositeOperation_Subtract)
                {
                    return SolmetorCompositeOperation.Subtract;
                }
            }

            // Non-string input, and strings matching neither resource text, go to EnumConverter's
            // own handling.
            return base.ConvertFrom(context, culture, value);
        }

        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType)
        {
            if ((value is SolmetorCompositeOperation) == true)
            {
                switch ((SolmetorCompositeOperation)value)
                {
                    case SolmetorCompositeOperation.Add:
                        return Resources.CompositeOperation_Add;
                    case SolmetorCompositeOperation.Subtract:
                        return Resources.CompositeOperation_Subtract;
                    // Reached for any value without a case here, such as Invalid; debug builds
                    // stop at the assert, while release builds return Invalid's enum name.
                    default:
                        Debug.Assert(false);
                        return SolmetorCompositeOperation.Invalid.ToString();
                }
            }
            // Values that are not a SolmetorCompositeOperation go to the base converter with
            // destinationType unchanged.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
