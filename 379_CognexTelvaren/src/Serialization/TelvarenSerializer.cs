/*
 * Decodes objects read by TelvarenBinaryDecoder into managed values by looking up a serializer for
 * each type ID in a process-wide registry. The static constructor fills that registry by
 * reflection with every concrete serializer class in the assembly, and callers can add or replace
 * entries later; each access to it is locked. ReadObject tries a registered serializer first, then
 * maps exception type IDs to exception objects, then unwraps array type IDs into typed arrays,
 * recursing for nested objects. TelvarenTypeId packs three flags and facility, group and number
 * fields into one int.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Net;
using System.IO;

namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// Manages serialization between C# objects and the TELVAREN base type system. Supports registration of serializers for derived types.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public partial class TelvarenSerializer
    {
        /// <summary>
        /// Keyed by ITelvarenTypeSerializer.TypeId; a later registration with the same ID replaces
        /// the earlier one.
        /// </summary>
        static readonly Dictionary<int, ITelvarenTypeSerializer> __typeSerializers = new Dictionary<int, ITelvarenTypeSerializer>();

        /// <summary>
        /// Runs before the class is first used, so the built-in serializers, including the nested
        /// private ones, are present before any ReadObject call.
        /// </summary>
        static TelvarenSerializer()
        {
            //Register all the serializers in our assembly.
            RegisterAllSerializers(Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Registers a serializer. Will overwrite any existing serializers with the same type ID.
        /// </summary>
        public static void RegisterSerializer(ITelvarenTypeSerializer serializer)
        {
            lock (__typeSerializers)
            {
                __typeSerializers[serializer.TypeId] = serializer;
            }
        }

        /// <summary>
        /// Registers all the serializers in an assembly.
        /// </summary>
        public static void RegisterAllSerializers(Assembly assembly)
        {
            lock (__typeSerializers)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    // Each matching class needs a parameterless constructor for
                    // Activator.CreateInstance; one without it makes the scan throw partway,
                    // leaving earlier types registered.
                    if (type.IsClass && typeof(ITelvarenTypeSerializer).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        ITelvarenTypeSerializer serializer = (ITelvarenTypeSerializer)Activator.CreateInstance(type);
                        __typeSerializers[serializer.TypeId] = serializer;
                    }
                }
            }
        }

        /// <summary>
        /// Reads an object from a TelvarenBinaryDecoder.
        /// </summary>
        public static bool ReadObject(TelvarenBinaryDecoder decoder, out object obj)
        {
            // Returns false when BeginReadObject reports no further object, which is what ends the
            // read loops in this file, and also for a type that is neither registered, an
            // exception ID nor a known array; EndReadObject is still called for such an object.
            TelvarenObjectInfo objectInfo = new TelvarenObjectInfo();
            obj = null;
            if (!decoder.BeginReadObject(objectInfo))
            {
                return false;
            }

            try
            {
                ITelvarenTypeSerializer serializer = null;

                lock (__typeSerializers)
                {
                    __typeSerializers.TryGetValue(objectInfo.typeId, out serializer);
                }
                // A direct match is tried before the flag checks, so a serializer registered for a
                // flagged ID overrides the built-in exception and array handling.
                if (serializer != null)
                {
                    obj = serializer.Decode(decoder);
                    return true;
                }

                // Is the type ID otherwise registered as a special case?
                if ((objectInfo.typeId & TelvarenTypeId.ExceptionFlag) != 0)
                {
                    // Exception IDs carry bit 31, which is also the failure bit of an HRESULT;
                    // four IDs map to specific .NET exceptions and any other is treated as an
                    // HRESULT code.
                    switch (objectInfo.typeId)
                    {
                        case (int)TelvarenCoreTypeId.Exception_ArgumentNull:
                            obj = new ArgumentNullException();
                            break;
                        case (int)TelvarenCoreTypeId.Exception_Argument:
                            obj = new ArgumentException();
                            break;
                        case (int)TelvarenCoreTypeId.Exception_Security:
                            obj = new UnauthorizedAccessException();
                            break;
                        case (int)TelvarenCoreTypeId.Exception_MissingMember:
                            obj = new MissingMemberException();
                            break;
                        default:
                            // GetExceptionForHR returns an exception object for the code; it is
                            // returned as the decoded value, not thrown.
                            obj = Marshal.GetExceptionForHR(objectInfo.typeId);
                            break;
                    }
                    return true;
                }

                // For array types, unwrap the outer layer and return a true array.
                if ((objectInfo.typeId & TelvarenTypeId.ArrayFlag) == 0)
                {
                    return false;
                }
                // Clearing ArrayFlag gives the element type, whose serializer supplies both the
                // element decoder and the element type of the result array.
                int elementTypeId = objectInfo.typeId & ~TelvarenTypeId.ArrayFlag;

                // Is there a serializer for the element type?
                bool found;
                lock (__typeSerializers)
                {
                    found = __typeSerializers.TryGetValue(elementTypeId, out serializer);
                }
                if (!found)
                {
                    return false;
                }

                ArrayList items = new ArrayList();
                // Elements come either as nested objects, read by recursion with their own
                // serializers until none is left, or packed in this object's own data and decoded
                // until DataRemaining reaches zero.
                if (decoder.HasSubObjects)
                {
                    object item;
                    while (ReadObject(decoder, out item))
                    {
                        items.Add(item);
                    }
                }
                else
                {
                    while (decoder.DataRemaining > 0)
                    {
                        object item = serializer.Decode(decoder);
                        items.Add(item);
                    }
                }
                // ArrayList.ToArray(Type) throws InvalidCastException if a nested element is not
                // of ManagedType, e.g. an Int32 object inside a float array.
                obj = items.ToArray(serializer.ManagedType);
                return true;
            }
            finally
            {
                // Runs on every exit after a successful BeginReadObject, including exceptions and
                // false returns, so decoder nesting stays matched.
                decoder.EndReadObject(objectInfo);
            }
        }

        public static bool ReadObject(Stream stream, out object obj)
        {
            // Creates a fresh decoder with nominal facility 0 on each call.
            return ReadObject(new TelvarenBinaryDecoder(stream, 0), out obj);
        }

        #region Built-in Type Serializers

        class UInt8Serializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.UInt8; } }
            public Type ManagedType { get { return typeof(byte); } }
            public object Decode(TelvarenBinaryDecoder decoder) { return decoder.ReadByte(); }
        }

        partial class UInt8ArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.UInt8Array; } }
            public Type ManagedType { get { return typeof(byte[]); } }
        }

        class Int16Serializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.Int16; } }
            public Type ManagedType { get { return typeof(short); } }
            public object Decode(TelvarenBinaryDecoder decoder) { return decoder.ReadInt16(); }
        }

        partial class Int16ArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.Int16Array; } }
            public Type ManagedType { get { return typeof(short[]); } }
        }

        class UInt16Serializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.UInt16; } }
            public Type ManagedType { get { return typeof(UInt16); } }
            /// <summary>
            /// Unsigned types reuse the signed readers and reinterpret the bits, e.g. a 16-bit read
            /// of -1 becomes 65535.
            /// </summary>
            public object Decode(TelvarenBinaryDecoder decoder) { return (ushort)decoder.ReadInt16(); }
        }

        partial class UInt16ArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.UInt16Array; } }
            public Type ManagedType { get { return typeof(UInt16[]); } }
        }

        class Int32Serializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.Int32; } }
            public Type ManagedType { get { return typeof(int); } }
            public object Decode(TelvarenBinaryDecoder decoder) { return decoder.ReadInt32(); }
        }

        partial class Int32ArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.Int32Array; } }
            public Type ManagedType { get { return typeof(int[]); } }
        }

        class UInt32Serializer: ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.UInt32; } }
            public Type ManagedType { get { return typeof(UInt32); } }
            /// <summary>
            /// Same reinterpretation at 32 bits: -1 becomes 4294967295.
            /// </summary>
            public object Decode(TelvarenBinaryDecoder decoder) { return (UInt32) decoder.ReadInt32(); }
        }

        partial class UInt32ArraySerializer: ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.UInt32Array; } }
            public Type ManagedType { get { return typeof(uint[]); } }
        }

        class Int64Serializer: ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.Int64; } }
            public Type ManagedType { get { return typeof(Int64); } }
            public object Decode(TelvarenBinaryDecoder decoder) { return decoder.ReadInt64(); }
        }

        class UInt64Serializer: ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.UInt64; } }
            public Type ManagedType { get { return typeof(UInt64); } }
            /// <summary>
            /// At 64 bits -1 becomes 18446744073709551615.
            /// </summary>
            public object Decode(TelvarenBinaryDecoder decoder) { return (ulong) decoder.ReadInt64(); }
        }

        class FloatSerializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.Float; } }
            public Type ManagedType { get { return typeof(float); } }
            public object Decode(TelvarenBinaryDecoder decoder) { return decoder.ReadSingle(); }
        }

        partial class FloatArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.FloatArray; } }
            public Type ManagedType { get { return typeof(float[]); } }
        }

        class DoubleSerializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.Double; } }
            public Type ManagedType { get { return typeof(double); } }
            public object Decode(TelvarenBinaryDecoder decoder) { return decoder.ReadDouble(); }
        }

        partial class DoubleArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.DoubleArray; } }
            public Type ManagedType { get { return typeof(double[]); } }
        }

        class TableLocation16Serializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.TableLocation16; } }
            public Type ManagedType { get { return typeof(string); } }
            public object Decode(TelvarenBinaryDecoder decoder)
            {
                // Row is read before column, each as a 16-bit value widened to int.
                int row = decoder.ReadInt16();
                int column = decoder.ReadInt16();
                return TableLocationToString(row, column);
            }
        }

        class TableLocation32Serializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.TableLocation32; } }
            public Type ManagedType { get { return typeof(string); } }
            public object Decode(TelvarenBinaryDecoder decoder) 
            {
                // Same row-then-column layout with 32-bit fields.
                int row = decoder.ReadInt32();
                int column = decoder.ReadInt32(); 
                return TableLocationToString(row, column);
            }
        }

        class String8Serializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.String8; } }
            public Type ManagedType { get { return typeof(string); } }
            public object Decode(TelvarenBinaryDecoder decoder) { return decoder.ReadString8(); }
        }

        class String16Serializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.String16; } }
            public Type ManagedType { get { return typeof(string); } }
            public unsafe object Decode(TelvarenBinaryDecoder decoder)
            {
                // Zero bytes of data yields null, two bytes or fewer (a lone terminator) yields
                // the empty string, and otherwise all but the last two bytes are decoded as UTF-16
                // little-endian, leaving the terminator unread.
                if (decoder.DataRemaining == 0)
                {
                    return null;
                }
                if (decoder.DataRemaining <= sizeof(char))
                {
                    return "";
                }
                byte[] data = new byte[decoder.DataRemaining - sizeof(char)];
                fixed (byte* pData = data)
                {
                    decoder.ReadData((uint)data.Length, pData);
                }
                return Encoding.Unicode.GetString(data, 0, data.Length);
            }
        }

        class IPv4Serializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.IPv4; } }
            public Type ManagedType { get { return typeof(IPEndPoint); } }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                // The port comes before the address; the address is reinterpreted as unsigned and
                // widened to long for the IPEndPoint constructor.
                int port = decoder.ReadInt32();
                return new IPEndPoint((uint)decoder.ReadInt32(), port);
            }
        }

        class ObjectArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.ObjectArray; } }
            public Type ManagedType { get { return typeof(object[]); } }
            /// <summary>
            /// Reads nested objects until ReadObject returns false, so an unregistered nested type
            /// also ends the list at that point.
            /// </summary>
            public object Decode(TelvarenBinaryDecoder decoder)
            {
                List<object> objects = new List<object>();
                object obj;
                while (ReadObject(decoder, out obj))
                {
                    objects.Add(obj);
                }
                return objects.ToArray();
            }
        }

        /// <summary>
        /// Builds a spreadsheet-style cell name: columns 0 to 25 become A to Z, and 26 to 701 two
        /// letters, '\x40' + d / 26 then 'A' + d % 26; e.g. column 27, row 5 gives "AB5" and column
        /// 701 gives "ZZ". Out-of-range columns and negative rows are bracketed, e.g. column 702,
        /// row -1 gives "[702][-1]".
        /// </summary>
        static string TableLocationToString(int Row, int Column) 
        {
            StringBuilder location = new StringBuilder();
            if (Column >= 0 && Column < 702)
            {
                int d = Column;
                if (d < 26)
                    location.Append((char)('A' + d));
                else
                {
                    location.Append((char)('\x0040' + d / 26));
                    location.Append((char)('A' + (d % 26)));
                }
            }
            else
            {
                location.Append('[');
                location.Append(Column.ToString());
                location.Append(']');
            }
            if (Row >= 0)
                location.Append(Row.ToString());
            else
            {
                location.Append('[');
                location.Append(Row.ToString());
                location.Append(']');
            }
            return location.ToString();
        }

        #endregion
    }

    /// <summary>
    /// Wraps text so that WriteObject encodes it with the JSONString8 type instead of String8; a
    /// null input becomes the empty string.
    /// </summary>
    public class TelvarenJSONString
    {
        readonly string _string;
        public TelvarenJSONString(string s)
        {
            if (s == null)
                s = "";
            _string = s;
        }

        public override string ToString()
        {
            return _string;
        }

        #region Built-in Serializers

        /// <summary>
        /// Both decode to the same wrapper type, from the 8-bit and 16-bit string forms
        /// respectively.
        /// </summary>
        class Serializer8 : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.JSONString8; } }
            public Type ManagedType { get { return typeof(TelvarenJSONString); } }
            public object Decode(TelvarenBinaryDecoder decoder) { return new TelvarenJSONString(decoder.ReadString8()); }
        }

        class Serializer16 : ITelvarenTypeSerializer
        {
            public int TypeId { get { return (int)TelvarenCoreTypeId.JSONString16; } }
            public Type ManagedType { get { return typeof(TelvarenJSONString); } }
            public object Decode(TelvarenBinaryDecoder decoder) { return new TelvarenJSONString(decoder.ReadString16()); }
        }

        #endregion
    }

    /// <summary>
    /// Represents IDs of TELVAREN types, composed of exception, array and custom flags plus facility, group and number fields.
    /// Internal use only.
    /// </summary>
    internal struct TelvarenTypeId
    {
        /// <summary>
        /// Packed ID: bit 31 exception, bit 30 array, bit 29 custom, bits 16 to 26 facility, bits 5
        /// to 15 group, bits 0 to 4 number.
        /// </summary>
        public int Value;

        /// <summary>
        /// Written as -0x7fffffff - 1, which is int.MinValue with only bit 31 set, because the
        /// literal 0x80000000 is a uint and would need unchecked to become an int.
        /// </summary>
        public const int ExceptionFlag = -0x7fffffff - 1;
        public const int ArrayFlag = unchecked((int)0x40000000);
        public const int CustomFlag = unchecked((int)0x20000000);
        public const int NumberBits = 5;
        public const int GroupBits = 11;
        public const int FacilityBits = 11;

        /// <summary>
        /// Equality and hashing depend only on Value.
        /// </summary>
        public override int GetHashCode()
        {
            return Value;
        }

        public override bool Equals(object obj)
        {
            if (obj is TelvarenTypeId)
            {
                return ((TelvarenTypeId)obj).Value == Value;
            }
            return false;
        }

        public override string ToString()
        {
            // Values with no named TelvarenCoreTypeId member print as their number.
            return ((TelvarenCoreTypeId)Value).ToString();
        }

        public TelvarenTypeId(int value)
        {
            Value = value;
        }

        public TelvarenTypeId(bool exception, int facility, int group, int number)
        {
            // Type IDs built here always carry CustomFlag, and exception IDs also carry the
            // exception flag.
            Value = CustomFlag;
            if (exception)
            {
                Value |= ExceptionFlag;
            }
            // Each field is masked to its width, so oversized inputs are truncated rather than
            // spilling into other fields; e.g. facility 3, group 10, number 2 gives 0x20000000 |
            // 0x30000 | 0x140 | 2 = 0x20030142.
            Value |= ((facility & 0x7ff) << 16) | ((group & 0x7ff) << 5) | (number & 0x1f);
        }

        public TelvarenTypeId(bool exception, int facility, int group, int number, bool isArray)
            : this(exception, facility, group, number)
        {
            if (isArray)
            {
                Value |= ArrayFlag;
            }
        }

        public bool IsException
        {
            get
            {
                return (Value & ExceptionFlag) != 0;
            }
        }

        public bool IsArray
        {
            get
            {
                return (Value & ArrayFlag) != 0;
            }
        }

        public int Facility
        {
            // Masking after the shift keeps the sign fill from a set bit 31 out of the facility.
            get { return (Value >> 16) & 0x7ff; }
        }
        public int Group
        {
            get { return (Value >> 5) & 0x7ff; }
        }
        public int Number
        {
            get { return Value & 0x1f; }
        }

        public static bool IsValid(int value)
        {
            // True only when CustomFlag is set and bits 27 and 28 are clear; the exception and
            // array flags are not checked.
            return (value & 0x38000000) == CustomFlag;
        }

        /// <summary>
        /// BeginWriteObject calls this only after checking that the facility can be implied and the
        /// group is below 128.
        /// </summary>
        public short ToTypeId16(int nominalFacility)
        {
            return new TelvarenTypeId16(IsException, Facility, Group, Number, IsArray).Value;
        }

        public static short ToTypeId16(int value, int nominalFacility)
        {
            TelvarenTypeId typeId = new TelvarenTypeId(value);
            return typeId.ToTypeId16(nominalFacility);
        }
    }
}
