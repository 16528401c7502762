/*
 * Wraps one native trace channel and writes records to it through the native trace library: plain
 * text, formatted integer arguments, tool and cycle operations, failures, exceptions and network
 * payloads. The constructor first looks the channel up by name and, if nothing is found, allocates
 * and registers a native channel structure, keeping only the pointer in _channel. Every public
 * trace method first reads the channel's enabled flag and makes no native call while it is 0.
 * Arguments are packed into cdiag_traceValue records that point at caller stack data or at co-task
 * memory that the caller frees with Dispose. Exceptions thrown by native calls are passed to
 * TelvarenTraceSystem.InternalException instead of reaching the caller.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Diagnostics
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class TelvarenTraceChannel
    {
        #region External API

        /// <summary>
        /// Managed mirror of the native channel descriptor; field order and sizes must match the
        /// native layout because the library reads and writes this memory through a pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct cdiag_traceChannel
        {
            /// <summary>
            /// Nonzero means tracing is on; every trace method here reads this field before doing
            /// any work, and managed code only ever writes 0 to it.
            /// </summary>
            public int enabled;
            public uint id;
            /// <summary>
            /// Holds a TraceLevel value narrowed to a byte; the Level property casts it back.
            /// </summary>
            public byte level;
            public byte visibility;
            /// <summary>
            /// Occupies the two bytes after visibility and is never written by this class.
            /// </summary>
            public readonly ushort reserved;
            public IntPtr name;
            public IntPtr description;
        }

        /// <summary>
        /// One typed argument passed to the native trace calls: a byte length, a type code and a
        /// pointer to the bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct cdiag_traceValue : IDisposable
        {
            /// <summary>
            /// Byte count of the data; for strings it includes the terminating zero byte.
            /// </summary>
            public ushort length16;
            public readonly ushort typeId16;
            public readonly IntPtr data;

            /// <summary>
            /// Create a single int value
            /// </summary>
            public unsafe cdiag_traceValue(int* value)
            {
                // The pointer refers to the caller's own variable, usually a stack parameter, so
                // this record is only valid while that variable is in scope and owns no memory.
                this.length16 = sizeof(int);
                this.typeId16 = (ushort)0x7;
                this.data = new IntPtr(value);
            }

            public unsafe cdiag_traceValue(int* value, int count)
            {
                // Length is count times four bytes, so count 3 gives 12; the product is cast to
                // ushort, so counts above 16383 wrap.
                this.length16 = (ushort)(count * sizeof(int));
                this.typeId16 = (ushort)0x4007;
                this.data = new IntPtr(value);
            }

            public unsafe cdiag_traceValue(uint* value)
            {
                this.length16 = sizeof(uint);
                this.typeId16 = (ushort)0x8;
                this.data = new IntPtr(value);
            }

            public unsafe cdiag_traceValue(float* value)
            {
                // A float is four bytes; like the integer forms, this points at caller memory and
                // allocates nothing.
                this.length16 = 4;
                this.typeId16 = (ushort)0x10;
                this.data = new IntPtr(value);
            }
            /// <summary>
            /// Create a string value.  
            /// </summary>
            public cdiag_traceValue(string value)
            {
                this.typeId16 = (ushort)TelvarenCoreTypeId16.String8;
                this.data = TelvarenTraceSystem.AllocUtf8String(value);
                // AllocUtf8String writes one extra zero byte, so "abc" gives length 4 and "é" (two
                // UTF-8 bytes) gives 3.
                this.length16 = (ushort)(Encoding.UTF8.GetByteCount(value) + 1);
            }

            public unsafe cdiag_traceValue(object value)
            {
                // IPv4 endpoints get an eight-byte binary record, any other non-null object is
                // traced as its ToString text, and null becomes an empty record.
                IPEndPoint ep = value as IPEndPoint;
                if (ep != null && ep.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    byte[] address = ep.Address.GetAddressBytes();
                    this.typeId16 = (ushort)TelvarenCoreTypeId16.IPv4Endpoint;
                    this.length16 = 8;
                    this.data = Marshal.AllocCoTaskMem(8);
                    uint* value1 = (uint*)this.data.ToPointer();
                    *(value1 + 0) = (uint)ep.Port;
                    *(int*)(value1 + 1) = (address[0] << 0) | (address[1] << 8) | (address[2] << 16) | (address[3] << 24);
                }
                else if (value != null)
                {
                    this.typeId16 = (ushort)TelvarenCoreTypeId16.String8;
                    string s = value.ToString();
                    this.data = TelvarenTraceSystem.AllocUtf8String(s);
                    this.length16 = (ushort)(Encoding.UTF8.GetByteCount(s) + 1);
                }
                else
                {
                    // A null argument yields a zero type, zero length and zero pointer, and
                    // Dispose then frees nothing.
                    this.typeId16 = 0;
                    this.data = IntPtr.Zero;
                    this.length16 = 0;
                }
            }

            /// <summary>
            /// Frees the data only for the endpoint and string type codes, which are the two cases
            /// that allocated co-task memory; pointer-based records are left alone.
            /// </summary>
            public void Dispose()
            {

                switch ((TelvarenCoreTypeId16)typeId16)
                {
                    case TelvarenCoreTypeId16.IPv4Endpoint:
                    case TelvarenCoreTypeId16.String8:
                        Marshal.FreeCoTaskMem(this.data);
                        break;
                }
            }
        }

        // Link to the TelvarenTraceSystem primitives
        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern int cdiag_trace_registerChannels(int count, [In] cdiag_traceChannel** channels);

        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern int cdiag_trace_enableChannels(int count, [In] uint* channelIds, int enable);

        /// <summary>
        /// On success the out pointer receives the native channel already known under this name;
        /// the constructor treats a zero pointer as not found.
        /// </summary>
        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern int cdiag_trace_getChannelByName([In, MarshalAs(UnmanagedType.LPStr)] string name, out cdiag_traceChannel* pChannel);

        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern int cdiag_traceRecordWithText([In] cdiag_traceChannel* ch, short recordType,
            [In, MarshalAs(UnmanagedType.LPStr)] string text);

        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern int cdiag_traceRecordDataWithText([In] cdiag_traceChannel* ch, short recordType,
            [In] void* data, ushort size,
            [In, MarshalAs(UnmanagedType.LPStr)] string text);

        /// <summary>
        /// Writes a trace entry with one or two operands enclosed in parentheses
        /// </summary>
        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern int cdiag_traceOperation([In] cdiag_traceChannel* ch, [In, MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
            [In] long* referenceTime, [In] cdiag_traceValue* identifier, [In] cdiag_traceValue* data);

        /// <summary>
        /// Writes a trace element with a 32-bit unsigned identifier.
        /// </summary>
        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern int cdiag_traceOperationID([In] cdiag_traceChannel* ch, [In, MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
            [In] long* referenceTime, uint identifier);

        /// <summary>
        /// Traces an operation identified by a text name rather than a numeric id; used for thread
        /// names and named blocks.
        /// </summary>
        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern int cdiag_traceOperationName([In] cdiag_traceChannel* ch, [In, MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
            [In] long* referenceTime, [In, MarshalAs(UnmanagedType.LPStr)] string identifier);

        /// <summary>
        /// Traces a message accepting several formatted arguments similar to printf
        /// </summary>
        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern int cdiag_traceMessageArgs([In] cdiag_traceChannel* channel, [In, MarshalAs(UnmanagedType.LPStr)] string text, int numArgs,
            [In] cdiag_traceValue* args);


        /// <summary>
        /// Passes both the real payload length and the shorter length actually encoded, together
        /// with the remote address and direction.
        /// </summary>
        [DllImport(TelvarenTraceSystem.DllName)]
        unsafe static extern void cdiag_traceIpData([In] cdiag_traceChannel* ch, uint remoteAddress, uint remotePortNumber,
            bool isSend, short dataType, uint actualDataLength, uint encodedDataLength, [In] void* data);

        /// <summary>
        /// Dll exporting the performance counter
        /// </summary>
        private const String PerfCounterDllName = "CoreDll.dll";

        /// <summary>
        /// Retrieve the system's high resolution current performance count, in sub-milliseconds
        /// </summary>
        [DllImport(PerfCounterDllName, CharSet = CharSet.Auto, EntryPoint = "QueryPerformanceCounter")]
        public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        /// <summary>
        /// Points either at a channel owned by the native library or at a structure allocated by
        /// the constructor; it is set once and never freed by this class.
        /// </summary>
        private unsafe cdiag_traceChannel* _channel;

        #endregion

        /// <summary>
        /// Inspect the channels level value
        /// </summary>
        public unsafe System.Diagnostics.TraceLevel Level
        {
            // Reads the level byte straight from the native structure, so it reflects any change
            // made through that memory.
            get { return (System.Diagnostics.TraceLevel)((*_channel).level); }
        }

        /// <summary>
        /// Inspect the channel's visibility value
        /// </summary>
        public unsafe TelvarenTraceVisibility Visibility
        {
            get { return (TelvarenTraceVisibility)((*_channel).visibility); }
        }

        #region Channel Construction

        /// <summary>
        /// Construct a TelvarenTraceChannel object referencing the
        /// provided channel name, and the specified level and visiblity.
        /// 
        /// This method is ordinarily called only by this object and TelvarenTrace
        /// to construct a channel object referencing the language-runtime's
        /// channels.
        /// </summary>
        /// <param name="name">The expected name of the channel object -- generally precisely the field name</param>
        /// <param name="description">Description of the channel to be recorded in trace as appropriate</param>
        public TelvarenTraceChannel(string name, string description)
            : this(name, description,
            TraceLevel.Info, TelvarenTraceVisibility.Public, true)
        {
        }

        /// <summary>
        /// Forwards to the internal constructor with isApplicationDefined set to true; that flag is
        /// not read by the constructor body.
        /// </summary>
        public TelvarenTraceChannel(string name, string description, TraceLevel level, TelvarenTraceVisibility visibility)
            : this(name, description, level, visibility, true)
        {

        }

        /// <summary>
        /// Resolves the channel by name, or creates and registers a new one, so that _channel is
        /// never null once construction returns.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal unsafe TelvarenTraceChannel(string name, string description, TraceLevel level, TelvarenTraceVisibility visibility, bool isApplicationDefined)
        {
            _channel = null;
            // When tracing is disabled the lookup is skipped and a local, never-enabled structure
            // is built below, so all trace calls on this object do nothing.
            if (!TelvarenTraceSystem.Disabled)
            {
                try
                {
                    cdiag_trace_getChannelByName(name, out _channel);
                }
                catch (DllNotFoundException)
                {
                    TelvarenTraceSystem.Disabled = true;
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
            // Reached when the lookup found nothing, was skipped, or threw; the new structure
            // starts disabled with id 0.
            if ((IntPtr)_channel == IntPtr.Zero)
            {
                // Allocate a channel structure.
                _channel = (cdiag_traceChannel*)Marshal.AllocCoTaskMem(sizeof(cdiag_traceChannel));
                // Create new channel
                _channel->enabled = 0;
                _channel->id = 0;
                // Name and description are copied into zero-terminated UTF-8 co-task memory that
                // the native structure points to.
                _channel->name = TelvarenTraceSystem.AllocUtf8String(name);
                _channel->description = TelvarenTraceSystem.AllocUtf8String(description);
                _channel->level = (byte)level;
                _channel->visibility = (byte)visibility;

                // Try to register it, or disable this trace session if anything goes wrong.
                if (!TelvarenTraceSystem.Disabled)
                {
                    // Pinning the _channel field gives a pointer to the pointer, which the
                    // registration call reads as an array holding one channel.
                    fixed (cdiag_traceChannel** unmanagedPointer = &this._channel)
                    {
                        try
                        {
                            // N.B. If the start of registration works, the trace system takes ownership of all
                            // memory referenced inside the channels list and we do not free anything.                            
                            cdiag_trace_registerChannels(1, unmanagedPointer);
                        }
                        catch (DllNotFoundException)
                        {
                            // Abort registration (leaking memory) if there's no trace native DLL.  While the channel
                            // won't get in the runtime-known channel list, it will still be usable.
                            TelvarenTraceSystem.Disabled = true;
                        }
                        catch (Exception ex)
                        {
                            TelvarenTraceSystem.InternalException(ex);
                        }
                    } /* unmanagedPointer */
                }
            }
        }

        #endregion
        #region Messages
        /// <summary>
        /// Gets whether or not this channel is enabled
        /// </summary>
        public unsafe bool Enabled
        {
            get
            {
                // A nonzero flag in the native structure counts as enabled.
                return (*_channel).enabled != 0;
            }
        }

        /// <summary>
        /// Writes the text as one record with the fixed record type 176; the same type is used by
        /// the params overload.
        /// </summary>
        public unsafe void TraceMessage(string message)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    cdiag_traceRecordWithText(_channel, 176, message);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }

        }

        /// <summary>
        /// Sends the format string and the integer argument to the native formatter, so the text is
        /// not formatted in managed code.
        /// </summary>
        public unsafe void TraceMessage(string format, int a0)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    // The value points at the a0 parameter, which lives until the native call
                    // returns; no Dispose is needed because nothing is allocated.
                    cdiag_traceValue value0 = new cdiag_traceValue(&a0);
                    cdiag_traceMessageArgs(_channel, format, 1, &value0);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        public unsafe void TraceMessage(string format, int a0, int a1)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    // One value record per argument, each pointing at its own parameter.
                    cdiag_traceValue* values = stackalloc cdiag_traceValue[2];
                    values[0] = new cdiag_traceValue(&a0);
                    values[1] = new cdiag_traceValue(&a1);
                    cdiag_traceMessageArgs(_channel, format, 2, values);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        /// <summary>
        /// Same as the two-argument form, with three stack-allocated value records.
        /// </summary>
        public unsafe void TraceMessage(string format, int a0, int a1, int a2)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    cdiag_traceValue* values = stackalloc cdiag_traceValue[3];
                    values[0] = new cdiag_traceValue(&a0);
                    values[1] = new cdiag_traceValue(&a1);
                    values[2] = new cdiag_traceValue(&a2);
                    cdiag_traceMessageArgs(_channel, format, 3, values);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        public unsafe void TraceMessage(string format, int a0, int a1, int a2, int a3)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    cdiag_traceValue* values = stackalloc cdiag_traceValue[4];
                    values[0] = new cdiag_traceValue(&a0);
                    values[1] = new cdiag_traceValue(&a1);
                    values[2] = new cdiag_traceValue(&a2);
                    values[3] = new cdiag_traceValue(&a3);
                    cdiag_traceMessageArgs(_channel, format, 4, values);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        /// <summary>
        /// Unlike the integer overloads, this formats the message in managed code and sends it as
        /// plain text.
        /// </summary>
        public unsafe void TraceMessage(string format, params object[] args)
        {
            if ((*_channel).enabled != 0)
            {
                // String.Format runs outside the try block, so a bad format string or argument
                // list throws to the caller instead of going to InternalException.
                string s = String.Format(format, args);
                try
                {
                    cdiag_traceRecordWithText(_channel, 176, s);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes the end of a tool operation identified by toolId, with no data operand.
        /// </summary>
        public unsafe void TraceToolRun(uint toolId, UInt64 startTime)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    cdiag_traceValue id = new cdiag_traceValue(&toolId);
                    // The unsigned start time is reinterpreted in place as a signed 64-bit value;
                    // the bits are passed unchanged.
                    cdiag_traceOperation(_channel, TraceOperationKind.Tool | TraceOperationKind.End, (Int64*)&startTime, &id, null);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        /// <summary>
        /// Same as the two-argument form, with the float result as a second operand.
        /// </summary>
        public unsafe void TraceToolRun(uint toolId, UInt64 startTime, float result)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    cdiag_traceValue id = new cdiag_traceValue(&toolId);
                    cdiag_traceValue data = new cdiag_traceValue(&result);
                    cdiag_traceOperation(_channel, TraceOperationKind.Tool | TraceOperationKind.End, (Int64*)&startTime, &id, &data);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        /// <summary>
        /// Writes a record of type 189 whose four data bytes are the status code, followed by the
        /// message text.
        /// </summary>
        public unsafe void TraceFailure(int status, string message)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    // The data pointer targets the status parameter on the stack, which stays
                    // valid for the duration of the call.
                    cdiag_traceRecordDataWithText(_channel, 189, &status, sizeof(int), message);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        /// <summary>
        /// Uses the same record type as TraceFailure, with the exception's HRESULT as the status
        /// and its Message as the text.
        /// </summary>
        public unsafe void TraceException(Exception ex)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    // Marshal.GetHRForException maps the exception to an HRESULT code.
                    int hr = Marshal.GetHRForException(ex);
                    cdiag_traceRecordDataWithText(_channel, 189, &hr, sizeof(int), ex.Message);
                }
                catch (Exception ex0)
                {
                    TelvarenTraceSystem.InternalException(ex0);
                }
            }
        }

        #region TraceOperation* calls

        /// <summary>
        /// Returns an object whose Dispose writes the end record; while the channel is disabled it
        /// returns null, which a using statement accepts.
        /// </summary>
        public unsafe IDisposable TraceBlock(string name)
        {

            // The kind is MatchTask | End, which is 0xC000 because Block is 0.
            if ((*_channel).enabled != 0)
                return new TraceDisposer(this, name as string, TraceOperationKind.MatchTask | TraceOperationKind.End);
            return null;
        }

        /// <summary>
        /// Same scheme as TraceBlock with the Function bit added, giving 0xC001.
        /// </summary>
        public unsafe IDisposable TraceFunction(string name)
        {

            if ((*_channel).enabled != 0)
                return new TraceDisposer(this, name as string, TraceOperationKind.Function | TraceOperationKind.MatchTask | TraceOperationKind.End);
            return null;
        }

        /// <summary>
        /// Writes a cycle-start operation identified only by the sequence number.
        /// </summary>
        public unsafe void TraceBeginCycle(uint sequenceNumber)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    // A null reference time is passed because a start record has no earlier
                    // timestamp.
                    cdiag_traceOperationID(_channel, TraceOperationKind.Cycle, null, sequenceNumber);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        /// <summary>
        /// Sends the sequence number as the identifier and the object as a data operand built by
        /// the object constructor of cdiag_traceValue.
        /// </summary>
        public unsafe void TraceBeginCycle(uint sequenceNumber, object data)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    cdiag_traceValue id = new cdiag_traceValue(&sequenceNumber);
                    cdiag_traceValue value = new cdiag_traceValue(data);
                    try
                    {
                        cdiag_traceOperation(_channel, TraceOperationKind.Cycle, null, &id, &value);
                    }
                    finally
                    {
                        // The data value may own co-task memory (string or endpoint), so it is
                        // freed even if the native call throws; the id value points at a parameter
                        // and needs no freeing.
                        value.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        /// <summary>
        /// The kind Function | Tool | End equals Cycle | End, because 1 | 2 is 3, giving 0x8003.
        /// </summary>
        public unsafe void TraceEndCycle(uint sequenceNumber)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    // Uses the same id-only native call as TraceBeginCycle, so begin and end
                    // records carry the same sequence number.
                    cdiag_traceOperationID(_channel, TraceOperationKind.Function | TraceOperationKind.Tool | TraceOperationKind.End, null, sequenceNumber);
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }

        public unsafe void TraceEndCycle(uint sequenceNumber, object data)
        {
            if ((*_channel).enabled != 0)
            {
                try
                {
                    cdiag_traceValue id = new cdiag_traceValue(&sequenceNumber);
                    cdiag_traceValue value = new cdiag_traceValue(data);
                    try
                    {
                        cdiag_traceOperation(_channel, TraceOperationKind.Function | TraceOperationKind.Tool | TraceOperationKind.End, null, &id, &value);
                    }
                    finally
                    {
                        value.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    TelvarenTraceSystem.InternalException(ex);
                }
            }
        }


        /// <summary>
        /// Returns a disposer that records the start count now and writes a 0xC003 operation (Cycle
        /// | MatchTask | End) with this id when disposed.
        /// </summary>
        public unsafe IDisposable TraceCycle(uint sequenceNumber)
        {

            if ((*_channel).enabled != 0)
                return new TraceDisposer(this, sequenceNumber, TraceOperationKind.Function | TraceOperationKind.Tool | TraceOperationKind.MatchTask | TraceOperationKind.End);
            return null;
        }

        public unsafe IDisposable TraceCycle(string name)
        {

            if ((*_channel).enabled != 0)
                return new TraceDisposer(this, name as string, TraceOperationKind.Function | TraceOperationKind.Tool | TraceOperationKind.MatchTask | TraceOperationKind.End);
            return null;
        }

        /// <summary>
        /// Same as the id-only form, but the disposer sends data as a second operand; null data
        /// falls back to the id-only record.
        /// </summary>
        public unsafe IDisposable TraceCycle(uint sequenceNumber, object data)
        {
            if ((*_channel).enabled != 0)
                return new TraceDisposer(this, sequenceNumber, data, TraceOperationKind.Function | TraceOperationKind.Tool | TraceOperationKind.MatchTask | TraceOperationKind.End);
            return null;
        }

        /// <summary>
        /// Records the start time on construction and writes the matching
        /// end-of-operation record when disposed.
        /// </summary>
        private class TraceDisposer : IDisposable
        {
            /// <summary>
            /// Not readonly because QueryPerformanceCounter writes it through an out parameter and
            /// Dispose pins it to pass its address.
            /// </summary>
            private long _timestamp;
            private readonly TraceOperationKind _kind;
            private readonly object _data;
            private readonly uint _id;
            private readonly TelvarenTraceChannel _parent;

            public TraceDisposer(TelvarenTraceChannel parent, string name, TraceOperationKind kind)
            {
                QueryPerformanceCounter(out _timestamp);
                _parent = parent;
                _data = name;
                // UInt32.MaxValue marks a name-based disposer; Dispose uses it to choose the name
                // call instead of the id-plus-data call.
                _id = UInt32.MaxValue;
                _kind = kind;
            }

            /// <summary>
            /// Leaves _data null, so Dispose always takes the id-only path.
            /// </summary>
            public TraceDisposer(TelvarenTraceChannel parent, uint id, TraceOperationKind kind)
            {
                QueryPerformanceCounter(out _timestamp);
                _parent = parent;
                _id = id;
                _kind = kind;
            }

            /// <summary>
            /// If data is null, Dispose also takes the id-only path, so such a cycle looks the same
            /// as one from the id-only constructor.
            /// </summary>
            public TraceDisposer(TelvarenTraceChannel parent, uint id, object data, TraceOperationKind kind)
            {
                QueryPerformanceCounter(out _timestamp);
                _parent = parent;
                _id = id;
                _data = data;
                _kind = kind;
            }

            public unsafe void Dispose()
            {
                // Pins the field holding the start count so its address can be passed as the
                // reference time.
                fixed (long* startTime = &_timestamp)
                {
                    try
                    {
                        // A null name from the string constructor also lands here, sending
                        // UInt32.MaxValue as the id.
                        if (_data == null)
                        {
                            cdiag_traceOperationID(_parent._channel, _kind, startTime, _id);
                        }
                        else if (_id == UInt32.MaxValue)
                        {
                            // Reached for the string constructor, and also for the id-plus-data
                            // constructor when the id is UInt32.MaxValue, in which case data is
                            // sent as its ToString text.
                            cdiag_traceOperationName(_parent._channel, _kind, startTime, _data.ToString());
                        }
                        else
                        {
                            // The id is copied into a local so its address can be taken without
                            // pinning this object.
                            uint sequence = _id;
                            cdiag_traceValue id = new cdiag_traceValue(&sequence);
                            cdiag_traceValue value = new cdiag_traceValue(_data);
                            try
                            {
                                cdiag_traceOperation(_parent._channel, _kind, startTime, &id, &value);
                            }
                            finally
                            {
                                value.Dispose();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TelvarenTraceSystem.InternalException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Operation codes passed to the native calls: the low bits give the class and the two high
        /// bits are End and MatchTask flags that are combined with them.
        /// </summary>
        [FlagsAttribute]
        private enum TraceOperationKind : int
        {
            /// <summary>
            /// Block is 0, so a block kind consists of its flags alone.
            /// </summary>
            Block = 0,

            // Function / Tool
            Function = cdiag_traceOperation_Call,
            Tool = cdiag_traceOperation_Tool,

            /// <summary>
            /// The value 3 equals Function | Tool, so combining those two flags produces a cycle
            /// code.
            /// </summary>
            Cycle = cdiag_traceOperation_Loop,

            Task = cdiag_traceOperation_Co1,
            /// <summary>
            /// Task is 20, so Sleep, Wait and Lock are 21, 22 and 23.
            /// </summary>
            Sleep = cdiag_traceOperation_Co1 | cdiag_traceOperation_ClassMask0,
            Wait = cdiag_traceOperation_Co1 | cdiag_traceOperation_ClassMask1,
            Lock = cdiag_traceOperation_Co1 | cdiag_traceOperation_ClassMask0 | cdiag_traceOperation_ClassMask1,

            ImageAcquisition = cdiag_traceOperation_IO1,
            Exposure = cdiag_traceOperation_IO1 | cdiag_traceOperation_ClassMask0,

            DiscreteInput = cdiag_traceOperation_IO2,
            /// <summary>
            /// 40 | 41 is 41, so DiscreteOutput equals the plain output code; DiscreteInputLow is
            /// 42 and DiscreteOutputLow is 43.
            /// </summary>
            DiscreteOutput = cdiag_traceOperation_IO2 | cdiag_traceOperation_IO3,

            DiscreteInputLow = cdiag_traceOperation_IO2 | cdiag_traceOperation_ClassMask1,
            DiscreteOutputLow = cdiag_traceOperation_IO3 | cdiag_traceOperation_ClassMask1,

            /// <summary>
            /// At 0x4000 and 0x8000 these flags stay clear of every class code, which are all below
            /// 64.
            /// </summary>
            MatchTask = cdiag_traceOperation_MatchTask,
            End = cdiag_traceOperation_End,
        }

        /// <summary>
        /// Native operation class codes; the values must match the ones the trace library expects.
        /// </summary>
        const int cdiag_traceOperation_Call = 1;   // Function call
        const int cdiag_traceOperation_Tool = 2;   // Tool execution
        const int cdiag_traceOperation_Loop = 3;   // Generic loop
        const int cdiag_traceOperation_Co1 = 20;  // OS Task
        const int cdiag_traceOperation_IO1 = 30;  // Image acquisition, hardware level
        const int cdiag_traceOperation_IO2 = 40;  // Discrete IO
        const int cdiag_traceOperation_IO3 = 41;  // output only
        const int cdiag_traceOperation_ClassMask0 = 1;   // Bit 0 of the operation class
        const int cdiag_traceOperation_ClassMask1 = 2;   // Bit 1 of the operation class
        const int cdiag_traceOperation_End = 0x8000;  // Mark the end of an operation
        const int cdiag_traceOperation_MatchTask = 0x4000;  // Attempt to set/query task context for matches
        #endregion
        #region Thread Helpers

        /// <summary>
        /// Writes a task begin or end record for the current thread on the task-lifetime channel,
        /// doing nothing while that channel is disabled.
        /// </summary>
        internal static void InternalTraceThread(bool begin)
        {
            if (TelvarenTrace.OS.TaskLifetime.Enabled)
            {
                try
                {
                    // Unnamed threads are traced under the name "thread".
                    string tname = Thread.CurrentThread.Name ?? "thread";
                    unsafe
                    {
                        // Begin sends kind 20 and end sends 20 | 0x8000, with no reference time.
                        cdiag_traceOperationName(TelvarenTrace.OS.TaskLifetime._channel,
                            begin ? TraceOperationKind.Task : TraceOperationKind.Task | TraceOperationKind.End,
                            null, tname);
                    }
                }
                catch (Exception ex1)
                {
                    TelvarenTraceSystem.InternalException(ex1);
                }
            }
        }

        #endregion

        #region Trace IP Info

        /// <summary>
        /// Traces a network payload for a remote address and port; the arguments are checked before
        /// the enabled flag, so invalid ones throw even while tracing is off.
        /// </summary>
        public unsafe void TraceIpData(uint remoteAddress, uint remotePortNumber, bool isSend,
            Byte[] data, int offset, int count)
        {
            if (data != null)
            {
                // Offset must lie inside the array, so any non-null empty array throws even with
                // count 0.
                if (offset < 0 || offset >= data.Length)
                    throw new ArgumentException();
                // The range must fit: with a 100-byte array, offset 90 and count 10 pass, while
                // count 11 throws.
                if (count < 0 || offset + count > data.Length)
                    throw new ArgumentException();
            }
            else if (count != 0 || offset != 0)
                throw new ArgumentException();

            // A null array with zero offset and count reaches here and pins to a null pointer.
            if ((*_channel).enabled != 0)
            {
                fixed (Byte* p = data)
                {
                    try
                    {
                        // The native call receives the full count as the actual length and at most
                        // 256 as the encoded length, so a 1000-byte payload reports 1000 and 256.
                        cdiag_traceIpData(
                            _channel,
                            remoteAddress,
                            remotePortNumber,
                            isSend,
                            16388,
                            (uint)count,
                            (uint)Math.Min(count, 256),
                            p + offset);
                    }
                    catch (Exception ex)
                    {
                        TelvarenTraceSystem.InternalException(ex);
                    }
                }
            }
        }

        #endregion
    }
}
