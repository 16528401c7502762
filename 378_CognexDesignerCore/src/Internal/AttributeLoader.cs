/*
 * Reads the attributes of type T from a type, member, assembly, parameter or property and keeps
 * the result for later queries. Each constructor rejects null and stores the sequence from the
 * matching reflection call. AttributesFound, GetSingle and GetMultiple all read that stored
 * sequence. For a type, member, parameter or property the lookup includes inherited attributes;
 * for an assembly it has no inherit option.
 */
namespace Cognex.Designer.Core.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public class AttributeLoader<T> where T : Attribute
    {
        private readonly IEnumerable<T> cachedAttributes;

        public AttributeLoader(Type obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // Goes through GetTypeInfo so that the TypeInfo overload with inherit set to true is
            // used.
            cachedAttributes = obj.GetTypeInfo().GetCustomAttributes<T>(true);
        }

        public AttributeLoader(MemberInfo obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            cachedAttributes = obj.GetCustomAttributes<T>(true);
        }

        public AttributeLoader(Assembly obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            cachedAttributes = obj.GetCustomAttributes<T>();
        }

        public AttributeLoader(ParameterInfo obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            cachedAttributes = obj.GetCustomAttributes<T>(true);
        }

        public AttributeLoader(PropertyInfo obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            cachedAttributes = obj.GetCustomAttributes<T>(true);
        }

        /// <summary>
        /// Runs Any on the stored sequence on every access rather than storing a flag.
        /// </summary>
        public bool AttributesFound => cachedAttributes.Any();

        /// <summary>
        /// Returns the first attribute found, or null for the attribute type when none was found,
        /// so callers must check the result or AttributesFound.
        /// </summary>
        public T GetSingle()
        {
            if (AttributesFound)
            {
                return cachedAttributes.First();
            }

            return default(T);
        }

        public T[] GetMultiple()
        {
            return cachedAttributes.ToArray();
        }
    }
}
