using System;
using System.Collections.Generic;
using System.IO;
using Cognex.Designer.Core.Internal.Serialization;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    /// Values of persistent tags kept in one json file: each tag's value serialized by
    /// ObjectSerialization under its address. The file is read on first use and rewritten on
    /// every set.
    /// </summary>
    internal class FileTagStorage : IPersistentTableStorage
    {
        private readonly string filePath;
        private readonly object syncRoot = new object();
        private Dictionary<string, string> values;

        public FileTagStorage(string filePath)
        {
            this.filePath = filePath;
        }

        public bool TryGetValue(string key, Type expectedReturnType, out object value)
        {
            string text;
            lock (syncRoot)
            {
                if (!Values.TryGetValue(key, out text))
                {
                    value = null;
                    return false;
                }
            }
            value = ObjectSerialization.Deserialize(expectedReturnType ?? typeof(object), text);
            return true;
        }

        public void SetValue(string key, object value)
        {
            var text = ObjectSerialization.Serialize(value);
            lock (syncRoot)
            {
                Values[key] = text;
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.WriteAllText(filePath, ObjectSerialization.Serialize(values));
            }
        }

        private Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(filePath)
                        ? ObjectSerialization.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath)) ?? new Dictionary<string, string>()
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }
    }
}
