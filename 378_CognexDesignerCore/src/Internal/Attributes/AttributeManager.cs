using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace Cognex.Designer.Core.Internal.Attributes
{
    // Internal helper class for managing attributes known by the core designer. Features are frequently
    // scanned by the designer for attributes, so to allow them to be associated with any .NET type
    // we need to find any attributes associated with the clr types
    public sealed class AttributeManager
    {
        /// <summary>
        /// Returns the first matching attribute, or null when none is applied. With inherit true,
        /// attributes from base classes count too.
        /// </summary>
        public static TU GetAttribute<TU>(Type component, bool inherit = true) where TU : Attribute
        {
            return component.GetTypeInfo().GetCustomAttributes<TU>(inherit).FirstOrDefault();
        }
        public static TU GetAttribute<TU>(PropertyInfo component, bool inherit = true) where TU : Attribute
        {
            return component.GetCustomAttributes<TU>(inherit).FirstOrDefault();
        }
        /// <summary>
        /// Yields every match, or an empty sequence when none is applied.
        /// </summary>
        public static IEnumerable<TU> GetAttributes<TU>(Type component, bool inherit = true) where TU : Attribute
        {
            return component.GetTypeInfo().GetCustomAttributes<TU>(inherit);
        }
        public static IEnumerable<TU> GetAttributes<TU>(PropertyInfo component, bool inherit = true) where TU : Attribute
        {
            return component.GetCustomAttributes<TU>(inherit);
        }
        /// <summary>
        /// True when at least one TU is applied. Relies on GetAttribute returning null when there
        /// is none.
        /// </summary>
        public static bool HasAttribute<TU>(Type component, bool inherit) where TU : Attribute
        {
            return GetAttribute<TU>(component, inherit) != null;
        }
    }
}
