// Stand-in for the serializer settings of the maker's web-socket remoting library (Cognex.Remoting.CogSocket):
// the settings a CogSocket is made with, and the registry of "$type" names under which the device sends or expects
// each of the callers' classes.
using System;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Cognex.Remoting.CogSocket
{
    public class JsonSerializer
    {
        /// <summary>Settings that name the callers' classes through TypeNameBinder; the flag asks for indented text.</summary>
        public JsonSerializer(bool indented)
        {
            Settings = new JsonSerializerSettings
            {
                Formatting = indented ? Formatting.Indented : Formatting.None,
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = TypeNameBinder
            };
        }

        public JsonSerializerSettings Settings { get; private set; }

        /// <summary>The names registered for all sockets of the process.</summary>
        public static NameBinder TypeNameBinder { get; } = new NameBinder();

        public sealed class NameBinder : DefaultSerializationBinder
        {
            private readonly ConcurrentDictionary<string, Type> _types = new ConcurrentDictionary<string, Type>();
            private readonly ConcurrentDictionary<Type, string> _names = new ConcurrentDictionary<Type, string>();

            /// <summary>Sends and reads the type under the given name; a later registration of the name wins.</summary>
            public void Register(string name, Type type)
            {
                _types[name] = type;
                _names[type] = name;
            }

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
