using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Scripting.JavaScript.Internal.TypeProvider;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Runtime.CompilerServices;


namespace Cognex.Designer.Remote.Editor.Javascript
{
    /// <summary>
    /// This type provider implements the <see cref="IJavaScriptTypeProvider" /> and the <see cref="ITypeProvider" />.
    /// It maintains the list of types supported in JavaScript, their aliases and a history of used types.
    /// </summary>
    [Export(typeof(IJavaScriptTypeProvider))]
    [Shared]
    [Export(typeof(ITypeProvider))]
    public class JavaScriptTypeProvider : IJavaScriptTypeProvider, ITypeProvider
    {
        private readonly object _lock;

        private readonly List<Type> _history;
        private readonly HashSet<Type> _supportedTypes;
        private readonly Dictionary<Type, string> _typeMap;

        /// <summary>
        /// Creates an instance of the JavaScriptTypeProvider objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JavaScriptTypeProvider()
        {
            _lock = new object();
            _history = new List<Type>();
            _supportedTypes = new HashSet<Type>();
            _typeMap = new Dictionary<Type, string>();

            // Register the standard types for JavaScript
            RegisterType(typeof(bool));
            RegisterType(typeof(int));
            RegisterType(typeof(double));
            RegisterType(typeof(string));

            RegisterAlias(typeof(bool), "boolean");
            RegisterAlias(typeof(int), "number");
            RegisterAlias(typeof(double), "number");
            RegisterAlias(typeof(string), "string");
            // WebPageNameWrapper gets an alias but is never passed to RegisterType, so it resolves
            // to "string" without appearing in Types or SupportedTypes.
            RegisterAlias(typeof(Cognex.Designer.WebHMI.Controls.DataProviders.WebPageNameWrapper), "string");
        }

        /// <summary>
        /// Moves the given type to the front of the history of used types.
        /// </summary>
        /// <param name="item">the type which shall be added</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HistoryEnque(Type item)
        {
            // A null type is ignored, so the history never contains null.
            if (item == null)
            {
                return;
            }

            lock (_lock)
            {
                // Removing an earlier entry before inserting at the front keeps each type once,
                // most recent first; enqueuing A, B, then A yields A, B.
                Type existing = _history.FirstOrDefault(p => p == item);
                if (existing != null)
                {
                    _history.Remove(existing);
                }

                _history.Insert(0, item);
            }
        }

        /// <inheritdoc />
        public IEnumerable<Type> History
        {
            // Returns a copy taken under the lock, so enumerating it is not affected by
            // HistoryEnque running on another thread.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { lock (_lock) { return _history.ToList(); } }
        }

        /// <inheritdoc />
        public IEnumerable<string> SupportedTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _supportedTypes.Select(p => p.AssemblyQualifiedName); }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ResolveTypeName(Type type, bool resolveAlias = false)
        {
            string alias = null;

            // Without resolveAlias the short type name is always returned, even when an alias
            // exists; for example int gives "Int32" instead of "number".
            if (resolveAlias)
            {
                _typeMap.TryGetValue(type, out alias);
            }

            // A null or empty alias falls through to the type name.
            if (!string.IsNullOrEmpty(alias))
            {
                return alias;
            }

            return type.Name; // fallback to the type name
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAliasFor(Type type)
        {
            // Returns null when the type is unknown or has no alias yet.
            string alias;
            _typeMap.TryGetValue(type, out alias);
            return alias;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RegisterAlias(Type t, string alias)
        {
            // Only the first non-null alias sticks: a type registered with RegisterType holds
            // null, which may be replaced once, and any later alias returns false without changing
            // the map.
            if (!_typeMap.ContainsKey(t))
            {
                _typeMap[t] = alias;
            }
            else
            {
                if (_typeMap[t] == null)
                {
                    _typeMap[t] = alias;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterType(Type t)
        {
            _supportedTypes.Add(t);

            if (!_typeMap.ContainsKey(t))
            {
                // A null entry marks the type as known without an alias, so the first
                // RegisterAlias call can still fill it in.
                _typeMap.Add(t, null);
            }
        }

        /// <inheritdoc />
        public IEnumerable<Type> Types
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _supportedTypes; }
        }
    }
}
