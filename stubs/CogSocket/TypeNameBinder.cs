// Stand-in for the type-name registry of the maker's web-socket remoting library (Cognex.Remoting.CogSocket):
// callers register the "$type" name under which the device sends or expects each of their classes.
using System;
using System.Collections.Concurrent;
using Newtonsoft.Json.Serialization;

namespace Cognex.Remoting.CogSocket.JsonSerializer
{
    public static class TypeNameBinder
    {
        private static readonly ConcurrentDictionary<string, Type> _types = new ConcurrentDictionary<string, Type>();
        private static readonly ConcurrentDictionary<Type, string> _names = new ConcurrentDictionary<Type, string>();

        /// <summary>Sends and reads the type under the given name; a later registration of the name wins.</summary>
        public static void Register(string name, Type type)
        {
            _types[name] = type;
            _names[type] = name;
        }

        /// <summary>The binder a socket's serializer uses: registered names first, else the default names.</summary>
        public static ISerializationBinder Binder { get; } = new NameBinder();

        private class NameBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type;
                if (assemblyName == null && _types.TryGetValue(typeName, out type))
                    return type;
                return base.BindToType(assemblyName, typeName);
            }

            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                string name;
                if (_names.TryGetValue(serializedType, out name))
                {
                    assemblyName = null;
                    typeName = name;
                    return;
                }
                base.BindToName(serializedType, out assemblyName, out typeName);
            }
        }
    }
}
