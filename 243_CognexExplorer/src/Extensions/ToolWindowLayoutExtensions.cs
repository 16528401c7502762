using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Cognex.Extensions
{
    /// <summary>
    /// What ToolWindowManager reads its saved layouts with: an attribute that is added with a default value where it
    /// is missing, and a dictionary entry handed to an action only where it is present.
    /// </summary>
    public static class ToolWindowLayoutExtensions
    {
        /// <summary>The element's attribute of that name; a missing one is added with the default value first.</summary>
        public static XAttribute AttributeOrCreate(this XElement element, XName name, object defaultValue)
        {
            XAttribute attribute = element.Attribute(name);
            if (attribute == null)
            {
                attribute = new XAttribute(name, defaultValue);
                element.Add(attribute);
            }
            return attribute;
        }

        /// <summary>Calls the action with the key's value when the dictionary holds the key; does nothing otherwise.</summary>
        public static void Apply<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Action<TValue> action)
        {
            TValue value;
            if (dictionary.TryGetValue(key, out value))
            {
                action(value);
            }
        }
    }
}
