/*
 * Reads attribute metadata and reflected properties from component objects and types, and gets or
 * sets property values by name or by dotted path. Metadata lookups go through AttributeManager and
 * return ComponentData, Parameter and ParameterLink values. Property listing uses a per-type cache
 * of public properties that all callers share across threads. Property wrappers come from an
 * object's IDynamicPropertyProvider when it has one; otherwise a CustomObjectProperty is built
 * around the reflected PropertyInfo. The path setter resolves each dotted segment on the value of
 * the one before it, assigns the value, and retries with a converted value if the direct
 * assignment throws.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    public abstract class ObjectExplorer
    {
        /// <summary>
        /// Used only to write debug-level records of get and set failures, which these methods then
        /// swallow.
        /// </summary>
        private static readonly ILogger logger = LogManager.GetLogger(typeof(ObjectExplorer));

        /// <summary>
        /// Maps a type to the array from type.GetProperties(). Entries are added once and never
        /// removed, and each add happens under a lock on this dictionary.
        /// </summary>
        private static readonly Dictionary<Type, PropertyInfo[]> propertyCache = new Dictionary<Type, PropertyInfo[]>();
        /// <summary>
        /// Converts contentValue to the property's declared type with ConvertEx.ChangeType before
        /// assigning it. An InvalidCastException reaches the caller unchanged.
        /// </summary>
        public static void SetPropertyValue(object obj, PropertyInfo propertyInfo, object contentValue)
        {
            try
            {
                propertyInfo.SetValue(obj, ConvertEx.ChangeType(contentValue, propertyInfo.PropertyType));
            }
            catch (InvalidCastException)
            {
                throw;
            }
        }

        /// <summary>
        /// Works from the runtime type, so a derived class is read by its own attributes and not by
        /// those of the declared interface.
        /// </summary>
        public static ComponentData GetNameCategoryDescription(IApplicationComponent subject)
        {
            if (subject != null)
            {
                return GetNameCategoryDescription(subject.GetType());
            }

            throw new ArgumentNullException(nameof(subject));
        }
        public static ComponentData GetNameCategoryDescription(Type provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException(nameof(provider));
            }


            // Each attribute is optional, and a missing one falls back: an empty name, an empty
            // category, the largest int as order, and an empty description.
            var cat = AttributeManager.GetAttribute<CategoryAttribute>(provider);
            var ord = AttributeManager.GetAttribute<OrderAttribute>(provider);
            var des = AttributeManager.GetAttribute<DescriptionAttribute>(provider);

            string name;
            CategoryInfo category;
            int order;
            string description;

            var dnAttr = AttributeManager.GetAttribute<DisplayNameAttribute>(provider);
            if (dnAttr != null)
            {
                name = dnAttr.DisplayName;
            }
            else
            {
                name = string.Empty;
            }

            if (cat != null)
            {
                category = cat.CategoryInfo;
            }
            else
            {
                // Depends on a conversion from string to CategoryInfo.
                category = string.Empty;
            }

            if (ord != null)
            {
                order = ord.OrderNumber;
            }
            else
            {
                order = int.MaxValue;
            }

            if (des != null)
            {
                description = des.Description;
            }
            else
            {
                description = string.Empty;
            }

            return new ComponentData(name, category, order, description);
        }
        /// <summary>
        /// Uses the same fallbacks as the Type overload, so a property with no attributes gives
        /// ("", "", int.MaxValue, "").
        /// </summary>
        public static ComponentData GetNameCategoryDescription(PropertyInfo provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException(nameof(provider));
            }

            var dnAttr = AttributeManager.GetAttribute<DisplayNameAttribute>(provider);
            var cat = AttributeManager.GetAttribute<CategoryAttribute>(provider);
            var ord = AttributeManager.GetAttribute<OrderAttribute>(provider);
            var des = AttributeManager.GetAttribute<DescriptionAttribute>(provider);

            string name;
            CategoryInfo category;
            int order;
            string description;

            if (dnAttr != null)
            {
                name = dnAttr.DisplayName;
            }
            else
            {
                name = string.Empty;
            }

            if (cat != null)
            {
                category = cat.CategoryInfo;
            }
            else
            {
                category = string.Empty;
            }

            if (ord != null)
            {
                order = ord.OrderNumber;
            }
            else
            {
                order = int.MaxValue;
            }

            if (des != null)
            {
                description = des.Description;
            }
            else
            {
                description = string.Empty;
            }

            return new ComponentData(name, category, order, description);
        }
        public static Parameter[] GetParameters(object component)
        {
            if (component == null)
            {
                throw new ArgumentNullException(nameof(component));
            }

            // Reads the attributes of the runtime type, not of a declared base type.
            return GetParameters(component.GetType());
        }
        public static Parameter[] GetParameters(Type attributeProvider)
        {
            if (attributeProvider == null)
            {
                throw new ArgumentNullException(nameof(attributeProvider));
            }

            // Sorts ascending by Parameter.Index, so indices 2, 0, 1 come back as 0, 1, 2. OrderBy
            // is stable, so equal indices keep the order AttributeManager returned.
            return AttributeManager.GetAttributes<ParameterAttribute>(attributeProvider)
                .OrderBy(a => a.Parameter.Index)
                .Select(a => a.Parameter)
                .ToArray();
        }

        public static ParameterLink[] GetParameterLinks(IApplicationComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException(nameof(component));
            }

            return GetParameterLinks(component.GetType());
        }
        public static ParameterLink[] GetParameterLinks(Type attributeProvider)
        {
            if (attributeProvider == null)
            {
                throw new ArgumentNullException(nameof(attributeProvider));
            }

            // Unlike parameters, links are not sorted and keep the order AttributeManager gives
            // them.
            return AttributeManager.GetAttributes<ParameterLinkAttribute>(attributeProvider)
                .Select(a => a.Link)
                .ToArray();
        }
        public static ICustomProperty[] GetCustomProperties(object component)
        {
            // By default an object's dynamic provider takes precedence over reflection.
            return GetCustomProperties(component, false);
        }
        public static ICustomProperty[] GetCustomProperties(object component, bool ignoreDynamicProvider)
        {
            if (component == null)
            {
                throw new ArgumentNullException(nameof(component));
            }

            PropertyInfo[] props;
            ICustomProperty op;

            // The provider's list is returned as it is, without the editability filter or the
            // "Specified" check applied below.
            if (!ignoreDynamicProvider && component is IDynamicPropertyProvider dpp)
            {
                return dpp.GetProperties();
            }

            props = GetCachedProperties(component.GetType());

            var list = new List<ICustomProperty>();

            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo prop = props[i];

                // The wrapper is built before IsEditable can be asked. Wrappers that are rejected
                // are disposed here, while those kept go to the caller undisposed.
                op = new CustomObjectProperty(component, prop);

                // PropertyExists hides a property Foo when a sibling FooSpecified reads false.
                if (op.IsEditable && PropertyExists(prop, props, component))
                {
                    list.Add(op);
                }
                else
                {
                    ((IDisposable)op).Dispose();
                }
            }

            var result = list.ToArray();
            list.Clear();
            return result;
        }

        /// <summary>
        /// The cached array itself is returned, so every later caller for this type gets the same
        /// instance and nothing should modify it.
        /// </summary>
        public static PropertyInfo[] GetCachedProperties(Type type)
        {
            lock (propertyCache)
            {
                if (!propertyCache.ContainsKey(type))
                {
                    propertyCache.Add(type, type.GetProperties());
                }
            }

            return propertyCache[type];
        }

        public static ICustomProperty GetCustomProperty(object obj, string path)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            // The first segment is looked up by reflection on obj's type without consulting
            // IDynamicPropertyProvider. Later segments go through ChildProperty: "Camera.Exposure"
            // finds Camera on obj and then calls ChildProperty("Exposure").
            string[] props = path.Split('.');

            Type x = obj.GetType();
            PropertyInfo prop = x.GetProperty(props[0]);

            if (prop == null)
            {
                throw new ArgumentException($"Property not found on object {x.FullName}. Property {props[0]}", nameof(path));
            }
            ICustomProperty op = new CustomObjectProperty(obj, prop);
            for (int i = 1; i < props.Length; i++)
            {
                string p = props[i];
                op = op.ChildProperty(p);
            }

            return op;
        }
        /// <summary>
        /// Keeps properties with at least one attribute whose exact runtime type is in
        /// attributeTypes, inherited attributes included. Subclasses of a listed type do not match,
        /// and an empty attributeTypes gives an empty array.
        /// </summary>
        public static PropertyInfo[] GetProperties(Type type, params Type[] attributeTypes)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            if (attributeTypes == null)
            {
                throw new ArgumentNullException(nameof(attributeTypes));
            }

            List<PropertyInfo> list = new List<PropertyInfo>();

            PropertyInfo[] props = GetCachedProperties(type);

            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo p = props[i];

                // IgnoreAttribute excludes a property even when it also carries one of the
                // requested attributes.
                if (p.GetCustomAttributes(typeof(IgnoreAttribute), true).Any())
                {
                    continue;
                }

                var attrs = p.GetCustomAttributes(true);
                if (!attrs.Any(a => attributeTypes.Contains(a.GetType())))
                {
                    continue;
                }

                list.Add(p);
            }

            return list.ToArray();
        }
        public static object GetPropertyValue(object obj, string propertyName)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            if (propertyName == null)
            {
                throw new ArgumentNullException(nameof(propertyName));
            }



            // Takes a single name with no dotted path. A missing property and a getter that throws
            // both give null, so a null result does not say which case happened.
            PropertyInfo prop = obj.GetType().GetProperty(propertyName);

            try
            {
                if (prop != null)
                {
                    return prop.GetValue(obj, null);
                }
            }
            catch (Exception e)
            {
                logger.DebugException("Error getting value for property: " + propertyName, e);
            }

            return null;
        }
        public static void SetPropertyValue(object obj, string propertyName, object propertyValue)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            if (propertyName == null)
            {
                throw new ArgumentNullException(nameof(propertyName));
            }

            // For "A.B.C", A is resolved on obj, B on A's current value and C on B's value, and
            // the value is assigned to C. A segment that cannot be found throws ArgumentException
            // from ResolveProperty, outside the try below.
            string[] propertyNames = propertyName.Split('.');

            ICustomProperty prop = null;
            foreach (string curName in propertyNames)
            {
                if (prop == null)
                {
                    prop = ResolveProperty(obj, curName);
                }
                else
                {
                    prop = ResolveProperty(prop.Value, curName);
                }
            }

            // The value is first assigned as it is. On any exception the error is logged and the
            // assignment is retried after ChangeType to prop.Type. A second failure is only
            // logged, so the method returns normally and the property keeps its old value.
            try
            {
                if (prop != null)
                {
                    prop.Value = propertyValue;
                }
            }
            catch (Exception e)
            {
                logger.DebugException("Error setting property directly, trying conversion: " + propertyName, e);
                try
                {
                    if (prop != null)
                    {
                        prop.Value = ConvertEx.ChangeType(propertyValue, prop.Type);
                    }
                }
                catch (Exception e2)
                {
                    logger.DebugException("Error setting property: " + propertyName, e2);
                }
            }
            
        }
        public static void SetPropertyValues(object obj, Dictionary<string, object> data)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            if (data == null)
            {
                // A null dictionary is a no-op. Otherwise entries are applied in enumeration
                // order, and a missing property throws and stops the remaining entries.
                return;
            }

            foreach (KeyValuePair<string, object> item in data)
            {
                object propertyValue = item.Value;
                SetPropertyValue(obj, item.Key, propertyValue);
            }
        }

        private static ICustomProperty ResolveProperty(object obj, string propertyName)
        {
            ICustomProperty prop;
            // A dynamic provider's property is used when the provider claims the name. If the
            // provider returns null, or the object has no provider, the name is looked up by
            // reflection on the runtime type.
            IDynamicPropertyProvider dynamicProvider = obj as IDynamicPropertyProvider;
            if (dynamicProvider != null && dynamicProvider.ContainsProperty(propertyName))
            {
                prop = dynamicProvider.GetProperty(propertyName);
            }
            else
            {
                prop = null;
            }

            if (prop != null)
            {
                return prop;
            }
            else
            {
                Type x = obj.GetType();
                PropertyInfo prop2 = x.GetProperty(propertyName);
                if (prop2 == null)
                {
                    // Thrown when neither source knows the name, which makes a bad path segment
                    // fail loudly instead of being skipped.
                    throw new ArgumentException($"Property not found on object {x.FullName}. Property {propertyName}", nameof(propertyName));
                }
                return new CustomObjectProperty(obj, prop2);
            }
        }
        private static bool PropertyExists(PropertyInfo propertyInfo, PropertyInfo[] usablePropertyInfos, object component)
        {
            // Follows the same "Specified" naming pattern that XmlSerializer uses. The result is
            // false only when a sibling named Name + "Specified" reads as bool false: Gain with
            // GainSpecified false is hidden, while a missing sibling, a true value or a non-bool
            // value keeps it. Reading the sibling calls its getter, so an exception from that
            // getter propagates.
            return !usablePropertyInfos.Any(p => p.Name == (propertyInfo.Name + "Specified") && (p.GetValue(component) as bool?) == false);
        }
    }
}
