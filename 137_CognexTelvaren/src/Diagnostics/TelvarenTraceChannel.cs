using System;
using System.Diagnostics;
using System.Threading;
using System.Net;
using System.Runtime.InteropServices;
using System.ComponentModel;

#pragma warning disable 1591 // Disable "Missing XML comment for publicly visible type or member 'namespace.class.member'" warnings

namespace Cognex.Telvaren.Diagnostics
{
	/// <summary>
	/// A logical tracing channel.
	/// </summary>
	///
	/// <remarks>
	/// <para>
	/// A trace channel represents an event source.  Records are generated on a channel, and they are
	/// then collected, processed, and analyzed by diagnostic tools to diagnose problems during debugging
	/// activity.
	///
	/// Message content on channels marked as Public or Internal is expected to be meaningful.  Tools will
	/// assume that the text of the messages can be displayed for the user.  Therefore, messages on these
	/// trace channels must not include any Secure or Sensitive data.
	/// </para>
	///
	/// <para>
	/// Tools like the CAPA Trace Viewer allow end-users to enable and disable trace channels as needed.
	/// The intent is that end-users can use their knowledge of the system to create the ideal set of
	/// trace channels to use for identifying and reporting problems.  Therefore unless vision tools
	/// have special semantics, they should not usually have private (per app domain) trace channels created.
	/// Instead, vision tools should trace to appropriately named public or internal trace channels.  This
	/// allows the end user to determine, e.g. which instances of the tool are the ones needing debugging which
	/// they may do by enabling / disabling specific trace channels with tools like CAPA Trace Viewer.
	/// </para>
	///
	/// <para>
	/// To create a trace channel, invoke the constructor.  If a channel with the same name has already been
	/// registered, the existing channel is used.
	/// </para>
	///
	/// <example>
	/// <para>To create a trace channel:</para>
	/// <code>
	///	namespace SampleAssembly
	///	{
	///		public class Logger : IDisposable
	///		{
	///			public Logger( string filename )
	///			{
	///				_traceChannel = new TelvarenTraceChannel( "Logger Output File",
	///					"Records standard logger messages to a particular output file." );
	///			}
	///
	///			// etc.
	///		}
	///	}
	/// </code>
	/// </example>
	///
	/// <para>
	/// To send a trace message to this channel, invoke the TraceMessage() member function:
	/// </para>
	///
	/// <example>
	/// <code>
	///	using System.Diagnostics;
	///
	///	namespace SampleAssembly
	///	{
	///		public class Logger : IDisposable
	///		{
	///			public void Trace( TraceLevel level, string msg )
	///			{
	///				if( level &lt;= _channel.Level )
	///				{
	///					_channel.TraceMessage( msg );
	///				}
	///			}
	///
	///			// etc.
	///		}
	///	}
	/// </code>
	/// </example>
	/// </remarks>
	[CLSCompliant(false)]
	[ComVisible(false)]
	public class TelvarenTraceChannel
	{
		//
		// Constants
		//

		/// <summary>
		/// The name of the Win32 API DLL that must be loaded in order to get high precision timing information.
		/// </summary>
		private const string PerfCounterDllName = "Kernel32.dll";

		/// <summary>
		/// Triggers QueryPerformanceCounter to read the current value of the high-resolution performance counter.
		/// </summary>
		/// <param name="lpPerformanceCount">Returns with the current reading of the high-resolution performance
		/// counter.</param>
		/// <returns>TRUE (non-zero) if successful.  FALSE if an error occurred trying to read the hardware clock (rare).</returns>
		[DllImport(PerfCounterDllName, CharSet = CharSet.Auto)]
		public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
		
		/// <summary>
		/// This reads the level straight from the native record. A reused channel therefore reports
		/// the level set natively, not the one given to the constructor.
		/// </summary>
		public TraceLevel Level
		{
			get
			{
				unsafe
				{
					// The native byte is cast directly to TraceLevel, so the native side must
					// store TraceLevel's numeric values.
					return (TraceLevel)_channel->level;
				}
			}
		}

		/// <summary>
		/// This is read from the native record for the same reason as Level.
		/// </summary>
		public TelvarenTraceVisibility Visibility
		{
			get
			{
				unsafe
				{
					// The native byte is cast directly to the visibility enum in the same way.
					return (TelvarenTraceVisibility)_channel->visibility;
				}
			}
		}

		//
		// Interop with diagnostic library
		//
		struct cdiag_traceValue : IDisposable
		{
			/// <summary>
			/// The value borrows the caller's pointer. The pointed-to int must stay alive and fixed
			/// until the native call returns, which is why callers pass locals or parameters by
			/// address.
			/// </summary>
			unsafe public cdiag_traceValue(Int32* value)
			{
				length16 = sizeof(Int32);
				// This is a 4-byte scalar Int32.
				typeId16 = (ushort) Serialization.TelvarenCoreTypeId16.Int32;
				data = (IntPtr) value;
			}

			unsafe public cdiag_traceValue(Int32* value, int count)
			{
				// The length is the byte count of the whole array: for example, 3 ints give 12
				// bytes.
				length16 = (ushort)(sizeof(Int32) * count);
				typeId16 = (ushort) Serialization.TelvarenCoreTypeId16.Int32Array;
				data = (IntPtr) value;
			}

			unsafe public cdiag_traceValue(UInt32* value)
			{
				// This is a 4-byte UInt32 scalar.
				length16 = sizeof(UInt32);
				typeId16 = (ushort) Serialization.TelvarenCoreTypeId16.UInt32;
				data = (IntPtr) value;
			}

			unsafe public cdiag_traceValue(float* value)
			{
				// This is a 4-byte Single.
				length16 = sizeof(float);
				typeId16 = (ushort) Serialization.TelvarenCoreTypeId16.Single;
				data = (IntPtr) value;
			}

			public cdiag_traceValue(string value)
			{
				typeId16 = (ushort) Serialization.TelvarenCoreTypeId16.String8;
				// This buffer is owned by the value and freed by Dispose.
				data = TelvarenTraceSystem.AllocUtf8String(value);
				// The length counts UTF-8 bytes plus one for the terminator.
				length16 = (ushort)(System.Text.Encoding.UTF8.GetByteCount(value) + 1);
			}

			/// <summary>
			/// Create a trace value and store the specified Object to it.
			/// </summary>
			/// <remarks>
			/// An IPv4 IPEndPoint is stored as port and IPv4 address.  Any other object is stored as its string
			/// representation, and null results in a 0 length value.
			/// </remarks>
			unsafe public cdiag_traceValue(object value)
			{
				// IPv4 address must be handled as a special case
				if( value is IPEndPoint ep && ep.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork )
				{
					// Get the IP address bytes in the correct byte order
					byte[] data32 = ep.Address.GetAddressBytes();

					// Store to the structure
					typeId16 = (ushort) Serialization.TelvarenCoreTypeId16.IPv4Endpoint;
					// The value is two 32-bit words: the port widened to a uint, then the packed
					// IPv4 address, for 8 bytes in total.
					length16 = sizeof(uint) + sizeof(uint);
					// This buffer belongs to the value and is released by Dispose, because the
					// IPv4Endpoint type is in the free list there.
					data = Marshal.AllocCoTaskMem( sizeof(uint) + sizeof(uint) );
					uint* buf = (uint*) ((IntPtr) data).ToPointer();
					*buf++ = (ushort) ep.Port;
					*buf = (uint)( (data32[0] << 0) | (data32[1] << 8) | (data32[2] << 16) | (data32[3] << 24) );
				}
				else if( value != null )
				{
					typeId16 = (ushort) Serialization.TelvarenCoreTypeId16.String8;
					// Any object other than an IPEndPoint is recorded as its ToString() text. A
					// ToString that throws propagates to the caller's catch.
					string sValue = value.ToString();
					data = TelvarenTraceSystem.AllocUtf8String( sValue );
					// The length counts UTF-8 bytes plus one for the terminator.
					length16 = (ushort)(System.Text.Encoding.UTF8.GetByteCount( sValue ) + 1);
				}
				else
				{
					// A null object becomes a typed Null value with no buffer and zero length, so
					// Dispose has nothing to free.
					typeId16 = (ushort) Serialization.TelvarenCoreTypeId16.Null;
					data = IntPtr.Zero;
					length16 = 0;
				}
			}

