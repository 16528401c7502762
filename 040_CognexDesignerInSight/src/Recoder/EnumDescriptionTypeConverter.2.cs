using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.InSight.Recoder {

   /// <summary>
   /// Converts enum members to display text, trying each description attribute in turn before the
   /// member name.
   /// </summary>
   public class EnumDescriptionTypeConverter : EnumConverter
   {
      public EnumDescriptionTypeConverter(Type type) : base(type) { }

      #region Overrides

      /// <summary>
      ///   The overriding ConvertTo method to convert the supplied enum value into a specified destination type.
      /// </summary>
      /// <param name="context">A <see cref="ITypeDescriptorContext" /> that provides a format context. You can use this object to get more information about the environment from which this converter is being invoked. This parameter or properties of this parameter can be a null reference (<code>Nothing</code> in Visual Basic).</param>
      /// <param name="culture">A <see cref="System.Globalization.CultureInfo" /> object. If a null reference (<code>Nothing</code> in Visual Basic) is passed, the current culture is assumed.</param>
      /// <param name="value">The <see cref="Object"/> to convert.</param>
      /// <param name="destinationType">The <see cref="Type" /> to convert the value parameter to.</param>
      /// <returns>String representation of the enum passed.</returns>
      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
      {
         FieldInfo fieldInfo;
         bool flag;
         if (destinationType == typeof(string))
         {
            // A null value becomes an empty string instead of reaching value.GetType().
            if (value == null)
            {
               return string.Empty;
            }
            // A combined flags value such as "A, B", or a number with no named member, matches no
            // field, so GetField returns null and an empty string is returned rather than the raw
            // text.
            fieldInfo = value.GetType()
                             .GetField(value.ToString());
            flag = fieldInfo != null;
         }
         else
         {
            // Only string conversion is customised; every other destination type keeps the
            // EnumConverter behaviour.
            return base.ConvertTo(context, culture, value, destinationType);
         }
         if (!flag)
         {
            return string.Empty;
         }
         // The System.ComponentModel description wins over the Cognex.Designer.Core one when a
         // member carries both.
         string str = this.GetComponentModelDescription(fieldInfo);
         if (str != null)
         {
            return str;
         }
         str = this.GetCoreDescription(fieldInfo);
         if (str != null)
         {
            return str;
         }
         return value.ToString();
      }
      #endregion Overrides

      private string GetComponentModelDescription(MemberInfo member)
      {
         System.ComponentModel.DescriptionAttribute attribute = member.GetCustomAttributes<System.ComponentModel.DescriptionAttribute>().FirstOrDefault();
         string description = attribute == null ? null : attribute.Description;
         // A blank or whitespace-only description counts as absent, so the lookup falls through to
         // the next attribute kind and finally to the member name.
         if (string.IsNullOrWhiteSpace(description))
         {
            return null;
         }
         return description;
      }

      private string GetCoreDescription(FieldInfo fieldInfo)
      {
         Cognex.Designer.Core.DescriptionAttribute attribute = ((MemberInfo)fieldInfo).GetCustomAttributes<Cognex.Designer.Core.DescriptionAttribute>().FirstOrDefault();
         string description = (object)attribute == null ? null : (string)attribute.Description;
         if (string.IsNullOrWhiteSpace(description))
         {
            return null;
         }
         return description;
      }
   }
}
