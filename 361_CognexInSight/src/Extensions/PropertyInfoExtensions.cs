using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Cognex.InSight.Extensions {
    /// <summary>Contains extension methods for the PropertyInfo class.</summary>
    /// <threadsafety static="true" instance="false"/>
    [ComVisible(false)]
    public static class PropertyInfoExtensions {

        /// <summary>Gets the property name of the specified property information.</summary>
        /// <param name="propertyInfo">The property to extend.</param>
        /// <returns>The name of the property given.</returns>
        /// <remarks>Uses the JsonProperty attribute, if present, to determine the name. Otherwise, uses the actual property name.</remarks>
        public static string GetJsonPropertyName(this PropertyInfo propertyInfo) {
            var name = propertyInfo.Name;
            // Only attributes declared on the property itself are read, because inherit is false.
            var jsonProperty = propertyInfo.GetCustomAttributes(false).OfType<JsonPropertyAttribute>().FirstOrDefault();
            if (jsonProperty != null) {
                // If the attribute's PropertyName is null, the result falls back to the property name.
                name = jsonProperty.PropertyName ?? name;
            }
            return name;
        }

        /// <summary>Gets a value indicating whether the specified attribute is present on the specified property.</summary>
        /// <typeparam name="TAttribute">The attribute to find.</typeparam>
        /// <param name="propertyInfo">The property to extend.</param>
        /// <returns>True if and only if the specified attribute is present on the specified property; otherwise, false.</returns>
        public static bool HasAttribute<TAttribute>(this PropertyInfo propertyInfo) {
            // Inherited attributes are not searched.
            var attributes = propertyInfo.GetCustomAttributes(typeof(TAttribute), false);
            return attributes != null && attributes.Any();
        }
    }
}