			/// <summary>
			/// Only String8 and IPv4Endpoint own a CoTaskMem buffer. The Int32, Int32Array, UInt32
			/// and Single values point at caller memory and must not be freed, and Null has no
			/// buffer. AllocUtf8String's result is freed with FreeCoTaskMem here, so it has to come
			/// from the same allocator.
			/// </summary>
			public void Dispose()
			{
				Serialization.TelvarenCoreTypeId16 type = (Serialization.TelvarenCoreTypeId16) typeId16;
				switch( type )
				{
				case Serialization.TelvarenCoreTypeId16.String8:
				case Serialization.TelvarenCoreTypeId16.IPv4Endpoint:
					Marshal.FreeCoTaskMem( data );
					break;
				default:
					break;
				}
			}

			/// <summary>
			/// length16 is 16 bits, so any value longer than 65535 bytes wraps when cast.
			/// </summary>
			public ushort length16;
			public readonly ushort typeId16;
			public readonly IntPtr data;
		}

		/// <summary>
		/// Block, Function, Tool and Cycle take the implicit values 0, 1, 2 and 3. As a result,
		/// Function | Tool equals Cycle (3). MatchTask (0x4000) and End (0x8000) are bit flags
		/// combined with a base kind. For example, TraceCycle sends 3 | 0x4000 | 0x8000 = 0xC003,
		/// and TraceBlock sends 0xC000.
		/// </summary>
		[Flags]
		enum TraceOperationKind : int
		{
			Block,
			Function,
			Tool,
			Cycle,
			Task = 0x14,
			Sleep = 0x15,
			Wait = 0x16,
			Lock = 0x17,
			ImageAcquisition = 0x1e,
			Exposure = 0x1f,
			DiscreteInput = 0x28,
			DiscreteOutput = 0x29,
			DiscreteInputLow = 0x2a,
			DiscreteOutputLow = 0x2b,
			MatchTask = 0x4000,
			End = 0x8000
		}

		/// <summary>
		/// This layout must match the native cdiag_traceChannel exactly. The fields before name
		/// take 12 bytes (4+4+1+1+2). On 64-bit, name is aligned to offset 16 and description sits
		/// at 24. On 32-bit they sit at 12 and 16, so changing any field order or type breaks both
		/// builds differently.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8)]
		struct cdiag_traceChannel
		{
			public int enabled;
			public uint id;
			public byte level;
			public byte visibility;
			public readonly ushort reserved;
			public IntPtr name;
			public IntPtr description;
		}

		unsafe cdiag_traceChannel* _channel;

		#region EXTERN DEFS

		/// <summary>
		/// Both imports bind the same native export name, cdiag_trace_registerChannels, and differ
		/// only in the DLL file, which the wrapper selects at runtime.
		/// </summary>
		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_trace_registerChannels")]
		static extern unsafe int cdiag_trace_registerChannels_64Bit(
			int count,
			[In] cdiag_traceChannel** channels
		);

		[DllImport("cvttrace.dll", EntryPoint = "cdiag_trace_registerChannels")]
		static extern unsafe int cdiag_trace_registerChannels_32Bit(
			int count,
			[In] cdiag_traceChannel** channels
		);

		static unsafe int cdiag_trace_registerChannels(int count,
			[In] cdiag_traceChannel** channels
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				return (cdiag_trace_registerChannels_64Bit(count, channels));
			}
			else
			{
				return (cdiag_trace_registerChannels_32Bit(count, channels));
			}
		}

		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_trace_enableChannels")]
		static extern unsafe int cdiag_trace_enableChannels_64Bit(
			int count,
			[In] uint* channelIds,
			int enable
		);
		
		[DllImport("cvttrace.dll", EntryPoint = "cdiag_trace_enableChannels")]
		static extern unsafe int cdiag_trace_enableChannels_32Bit(
			int count,
			[In] uint* channelIds,
			int enable
		);
		
