namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A provider to filter based on enum values and their descriptions.
    /// </summary>
    public class EnumProvider : IFilteredDataProvider
    {
        private readonly object[] options;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumProvider"/> class using the provided enum type.
        /// </summary>
        /// <param name="options">Represents the display parameters.</param>
        public EnumProvider(object[] options)
        {
            this.options = options;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>The paths.</returns>
        public IEnumerable GetData()
        {
            // The first option must be the enum Type to list. An empty array, a non-Type first
            // option or a non-enum Type all make this return null rather than an empty list.
            var enumeration = this.options.FirstOrDefault() as Type;
            if (enumeration == null)
            {
                return null;
            }

            if (!enumeration.IsEnum)
            {
                return null;
            }

            var names = this.GetEnumNames(enumeration);
            var values = this.GetEnumValues(enumeration);
            // Names and values are paired by index. Enum.GetNames and Enum.GetValues list members
            // in the same order, so entry i holds both the name and the value of one member.
            var resultTuple = new Tuple<string, object>[names.Length];

            for (var index = 0; index < names.Length; index++)
            {
                resultTuple[index] = new Tuple<string, object>(names[index], values.GetValue(index));
            }

            return resultTuple;
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <returns>The display.</returns>
        public string GetDisplayPath()
        {
            // Names the Tuple property that holds the display name.
            return "Item1";
        }

        /// <summary>
        /// Gets the value path.
        /// </summary>
        /// <returns>The value .</returns>
        public string GetValuePath()
        {
            // Names the Tuple property that holds the int value, which is what gets selected.
            return "Item2";
        }

        private string[] GetEnumNames(Type enumType)
        {
            var enumNames = Enum.GetNames(enumType);
            var enumNameAndDisplayNames = new string[enumNames.Length];
            for (var index = 0; index < enumNames.Length; index++)
            {
                // Only a Core.DisplayNameAttribute declared on the member counts. Without one, the
                // member name is shown as is.
                var attributes = enumType.GetMember(enumNames[index]).First().GetCustomAttributes(typeof(Core.DisplayNameAttribute), false);
                if (attributes == null || attributes.Length == 0)
                {
                    enumNameAndDisplayNames[index] = enumNames[index];
                    continue;
                }

                enumNameAndDisplayNames[index] = ((Core.DisplayNameAttribute)attributes[0]).DisplayName;
            }

            return enumNameAndDisplayNames;
        }

        private int[] GetEnumValues(Type enumType)
        {
            var enumValues = Enum.GetValues(enumType);
            var valueArray = new int[enumValues.Length];
            for (var index = 0; index < enumValues.Length; index++)
            {
                // Unboxing to int requires the enum's underlying type to be int. Any other
                // underlying type throws InvalidCastException here.
                valueArray[index] = (int)enumValues.GetValue(index);
            }

            return valueArray;
        }
    }
}
