/*
 * A named tree node whose children sit in a string-keyed dictionary. The constructor creates the
 * dictionary empty, and the getter returns the same instance, so callers add and remove children
 * on it directly.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    internal class CSharpNode
    {
        /// <summary>
        /// Keys are unique: Add with an existing key throws, while the indexer replaces the child.
        /// </summary>
        private readonly Dictionary<string, CSharpNode> children;
        private string name;

        public CSharpNode()
        {
            children = new Dictionary<string, CSharpNode>();
        }

        public Dictionary<string, CSharpNode> Children
        {
            get
            {
                return children;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string NamespaceName
        {
            get
            {
                // Prefixes Name with the value GetString returns for id 34; a null Name adds
                // nothing to it.
                return (string)GetString(34) + Name;
            }
        }

        /// <summary>
        /// Returns the lookup result for the id as object, so callers must cast it.
        /// </summary>
        internal static object GetString(int id)
        {
            return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(id);
        }
    }
}