		static unsafe int cdiag_trace_enableChannels(int count,
			[In] uint* channelIds,
			int enable
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				return (cdiag_trace_enableChannels_64Bit(count, channelIds, enable));
			}
			else
			{
				return (cdiag_trace_enableChannels_32Bit(count, channelIds, enable));
			}
		}

		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_trace_getChannelByName")]
		static extern unsafe int cdiag_trace_getChannelByName_64Bit(
			[In] [MarshalAs(UnmanagedType.LPStr)] string name,
			out cdiag_traceChannel* pChannel
		);

		[DllImport("cvttrace.dll", EntryPoint = "cdiag_trace_getChannelByName")]
		static extern unsafe int cdiag_trace_getChannelByName_32Bit(
			[In] [MarshalAs(UnmanagedType.LPStr)] string name,
			out cdiag_traceChannel* pChannel
		);

		static unsafe int cdiag_trace_getChannelByName(
			[In] [MarshalAs(UnmanagedType.LPStr)] string name,
			out cdiag_traceChannel* pChannel
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				return (cdiag_trace_getChannelByName_64Bit(name, out pChannel));
			}
			else
			{
				return (cdiag_trace_getChannelByName_32Bit(name, out pChannel));
			}
		}

		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_traceRecordWithText")]
		static extern unsafe int cdiag_traceRecordWithText_64Bit(
			[In] cdiag_traceChannel* ch,
			short recordType,
			[In] [MarshalAs(UnmanagedType.LPStr)] string text
		);

		[DllImport("cvttrace.dll", EntryPoint = "cdiag_traceRecordWithText")]
		static extern unsafe int cdiag_traceRecordWithText_32Bit(
			[In] cdiag_traceChannel* ch,
			short recordType,
			[In] [MarshalAs(UnmanagedType.LPStr)] string text
		);

		static unsafe int cdiag_traceRecordWithText(
			[In] cdiag_traceChannel* ch,
			short recordType,
			[In] [MarshalAs(UnmanagedType.LPStr)] string text
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				return (cdiag_traceRecordWithText_64Bit(ch, recordType, text));
			}
			else
			{
				return (cdiag_traceRecordWithText_32Bit(ch, recordType, text));
			}
		}

		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_traceRecordDataWithText")]
		static extern unsafe int cdiag_traceRecordDataWithText_64Bit(
			[In] cdiag_traceChannel* ch,
			short recordType,
			[In] void* data,
			ushort size,
			[In] [MarshalAs(UnmanagedType.LPStr)] string text
		);

		[DllImport("cvttrace.dll", EntryPoint = "cdiag_traceRecordDataWithText")]
		static extern unsafe int cdiag_traceRecordDataWithText_32Bit(
			[In] cdiag_traceChannel* ch,
			short recordType,
			[In] void* data,
			ushort size,
			[In] [MarshalAs(UnmanagedType.LPStr)] string text
		);

		static unsafe int cdiag_traceRecordDataWithText(
			[In] cdiag_traceChannel* ch,
			short recordType,
			[In] void* data,
			ushort size,
			[In] [MarshalAs(UnmanagedType.LPStr)] string text
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				return (cdiag_traceRecordDataWithText_64Bit(ch, recordType, data, size, text));
			}
			else
			{
				return (cdiag_traceRecordDataWithText_32Bit(ch, recordType, data, size, text));
			}
		}


		/// <summary>
		/// The kind is marshalled as an unsigned 32-bit value, so the End and MatchTask bits pass
		/// through unchanged.
		/// </summary>
		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_traceOperation")]
		unsafe static extern int cdiag_traceOperation_64Bit(
			[In] cdiag_traceChannel *ch,
			[In] [MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
			[In] long *referenceTime,
			[In] cdiag_traceValue *identifier,
			[In] cdiag_traceValue *data
		);

		[DllImport("cvttrace.dll", EntryPoint = "cdiag_traceOperation")]
		unsafe static extern int cdiag_traceOperation_32Bit(
			[In] cdiag_traceChannel* ch,
			[In] [MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
			[In] long *referenceTime,
			[In] cdiag_traceValue* identifier,
			[In] cdiag_traceValue *data
		);

		/// <summary>
		/// Log the specified record to the trace.
		/// </summary>
		/// <param name="ch">
		/// The channel to log to.
		/// </param>
		/// <param name="kind">
		/// The kind of record to log.
		/// </param>
		/// <param name="referenceTime">
		/// The performance counter value to use or null if this call
		/// shouldn't manipulate the performance counter.
		/// </param>
		/// <param name="identifier">
		/// A value that identifies the operation -- for instance,
		/// a block or tool's UID or a task's ID.
		/// </param>
		/// <param name="data">
		/// The data to write with this trace record.
		/// </param>
		static unsafe int cdiag_traceOperation(
			[In] cdiag_traceChannel *ch,
			[In] [MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
			[In] long *referenceTime,
			[In] cdiag_traceValue *identifier,
			[In] cdiag_traceValue *data
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				return (cdiag_traceOperation_64Bit(ch, kind, referenceTime, identifier, data));
			}
			else
			{
				return (cdiag_traceOperation_32Bit(ch, kind, referenceTime, identifier, data));
			}
		}


		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_traceOperationID")]
		unsafe static extern int cdiag_traceOperationID_64Bit(
			[In] cdiag_traceChannel *ch,
			[In] [MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
			[In] long *referenceTime,
			uint identifier
		);

		[DllImport("cvttrace.dll", EntryPoint = "cdiag_traceOperationID")]
		unsafe static extern int cdiag_traceOperationID_32Bit(
			[In] cdiag_traceChannel* ch,
			[In] [MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
			[In] long *referenceTime,
			uint identifier
		);

		/// <summary>
		/// Log the specified operation to the trace.
		/// </summary>
		/// <param name="ch">
		/// The channel to log to.
		/// </param>
		/// <param name="kind">
		/// The kind of operation that has occurred.
		/// </param>
		/// <param name="referenceTime">
		/// The performance counter value to use or null if this call
		/// shouldn't manipulate the performance counter.
		/// </param>
		/// <param name="identifier">Uniquely identifies the operation within the application.</param>
		static unsafe int cdiag_traceOperationID(
			[In] cdiag_traceChannel *ch,
			[In] [MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
			[In] long *referenceTime,
			uint identifier
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				return (cdiag_traceOperationID_64Bit(ch, kind, referenceTime, identifier));
			}
			else
			{
				return (cdiag_traceOperationID_32Bit(ch, kind, referenceTime, identifier));
			}
		}

		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_traceOperationName")]
		unsafe static extern int cdiag_traceOperationName_64Bit(
			[In] cdiag_traceChannel *ch,
			[In] [MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
			[In] long* referenceTime,
			[In] [MarshalAs(UnmanagedType.LPStr)] string identifier,
			[In] [MarshalAs(UnmanagedType.LPStr)] string message
		);

		[DllImport("cvttrace.dll", EntryPoint = "cdiag_traceOperationName")]
		unsafe static extern int cdiag_traceOperationName_32Bit(
			[In] cdiag_traceChannel *ch,
			[In] [MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
			[In] long *referenceTime,
			[In] [MarshalAs(UnmanagedType.LPStr)] string identifier,
			[In] [MarshalAs(UnmanagedType.LPStr)] string message
		);

		/// <summary>
		/// Log the specified operation to the trace.
		/// </summary>
		/// <param name="ch">
		/// The trace channel.
		/// </param>
		/// <param name="kind">
		/// The kind of operation that has occurred.
		/// </param>
		/// <param name="referenceTime">
		/// The performance counter value to use or null if this call
		/// shouldn't manipulate the performance counter.
		/// </param>
		/// <param name="identifier">Uniquely identifies the operation within the application.</param>
		/// <param name="message">Describes the operation.</param>
		static unsafe int cdiag_traceOperationName(
			[In] cdiag_traceChannel *ch,
			[In] [MarshalAs(UnmanagedType.U4)] TraceOperationKind kind,
			[In] long *referenceTime,
			[In] [MarshalAs(UnmanagedType.LPStr)] string identifier,
			[In] [MarshalAs(UnmanagedType.LPStr)] string message
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				return (cdiag_traceOperationName_64Bit(ch, kind, referenceTime, identifier, message));
			}
			else
			{
				return (cdiag_traceOperationName_32Bit(ch, kind, referenceTime, identifier, message));
			}
		}

		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_traceMessageArgs")]
		static extern unsafe int cdiag_traceMessageArgs_64Bit(
			[In] cdiag_traceChannel *channel,
			[In] [MarshalAs(UnmanagedType.LPStr)] string text,
			int numArgs,
			[In] cdiag_traceValue* args
		);

		[DllImport("cvttrace.dll", EntryPoint = "cdiag_traceMessageArgs")]
		static extern unsafe int cdiag_traceMessageArgs_32Bit(
			[In] cdiag_traceChannel *channel,
			[In] [MarshalAs(UnmanagedType.LPStr)] string text,
			int numArgs,
			[In] cdiag_traceValue* args
		);

		/// <summary>
		/// Trace a message with arguments.
		/// </summary>
		/// <param name="channel">
		/// The channel.
		/// </param>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="numArgs">Number of message arguments.</param>
		/// <param name="args">Array of message argument values.</param>
		/// <returns>
		/// CDIAG_SUCCESS or an applicable cdiag_status value.
		/// </returns>
		static unsafe int cdiag_traceMessageArgs(
			[In] cdiag_traceChannel* channel,
			[In] [MarshalAs(UnmanagedType.LPStr)] string text,
			int numArgs,
			[In] cdiag_traceValue* args
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				return (cdiag_traceMessageArgs_64Bit(channel, text, numArgs, args));
			}
			else
			{
				return (cdiag_traceMessageArgs_32Bit(channel, text, numArgs, args));
			}
		}

		/// <summary>
		/// This native function returns nothing, so unlike the other calls there is no status to
		/// inspect.
		/// </summary>
		[DllImport("cvttrace64.dll", EntryPoint = "cdiag_traceIpData")]
		unsafe static extern void cdiag_traceIpData_64Bit(
			[In] cdiag_traceChannel *ch,
			uint remoteAddress,
			uint remotePortNumber,
			bool isSend,
			short dataType,
			uint actualDataLength,
			uint encodedDataLength,
			[In] void *data
		);

		[DllImport("cvttrace.dll", EntryPoint = "cdiag_traceIpData")]
		unsafe static extern void cdiag_traceIpData_32Bit(
			[In] cdiag_traceChannel* ch,
			uint remoteAddress,
			uint remotePortNumber,
			bool isSend,
			short dataType,
			uint actualDataLength,
			uint encodedDataLength,
			[In] void* data
		);

		/// <summary>
		/// Trace raw IP data (probably UDP stream data).
		/// </summary>
		/// <param name="ch">
		/// The pointer to the tracing channel.
		/// </param>
		/// <param name="remoteAddress">
		/// The IP address of the remote program.
		/// </param>
		/// <param name="remotePortNumber">
		/// The UDP port of the remote program.
		/// </param>
		/// <param name="isSend">
		/// If the data is being sent to the remote program, the value is non-zero.  Otherwise
		/// it is false (0) to indicate that the data is being received in the local program.
		/// </param>
		/// <param name="dataType">
		/// Element type of the specified data.  This is a TelvarenDataElementType value cast to a short.
		/// </param>
		/// <param name="actualDataLength">
		/// Length in bytes of the IP data buffer; this length must be at least one byte.
		/// </param>
		/// <param name="encodedDataLength">
		/// The total number of raw data bytes for the data that is fully encoded.
		/// </param>
		/// <param name="data">
		/// The pointer to the IP data buffer; if actualDataLength is at least 256, then this should
		/// only contain 256 bytes of data.
		/// </param>
		static unsafe void cdiag_traceIpData(
			[In] cdiag_traceChannel* ch,
			uint remoteAddress,
			uint remotePortNumber,
			bool isSend,
			short dataType,
			uint actualDataLength,
			uint encodedDataLength,
			[In] void* data
		)
		{
			// Choose 64-bit or 32-bit API funcs
			if (TelvarenTraceSystem.Is64Bit)
			{
				cdiag_traceIpData_64Bit(ch, remoteAddress, remotePortNumber, isSend, dataType, actualDataLength,
					encodedDataLength, data);
			}
			else
			{
				cdiag_traceIpData_32Bit(ch, remoteAddress, remotePortNumber, isSend, dataType, actualDataLength,
					encodedDataLength, data);
			}
		}
		
		#endregion

		/// <summary>
		/// Creates a new trace channel, or uses an existing one of the same name if it already exists.
		/// </summary>
		/// <param name="name">The name of the trace channel.</param>
		/// <param name="description">A human-readable description of the message content of the channel.</param>
		///
		/// <remarks>
		/// <para>
		/// This constructor will create a new trace channel with the specified name, or use an existing
		/// one with the same name.  A new channel is initialized with the default trace level
		/// <see cref="TraceLevel.Info"/> and public visibility.
		/// </para>
		/// <para>
		/// The visibility setting determines what situations will result in the messages (the text included
		/// in the trace record) and the channel name and description to be visible to end users.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="Cognex.Telvaren.Diagnostics.TelvarenTraceVisibility"/>
		public TelvarenTraceChannel( string name, string description )
			:
			this( name, description, TraceLevel.Info, TelvarenTraceVisibility.Public, true ) { }

		/// <summary>
		/// Creates a new trace channel, or uses an existing one of the same name if it already exists.
		/// </summary>
		/// <param name="name">The name of the trace channel.</param>
		/// <param name="description">A human-readable description of the message content of the channel.</param>
		/// <param name="level">The default trace level for this channel.</param>
		/// <param name="visibility">The visibility of the trace channel.</param>
		///
		/// <remarks>
		/// <para>
		/// This constructor will create a new trace channel with the specified name, level and visibility, or use an
		/// existing one with the same name.
		/// </para>
		/// <para>
		/// The visibility setting determines what situations will result in the messages (the text included
		/// in the trace record) and the channel name and description to be visible to end users.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="Cognex.Telvaren.Diagnostics.TelvarenTraceVisibility"/>
		/// <seealso cref="Cognex.Telvaren.Diagnostics.TelvarenTraceChannel.Level"/>
		public TelvarenTraceChannel( string name, string description, TraceLevel level, TelvarenTraceVisibility visibility )
			:
			this( name, description, level, visibility, true ) { }

		/// <summary>A channel of the given level, visible as the two-argument constructor makes it (Public).</summary>
		public TelvarenTraceChannel( string name, string description, TraceLevel level )
			:
			this( name, description, level, TelvarenTraceVisibility.Public, true ) { }


		[EditorBrowsable(EditorBrowsableState.Never)]
		internal unsafe TelvarenTraceChannel( string name, string description, TraceLevel level, TelvarenTraceVisibility visibility,
			bool isApplicationDefined )
		{
			// This flags names that start with "app/" or contain "/app/". The result is not used
			// anywhere below.
			bool isBadName = name.StartsWith( "app/" ) || name.Contains( "/app/" );

			// Try to find an existing channel first:
			_channel = null;
			// Once the native DLL has been found missing, every later channel skips the native
			// calls entirely and only builds a local, never-enabled channel record.
			if (!TelvarenTraceSystem.Disabled)
			{
				try
				{
					// An existing native channel with this name is reused as-is. In that case the
					// level, visibility and description passed here are ignored, and Level and
					// Visibility report the native values.
					cdiag_trace_getChannelByName( name, out _channel );
				}
				catch (System.DllNotFoundException)
				{
					// A missing DLL disables tracing for the whole process, not just this channel.
					// Other exceptions are reported but leave tracing on.
					TelvarenTraceSystem.Disabled = true;
				}
                catch( Exception ex )
				{
					// A lookup failure other than a missing DLL leaves _channel null, so a new
					// channel is created and registered below.
					TelvarenTraceSystem.InternalException( ex );
				}
			}

			// If no existing channel, create a new one:
			if( _channel == null )
			{
				// The record is allocated in unmanaged memory because the native library keeps the
				// pointer after registration. Its enabled flag is then written by the library (and by
				// the Enabled setter).
				_channel = (cdiag_traceChannel *) Marshal.AllocCoTaskMem( sizeof( cdiag_traceChannel ) );
				// A new channel starts disabled. The native library turns it on, which it
				// does by writing this field.
				_channel->enabled = 0;
				_channel->id = 0;
				_channel->name = TelvarenTraceSystem.AllocUtf8String( name );
				_channel->description = TelvarenTraceSystem.AllocUtf8String( description );
				_channel->level = (byte)level;
				_channel->visibility = (byte)visibility;

				// When tracing was disabled, nothing is registered and the record exists only for
				// this object.
				if (!TelvarenTraceSystem.Disabled)
				{
					// The registration call takes an array of channel pointers. Pinning the field
					// gives an array of length one that points at the single pointer.
					fixed (cdiag_traceChannel **c = &_channel)
					{
						try
						{
							cdiag_trace_registerChannels( 1, c );
						}
						catch (System.DllNotFoundException)
						{
							TelvarenTraceSystem.Disabled = true;
						}
						catch( Exception ex )
						{
							// Other registration failures are reported. The channel then stays a
							// local, disabled record.
							TelvarenTraceSystem.InternalException( ex );
						}
					}
				}
			}
		}

		/// <summary>
		/// Query whether the specified trace channel is enabled.
		/// </summary>
		///
		/// <value>
		/// Will return true if the trace channel was enabled with cdiag_trace_enableChannels, and false if the channel
		/// is disabled.
		/// </value>
		///
		/// <remarks>
		/// <para>
		/// This function can be used to reduce the overhead associated with constructing a trace message
		/// and sending it to the diagnostics trace channel.  For example, a long-running operation
		/// can check whether a particular trace channel is enabled prior to preparing any messages
		/// for that channel:
		/// </para>
		/// 
		/// <para>
		/// Most of the time a channel is disabled, and so the system avoids the overhead associated
		/// with calling PerformLengthyOperation() at all.  However, if the channel is enabled, then the sample code
		/// constructs a trace message to announce the start of the operation, calls PerformLengthyOperation(), and
		/// then sends another trace message that the operation has completed.
		/// </para>
		/// </remarks>
		///
		/// <example>
		/// <code>
		///	internal class SlowCameraTrigger : ICameraTrigger
		/// {
		///		public void RequestImage( TelvarenImageInfo image )
		///		{
		///			if( s_slowTraceChannel.Enabled )
		///			{
		///				s_slowTraceChannel.TraceMessage( "Starting image acquisition on camera {0} ...", this.Name );
		///			}
		///
		///			// This function takes a long time to acquire an image:
		///			Camera.PerformLengthyOperation();
		///
		///			if( s_slowTraceChannel.Enabled )
		///			{
		///				s_slowTraceChannel.TraceMessage( "...Image acquisition complete on camera {0}.", this.Name );
		///			}
		///		}
		///	}
		/// </code>
		/// </example>
		public unsafe bool Enabled
		{
			// This reads the native flag on every call, so it follows enable and disable changes
			// made by the library without any managed notification. It stays false forever when
			// tracing is disabled.
			get
			{
				return _channel->enabled != 0;
			}
			// The trace system turns its own task-lifetime channel on when it is ready.
			set
			{
				_channel->enabled = value ? 1 : 0;
			}
		}

		/// <summary>
		/// Publish a text message to a trace channel.
		/// </summary>
		///
		/// <param name="message">A message to send to all logging destinations.</param>
		///
		/// <remarks>
		/// <para>
		/// Trace channels may or may not be in use at any given point in time.  In order to optimize channel
		/// tracing times, this function returns immediately if the specified trace channel is not in use.
		///
		/// To determine whether a trace channel is enabled, and therefore to avoid wasteful effort preparing potentially
		/// complex messages in case the trace is not in use, the application should use the <see cref="Enabled"/> property
		/// be inspected.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="Enabled"/>
		public unsafe void TraceMessage( string message )
		{
			// Every trace method checks the flag first, so a disabled channel costs one memory
			// read and no native call.
			if (_channel->enabled != 0)
			{
				try
				{
					// The text is sent as a UTF-8 record type. A null message is passed through to
					// the native call unchanged.
					cdiag_traceRecordWithText( _channel, (short) Serialization.TelvarenDataElementType.TextUtf8,
						message );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Publish a text message to a trace channel.
		/// </summary>
		/// <param name="format">Format string.</param>
		/// <param name="a0">First format argument.</param>
		public unsafe void TraceMessage( string format, int a0 )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					// A single argument is sent as a scalar Int32 value, not as an array.
					cdiag_traceValue arg0 = new cdiag_traceValue( &a0 );
					cdiag_traceMessageArgs( _channel, format, 1, &arg0 );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Publish a text message to a trace channel.
		/// </summary>
		/// <param name="format">Format string.</param>
		/// <param name="a0">First format argument.</param>
		/// <param name="a1">Second format argument.</param>
		public unsafe void TraceMessage( string format, int a0, int a1 )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					// The values live on the stack, so they stay valid until this method returns,
					// which covers the native call. The two ints are packed into a single
					// Int32Array value of 8 bytes.
					int* values = stackalloc int[2];
					values[0] = a0;
					values[1] = a1;
					cdiag_traceValue arg0 = new cdiag_traceValue( values, 2 );
					cdiag_traceMessageArgs( _channel, format, 2, &arg0 );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Publish a text message to a trace channel.
		/// </summary>
		/// <param name="format">Format string.</param>
		/// <param name="a0">First format argument.</param>
		/// <param name="a1">Second format argument.</param>
		/// <param name="a2">Third format argument.</param>
		public unsafe void TraceMessage( string format, int a0, int a1, int a2 )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					// Three ints are packed into one Int32Array value of 12 bytes.
					int* values = stackalloc int[3];
					values[0] = a0;
					values[1] = a1;
					values[2] = a2;
					cdiag_traceValue arg0 = new cdiag_traceValue( values, 3 );
					cdiag_traceMessageArgs( _channel, format, 3, &arg0 );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Publish a text message to a trace channel.
		/// </summary>
		/// <param name="format">Format string.</param>
		/// <param name="a0">First format argument.</param>
		/// <param name="a1">Second format argument.</param>
		/// <param name="a2">Third format argument.</param>
		/// <param name="a3">Fourth format argument.</param>
		public unsafe void TraceMessage( string format, int a0, int a1, int a2, int a3 )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					// Four ints are packed into one Int32Array value of 16 bytes.
					int* values = stackalloc int[4];
					values[0] = a0;
					values[1] = a1;
					values[2] = a2;
					values[3] = a3;
					cdiag_traceValue arg0 = new cdiag_traceValue( values, 4 );
					cdiag_traceMessageArgs( _channel, format, 4, &arg0 );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Publish a text message to a trace channel.
		/// </summary>
		/// <param name="format">Format string.</param>
		/// <param name="args">Array of format arguments.</param>
		public unsafe void TraceMessage( string format, params object[] args )
		{
			if (_channel->enabled != 0)
			{
				// Formatting happens outside the try, so a bad format string or a throwing
				// argument ToString reaches the caller instead of being reported internally. It
				// only runs when the channel is enabled.
				string s = string.Format( format, args );
				try
				{
					// The formatted string is recorded as plain UTF-8 text, with no separate
					// arguments.
					cdiag_traceRecordWithText( _channel, (short) Serialization.TelvarenDataElementType.TextUtf8, s );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Trace a tool run operation.
		/// </summary>
		/// <param name="toolId">
		/// The vision tool ID.
		/// </param>
		/// <param name="startTime">
		/// The trace timestamp for the beginning of the tool run.
		/// </param>
		public unsafe void TraceToolRun(uint toolId, ulong startTime)
		{
			if (_channel->enabled != 0)
			{
				try
				{
					cdiag_traceValue toolIdValue = new cdiag_traceValue(&toolId);
					// Tool | End is 0x8002. The caller's start time is passed as the reference
					// time; the ulong parameter is reinterpreted as a long through its address.
					cdiag_traceOperation(_channel, TraceOperationKind.Tool | TraceOperationKind.End,
						(long*)&startTime, &toolIdValue, null);
				}
				catch( Exception ex )
				{
					// Tracing failures never reach the caller. They are routed to the internal
					// exception handler so application code is not disturbed.
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Trace a tool run operation.
		/// </summary>
		/// <param name="toolId">
		/// The vision tool ID.
		/// </param>
		/// <param name="startTime">
		/// The trace timestamp for the beginning of the tool run.
		/// </param>
		/// <param name="result">
		/// The runtime value that should be included in the trace record.
		/// </param>
		public unsafe void TraceToolRun(uint toolId, ulong startTime, float result)
		{
			if (_channel->enabled != 0)
			{
				// Both values point at the method's parameters, which stay valid for the native
				// call. The float result is sent as a Single.
				try
				{
					cdiag_traceValue toolIdValue = new cdiag_traceValue(&toolId);
					// Neither value owns memory, so no Dispose is needed here.
					cdiag_traceValue resultValue = new cdiag_traceValue(&result);
					cdiag_traceOperation(_channel, TraceOperationKind.Tool | TraceOperationKind.End,
						(long*)&startTime, &toolIdValue, &resultValue);
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Publish an HRESULT failure and accompanying diagnostic message on the trace channel.
		/// </summary>
		public unsafe void TraceFailure( int status, string message )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					// The status is passed by the address of the parameter, as a 4-byte OleStatus
					// payload, with the message as the record text.
					cdiag_traceRecordDataWithText( _channel, (short)Serialization.TelvarenDataElementType.OleStatus,
						&status, sizeof( int ), message );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Publish the HRESULT and message of an exception on the trace channel.
		/// </summary>
		public unsafe void TraceException( Exception ex )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					// Marshal.GetHRForException maps the exception to its HRESULT, which is then
					// recorded the same way as TraceFailure with the exception message as the
					// text.
					int HR = Marshal.GetHRForException( ex );
					cdiag_traceRecordDataWithText( _channel, (short)Serialization.TelvarenDataElementType.OleStatus,
						&HR, sizeof( int ), ex.Message );
				}
				catch( Exception ex2 )
				{
					TelvarenTraceSystem.InternalException( ex2 );
				}
			}
		}

		/// <summary>
		/// Trace the beginning of a configurable block of code.
		/// </summary>
		///
		/// <remarks>
		/// <para>
		/// This method start a timing block which continues until the object returned from this function is disposed.
		///
		/// This is provided for integrator convenience to allow resource cleanup.  For instance, the object
		/// returned from this API can be assigned to the using field which will clean up its resources
		/// when the declaration's scope is left.
		/// </para>
		///
		/// <para>
		/// Programmers must ensure that at least once the <see cref="Enabled"/> field has been examined prior
		/// to calling this function.  Once you have done this, you may subsequently call it repeatedly.
		/// </para>
		///
		/// <para>
		/// The scoped block must not live longer than the trace channel to which it refers.  Since using the naturally
		/// expands to the lifetime of the reference local variable within which it is declared, it is very unlikely that
		/// using will, in normal use, expand beyond the lifetime of the channel.
		/// </para>
		/// 
		/// <para>
		/// However, since instances of TraceBlock(), TraceFunction(), and TraceCycle() created on a channel retain
		/// a reference to the channel on which they were created, it is possible for this object to defer the collection
		/// of the channel, leading to edge conditions which include that the channel may be alive and active after the
		/// application has specifically shut down the diagnostics system.
		/// </para>
		/// 
		/// <para>In particular, this function must be used with great care in finalization, dipose, and Unloaded methods.</para>
		/// </remarks>
		public unsafe IDisposable TraceBlock( string name )
		{
			// The caller gets null when the channel is off. A using statement tolerates null, but
			// a direct Dispose call on the result would throw.
			if (_channel->enabled != 0)
			{
				// Block is 0, so this kind is just MatchTask | End (0xC000).
				return new TraceDisposer(this, name, TraceOperationKind.MatchTask | TraceOperationKind.End);
			}

			// A null result means no end record will be written.
			return null;
		}

		/// <summary>
		/// Trace the beginning of a configurable block of code.
		/// </summary>
		///
		/// <remarks>
		/// <para>
		/// This method start a function timing block which continues until the object returned from this function is disposed.
		///
		/// This is provided for integrator convenience to allow resource cleanup.  For instance, the object
		/// returned from this API can be assigned to the using field which will clean up its resources
		/// when the declaration's scope is left.
		/// </para>
		///
		/// <para>
		/// Programmers must ensure that at least once the <see cref="Enabled"/> field has been examined prior
		/// to calling this function.  Once you have done this, you may subsequently call it repeatedly.
		/// </para>
		///
		/// <para>
		/// The scoped block must not live longer than the trace channel to which it refers.  Since using the naturally
		/// expands to the lifetime of the reference local variable within which it is declared, it is very unlikely that
		/// using will, in normal use, expand beyond the lifetime of the channel.
		/// </para>
		/// 
		/// <para>
		/// However, since instances of TraceBlock(), TraceFunction(), and TraceCycle() created on a channel retain
		/// a reference to the channel on which they were created, it is possible for this object to defer the collection
		/// of the channel, leading to edge conditions which include that the channel may be alive and active after the
		/// application has specifically shut down the diagnostics system.
		/// </para>
		/// 
		/// <para>In particular, this function must be used with great care in finalization, dipose, and Unloaded methods.</para>
		/// </remarks>
		public unsafe IDisposable TraceFunction( string name )
		{
			if (_channel->enabled != 0)
			{
				// This is Function | MatchTask | End, which is 0xC001.
				return new TraceDisposer(this, name, TraceOperationKind.Function | TraceOperationKind.MatchTask | TraceOperationKind.End);
			}

			// This returns null when the channel is disabled.
			return null;
		}

		//
		// Cycle tracing functions:
		// These functions may be used by an application to send "operation records" to the diagnostics
		// subsystem.  This sends a record that a specific cycle (identified by sequenceNumber) is
		// starting or ending.  This makes it easier for the diagnostics subsystem to find the records
		// pertinent to that cycle.
		//
		// Users may use the TraceBeginCycle and TraceEndCycle functions, or the TraceCycle functions documented
		// below, which return IDisposable objects that end the cycle when disposed.
		//

		/// <summary>
		/// Trace the beginning of a cycle, including a sequence number that Cognex-provided
		/// tools will know how to interpret.
		/// </summary>
		///
		/// <param name="sequenceNumber">
		/// A unique uint32 marking a particular pass through the main application loop.
		/// This number starts at one and is incremented just before each iteration.
		/// </param>
		///
		/// <remarks>
		/// <para>
		/// This function logs a cycle operation to the trace channel.  This can be read by
		/// CAPA Trace Viewer, which visually displays the trace records sent over the trace channel.  The
		/// trace records will be given an operation ID identifier based on the sequence number.  This allows
		/// for applications that process trace records to identify events that ocurred in a "cycle context,"
		/// i.e. within the same cycle.
		/// </para>
		/// 
		/// <para>
		/// The difference between BeginCycle and TraceCycle is that BeginCycle requires the application to explicitly
		/// end the cycle using the EndCycle() call, whereas TraceCycle uses the using mechanism in .NET to automatically
		/// close up the cycle.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="TraceEndCycle(uint)"/>
		/// <seealso cref="TraceCycle(uint)"/>
		public unsafe void TraceBeginCycle( uint sequenceNumber )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					// The id-only form records a plain Cycle (3) with no reference time.
					cdiag_traceOperationID( _channel, TraceOperationKind.Cycle, null, sequenceNumber );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Trace the beginning of a cycle, including a sequence number that Cognex-provided
		/// tools will know how to interpret, and the any value containing information about the cycle.
		/// </summary>
		///
		/// <param name="sequenceNumber">
		/// A unique uint32 marking a particular pass through the main application loop.
		/// This number starts at one and is incremented just before each iteration.
		/// </param>
		///
		/// <param name="data">
		/// The "any value" object representing information about the cycle.  Usually this is an Object or
		/// an IPEndPoint.
		/// </param>
		///
		/// <remarks>
		/// <para>
		/// This function logs a cycle operation to the trace channel.  This can be read by
		/// CAPA Trace Viewer, which visually displays the trace records sent over the trace channel.  The
		/// trace records will be given an operation ID identifier based on the sequence number.  This allows
		/// for applications that process trace records to identify events that ocurred in a "cycle context,"
		/// i.e. within the same cycle.
		/// </para>
		/// 
		/// <para>
		/// The difference between BeginCycle and TraceCycle is that BeginCycle requires the application to explicitly
		/// end the cycle using the EndCycle() call, whereas TraceCycle uses the using mechanism in .NET to automatically
		/// close up the cycle.
		/// </para>
		/// 
		/// <para>
		/// Applications use the BeginCycle together with the EndCycle function, and they must explicitly
		/// invoke EndCycle.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="TraceEndCycle(uint, object)"/>
		/// <seealso cref="TraceCycle(uint,object)"/>
		public unsafe void TraceBeginCycle( uint sequenceNumber, object data )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					// The sequence number is sent as a UInt32-typed id that points at the
					// parameter. Only traceData owns memory, so only it is disposed.
					cdiag_traceValue idData = new cdiag_traceValue( &sequenceNumber );
					// Building the data value may allocate. It happens inside the outer try, so a
					// failure is reported internally rather than thrown.
					cdiag_traceValue traceData = new cdiag_traceValue( data );
					try
					{
						cdiag_traceOperation( _channel, TraceOperationKind.Cycle, null, &idData, &traceData );
					}
					finally
					{
						// This frees the string or endpoint buffer even when the native call
						// throws.
						traceData.Dispose();
					}
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Trace the end of a cycle, marking it using a sequence number that Cognex-provided
		/// tools will know how to interpret.
		/// </summary>
		///
		/// <param name="sequenceNumber">
		/// A unique uint32 marking a particular pass through the main application loop.
		/// This number starts at one and is incremented just before each iteration.
		/// </param>
		///
		/// <remarks>
		/// <para>
		/// This function logs a cycle operation termination to the trace channel.  This can be read by
		/// CAPA Trace Viewer, which visually displays the trace records sent over the trace channel.  The
		/// trace records will be given an operation ID identifier based on the sequence number.  This allows
		/// for applications that process trace records to identify events that ocurred in a "cycle context,"
		/// i.e. within the same cycle.
		/// </para>
		/// 
		/// <para>
		/// The difference between BeginCycle and TraceCycle is that BeginCycle requires the application to explicitly
		/// end the cycle using the EndCycle() call, whereas TraceCycle uses the using mechanism in .NET to automatically
		/// close up the cycle.
		/// </para>
		/// 
		/// <para>
		/// Applications use the BeginCycle together with the EndCycle function, and they must explicitly
		/// invoke EndCycle.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="TraceBeginCycle(uint)"/>
		public unsafe void TraceEndCycle( uint sequenceNumber )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					// Function | Tool is numerically Cycle (1 | 2 = 3), so this records a Cycle
					// End (0x8003) for the given sequence number.
					cdiag_traceOperationID( _channel, TraceOperationKind.Function | TraceOperationKind.Tool |
						TraceOperationKind.End, null, sequenceNumber );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Trace the end of a cycle, including any a sequence number that Cognex-provided tools will
		/// know how to interpret, and an "any value" object representing information about the cycle.
		/// </summary>
		///
		/// <param name="sequenceNumber">
		/// A unique uint32 marking a particular pass through the main application loop.
		/// This number starts at one and is incremented just before each iteration.
		/// </param>
		///
		/// <param name="data">
		/// The "any value" object representing information about the cycle.  Usually this is an Object or
		/// an IPEndPoint.
		/// </param>
		///
		/// <remarks>
		/// <para>
		/// This function logs a cycle operation to the trace channel.  This can be read by
		/// CAPA Trace Viewer, which visually displays the trace records sent over the trace channel.  The
		/// trace records will be given an operation ID identifier based on the sequence number.  This allows
		/// for applications that process trace records to identify events that ocurred in a "cycle context,"
		/// i.e. within the same cycle.
		/// </para>
		/// 
		/// <para>
		/// The difference between BeginCycle and TraceCycle is that BeginCycle requires the application to explicitly
		/// end the cycle using the EndCycle() call, whereas TraceCycle uses the using mechanism in .NET to automatically
		/// close up the cycle.
		/// </para>
		/// 
		/// <para>
		/// Applications use the BeginCycle together with the EndCycle function, and they must explicitly
		/// invoke EndCycle.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="TraceBeginCycle(uint, object)"/>
		public unsafe void TraceEndCycle( uint sequenceNumber, object data )
		{
			if (_channel->enabled != 0)
			{
				try
				{
					cdiag_traceValue idData = new cdiag_traceValue( &sequenceNumber );
					cdiag_traceValue traceData = new cdiag_traceValue( data );
					try
					{
						// This is a Cycle End record (0x8003), carrying the sequence number as an
						// Int32-typed id and the converted data value.
						cdiag_traceOperation( _channel, TraceOperationKind.Function | TraceOperationKind.Tool |
							TraceOperationKind.End, null, &idData, &traceData );
					}
					finally
					{
						traceData.Dispose();
					}
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Trace the execution of a cycle.
		/// </summary>
		///
		/// <param name="sequenceNumber">
		/// A sequence number that identifies the cycle execution.
		/// </param>
		///
		/// <remarks>
		/// <para>
		/// This method logs a cycle operation to the trace channel, using a "using" disposable C# pattern to close up the
		/// cycle when the method leaves its scope.
		/// </para>
		/// 
		/// <para>
		/// Programmers must ensure that at least once the <see cref="Enabled"/> field has been examined prior
		/// to calling this function.  Once you have done this, you may subsequently call it repeatedly.
		/// </para>
		///
		/// <para>
		/// The scoped block must not live longer than the trace channel to which it refers.  Since using the naturally
		/// expands to the lifetime of the reference local variable within which it is declared, it is very unlikely that
		/// using will, in normal use, expand beyond the lifetime of the channel.
		/// </para>
		/// 
		/// <para>
		/// However, since instances of TraceBlock(), TraceFunction(), and TraceCycle() created on a channel retain
		/// a reference to the channel on which they were created, it is possible for this object to defer the collection
		/// of the channel, leading to edge conditions which include that the channel may be alive and active after the
		/// application has specifically shut down the diagnostics system.
		/// </para>
		/// 
		/// <para>In particular, this function must be used with great care in finalization, dipose, and Unloaded methods.</para>
		/// </remarks>
		///
		/// <seealso cref="Cognex.Telvaren.Diagnostics.TelvarenTraceChannel.TraceFunction(string)"/>
		public unsafe IDisposable TraceCycle(uint sequenceNumber)
		{
			if (_channel->enabled != 0)
			{
				// This is Cycle plus MatchTask and End (0xC003). The end record is written when
				// the returned object is disposed.
				return new TraceDisposer(this, sequenceNumber, TraceOperationKind.Function | TraceOperationKind.Tool |
					TraceOperationKind.MatchTask | TraceOperationKind.End);
			}

			// This returns null when the channel is disabled, which using handles.
			return null;
		}

		/// <summary>
		/// Trace the execution of a cycle.
		/// </summary>
		///
		/// <param name="name">
		/// A string name that names the cycle.
		/// </param>
		///
		/// <remarks>
		/// <para>
		/// This method logs a cycle operation to the trace channel, using a "using" disposable C# pattern to close up the
		/// cycle when the method leaves its scope.
		/// </para>
		/// 
		/// <para>
		/// Programmers must ensure that at least once the <see cref="Enabled"/> field has been examined prior
		/// to calling this function.  Once you have done this, you may subsequently call it repeatedly.
		/// </para>
		///
		/// <para>
		/// The scoped block must not live longer than the trace channel to which it refers.  Since using the naturally
		/// expands to the lifetime of the reference local variable within which it is declared, it is very unlikely that
		/// using will, in normal use, expand beyond the lifetime of the channel.
		/// </para>
		/// 
		/// <para>
		/// However, since instances of TraceBlock(), TraceFunction(), and TraceCycle() created on a channel retain
		/// a reference to the channel on which they were created, it is possible for this object to defer the collection
		/// of the channel, leading to edge conditions which include that the channel may be alive and active after the
		/// application has specifically shut down the diagnostics system.
		/// </para>
		/// 
		/// <para>In particular, this function must be used with great care in finalization, dipose, and Unloaded methods.</para>
		/// </remarks>
		///
		/// <seealso cref="Cognex.Telvaren.Diagnostics.TelvarenTraceChannel.TraceFunction(string)"/>
		public unsafe IDisposable TraceCycle(string name)
		{
			// A null name is stored as null data, so the end record falls back to an id-only
			// record with uint.MaxValue.
			if (_channel->enabled != 0)
			{
				return new TraceDisposer(this, name, TraceOperationKind.Function | TraceOperationKind.Tool |
					TraceOperationKind.MatchTask | TraceOperationKind.End);
			}

			// This returns null when the channel is disabled.
			return null;
		}

		/// <summary>
		/// Trace the execution of a cycle.
		/// </summary>
		///
		/// <param name="sequenceNumber">
		/// A sequence number that identifies the cycle execution.
		/// </param>
		///
		/// <param name="data">
		/// An object to associate with the cycle start/end trace records.
		/// </param>
		///
		/// <remarks>
		/// <para>
		/// This method logs a cycle operation to the trace channel, using a "using" disposable C# pattern to close up the
		/// cycle when the method leaves its scope.
		/// </para>
		/// 
		/// <para>
		/// Programmers must ensure that at least once the <see cref="Enabled"/> field has been examined prior
		/// to calling this function.  Once you have done this, you may subsequently call it repeatedly.
		/// </para>
		///
		/// <para>
		/// The scoped block must not live longer than the trace channel to which it refers.  Since using the naturally
		/// expands to the lifetime of the reference local variable within which it is declared, it is very unlikely that
		/// using will, in normal use, expand beyond the lifetime of the channel.
		/// </para>
		/// 
		/// <para>
		/// However, since instances of TraceBlock(), TraceFunction(), and TraceCycle() created on a channel retain
		/// a reference to the channel on which they were created, it is possible for this object to defer the collection
		/// of the channel, leading to edge conditions which include that the channel may be alive and active after the
		/// application has specifically shut down the diagnostics system.
		/// </para>
		/// 
		/// <para>In particular, this function must be used with great care in finalization, dipose, and Unloaded methods.</para>
		/// </remarks>
		///
		/// <seealso cref="Cognex.Telvaren.Diagnostics.TelvarenTraceChannel.TraceFunction(string)"/>
		public unsafe IDisposable TraceCycle(uint sequenceNumber, object data)
		{
			if (_channel->enabled != 0)
			{
				// The data is kept alive by this object and is only converted to a trace value
				// when it is disposed, so its ToString reflects its state at the end of the cycle.
				return new TraceDisposer(this, sequenceNumber, data, TraceOperationKind.Function |
					TraceOperationKind.Tool | TraceOperationKind.MatchTask | TraceOperationKind.End);
			}

			// This returns null when the channel is disabled.
			return null;
		}
		
		//
		// TraceDisposer implementation:
		class TraceDisposer : IDisposable
		{
			public TraceDisposer(TelvarenTraceChannel parent, string name, TraceOperationKind kind)
			{
				// The start time is read when the object is created. The end record is only
				// written in Dispose, which passes this value as the reference time so the block's
				// duration covers the whole using scope.
				TelvarenTraceChannel.QueryPerformanceCounter(out _timestamp);
				_parent = parent;
				_data = name;
				// uint.MaxValue marks this as a name-based operation, and Dispose treats it that
				// way. If name is null, _data is null too, so Dispose falls back to
				// cdiag_traceOperationID with an identifier of uint.MaxValue.
				_id = uint.MaxValue;
				_kind = kind;
			}
			
			/// <summary>
			/// With no data, Dispose writes an id-only record.
			/// </summary>
			public TraceDisposer(TelvarenTraceChannel parent, uint id, TraceOperationKind kind)
			{
				TelvarenTraceChannel.QueryPerformanceCounter(out _timestamp);
				_parent = parent;
				_id = id;
				_kind = kind;
			}

			/// <summary>
			/// The data object is kept by reference until Dispose.
			/// </summary>
			public TraceDisposer(TelvarenTraceChannel parent, uint id, object data, TraceOperationKind kind)
			{
				TelvarenTraceChannel.QueryPerformanceCounter(out _timestamp);
				_parent = parent;
				_id = id;
				_data = data;
				_kind = kind;
			}

			public unsafe void Dispose()
			{
				// The native library reads the start time through a pointer, so the timestamp
				// field has to be pinned for the length of the call. It is a field of a heap
				// object and could otherwise move during a collection.
				fixed (long *timestampPtr = &_timestamp)
				{
					try
					{
						// There are three record shapes. A name alone gives a name record. An id
						// with data gives an operation with an Int32-typed id and a data value. An
						// id alone, or a null name, gives an id-only record.
						if (_data != null)
						{
							if (_id == uint.MaxValue)
							{
								// The name becomes the operation identifier and the message is
								// empty.
								cdiag_traceOperationName(_parent._channel, _kind, timestampPtr,
									_data.ToString(), "");
							}
							else
							{
								// The id is copied to a local so its address can be taken. A
								// readonly field of a heap object cannot be addressed without
								// pinning.
								uint id = _id;
								var arg0 = new cdiag_traceValue(&id);
								var arg1 = new cdiag_traceValue(_data);
								try
								{
									cdiag_traceOperation(_parent._channel, _kind, timestampPtr,
										&arg0, &arg1);
								}
								finally
								{
									// This frees the buffer owned by the converted data value
									// whether or not the native call succeeds.
									arg1.Dispose();
								}
							}
						}
						else
						{
							// The id-only record uses the stored kind and start timestamp.
							cdiag_traceOperationID(_parent._channel, _kind, timestampPtr, _id);
						}
					}
					catch( Exception ex )
					{
						TelvarenTraceSystem.InternalException( ex );
					}
				}
			}

			/// <summary>
			/// The parent reference keeps the channel, and its native record pointer, reachable
			/// until this object is disposed.
			/// </summary>
			readonly TelvarenTraceChannel _parent;
			readonly object _data;
			readonly uint _id;
			readonly TraceOperationKind _kind;
			/// <summary>
			/// This field is not readonly because the QueryPerformanceCounter out parameter writes
			/// it and Dispose pins it.
			/// </summary>
			long _timestamp;
		}

		/// <summary>
		/// Trace the beginning and ending of the calling thread.
		/// </summary>
		internal static unsafe void InternalTraceThread( bool begin )
		{
			// This checks the shared OS task-lifetime channel, not an instance, so the method is
			// static and reaches that channel's field directly.
			if (TelvarenTrace.OS.TaskLifetime.Enabled)
			{
				try
				{
					// An unnamed thread is recorded as "thread". The start record is Task (0x14)
					// and the end record is Task | End (0x8014).
					var name = System.Threading.Thread.CurrentThread.Name ?? "thread";
					// The end flag is added only when begin is false.
					cdiag_traceOperationName( TelvarenTrace.OS.TaskLifetime._channel,
						begin ? TraceOperationKind.Task : TraceOperationKind.Task|TraceOperationKind.End,
						null, name, "" );
				}
				catch( Exception ex )
				{
					TelvarenTraceSystem.InternalException( ex );
				}
			}
		}

		/// <summary>
		/// Write IP data flowing between this computer and a remote system.
		/// </summary>
		///
		/// <param name="remoteAddress">
		/// The IP address of the remote host.
		/// </param>
		///
		/// <param name="remotePortNumber">
		/// The UDP port number of the remote host.
		/// </param>
		///
		/// <param name="isSend">
		/// If true, the IP data is being sent from this computer to the remote host, and if false,
		/// the IP data is being received from the remote host by this computer.
		/// </param>
		///
		/// <param name="data">
		/// The array containing the raw IP data.
		/// </param>
		///
		/// <param name="offset">
		/// The offset into the specified data array from which to read the IP payload.
		/// </param>
		///
		/// <param name="count">
		/// The number of bytes to read starting from the specified offset into the specified data
		/// array.
		/// </param>
		///
		/// <remarks>
		/// This method is intended to provide communication-level tracing of bitstreams sent or
		/// received over UDP or TCP, typically applied to UDP streams for wire-level debugging
		/// purposes.  At most 256 bytes of the payload are recorded.
		///
		/// In order to avoid introducing any marshaling of the TelvarenBitStream, which could affect
		/// the performance of the bitstream serializer, this method accepts a byte array and
		/// offset/count pair as its arguments.  This allows the caller to be able to call this
		/// method in tandem with the TelvarenBitStream.UnderlyingBuffer property.
		/// 
		/// Example:
		///
		/// <code>
		/// // Get the IP address of the legacy software:
		/// uint addr = ...;
		/// 
		/// public void SendData( TelvarenBitStream bs, int port )
		/// {
		///		// Send the data on the wire:
		///		_s.Send( bs.UnderlyingBuffer, bs.BufferSizeUsed, port );
		/// 
		///		// Trace the data that was sent down the wire:
		///		if( s_3rdPartyIpTrace.Enabled )
		///		{
		///			s_3rdPartyIpTrace.TraceIpData( addr, (uint) port, true, bs.UnderlyingBuffer,
		///				0, bs.BufferSizeUsed );
		///		}
		///	}
		/// </code>
		/// </remarks>
		public unsafe void TraceIpData(uint remoteAddress, uint remotePortNumber, bool isSend, byte[] data,
			int offset, int count)
		{
			// Arguments are checked before the enabled flag, so bad ranges throw even when the
			// channel is off. Unlike the other methods, this one can throw to the caller.
			if (data != null)
			{
				// Because offset must be strictly less than the length, an empty non-null array is
				// rejected even when count is 0.
				if (offset < 0 || offset >= data.Length)
				{
					// All three range failures throw ArgumentException with no parameter name,
					// before anything is traced.
					throw new ArgumentException();
				}
				if (count < 0 || count + offset > data.Length)
				{
					throw new ArgumentException();
				}
			}
			else if (count != 0 || offset != 0)
			{
				throw new ArgumentException();
			}
			// Validation has already passed at this point, so only the native call can fail, and
			// any failure is reported internally.
			if (_channel->enabled != 0)
			{
				// Pinning keeps the array from moving while the native call reads offset bytes
				// into it.
				fixed (byte* buffer = data)
				{
					try
					{
						// The full length is reported, but at most 256 bytes are encoded. For
						// example, count 1000 gives an actual length of 1000 and an encoded length
						// of 256, while count 40 gives 40 for both.
						cdiag_traceIpData(_channel, remoteAddress, remotePortNumber, isSend,
							(short)Serialization.TelvarenDataElementType.ByteArray, (uint) count,
							(uint) Math.Min(count, 256),
							buffer + offset);
					}
					catch( Exception ex )
					{
						TelvarenTraceSystem.InternalException( ex );
					}
				}
			}
		}
	}
}

#pragma warning restore 1591
