using System;
using System.Reflection;
using System.IO;
using System.Collections.Generic;

using Cognex.Telvaren.Exceptions;

using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Serialization.Implementation
{
    /// <summary>
    /// Base schema implementation for telvaren serializable types
    /// </summary>
    public class TelvarenSchema : ITelvarenSchema
    {
        /// <summary>
        /// Construct an schema that deserializes to a specified type (schema=deserializedType)
        /// </summary>
        public TelvarenSchema (ITelvarenNodeId nodeId, int version, Type deserializedType) : this (nodeId, version, deserializedType, deserializedType)
        {
        }

        /// <summary>
        /// Construct an schema that deserializes to a specified type
        /// </summary>
        public TelvarenSchema (ITelvarenNodeId nodeId, int version, Type deserializedType, Type schemaDefinitionType)
        {
            // When constructed this way, elements are read by reflection from
            // schemaDefinitionType, which may differ from the type created on Read, so a nested
            // Schema class can define the layout of its outer type.
            _nodeId = nodeId;
            _version = version;
            _deserializedType = deserializedType;
            _schemaDefinitionType = schemaDefinitionType;
        }

        /// <summary>
        /// Construct an schema that manually lists the elements of the schema
        /// </summary>
        public TelvarenSchema (ITelvarenNodeId nodeId, int version, Type deserializedType, params TelvarenSchemaElement[] elements)
        {
            _nodeId = nodeId;
            _version = version;
            _deserializedType = deserializedType;
            // No schema definition type is kept here, so the list given is final; Elements never
            // falls back to reflection for this schema.
            _elements = elements;
        }

        /// <summary>
        /// Find or create a schema for the given type, return null if type
        /// is not defined as serializable
        /// </summary>
        /// <param name="type"></param>
        /// <returns>schema or null</returns>
        public static ITelvarenSchema GetSchema (Type type)
        {
            ITelvarenSchema schema;

            // Locks are always taken in the order by-type then by-node-id; GetSchema(nodeId) takes
            // them in the same order and may re-enter this method through InitializeAllLoadedTypes,
            // so any new caller must keep this order to avoid deadlock.
            lock (__schemaByType)
            {
                lock (__schemaByNodeId)
                {
                    // A type without the attribute leaves schema null and is not cached, so every
                    // later lookup of that type repeats the attribute scan.
                    if (!__schemaByType.TryGetValue (type, out schema))
                    {
                        object[] tags = type.GetCustomAttributes (typeof(TelvarenSerializableAttribute), true);
                        if (tags.Length > 0)
                        {
                            // Attributes are looked up with inherit true, so a derived type
                            // without its own attribute picks up its base type's attribute, and
                            // with it any CustomSchema or SchemaNodeId.
                            TelvarenSerializableAttribute attr = (TelvarenSerializableAttribute)tags[0];
                            if (attr.CustomSchema != null)
                            {
                                schema = attr.CustomSchema;
                            }
                            else if (attr.SchemaNodeId != 0)
                            {
                                // Every type given the same SchemaNodeId gets its own schema, but
                                // only the first one registered is reachable by node id. Base types
                                // are registered first so an inherited id stays with its base.
                                if (type.BaseType != null)
                                    GetSchema (type.BaseType);
                                schema = new TelvarenSchema (TelvarenNodeId.CreateNew (attr.SchemaNodeId), 1, type);
                            }
                            else
                            {
                                // A nested class named "Schema" must implement ITelvarenSchema and
                                // have a parameterless constructor, or the cast or Activator call
                                // throws.
                                Type nestedType = type.GetNestedType ("Schema", BindingFlags.Public | BindingFlags.NonPublic);
                                if (nestedType != null)
                                    schema = (ITelvarenSchema)Activator.CreateInstance (nestedType);
                                else
                                    schema = new TelvarenSchema (TelvarenNodeId.CreateNew (type.Name), 1, type);
                            }

                        }

                        if (schema != null)
                        {
                            __schemaByType.Add (type, schema);
                            // First registration wins for a node id; later schemas with a
                            // duplicate id are reachable by type only, which keeps decoding stable
                            // whatever order the types are scanned in.
                            if (!__schemaByNodeId.ContainsKey (schema.NodeId))
                            {
                                __schemaByNodeId.Add (schema.NodeId, schema);
                            }
                        }
                    }
                }
            }

            return schema;
        }

        /// <summary>
        /// Find or create a schema for the given nodeId
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns>schema or null</returns>
        public static ITelvarenSchema GetSchema (ITelvarenNodeId nodeId)
        {
            lock (__schemaByType)
            lock (__schemaByNodeId)
            {

                ITelvarenSchema schema;

                // On a miss every loaded assembly is scanned once and the lookup is retried; an id
                // that still cannot be found makes each later miss scan again and returns null.
                if (!__schemaByNodeId.TryGetValue (nodeId, out schema))
                {
                    InitializeAllLoadedTypes ();
                    __schemaByNodeId.TryGetValue (nodeId, out schema);
                }

                return schema;
            }
        }

        private static void InitializeAllLoadedTypes ()
        {
            // The core assemblies and the assemblies of the system manager types are the only ones
            // scanned, so serializable types living elsewhere must be registered with
            // InitializeTypes before their node ids can be decoded.
            InitializeTypes (typeof (ITelvarenSchema).Assembly);
            InitializeTypes (typeof (TelvarenSchema).Assembly);

            foreach (Type type in Cognex.Telvaren.TelvarenApplication.SystemManagerTypes)
            {
                InitializeTypes (type.Assembly);
            }
        }

        /// <summary>
        /// Forces all telvaren serializable types defined in the assembly to be inited, so that all
        /// their nodeIds can be found for schema deserialization
        /// </summary>
        /// <param name="assembly"></param>
        public static void InitializeTypes (Assembly assembly)
        {
            // GetTypes throws ReflectionTypeLoadException if any type in the assembly fails to
            // load, which stops the whole scan.
            foreach (Type type in assembly.GetTypes ())
            {
                GetSchema (type);
            }
        }

        /// <summary>
        /// Get all the serializable members of the type
        /// </summary>
        /// <param name="type"></param>
        /// <param name="elements"></param>
        protected static void GetElements (Type type, List<TelvarenSchemaElement> elements)
        {
            // Base class members are added first, so the wire order runs from the root class down
            // to the most derived one; reordering here breaks data written before the change.
            if (type.BaseType != typeof(object))
            {
                GetElements (type.BaseType, elements);
            }

            foreach (PropertyInfo pi in type.GetProperties (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Inherited properties are skipped here because the recursion into the base type
                // has already added them; properties need both accessors and no index parameters,
                // at any visibility.
                if (pi.DeclaringType == type && pi.CanRead && pi.CanWrite && pi.GetIndexParameters().Length == 0)
                {
                    if (pi.GetCustomAttributes (typeof (TelvarenNonSerializedAttribute), true).Length == 0)
                    {
                        elements.Add (new TelvarenSchemaElement (pi));
                    }
                }
            }

            // Only public instance fields are included, unlike properties, so private backing
            // fields are not serialized twice next to their properties.
            foreach (FieldInfo fi in type.GetFields (BindingFlags.Instance | BindingFlags.Public))
            {
                if (fi.GetCustomAttributes (typeof (TelvarenNonSerializedAttribute), true).Length == 0)
                {
                    elements.Add (new TelvarenSchemaElement (fi));
                }
            }
        }

        #region ITelvarenSchema Members

        public int Version
        {
            get { return _version; }
            }


        public ITelvarenNodeId NodeId
        {
            get { return _nodeId; }
        }

        public TelvarenSchemaElement[] Elements
        {
            get
            {
                // Built lazily and without a lock; two threads may both build the list, and since
                // the result is the same either copy is fine.
                if (_elements == null)
                {
                    List<TelvarenSchemaElement> list = new List<TelvarenSchemaElement> ();
                    GetElements (_schemaDefinitionType, list);
                    _elements = list.ToArray ();
                }
                return _elements;
            }
        }

        public Type DeserializedType
        {
            get { return _deserializedType; }
            }

        public virtual object Read (ITelvarenReader reader)
        {
            object instance;

            // Allocate a new instance of the serialized type to be the deserialized result
            if (_deserializedType.IsValueType)
            {
                instance = Activator.CreateInstance (_deserializedType);
            }
            else
            {
                // Reference types need a parameterless constructor, which may be private; value
                // types always have one, so they take the Activator path.
                ConstructorInfo ci = _deserializedType.GetConstructor (BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (ci == null)
                {
                    throw new TelvarenSerializationTypeException ("No default constructor for " + _deserializedType.Name);
                }
                else
                {
                    instance = ci.Invoke (null);
                }
            }

            // For each element in the schema, load it from the stream into the instance
            for (int i = 0; i < Elements.Length; i++)
            {
                // Elements is read in the loop condition first, so _elements is filled before it
                // is used here.
                MemberInfo member = _elements[i].Member;
                PropertyInfo pi = member as PropertyInfo;
                if (pi != null)
                {
                    // An element from the manual list may name a read-only property, which only
                    // fails here at read time.
                    if (!pi.CanWrite)
                    {
                        throw new TelvarenSerializationTypeException ("Unable to write property " + pi.Name + " in type " + _deserializedType.FullName);
                    }
                    object value;
                    // The read side must match Write, which always goes through WriteObject;
                    // arrays and enums are read with typed calls here, so the encoder has to
                    // produce a matching layout for those types.
                    if (pi.PropertyType.IsArray)
                    {
                        value = reader.ReadArray (pi.PropertyType.GetElementType ());
                    }
                    else if(pi.PropertyType.IsEnum)
                    {
                        // Enums come off the wire as Int32, so enums with a wider underlying type
                        // lose range.
                        value = Enum.ToObject (pi.PropertyType, reader.ReadInt32 ());
                    }
                    else
                    {
                        value = reader.ReadObject ();
                    }
                    pi.SetValue (instance, value, null);
                }
                else if(member is FieldInfo)
                {
                    ((FieldInfo)member).SetValue (instance, reader.ReadObject ());
                }
                else
                {
                    // A member that is neither a property nor a field, from a manually listed
                    // element, can be neither read nor written.
                    throw new TelvarenSerializationTypeException ("Missing member " + _elements[i].Name + " in type " + _deserializedType.FullName);
                }

            }

            return instance;
        }

        public virtual void Write (object obj, ITelvarenWriter writer)
        {
            // Go through list of elements in schema and write the
            // corresponding property from the instance to the stream
            for (int i = 0; i < Elements.Length; i++)
            {
                MemberInfo member = _elements[i].Member;
                if (member is PropertyInfo)
                {
                    writer.WriteObject (((PropertyInfo)member).GetValue (obj, null));
                }
                else if(member is FieldInfo)
                {
                    writer.WriteObject (((FieldInfo)member).GetValue (obj));
                }
                else
                {
                    throw new TelvarenSerializationTypeException ("Missing member " + _elements[i].Name + " in type " + _deserializedType.FullName);
                }
            }
        }

        /// <summary>
        /// Compute the number of bytes the serialized obj consists of
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="writerType"></param>
        /// <returns></returns>
        public int GetLength (object obj, Type writerType)
        {
            // The length is measured by a full Write into a counting stream, so it costs as much
            // as serializing the object.
            TelvarenCountingStream countingStream = new TelvarenCountingStream ();

            // Only the binary writer can be measured this way; any other writer type is rejected.
            if (writerType != typeof (TelvarenBinaryWriter))
            {
                throw new ArgumentException ("Unsupported writer type " + writerType.Name);
            }

            TelvarenBinaryWriter telvarenWriter = new TelvarenBinaryWriter (new BinaryWriter (countingStream));

            Write (obj, telvarenWriter);

            // The cast assumes a serialized object stays under 2 GB.
            return (int)countingStream.Length;
        }


        #endregion

        #region Fields
        private readonly ITelvarenNodeId _nodeId;
        private readonly int _version;
        private readonly Type _deserializedType;
        private readonly Type _schemaDefinitionType;
        private TelvarenSchemaElement[] _elements;

        #endregion

        #region Static Members
        // all the schemas that have been created
        static readonly Dictionary<Type, ITelvarenSchema> __schemaByType = new Dictionary<Type, ITelvarenSchema> ();
        static readonly Dictionary<ITelvarenNodeId, ITelvarenSchema> __schemaByNodeId = new Dictionary<ITelvarenNodeId, ITelvarenSchema> ();

        #endregion
    }



}
