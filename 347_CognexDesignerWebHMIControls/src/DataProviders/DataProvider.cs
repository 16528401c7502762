/*
 * Supplies item lists for property editors: each IFilteredDataProvider returns its items from
 * GetData plus the member paths used to show and store a chosen item, and a type converter turns
 * WebPageNameWrapper values to and from strings. Items come from the solution's resource
 * components, installed fonts matching a fixed list, registered components of a given type, or an
 * enum's members. Only EnumProvider names paths, because its items are name/value tuples; the
 * others return plain strings and null paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    public class ResourceProvider : IFilteredDataProvider
    {
        /// <summary>
        /// Return all resource components defined in the current solution.
        /// </summary>
        /// <returns>
        /// Resource Components defined in the current solution.
        /// </returns>
        public System.Collections.IEnumerable GetData()
        {
            // Hidden resources are dropped and an empty entry is appended after the names, so the
            // sequence holds at least that one entry even when the solution has no resources.
            var resources = ((ProjectComponentContainer)ResourceService.GetService()).ChildComponents.OfType<ResourceComponent>().
                Where(resource => !resource.IsHidden).Select(resource => resource.Name).Append(string.Empty);

            return resources;
        }

        /// <summary>
        /// Gets the value path for the data. The value path from the selected data item will be saved.
        /// </summary>
        /// <returns></returns>
        public string GetValuePath()
        {
            return null;
        }

        /// <summary>
        /// Gets the display path for the data. The display path from the selected data item will be displayed.
        /// </summary>
        /// <returns></returns>
        public string GetDisplayPath()
        {
            return null;
        }
    }

    public class SafeFontsProvider : IFilteredDataProvider
    {
        /// <summary>
        /// These names are matched case-insensitively against the installed font families, so a
        /// listed font that is not installed never appears in the result.
        /// </summary>
        private static readonly string[] safeFonts =
        {
            "Arial", "Calibri", "Candara", "Consolas", "Comic Sans MS", "DejaVu Sans Mono", "Quicksand", "Tahoma",
            "Times New Roman", "Verdana"
        };

        public IEnumerable GetData()
        {
            return GetAllFonts();
        }

        public string GetValuePath()
        {
            return null;
        }

        public string GetDisplayPath()
        {
            return null;
        }

        private static string[] GetAllFonts()
        {
            // For example, a machine with "Verdana" and "arial" installed yields ["arial",
            // "Verdana"]. The names keep their installed spelling and are sorted with the default
            // string comparer, while the absent fonts on the list are left out.
            return Fonts
                .SystemFontFamilies
                .Where(font => safeFonts.Any(sf => sf.ToLower() == font.ToString().ToLower()))
                .OrderBy(font => font.ToString())
                .Select(font => font.ToString())
                .ToArray();
        }
    }

    public class SystemComponentProvider : IFilteredDataProvider
    {
        private readonly object[] _properties;

        public IEnumerable GetData()
        {
            // Only the first property is read, as the component Type; a first element that is not
            // a Type gives null here.
            var type = _properties.FirstOrDefault() as Type;
            var components = Register.FindComponents(type);

            // The short names are sorted case-insensitively under the current culture, so "alpha"
            // comes before "Beta".
            return components.Select(component => component.Handle.ShortName).
                OrderBy(c => c, StringComparer.CurrentCultureIgnoreCase);
        }

        public string GetValuePath()
        {
            return null;
        }

        public string GetDisplayPath()
        {
            return null;
        }
    }

    public class EnumProvider : IFilteredDataProvider
    {
        private readonly object[] _options;

        /// <summary>
        /// Only the first option is used, and it is expected to be an enum Type.
        /// </summary>
        public EnumProvider(object[] options)
        {
            _options = options;
        }

        public IEnumerable GetData()
        {
            var targetType = _options.FirstOrDefault() as Type;
            // GetData returns null rather than an empty list when the first option is missing or
            // is not an enum type.
            if (targetType == null)
                return null;
            if (!targetType.IsEnum)
                return null;

            var targetEnumNames = GetTargetEnumNames(targetType);

            var targetEnumValues = GetTargetEnumValues(targetType);
            var result = new Tuple<string, object>[targetEnumNames.Length];

            // The two arrays pair up by index because Enum.GetNames and Enum.GetValues both order
            // members by value. For example, enum { Low = 1 with DisplayName "Slow", High = 2 }
            // yields ("Slow", 1) and ("High", 2).
            for (var i = 0; i < targetEnumNames.Length; i++)
            {
                result[i] = new Tuple<string, object>(targetEnumNames[i], targetEnumValues.GetValue(i));
            }

            return result;
        }

        private string[] GetTargetEnumNames(Type targetType)
        {
            var enums = Enum.GetNames(targetType);
            var displayEnums = new string[enums.Length];

            for (var i = 0; i < enums.Length; i++)
            {
                // GetMember with the member's name finds its field. A Cognex DisplayName attribute
                // on that field replaces the raw member name; without one, the raw name is shown.
                var displayNames =
                    (object[])targetType.GetMember(enums[i])[0].GetCustomAttributes(
                        typeof (Cognex.Designer.Core.DisplayNameAttribute), false);

                displayEnums[i] = (displayNames.Length > 0)
                    ? (string) ((Cognex.Designer.Core.DisplayNameAttribute) displayNames[0]).DisplayName
                    : enums[i];
            }
            return displayEnums;
        }

        private int[] GetTargetEnumValues(Type targetType)
        {
            var values = Enum.GetValues(targetType);
            var results = new int[values.Length];

            for (var i = 0; i < values.Length; i++)
            {
                results[i] = (int)values.GetValue(i);
            }

            return results;
        }

        public string GetDisplayPath()
        {
            // Item1 and Item2 are the Tuple properties built in GetData: the display name is
            // shown, and its int value is stored.
            return "Item1";
        }

        public string GetValuePath()
        {
            return "Item2";
        }        
    }

    public class WebPageNameWrapperConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof (string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Any value that is not a WebPageNameWrapper, including null, converts to null instead
            // of throwing.
            var wrapper = value as WebPageNameWrapper;
            if (wrapper == null)
            {
                return null;
            }
            return wrapper.ToString();
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof (string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A value that is not a string reaches the wrapper's constructor as null.
            return new WebPageNameWrapper(value as string);
        }
    }
}
