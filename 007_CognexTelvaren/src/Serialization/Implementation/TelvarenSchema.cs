/*
 * Describes how objects of a type are written and read as an ordered list of members. It keeps
 * process-wide caches from type to schema and from node id to schema. GetSchema(Type) fills both
 * caches lazily from TelvarenSerializableAttribute. A node id lookup that misses scans whole
 * assemblies and then tries again. The default Read and Write walk Elements in the same order by
 * reflection, and schemas with their own formats override them. GetLength measures an object's
 * size by writing it into a counting stream.
 */
namespace Cognex.Telvaren.Serialization.Implementation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    
    using System.Collections.Generic;
    using System.Reflection;
    
    using Cognex.Telvaren.Under;
    
    using Cognex.Telvaren.Exceptions;
    
    public class TelvarenSchema : ITelvarenSchema
    {
        private readonly ITelvarenNodeId _nodeId;
        
        private readonly int _version;
        
        private readonly Type _deserializedType;
        
        /// <summary>
        /// Type whose properties and fields are reflected to build Elements. The constructor that
        /// takes an element array leaves it unset, so Elements then relies on the array supplied
        /// there.
        /// </summary>
        private readonly Type _schemaDefinitionType;
        
        private TelvarenSchemaElement[] _elements;
        
        /// <summary>
        /// Both caches are shared by every thread. Each GetSchema overload locks them in the same
        /// order, type map first, which keeps the two locks from deadlocking.
        /// </summary>
        private static readonly Dictionary<Type, ITelvarenSchema> __schemaByType = new Dictionary<Type, ITelvarenSchema>();
        
        private static readonly Dictionary<ITelvarenNodeId, ITelvarenSchema> __schemaByNodeId = new Dictionary<ITelvarenNodeId, ITelvarenSchema>();
        
        public TelvarenSchema(ITelvarenNodeId nodeId, int version, Type deserializedType) : 
                this(nodeId, version, deserializedType, deserializedType)
        {
        }
        
        public TelvarenSchema(ITelvarenNodeId nodeId, int version, Type deserializedType, Type schemaDefinitionType)
        {
            this._nodeId = nodeId;
            this._version = version;
            this._deserializedType = deserializedType;
            this._schemaDefinitionType = schemaDefinitionType;
        }
        
        public TelvarenSchema(ITelvarenNodeId nodeId, int version, Type deserializedType, params TelvarenSchemaElement[] elements)
        {
            this._nodeId = nodeId;
            this._version = version;
            this._deserializedType = deserializedType;
            this._elements = elements;
        }
        
        /// <summary>
        /// The first attribute found, including inherited ones, decides the schema. A CustomSchema
        /// is used as given. Otherwise a nonzero numeric node id makes a default schema. Otherwise
        /// a nested class named Schema is instantiated. Otherwise the node id is made from the type
        /// name. A type without the attribute yields null and is not cached, so later calls for it
        /// repeat the reflection.
        /// </summary>
        public static ITelvarenSchema GetSchema(Type type)
        {
            ITelvarenSchema result;
            lock (__schemaByType)
            {
                lock (__schemaByNodeId)
                {
                    if (!__schemaByType.TryGetValue(type, out result))
                    {
                        object[] attrs = type.GetCustomAttributes(typeof(TelvarenSerializableAttribute), true);
                        if ((attrs.Length > 0))
                        {
                            TelvarenSerializableAttribute telvarenSerAttr = ((TelvarenSerializableAttribute)(attrs[0]));
                            if ((telvarenSerAttr.CustomSchema != null))
                            {
                                result = telvarenSerAttr.CustomSchema;
                            }
                            else
                            {
                                if ((telvarenSerAttr.SchemaNodeId != 0))
                                {
                                    // Base types are registered first so an inherited id stays with its base.
                                    if (type.BaseType != null)
                                        GetSchema(type.BaseType);
                                    result = new TelvarenSchema(TelvarenNodeId.CreateNew(telvarenSerAttr.SchemaNodeId), 1, type);
                                }
                                else
                                {
                                    Type defType = type.GetNestedType("Schema", (BindingFlags.Public | BindingFlags.NonPublic));
                                    if ((defType != null))
                                    {
                                        result = ((ITelvarenSchema)(Activator.CreateInstance(defType)));
                                    }
                                    else
                                    {
                                        result = new TelvarenSchema(TelvarenNodeId.CreateNew(type.Name), 1, type);
                                    }
                                }
                            }
                        }
                        if ((result != null))
                        {
                            // The node id map keeps the first schema registered for an id, so a
                            // later schema with the same id can be found only by its type.
                            __schemaByType.Add(type, result);
                            if ((__schemaByNodeId.ContainsKey(result.NodeId) == false))
                            {
                                __schemaByNodeId.Add(result.NodeId, result);
                            }
                        }
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// On a miss, every type in the known assemblies is registered and the lookup is tried once
        /// more. It returns null if the id is still unknown, and each miss repeats the scan.
        /// </summary>
        public static ITelvarenSchema GetSchema(ITelvarenNodeId nodeId)
        {
            ITelvarenSchema result;
            lock (__schemaByType)
            lock (__schemaByNodeId)
            {
                if (!__schemaByNodeId.TryGetValue(nodeId, out result))
                {
                    InitializeAllLoadedTypes();
                    __schemaByNodeId.TryGetValue(nodeId, out result);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Scans the assembly of the schema interface, the assembly of this class and the assembly
        /// of each system manager type. Types already cached are found by lookup and skip the
        /// reflection.
        /// </summary>
        private static void InitializeAllLoadedTypes()
        {
            InitializeTypes(typeof(ITelvarenSchema).Assembly);
            InitializeTypes(typeof(TelvarenSchema).Assembly);
            Type[] systemManagerTypes = Cognex.Telvaren.TelvarenApplication.SystemManagerTypes;
            int i = 0;
            while ((i < systemManagerTypes.Length))
            {
                InitializeTypes(systemManagerTypes[i].Assembly);
                i = (i + 1);
            }
        }
        
        public static void InitializeTypes(Assembly assembly)
        {
            Type[] types = assembly.GetTypes();
            int i = 0;
            while ((i < types.Length))
            {
                Type type = types[i];
                GetSchema(type);
                i = (i + 1);
            }
        }
        
        /// <summary>
        /// Walks up to the first class below object before adding this level's members, so base
        /// members come first in the order. Properties are taken only from the level that declares
        /// them. They must be readable and writable, take no index and lack
        /// TelvarenNonSerializedAttribute, and may be non-public. Fields must be public instance
        /// fields without that attribute.
        /// </summary>
        protected static void GetElements(Type type, List<TelvarenSchemaElement> elements)
        {
            if ((type.BaseType != typeof(object)))
            {
                GetElements(type.BaseType, elements);
            }
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | (BindingFlags.NonPublic | BindingFlags.Instance));
            int i = 0;
            while ((i < properties.Length))
            {
                PropertyInfo prop = properties[i];
                if ((((prop.DeclaringType == type) 
                            && (((prop.CanRead && prop.CanWrite) 
                                && ((prop.GetIndexParameters().Length == 0) 
                                && (prop.GetCustomAttributes(typeof(TelvarenNonSerializedAttribute), true).Length == 0)))))))
                {
                    elements.Add(new TelvarenSchemaElement(prop));
                }
                i = (i + 1);
            }
            FieldInfo[] fields = type.GetFields((BindingFlags.Public | BindingFlags.Instance));
            i = 0;
            while ((i < fields.Length))
            {
                FieldInfo fld = fields[i];
                if ((fld.GetCustomAttributes(typeof(TelvarenNonSerializedAttribute), true).Length == 0))
                {
                    elements.Add(new TelvarenSchemaElement(fld));
                }
                i = (i + 1);
            }
        }
        
        public int Version
        {
            get
            {
                return this._version;
            }
        }
        
        public ITelvarenNodeId NodeId
        {
            get
            {
                return this._nodeId;
            }
        }
        
        /// <summary>
        /// Built on first use from the definition type and then cached. Read and Write take their
        /// member order from it.
        /// </summary>
        public TelvarenSchemaElement[] Elements
        {
            get
            {
                if ((this._elements == null))
                {
                    List<TelvarenSchemaElement> elements = new List<TelvarenSchemaElement>();
                    GetElements(this._schemaDefinitionType, elements);
                    this._elements = elements.ToArray();
                }
                return this._elements;
            }
        }
        
        public Type DeserializedType
        {
            get
            {
                return this._deserializedType;
            }
        }
        
        /// <summary>
        /// Value types are created through Activator. Reference types need a parameterless
        /// constructor, public or not, and a missing one throws. Members are then filled in
        /// Elements order, which must match the order Write used.
        /// </summary>
        public virtual object Read(ITelvarenReader reader)
        {
            object obj;
            if (this._deserializedType.IsValueType)
            {
                obj = Activator.CreateInstance(this._deserializedType);
            }
            else
            {
                ConstructorInfo constr = this._deserializedType.GetConstructor((BindingFlags.Public | (BindingFlags.NonPublic | BindingFlags.Instance)), null, new Type[0], null);
                if ((constr == null))
                {
                    throw new TelvarenSerializationTypeException(("No default constructor for " + this._deserializedType.Name));
                }
                obj = constr.Invoke(null);
            }
            int i = 0;
            while ((i < this.Elements.Length))
            {
                System.Reflection.MemberInfo mbr = this._elements[i].Member;
                if ((mbr is PropertyInfo))
                {
                    PropertyInfo prop = ((PropertyInfo)(mbr));
                    if ((prop.CanWrite == false))
                    {
                        throw new TelvarenSerializationTypeException(((("Unable to write property " 
                                        + (prop.Name + " in type ")) 
                                        + this._deserializedType.FullName)));
                    }
                    object value;
                    // Array properties are read with their element type, and enum properties as an
                    // Int32 converted to the enum. Every other property, and every field, is read
                    // through ReadObject.
                    if (prop.PropertyType.IsArray)
                    {
                        value = reader.ReadArray(prop.PropertyType.GetElementType());
                    }
                    else if (prop.PropertyType.IsEnum)
                    {
                        value = Enum.ToObject(prop.PropertyType, ((object)(reader.ReadInt32())));
                    }
                    else
                    {
                        value = reader.ReadObject();
                    }
                    // For a value type obj is a boxed copy, so the setters change that box, which
                    // is what gets returned.
                    prop.SetValue(obj, value, null);
                }
                else if ((mbr is FieldInfo))
                {
                    ((FieldInfo)(mbr)).SetValue(obj, reader.ReadObject());
                }
                else
                {
                    // Thrown for an element whose member is neither a property nor a field.
                    throw new TelvarenSerializationTypeException(((("Missing member " 
                                    + (this._elements[i].Name + " in type ")) 
                                    + this._deserializedType.FullName)));
                }
                i = (i + 1);
            }
            return ((object)(obj));
        }
        
        /// <summary>
        /// Writes each member's value through WriteObject in Elements order, which is the order the
        /// default Read expects.
        /// </summary>
        public virtual void Write(object obj, ITelvarenWriter writer)
        {
            int i = 0;
            while ((i < this.Elements.Length))
            {
                System.Reflection.MemberInfo mbr = this._elements[i].Member;
                if ((mbr is PropertyInfo))
                {
                    writer.WriteObject(((PropertyInfo)(mbr)).GetValue(obj, null));
                }
                else if ((mbr is FieldInfo))
                {
                    writer.WriteObject(((FieldInfo)(mbr)).GetValue(obj));
                }
                else
                {
                    throw new TelvarenSerializationTypeException(((("Missing member " 
                                    + (this._elements[i].Name + " in type ")) 
                                    + this._deserializedType.FullName)));
                }
                i = (i + 1);
            }
        }
        
        /// <summary>
        /// Serializes the whole object into a counting stream and returns the byte count, cast to
        /// int. Any writer type other than TelvarenBinaryWriter throws.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2", Justification="CheckAssemblyPermissions() verifies the argument is not null.")]
        public int GetLength(object obj, Type writerType)
        {
            TelvarenCountingStream stream = new TelvarenCountingStream();
            if ((writerType != typeof(TelvarenBinaryWriter)))
            {
                throw new System.ArgumentException(("Unsupported writer type " + writerType.Name));
            }
            TelvarenBinaryWriter writer = new TelvarenBinaryWriter(new System.IO.BinaryWriter(((System.IO.Stream)(stream))));
            this.Write(obj, writer);
            return ((int)(stream.Length));
        }
    }
}
