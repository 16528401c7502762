using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// Creates instances of data recorder blocks.
    /// </summary>
    public sealed class ObjectRecorderFactory
    {
        /// <summary>
        /// List of supported data serializer types.
        /// </summary>
        private static readonly List<DataSerializerType> _dataSerializerTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectRecorderFactory"/> class.
        /// </summary>
        private ObjectRecorderFactory()
        {
        }

        static ObjectRecorderFactory()
        {
            _dataSerializerTypes = new List<DataSerializerType>();
        }

        /// <summary>
        /// Gets a list of supported object recorders.
        /// </summary>
        /// <returns>list of supported data serializers</returns>
        public static IEnumerable<DataSerializerType> GetRecorderList()
        {
            // This returns the live list rather than a copy, so anything registered later shows up
            // in results already handed out.
            return _dataSerializerTypes;
        }

        /// <summary>
        /// Registers a recorder block.
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="objectType">object type</param>
        /// <param name="recorderType">recorder type</param>
        public static void RegisterRecorder(string name, Type objectType, Type recorderType)
        {
            DataSerializerType dataSerializerType = new DataSerializerType();
            var objs = recorderType.GetCustomAttributes(typeof(DisplayNameAttribute), false);
            object attrib = objs.FirstOrDefault();
            dataSerializerType.Name = name;
            // A DisplayNameAttribute on the recorder type wins over the registration name; without
            // one the registration name is shown. Only the first attribute found is read, and
            // inherited ones are ignored.
            dataSerializerType.DisplayName = attrib is DisplayNameAttribute ? ((DisplayNameAttribute)attrib).DisplayName : name;
            dataSerializerType.ObjectType = objectType;
            dataSerializerType.RecorderType = recorderType;
            // Registration only ever adds entries; nothing is replaced or removed.
            _dataSerializerTypes.Add(dataSerializerType);
        }

        /// <summary>
        /// Create an object recorder block for the given name.
        /// </summary>
        /// <param name="name">serializer name</param>
        /// <returns>The object recorder, or null if not found.</returns>
        public static Cognex.Designer.Core.Internal.IObjectRecorder CreateObjectRecorder(string name)
        {
            foreach (DataSerializerType serializerType in _dataSerializerTypes)
            {
                // The comparison ignores case, so "Csv" and "csv" match. Duplicate names are not
                // rejected on registration, so only the earliest one can be created by name.
                if (string.Compare(serializerType.Name, name, true) == 0)
                {
                    // A new recorder is created on every call, and the recorder type needs a
                    // public parameterless constructor.
                    return (Cognex.Designer.Core.Internal.IObjectRecorder)Activator.CreateInstance(serializerType.RecorderType);
                }
            }
            return null;
        }

        /// <summary>
        /// Creates an object recorder for the given data type.
        /// </summary>
        /// <param name="dataType">item's type</param>
        /// <returns>The data serializer block, or null if not found.</returns>
        public static Cognex.Designer.Core.Internal.IObjectRecorder CreateDefaultObjectRecorder(Type dataType)
        {
            foreach (DataSerializerType serializerType in _dataSerializerTypes)
            {
                // The type must match exactly, so a derived type or an interface finds no
                // recorder. When several recorders share a type, the one registered first is used.
                if (serializerType.ObjectType == dataType)
                {
                    return (Cognex.Designer.Core.Internal.IObjectRecorder)Activator.CreateInstance(serializerType.RecorderType);
                }
            }
            return null;
        }
    }
}
