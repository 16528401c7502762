/*
 * Keeps a static table that maps 32-bit type IDs to type serializers, and uses it to turn one
 * binary-encoded object into a managed value. The static constructor fills the table by scanning
 * the executing assembly, and RegisterSerializer can add to it or replace entries later.
 * ReadObject opens an object on the decoder and reads its type ID. It then chooses one of three
 * paths: a registered serializer decodes the value, an exception-flagged ID becomes an exception
 * instance, or an array-flagged ID is decoded element by element with the serializer for its
 * element type. Every read that opens successfully is closed again through EndReadObject. The
 * nested classes supply scalar, string, table-location, end-point and object-array decoding, and
 * each is keyed by its TypeId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// Serializes and deserializes TELVAREN objects.
    /// This class contains only static members.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public partial class TelvarenSerializer
    {
        /// <summary>
        /// Every read and write of this table takes a lock on the dictionary itself, so
        /// registration and lookup can run on different threads.
        /// </summary>
        static readonly Dictionary<int, ITelvarenTypeSerializer> __typeSerializers =
                                new Dictionary<int, ITelvarenTypeSerializer>();

        /// <summary>
        /// Registers a type serializer.
        /// This method is thread-safe.
        /// </summary>
        /// <param name="serializer">The type serializer to be registered.</param>
        public static void RegisterSerializer(ITelvarenTypeSerializer serializer)
        {
            lock (__typeSerializers)
            {
                // The indexer overwrites any existing entry, so a second serializer with the same
                // TypeId replaces the first one instead of throwing.
                __typeSerializers[serializer.TypeId] = serializer;
            }
        }

        /// <summary>
        /// Registers all the type serializers defined in an assembly.
        /// This method is thread-safe.
        /// </summary>
        /// <param name="assembly">
        /// The DLL or EXE where the type serializers are defined.
        /// </param>
        public static void RegisterAllSerializers(Assembly assembly)
        {
            // The lock is held for the whole scan, including each serializer's constructor, so a
            // lookup from another thread waits until the scan has finished.
            lock (__typeSerializers)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    // The types that load (null for the others).
                    types = e.Types;
                }
                foreach (Type tp in types)
                {
                    bool isSerializer;
                    try
                    {
                        // Only concrete classes that implement the serializer interface qualify,
                        // and Activator.CreateInstance needs a parameterless constructor on each
                        // of them. Null entries left by a partial type load are filtered out here.
                        isSerializer = tp != null && tp.IsClass &&
                            typeof(ITelvarenTypeSerializer).IsAssignableFrom(tp) &&
                            !tp.IsAbstract;
                    }
                    catch (TypeLoadException)
                    {
                        // A type whose base type does not load here (such as a WPF one under Mono).
                        isSerializer = false;
                    }
                    if (isSerializer)
                    {
                        ITelvarenTypeSerializer serializer = (ITelvarenTypeSerializer)
                                                        Activator.CreateInstance(tp);
                        // Types are visited in the order GetTypes returns them, so if two
                        // serializers share a TypeId, the one visited later wins.
                        __typeSerializers[serializer.TypeId] = serializer;
                    }
                }
            }
        }

        /// <summary>
        /// The runtime runs this once, before any static member is first used, so the built-in
        /// serializers are in place before the first RegisterSerializer or ReadObject call.
        /// </summary>
        static TelvarenSerializer()
        {
            RegisterAllSerializers(Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Deserializes the first object in the given data stream.
        /// </summary>
        /// <param name="stream">the stream to read</param>
        /// <param name="obj">
        /// the object that was deserialized
        /// </param>
        /// <returns>
        /// true when an object was deserialized;
        /// false when an object could not be deserialized
        /// </returns>
        public static bool ReadObject(Stream stream, out object obj)
        {
            // A new decoder is built on every call, so this overload holds no decoding state
            // between calls.
            return ReadObject(new TelvarenBinaryDecoder(stream, 0), out obj);
        }

        /// <summary>
        /// Deserializes the first object in the given NBOF buffer.
        /// </summary>
        /// <param name="decoder">the NBOF buffer to decode</param>
        /// <param name="obj">
        /// the object that was deserialized
        /// </param>
        /// <returns>
        /// true when an object was deserialized;
        /// false when an object could not be deserialized
        /// </returns>
        public static bool ReadObject(TelvarenBinaryDecoder decoder, out object obj)
        {
            // Set up front so that every false return leaves obj as null.
            obj = null;
            var info = new TelvarenObjectInfo();

            // If the object cannot be opened, the method returns before the try block, so
            // EndReadObject is paired only with a successful BeginReadObject.
            if (!decoder.BeginReadObject(info))
            {
                return false;
            }

            try
            {
                ITelvarenTypeSerializer serializer = null;
                // Only the lookup happens under the lock; Decode runs unlocked, so nested reads do
                // not hold up registration on other threads.
                lock (__typeSerializers)
                {
                    __typeSerializers.TryGetValue(info.typeId, out serializer);
                }

                // Serializer found, decode from NBOF
                if (serializer != null)
                {
                    // A registered serializer takes priority over both flag checks. An ID that has
                    // its own entry, such as 0x60000004, is therefore decoded directly and never
                    // reaches the array path below.
                    obj = serializer.Decode(decoder);
                    return true;
                }

                // Is exception? Create a matching instance
                if ((info.typeId & (int)TelvarenTypeId.ExceptionFlag) != 0)
                {
                    // Handle special values
                    switch (info.typeId)
                    {
                        // Each of these IDs has the exception flag 0x80000000 set and maps to a
                        // fixed exception type with no message. No payload is read, yet the method
                        // still returns true.
                        case unchecked((int)0xA0000001):
                            obj = new ArgumentNullException();
                            break;

                        case unchecked((int)0xA0000002):
                            obj = new ArgumentException();
                            break;

                        case unchecked((int)0xA0000008):
                            obj = new UnauthorizedAccessException();
                            break;

                        case unchecked((int)0xA00016A7):
                            obj = new MissingMemberException();
                            break;

                        default:
                            // Any other exception-flagged ID is passed to the framework as an
                            // HRESULT. Its top bit makes it negative, which is a failure code, so
                            // an exception object comes back.
                            obj = Marshal.GetExceptionForHR(info.typeId);
                            break;
                    }
                    return true;
                }

                // Is array? Find the type of its elements

                // Not an array? Nothing to decode
                if ((info.typeId & (int)TelvarenTypeId.ArrayFlag) == 0)
                {
                    // An ID with no serializer and neither flag cannot be decoded. The finally
                    // block still closes the object.
                    return false;
                }

                // Clearing ArrayFlag gives the element's scalar ID. For example, 0x60000009
                // without an entry of its own becomes 0x20000009, and Int64Serializer then decodes
                // each element. An ID with both the exception and array flags set never reaches
                // here, because the exception branch returns first.
                int elemTypeId = info.typeId & ~(int)TelvarenTypeId.ArrayFlag;
                // This lookup is taken under the lock, like the one above.
                bool found;
                lock (__typeSerializers)
                {
                    found = __typeSerializers.TryGetValue(elemTypeId, out serializer);
                }
                if (!found)
                {
                    // No serializer for element type, can't decode
                    return false;
                }

                var list = new ArrayList();
                // With sub-objects, each element is a full nested object read through a recursive
                // ReadObject, and reading stops at the first one that fails. In that branch the
                // element serializer only supplies ManagedType.
                if (decoder.HasSubObjects)
                {
                    // Elements stored as sub-objects
                    object element;
                    while (ReadObject(decoder, out element))
                    {
                        list.Add(element);
                    }
                }
                else
                {
                    // Packed elements are decoded back to back until the current object has no
                    // data left; an empty payload gives a zero-length array.
                    while (decoder.DataRemaining > 0)
                    {
                        // Decode packed NBOF array elements
                        object element = serializer.Decode(decoder);
                        list.Add(element);
                    }
                }

                // ArrayList.ToArray(Type) throws InvalidCastException if any element cannot be
                // stored as ManagedType. This matters for sub-object elements, which are decoded
                // by their own type IDs.
                obj = list.ToArray(serializer.ManagedType);
                return true;
            }
            finally
            {
                // Runs after a success, a false return or an exception alike, so the decoder
                // always leaves the object it opened.
                decoder.EndReadObject(info);
            }
        }

        class UInt8Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000004; }
            }

            public Type ManagedType
            {
                get { return typeof(byte); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                return decoder.ReadByte();
            }
        }

        partial class UInt8ArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                // This is the scalar ID 0x20000004 with ArrayFlag 0x40000000 added. Because it is
                // registered under that ID, the first lookup in ReadObject finds it, and the
                // element-by-element path is never used for this ID.
                get { return 0x60000004; }
            }

            public Type ManagedType
            {
                get { return typeof(byte[]); }
            }
        }

        class Int16Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000005; }
            }

            public Type ManagedType
            {
                get { return typeof(Int16); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                return decoder.ReadInt16();
            }
        }

        partial class Int16ArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x60000005; }
            }

            public Type ManagedType
            {
                get { return typeof(short[]); }
            }
        }

        class UInt16Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000006; }
            }

            public Type ManagedType
            {
                get { return typeof(UInt16); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                // The signed value is reinterpreted as unsigned without a range check, so a read
                // of -1 becomes 65535. The same reinterpretation applies in the 32-bit and 64-bit
                // unsigned serializers.
                return (UInt16)decoder.ReadInt16();
            }
        }

        partial class UInt16ArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x60000006; }
            }

            public Type ManagedType
            {
                get { return typeof(ushort[]); }
            }
        }

        class Int32Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000007; }
            }

            public Type ManagedType
            {
                get { return typeof(Int32); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                return decoder.ReadInt32();
            }
        }



        partial class Int32ArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x60000007; }
            }

            public Type ManagedType
            {
                get { return typeof(Int32[]); }
            }
        }

        class UInt32Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000008; }
            }

            public Type ManagedType
            {
                get { return typeof(UInt32); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                return (UInt32)decoder.ReadInt32();
            }
        }

        partial class UInt32ArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x60000008; }
            }

            public Type ManagedType
            {
                get { return typeof(uint[]); }
            }
        }

        class Int64Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000009; }
            }

            public Type ManagedType
            {
                get { return typeof(Int64); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                return decoder.ReadInt64();
            }
        }

        class UInt64Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x2000000A; }
            }

            public Type ManagedType
            {
                get { return typeof(UInt64); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                return (UInt64)decoder.ReadInt64();
            }
        }

        class FloatSerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000010; }
            }

            public Type ManagedType
            {
                get { return typeof(float); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                return decoder.ReadSingle();
            }
        }

        partial class FloatArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x60000010; }
            }

            public Type ManagedType
            {
                get { return typeof(float[]); }
            }
        }

        class DoubleSerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000011; }
            }

            public Type ManagedType
            {
                get { return typeof(double); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                return decoder.ReadDouble();
            }
        }

        partial class DoubleArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x60000011; }
            }

            public Type ManagedType
            {
                get { return typeof(double[]); }
            }
        }

        /// <summary>
        /// Formats a cell position as column letters followed by the row number. Columns 0–25
        /// become A–Z. Columns 26–701 take two letters: for 27, 27/26 = 1 gives 'A' after '@', and
        /// 27%26 = 1 gives 'B', so the result is "AB". Row 5 with column 27 gives "AB5", and 701
        /// gives "ZZ". Columns outside 0–701, such as 702, are written in brackets, as in "[702]".
        /// A negative row is also bracketed, so row -1 with column 0 gives "A[-1]". Rows are not
        /// shifted, so row 0 with column 0 gives "A0".
        /// </summary>
        static string TableLocationToString(int Row, int Column)
        {
            var str = new StringBuilder();

            if (Column < 0 || Column >= 26 + 26 * 26)
            {
                str.Append('[');
                str.Append(Column.ToString());
                str.Append(']');
            }
            else if (Column < 26)
            {
                str.Append(unchecked((char)('A' + Column)));
            }
            else
            {
                str.Append(unchecked((char)('@' + Column / 26)));
                str.Append(unchecked((char)('A' + Column % 26)));
            }

            if (Row < 0)
            {
                str.Append('[');
                str.Append(Row.ToString());
                str.Append(']');
            }
            else
            {
                str.Append(Row.ToString());
            }

            return str.ToString();
        }

        class TableLocation16Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000048; }
            }

            public Type ManagedType
            {
                get { return typeof(string); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                // The row is read before the column; swapping these two reads would transpose
                // every location.
                var r = (int)decoder.ReadInt16();
                var c = (int)decoder.ReadInt16();

                return TableLocationToString(r, c);
            }
        }

        class TableLocation32Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000049; }
            }

            public Type ManagedType
            {
                get { return typeof(string); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                var r = (int)decoder.ReadInt32();
                var c = (int)decoder.ReadInt32();

                return TableLocationToString(r, c);
            }
        }

        class String8Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000061; }
            }

            public Type ManagedType
            {
                get { return typeof(string); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                return decoder.ReadString8();
            }
        }

        class String16Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000062; }
            }

            public Type ManagedType
            {
                get { return typeof(string); }
            }

            public unsafe object Decode(TelvarenBinaryDecoder decoder)
            {
                // The string's size is taken from the bytes left in the current object, not from a
                // length field. No data gives null, and one or two bytes give an empty string.
                uint length = decoder.DataRemaining;

                if (length == 0)
                {
                    return null;
                }
                if (length <= 2)
                {
                    return "";
                }

                // The final two bytes are left unread and are not part of the text. For example, 8
                // remaining bytes yield 6 bytes, which decode to 3 UTF-16 little-endian
                // characters.
                byte[] rawString = new byte[length - 2];

                // The fixed statement pins the array so the pointer passed to ReadData stays valid
                // while the bytes are copied.
                fixed (byte* pBytes = rawString)
                {
                    decoder.ReadData((uint)rawString.Length, pBytes);
                }

                return Encoding.Unicode.GetString(rawString, 0, rawString.Length);
            }
        }

        class IPv4Serializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x20000051; }
            }

            public Type ManagedType
            {
                get { return typeof(IPEndPoint); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                // The port is read before the address, and this order is part of the wire layout.
                int port = decoder.ReadInt32();
                // Casting through uint before widening to long keeps addresses with the top bit
                // set non-negative; for example, a raw -1 becomes 4294967295, which is within the
                // range IPEndPoint accepts.
                long address = (uint)decoder.ReadInt32();
                return new IPEndPoint(address, port);
            }
        }

        class ObjectArraySerializer : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x60000040; }
            }

            public Type ManagedType
            {
                get { return typeof(object[]); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                var list = new List<object>();

                object element;
                // Every element is a nested object decoded by its own type ID, so one array can
                // mix types. The first sub-object that cannot be decoded ends the list.
                while (ReadObject(decoder, out element))
                {
                    list.Add(element);
                }

                return list.ToArray();
            }
        }
    }
}
