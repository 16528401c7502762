/*
 * Resolves serialized type names to Types and caches each result by type name. A cached result is
 * reused only while the requested assembly name matches the cached one. A lookup first tries the
 * binder returned by GetBindingMethod, then the chained binder if that gave null, and caches the
 * outcome even when it is null.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
    #region CogSerializationBinder class

    public class CogSerializationBinder : SerializationBinder
    {
        private SerializationBinder _chainedBinder;
        private CogNameCache _typeCache;

        public CogSerializationBinder(SerializationBinder chainedBinder)
        {
            _chainedBinder = chainedBinder;
            _typeCache = new CogNameCache();
        }

        internal static string StripVersionFromAssemblyName(string assemblyName)
        {
            const string cogPatternWOutVersion = "^(.*)(,\\s*Version\\s*=[^,]*)(.*)$";
            string newAssemblyName = assemblyName;
            System.Text.RegularExpressions.Match m =
                System.Text.RegularExpressions.Regex.Match(
                assemblyName,
                cogPatternWOutVersion);
            if (m.Success && (m.Groups.Count == 4))
            {
                newAssemblyName = (m.Groups[1].Value + m.Groups[3].Value);
            }
            return newAssemblyName;
        }

        internal static SerializationBinder GetBindingMethod(string assemblyName, string typeName)
        {
            return new CogSerializationBinder_Standard();
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            // The cache table is static, so this lock serializes lookups across all binder
            // instances, and a type found through one binder's chained binder is reused by the
            // others.
            lock (_typeCache.lockObj())
            {
                Type result = null;
                CogTypeNAssembly cachedValue =
                    (CogTypeNAssembly)_typeCache.GetCachedValue(typeName);
                // A cached null type is returned as well, so a failed lookup is not retried until
                // the same type name arrives with a different assembly name.
                if ((cachedValue == null) || !string.Equals(cachedValue.assemblyName, assemblyName))
                {
                    SerializationBinder bindMethod = GetBindingMethod(assemblyName, typeName);
                    if (bindMethod != null)
                    {
                        result = bindMethod.BindToType(assemblyName, typeName);
                    }

                    if ((result == null) && (_chainedBinder != null))
                    {
                        result = _chainedBinder.BindToType(assemblyName, typeName);
                    }
                    // A new entry replaces the old one, so alternating assembly names for one type
                    // name keep re-resolving.
                    cachedValue = new CogTypeNAssembly();
                    cachedValue.type = result;
                    cachedValue.assemblyName = assemblyName;
                    _typeCache.SetCachedValue(cachedValue, typeName);
                }
                return cachedValue.type;
            }
        }
    }
    #endregion
}
