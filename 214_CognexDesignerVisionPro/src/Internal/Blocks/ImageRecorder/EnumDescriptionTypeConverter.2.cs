/*
 * Turns enum values into display text. For a value that names one declared field, it returns the
 * System.ComponentModel Description text, or failing that the Cognex.Designer.Core Description
 * text, or failing that the member name. A null value, or one with no matching field, becomes an
 * empty string. Other destination types are left to EnumConverter.
 */
#region --- using

using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;

#endregion

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        public EnumDescriptionTypeConverter(Type type) : base(type) { }

        #region Public Methods
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value != null)
                {
                    // GetField only finds a public field whose name equals ToString, so undefined
                    // numeric values get no field.
                    var fieldInfo = value.GetType().GetField(value.ToString());
                    
                    // The is var pattern always matches, so this test passes whenever fieldInfo is
                    // non-null, and the ?? chain cannot end in null.
                    if (fieldInfo != null && 
                        (GetDescriptionFromType(fieldInfo) 
                      ?? GetDescriptionFromField(fieldInfo)
                      ?? value.ToString()) is var result)
                    {
                        return result;
                    }
                }

                return string.Empty;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
        #endregion

        #region Private Methods

        private string GetDescriptionFromType(MemberInfo fieldInfo)
        {
            string description = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)
                                          .OfType<System.ComponentModel.DescriptionAttribute>()
                                          .FirstOrDefault()?.Description;

            // A blank or whitespace-only description counts as missing, so the caller's ?? chain
            // moves on to the next source.
            if (string.IsNullOrWhiteSpace(description))
            {
                return null;
            }

            return description;
        }

        private string GetDescriptionFromField(FieldInfo fieldInfo)
        {
            string description = fieldInfo.GetCustomAttributes(typeof(Cognex.Designer.Core.DescriptionAttribute), false)
                                          .OfType<Cognex.Designer.Core.DescriptionAttribute>()
                                          .FirstOrDefault()?.Description;

            if (string.IsNullOrWhiteSpace(description))
            {
                return null;
            }

            return description;
        }
        #endregion
    }
}
