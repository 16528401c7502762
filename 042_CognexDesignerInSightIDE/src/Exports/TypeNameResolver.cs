/*
 * Maps types to short alias names, seeded in the constructor, and resolves a type to its alias or
 * its plain Name; System.Composition exports it as one shared instance.
 */
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.InSight.IDE.Exports
{
    [Export(typeof(ITypeNameResolver))]
    [Shared]
    public class TypeNameResolver : ITypeNameResolver
    {
        private readonly Dictionary<Type, string> _typeToAlias;

        public TypeNameResolver()
        {
            _typeToAlias = new Dictionary<Type, string>();
            RegisterAlias(typeof(bool), "boolean");
            RegisterAlias(typeof(int), "integer");
            RegisterAlias(typeof(double), "double");
            RegisterAlias(typeof(string), "string");
            // Aliases need not be unique: this wrapper reports the same name as string.
            RegisterAlias(typeof(WebPageNameWrapper), "string");
        }

        public string ResolveTypeName(Type type, bool resolveAlias = false)
        {
            _typeToAlias.TryGetValue(type, out string alias);
            // With resolveAlias true, typeof(bool) gives "boolean"; an unregistered type, or one
            // with an empty alias, falls back to Name.
            if (resolveAlias && !string.IsNullOrEmpty(alias))
            {
                return alias;
            }
            return type.Name;
        }

        public string GetAliasFor(Type type)
        {
            _typeToAlias.TryGetValue(type, out string alias);
            // Null when the type has no entry.
            return alias;
        }

        public bool RegisterAlias(Type t, string alias)
        {
            // First registration wins: a non-null alias is never overwritten, but a null entry can
            // be replaced.
            if (_typeToAlias.ContainsKey(t) && _typeToAlias[t] != null)
            {
                return false;
            }
            _typeToAlias[t] = alias;
            return true;
        }
    }
}
