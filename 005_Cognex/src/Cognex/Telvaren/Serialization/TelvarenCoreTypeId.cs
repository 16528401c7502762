/*
 * Gives a 32-bit integer code to each kind of value this serialization namespace names:
 * primitives, arrays, exceptions, object and string kinds, type descriptors, trace records,
 * encoding and decoding faults, drawing and geometry shapes, imaging types, process messages and
 * fixed-point numbers. Scalar kinds sit at 0x2000xxxx, and their array forms sit at 0x6000xxxx
 * with the same low bits. The exception groups are negative, so their bit pattern starts with 0xA.
 * Many groups set only their first value and let C# number the rest by adding one, so the order of
 * members within such a run fixes their codes.
 */
namespace Cognex.Telvaren.Serialization
{
#pragma warning disable 1591  // suppress missing XML documentation warnings for this auto-generated file since it's not used by the API documenation system.
	
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Cognex.Telvaren.Serialization;

	/// <summary>
	/// The underlying type is the default int. A hex literal such as 0xA0000000 is above
	/// int.MaxValue and would not compile as a member value, which is why the exception bases are
	/// written as negative decimals: -1610612736 is the int whose bits are 0xA0000000.
	/// </summary>
	public enum TelvarenCoreTypeId
	{
		/// <summary>
		/// Invalid is the only negative member outside the exception groups, so a test such as
		/// value &lt; 0 catches it together with every exception code.
		/// </summary>
		Invalid = -1,

		//   Primitives represent individual data values without further interpretation
		Empty = 0x20000000,			// Denotes an empty area - no data provided
		/// <summary>
		/// Each member from Null to Double is the previous value plus one: Null is 0x20000001, Bool
		/// 0x20000002, Int32 0x20000007 and Double 0x20000011. Inserting a member shifts the codes
		/// of every later member up to Variant.
		/// </summary>
		Null,						// Denotes an empty message field
		Bool,
		Int8, UInt8,
		Int16, UInt16,
		Int32, UInt32,
		Int64, UInt64,
		Int128, UInt128,
		Char8, Char16, Char32,
		Float, Double,
		/// <summary>
		/// Variant is pinned at 0x2000001f, leaving 0x20000012 through 0x2000001e unassigned.
		/// </summary>
		Variant = 0x2000001f,

		//  Array types are contiguous blocks of a single primitive data type
		NullArray = 0x60000001,
		/// <summary>
		/// NullArray above is 0x60000001, so each array here equals its scalar plus 0x40000000:
		/// BoolArray 0x60000002 pairs with Bool 0x20000002, and DoubleArray 0x60000011 pairs with
		/// Double 0x20000011. An insertion must be made in both runs or the pairing breaks, and no
		/// member holds 0x60000000, the slot matching Empty.
		/// </summary>
		BoolArray,
		Int8Array, UInt8Array,
		Int16Array, UInt16Array,
		Int32Array, UInt32Array,
		Int64Array, UInt64Array,
		Int128Array, UInt128Array,
		Char8Array, Char16Array, Char32Array,
		FloatArray, DoubleArray,
		VariantArray = 0x6000001f,

		//   Exception
		Exception = -1610612736,
		/// <summary>
		/// Counting up from 0xA0000000, ArgumentNullException is 0xA0000001 and
		/// AccessDeniedException is 0xA0000008; these low bits overlap the primitive codes, so only
		/// the high bits tell them apart.
		/// </summary>
		ArgumentNullException,
		ArgumentException,
		InUseException,
		NotImplementedException,
		OutOfMemoryException,
		InvalidCastException,
		ClosedException,
		AccessDeniedException,

		//  Object and sub types
		Object = 0x20000040,
		/// <summary>
		/// From Object at 0x20000040, Handle is 0x20000041 through ResourceTable at 0x2000004a. The
		/// pinned NamedObject and IPv4Endpoint leave 0x2000004b to 0x2000004e and 0x20000050
		/// unused, and IPv6Endpoint follows as 0x20000052.
		/// </summary>
		Handle,
		TypeId16,
		TypeId32,
		StatusCode,
		DateTime,
		LCID,
		GUID,
		TableLocation16, TableLocation32,
		ResourceTable,
		NamedObject = 0x2000004f,
		IPv4Endpoint = 0x20000051,
		IPv6Endpoint,

		// Array variants of Object and sub types
		ObjectArray = 0x60000040,
		/// <summary>
		/// Repeats the Object run at 0x60000040 with the same gaps, so GUIDArray 0x60000047 matches
		/// GUID 0x20000047.
		/// </summary>
		HandleArray,
		TypeId16Array,
		TypeId32Array,
		StatusCodeArray,
		DateTimeArray,
		LCIDArray,
		GUIDArray,
		TableLocation16Array, TableLocation32Array,
		ResourceTableArray,
		NamedObjectArray = 0x6000004f,
		IPv4EndpointArray = 0x60000051,
		IPv6EndpointArray,

		// String and sub types
		String = 0x20000060,
		/// <summary>
		/// String8 through StringComposite take 0x20000061 to 0x20000064. The formatted strings
		/// restart at 0x20000069, which puts StringResource at 0x2000006c, and the JSON pair takes
		/// 0x2000007e and 0x2000007f, just below the descriptor block at 0x20000080.
		/// </summary>
		String8,
		String16,
		String32,
		StringComposite,
		FormattedString8 = 0x20000069,
		FormattedString16,
		FormattedString32,
		StringResource,
		JSONString8 = 0x2000007e,
		JSONString16,

		// Array version of String and sub types
		StringArray = 0x60000060,
		/// <summary>
		/// Uses the same restarts at 0x69 and 0x7e as the scalar strings, so JSONString16Array is
		/// 0x6000007f against JSONString16 at 0x2000007f.
		/// </summary>
		String8Array,
		String16Array,
		String32Array,
		StringCompositeArray,
		FormattedString8Array = 0x60000069,
		FormattedString16Array,
		FormattedString32Array,
		StringResourceArray,
		JSONString8Array = 0x6000007e,
		JSONString16Array,

		// Type meta data for more composite types
		TypeDescriptor = 0x20000080,	// TypeOd32, Size32, TypeId16*, MemberDescriptor[Size32] (8 byte aligned?)
		MemberDescriptor = 0x20000081,	// TypeId32, ItemCount32, ByteOffset32, ByteSize32, Permissions16, Name32String

		// Array version of TypeMeta
		TypeDescriptorArray = 0x60000080,
		MemberDescriptorArray = 0x60000081,

		// Messages for recording trace events in binary format
		TraceSync = 0x200000a0,					// 0x76422D34 ('v' 'B' '-' '4') Used to find start of data when rewinding. Version TBD
		TraceRecord = 0x200000a1,				// DateTime, TraceRecordKind, Type specific data

		TraceRecordObject = 0x200000a2,			// ProcTaskId64, TypeId, Handle64

		TraceRecordEvent = 0x200000a3,			// EventId64, EventKind32
		TraceRecordTaskSwitch = 0x200000a4,		// DepartingTaskId64, ArrivingTaskId64
		TraceRecordComment = 0x200000a5,		// Comment64, IntValue64

		TraceOperationKind = 0x200000a6,		// Start = 0, Done, Suspend, Resume, Abort, Ping
		TraceRecordOperation = 0x200000ac,		// Task64, OperationKind32, Handle64, IntValue, StatusCode
												// Kind=Start: Handle=parent, IntValue=?
												// Kind=Done: Handle=child, IntValue=?, StatusCode=?
												// Kind=Suspend: Handle=child
												// Kind=Resume: Handle=child
												// Kind=Abort: Handle=child
												// Kind=Ping: Handle=child

		TraceRecordAllocate = 0x200000ae,		// Task64, Address64, Size64
		TraceRecordFree = 0x200000af,			// Task64, Address64
		TraceRecordString8 = 0x200000b0,		// Address64, CharCount32, Character8 Data-Block
		TraceRecordString16 = 0x200000b1,		// Address64, CharCount32, Character16 Data-Block

		TraceRecordVariable = 0x200000b3,		// ProcTaskId, Address64, TypeId32, CharCount16, Character8 Data-Block
		TraceRecordVariableInt32 = 0x200000b4,	// ProcTaskId, Handle, CharCount16, Character8 Data-Block, Int32
		TraceRecordVariableInt64 = 0x200000b5,	// ProcTaskId, Handle, CharCount16, Character8 Data-Block, Int64
		TraceRecordVariableFloat = 0x200000b6,	// ProcTaskId, Handle, CharCount16, Character8 Data-Block, Float
		TraceRecordVariableDouble = 0x200000b7,	// ProcTaskId, Handle, CharCount16, Character8 Data-Block, Double

		TraceRecordSendData = 0x200000b8,		// Port64, ByteCount32, Data-Block
		TraceRecordReceiveData = 0x200000b9,	// Port64, ByteCount32, Data-Block

		TraceRecordErrorMessage = 0x200000bd,	// Task64, StatusCode, Module16, ErrorCode16, Line32, Message64, Info64
		TraceRecordException = 0x200000be,		// TaskId64, StatusCode, Description64, FileName64, LineNumber32, Message64, User64
		TraceRecordOverrun = 0x200000bf,		// ByteLost32, MessageId32

		TraceMemoryBlock32 = 0x200000c0,
		TraceMemoryBlock64 = 0x200000c1,
		TraceTaskInfo = 0x200000c2,

		/// <summary>
		/// EndMarker shares its low byte 0xf0 with DecodingException at 0xA00000F0; the high bits
		/// separate them.
		/// </summary>
		EndMarker = 0x200000f0,					// 8 bytes of 0xff

		// Messages and failures for non-native encoding of messages
		EncodingSync = 0x200000f1,
		/// <summary>
		/// Follows EncodingSync at 0x200000f1, so EncodingSyncEnd is 0x200000f2 and
		/// EncodingSyncBack is 0x200000f3.
		/// </summary>
		EncodingSyncEnd = 0x200000f2,
		EncodingSyncBack = 0x200000f3,

		/// <summary>
		/// -1610612736 + 224 = -1610612512, and 224 is 0xE0, so this base is 0xA00000E0 and the run
		/// ends with EncodingInvalidEndWriteObjectException at 0xA00000E4.
		/// </summary>
		EncodingException = -1610612512,
		EncodingInsufficentDataException,
		EncodingTooMuchDataException,
		EncodingInvalidWriteObjectException,
		EncodingInvalidEndWriteObjectException,

		// Message and Failures for non-native decoding of messages
		DecodingException = -1610612496,
		/// <summary>
		/// The decoding base -1610612496 is 0xA00000F0, sixteen above the encoding base, and
		/// DecodingTypeMismatchException ends the run at 0xA00000F5.
		/// </summary>
		DecodingInsufficentDataException,
		DecodingNoMoreSubObjectsException,
		DecodingInvalidEndReadObjectException,
		DecodingNotSupportedException,
		DecodingTypeMismatchException,

		// Drawing supports the other TELVAREN data providers
		Drawing = 0x20000100,
		/// <summary>
		/// Color8 to Color32 take 0x20000101 to 0x20000103. BackColor8 restarts at 0x20000108, so
		/// 0x20000104 to 0x20000107 stay free and the back colors hold 0x20000108 to 0x2000010a.
		/// </summary>
		Color8,
		Color16,
		Color32,
		BackColor8 = 0x20000108,
		BackColor16,
		BackColor32,
		OffsetF = 0x20000110,
		GraphicString = 0x20000111,
		FontStyle = 0x20000114,
		Font = 0x20000115,

		// Array version of Drawing supports the other TELVAREN data providers
		DrawingArray = 0x60000100,
		/// <summary>
		/// Repeats the restarts at 0x60000108, 0x60000110, 0x60000111, 0x60000114 and 0x60000115,
		/// which keeps each array 0x40000000 above its scalar.
		/// </summary>
		Color8Array,
		Color16Array,
		Color32Array,
		BackColor8Array = 0x60000108,
		BackColor16Array,
		BackColor32Array,
		OffsetFArray = 0x60000110,
		GraphicStringArray = 0x60000111,
		FontStyleArray = 0x60000114,
		FontArray = 0x60000115,

		/// <summary>
		/// All four marker values are explicit, so the scalar-plus-0x40000000 pairing holds
		/// regardless of order.
		/// </summary>
		PointMarker16 = 0x20000120,
		AxisMarker16 = 0x20000121,
		PointMarker16Array = 0x60000120,
		AxisMarker16Array = 0x60000121,

		// 32 bit int aligned integer coordinates
		Point16 = 0x20000140,
		/// <summary>
		/// Size16 through Circle16 take 0x20000141 to 0x20000144, and the array run restarts at
		/// 0x60000140 so it keeps the same offsets.
		/// </summary>
		Size16,
		LineSeg16,
		Rectangle16,
		Circle16,
		Point16Array = 0x60000140,
		Size16Array,
		LineSeg16Array,
		Rectangle16Array,
		Circle16Array,

		/// <summary>
		/// The 32-bit shapes have no circle, so Rectangle32 at 0x20000163 and Rectangle32Array at
		/// 0x60000163 end this block.
		/// </summary>
		Point32 = 0x20000160,
		Size32,
		LineSeg32,
		Rectangle32,
		Point32Array = 0x60000160,
		Size32Array,
		LineSeg32Array,
		Rectangle32Array,

		/// <summary>
		/// Each shape block starts 0x20 above the previous one (0x140, 0x160, 0x180, 0x1a0, 0x1c0,
		/// 0x1e0), and Point, Size, LineSeg and Rectangle take offsets 0 to 3 within it.
		/// </summary>
		Point16_4 = 0x20000180,
		Size16_4,
		LineSeg16_4,
		Rectangle16_4,
		Point16_4Array = 0x60000180,
		Size16_4Array,
		LineSeg16_4Array,
		Rectangle16_4Array,

		Point32_16 = 0x200001a0,
		Size32_16,
		LineSeg32_16,
		Rectangle32_16,
		Point32_16Array = 0x600001a0,
		Size32_16Array,
		LineSeg32_16Array,
		Rectangle32_16Array,

		PointF = 0x200001c0,
		SizeF,
		LineSegF,
		RectangleF,
		PointFArray = 0x600001c0,
		SizeFArray,
		LineSegFArray,
		RectangleFArray,

		PointD = 0x200001e0,
		SizeD,
		LineSegD,
		RectangleD,
		PointDArray = 0x600001e0,
		SizeDArray,
		LineSegDArray,
		RectangleDArray,


		// 200001f0..200001ff reserved for geometry like polylines, regions (lists of segments), closed polygons

		// Advanced imaging types
		BufferCompression = 0x20000281,
		/// <summary>
		/// BufferCompression is listed first but pinned at 0x20000281, one above PixelFormat. All
		/// four imaging members are explicit, so their order in the source has no effect.
		/// </summary>
		PixelFormat = 0x20000280,
		ImageBuffer = 0x20000282,
		Image = 0x20000283,

		// Common messages for process comunication
		BinaryMessage = 0x20000c80,		// size32,segmentChain[BinaryMessageSegmentHeader,...,other]
		/// <summary>
		/// Follows BinaryMessage at 0x20000c80, so Response is 0x20000c81 and BinaryMessageHeaders
		/// is 0x20000c82.
		/// </summary>
		Response,						// HeaderHash32
		BinaryMessageHeaders,
		/// <summary>
		/// Restarts at 0x20000c85, leaving 0x20000c83 and 0x20000c84 free; the requests through
		/// DeleteRequest take 0x20000c85 to 0x20000c8b.
		/// </summary>
		ListenRequest = 0x20000c85,
		UnlistenRequest,
		EventRequest,
		GetRequest,
		PutRequest,
		PostRequest,
		DeleteRequest,
		// The remoting message kinds (TelvarenMessage) name the same message codes
		ServiceBinaryMessage = BinaryMessage, ServiceResponse = Response, ServiceMessageHeaders = BinaryMessageHeaders,
		/// <summary>
		/// These aliases add no codes; ServiceGetMessage and GetRequest are both 0x20000c88. When
		/// several names share a value, Enum.ToString may return any of them, so code that compares
		/// names rather than values can get an alias.
		/// </summary>
		ServiceListenMessage = ListenRequest, ServiceUnlistenMessage = UnlistenRequest, ServiceEventMessage = EventRequest,
		ServiceGetMessage = GetRequest, ServicePutMessage = PutRequest, ServicePostMessage = PostRequest, ServiceDeleteMessage = DeleteRequest,
		// The camera core's resource requests and events name the same message codes
		ResourceGetRequest = GetRequest, ResourcePutRequest = PutRequest, ResourcePostRequest = PostRequest, ResourceDeleteRequest = DeleteRequest,
		/// <summary>
		/// ResourceEventSubscribe, ServiceListenMessage and ListenRequest are all 0x20000c85, so a
		/// switch cannot give them separate case labels.
		/// </summary>
		ResourceEventSubscribe = ListenRequest, ResourceEventUnSubscribe = UnlistenRequest, ResourceEventNotification = EventRequest,

		// Fixed point types
		Fixed8_1 = 0x20000f80, Fixed8_2, Fixed8_3, Fixed8_4, Fixed8_5, Fixed8_6, Fixed8_7, Fixed8_8,
		/// <summary>
		/// The unsigned Fixed8 members continue without a restart at 0x20000f88 to 0x20000f8f,
		/// after the signed ones at 0x20000f80 to 0x20000f87. The array lines repeat this pattern
		/// at 0x60000f80.
		/// </summary>
		UFixed8_1, UFixed8_2, UFixed8_3, UFixed8_4, UFixed8_5, UFixed8_6, UFixed8_7, UFixed8_8,
		Fixed8_1Array = 0x60000f80, Fixed8_2Array, Fixed8_3Array, Fixed8_4Array, Fixed8_5Array, Fixed8_6Array, Fixed8_7Array, Fixed8_8Array,
		UFixed8_1Array, UFixed8_2Array, UFixed8_3Array, UFixed8_4Array, UFixed8_5Array, UFixed8_6Array, UFixed8_7Array, UFixed8_8Array,

		/// <summary>
		/// Each 16-bit block holds 32 codes: signed at 0x20000fa0 to 0x20000faf and unsigned at
		/// 0x20000fb0 to 0x20000fbf, with the arrays at the same offsets from 0x60000fa0.
		/// </summary>
		Fixed16_1 = 0x20000fa0, Fixed16_2, Fixed16_3, Fixed16_4, Fixed16_5, Fixed16_6, Fixed16_7, Fixed16_8,
		Fixed16_9, Fixed16_10, Fixed16_11, Fixed16_12, Fixed16_13, Fixed16_14, Fixed16_15, Fixed16_16,
		UFixed16_1, UFixed16_2, UFixed16_3, UFixed16_4, UFixed16_5, UFixed16_6, UFixed16_7, UFixed16_8,
		UFixed16_9, UFixed16_10, UFixed16_11, UFixed16_12, UFixed16_13, UFixed16_14, UFixed16_15, UFixed16_16,
		Fixed16_1Array = 0x60000fa0, Fixed16_2Array, Fixed16_3Array, Fixed16_4Array, Fixed16_5Array, Fixed16_6Array, Fixed16_7Array, Fixed16_8Array,
		Fixed16_9Array, Fixed16_10Array, Fixed16_11Array, Fixed16_12Array, Fixed16_13Array, Fixed16_14Array, Fixed16_15Array, Fixed16_16Array,
		UFixed16_1Array, UFixed16_2Array, UFixed16_3Array, UFixed16_4Array, UFixed16_5Array, UFixed16_6Array, UFixed16_7Array, UFixed16_8Array,
		UFixed16_9Array, UFixed16_10Array, UFixed16_11Array, UFixed16_12Array, UFixed16_13Array, UFixed16_14Array, UFixed16_15Array, UFixed16_16Array,

		/// <summary>
		/// Fixed32_1 to Fixed32_32 fill 0x20000fc0 to 0x20000fdf. The array lines wrap at different
		/// points, but only the member count matters: exactly 32 entries keep Fixed32_32Array at
		/// 0x60000fdf.
		/// </summary>
		Fixed32_1 = 0x20000fc0, Fixed32_2, Fixed32_3, Fixed32_4, Fixed32_5, Fixed32_6, Fixed32_7, Fixed32_8,
		Fixed32_9, Fixed32_10, Fixed32_11, Fixed32_12, Fixed32_13, Fixed32_14, Fixed32_15, Fixed32_16,
		Fixed32_17, Fixed32_18, Fixed32_19, Fixed32_20, Fixed32_21, Fixed32_22, Fixed32_23, Fixed32_24,
		Fixed32_25, Fixed32_26, Fixed32_27, Fixed32_28, Fixed32_29, Fixed32_30, Fixed32_31, Fixed32_32,
		Fixed32_1Array = 0x60000fc0, Fixed32_2Array, Fixed32_3Array, Fixed32_4Array, Fixed32_5Array, Fixed32_6Array, Fixed32_7Array, Fixed32_8Array, Fixed32_9Array,
		Fixed32_10Array, Fixed32_11Array, Fixed32_12Array, Fixed32_13Array, Fixed32_14Array, Fixed32_15Array, Fixed32_16Array, Fixed32_17Array, Fixed32_18Array, Fixed32_19Array,
		Fixed32_20Array, Fixed32_21Array, Fixed32_22Array, Fixed32_23Array, Fixed32_24Array, Fixed32_25Array, Fixed32_26Array, Fixed32_27Array, Fixed32_28Array, Fixed32_29Array,
		Fixed32_30Array, Fixed32_31Array, Fixed32_32Array,

		/// <summary>
		/// Begins right after Fixed32_32, so the unsigned 32-bit codes end at 0x20000fff, just
		/// below the 64-bit block.
		/// </summary>
		UFixed32_1 = 0x20000fe0, UFixed32_2, UFixed32_3, UFixed32_4, UFixed32_5, UFixed32_6, UFixed32_7, UFixed32_8,
		UFixed32_9, UFixed32_10, UFixed32_11, UFixed32_12, UFixed32_13, UFixed32_14, UFixed32_15, UFixed32_16,
		UFixed32_17, UFixed32_18, UFixed32_19, UFixed32_20, UFixed32_21, UFixed32_22, UFixed32_23, UFixed32_24,
		UFixed32_25, UFixed32_26, UFixed32_27, UFixed32_28, UFixed32_29, UFixed32_30, UFixed32_31, UFixed32_32,
		UFixed32_1Array = 0x60000fe0, UFixed32_2Array, UFixed32_3Array, UFixed32_4Array, UFixed32_5Array, UFixed32_6Array, UFixed32_7Array, UFixed32_8Array, UFixed32_9Array,
		UFixed32_10Array, UFixed32_11Array, UFixed32_12Array, UFixed32_13Array, UFixed32_14Array, UFixed32_15Array, UFixed32_16Array, UFixed32_17Array, UFixed32_18Array, UFixed32_19Array,
		UFixed32_20Array, UFixed32_21Array, UFixed32_22Array, UFixed32_23Array, UFixed32_24Array, UFixed32_25Array, UFixed32_26Array, UFixed32_27Array, UFixed32_28Array, UFixed32_29Array,
		UFixed32_30Array, UFixed32_31Array, UFixed32_32Array,

		/// <summary>
		/// The array run is listed between the two signed halves, so Fixed64_33 must restart
		/// explicitly rather than follow Fixed64_32Array.
		/// </summary>
		Fixed64_1 = 0x20001000, Fixed64_2, Fixed64_3, Fixed64_4, Fixed64_5, Fixed64_6, Fixed64_7, Fixed64_8, Fixed64_9, Fixed64_10, Fixed64_11, Fixed64_12, Fixed64_13, Fixed64_14, Fixed64_15, Fixed64_16,
		Fixed64_17, Fixed64_18, Fixed64_19, Fixed64_20, Fixed64_21, Fixed64_22, Fixed64_23, Fixed64_24, Fixed64_25, Fixed64_26, Fixed64_27, Fixed64_28, Fixed64_29, Fixed64_30, Fixed64_31, Fixed64_32,
		Fixed64_1Array = 0x60001000, Fixed64_2Array, Fixed64_3Array, Fixed64_4Array, Fixed64_5Array, Fixed64_6Array, Fixed64_7Array, Fixed64_8Array, Fixed64_9Array, Fixed64_10Array, Fixed64_11Array, Fixed64_12Array, Fixed64_13Array, Fixed64_14Array, Fixed64_15Array, Fixed64_16Array,
		Fixed64_17Array, Fixed64_18Array, Fixed64_19Array, Fixed64_20Array, Fixed64_21Array, Fixed64_22Array, Fixed64_23Array, Fixed64_24Array, Fixed64_25Array, Fixed64_26Array, Fixed64_27Array, Fixed64_28Array, Fixed64_29Array, Fixed64_30Array, Fixed64_31Array, Fixed64_32Array,
		/// <summary>
		/// 0x20001000 + 32 is 0x20001020, one past Fixed64_32, so the signed scalars form one
		/// unbroken range, 0x20001000 to 0x2000103f; the arrays do the same from 0x60001020.
		/// </summary>
		Fixed64_33 = 0x20001000 + 32, Fixed64_34, Fixed64_35, Fixed64_36, Fixed64_37, Fixed64_38, Fixed64_39, Fixed64_40, Fixed64_41, Fixed64_42, Fixed64_43, Fixed64_44, Fixed64_45, Fixed64_46, Fixed64_47, Fixed64_48,
		Fixed64_49, Fixed64_50, Fixed64_51, Fixed64_52, Fixed64_53, Fixed64_54, Fixed64_55, Fixed64_56, Fixed64_57, Fixed64_58, Fixed64_59, Fixed64_60, Fixed64_61, Fixed64_62, Fixed64_63, Fixed64_64,
		Fixed64_33Array = 0x60001000 + 32, Fixed64_34Array, Fixed64_35Array, Fixed64_36Array, Fixed64_37Array, Fixed64_38Array, Fixed64_39Array, Fixed64_40Array, Fixed64_41Array, Fixed64_42Array, Fixed64_43Array, Fixed64_44Array, Fixed64_45Array, Fixed64_46Array, Fixed64_47Array, Fixed64_48Array,
		Fixed64_49Array, Fixed64_50Array, Fixed64_51Array, Fixed64_52Array, Fixed64_53Array, Fixed64_54Array, Fixed64_55Array, Fixed64_56Array, Fixed64_57Array, Fixed64_58Array, Fixed64_59Array, Fixed64_60Array, Fixed64_61Array, Fixed64_62Array, Fixed64_63Array, Fixed64_64Array,

		/// <summary>
		/// UFixed64_1 at 0x20001040 directly follows Fixed64_64 at 0x2000103f.
		/// </summary>
		UFixed64_1 = 0x20001000 + 64, UFixed64_2, UFixed64_3, UFixed64_4, UFixed64_5, UFixed64_6, UFixed64_7, UFixed64_8, UFixed64_9, UFixed64_10, UFixed64_11, UFixed64_12, UFixed64_13, UFixed64_14, UFixed64_15, UFixed64_16,
		UFixed64_17, UFixed64_18, UFixed64_19, UFixed64_20, UFixed64_21, UFixed64_22, UFixed64_23, UFixed64_24, UFixed64_25, UFixed64_26, UFixed64_27, UFixed64_28, UFixed64_29, UFixed64_30, UFixed64_31, UFixed64_32,
		UFixed64_1Array = 0x60001000 + 64, UFixed64_2Array, UFixed64_3Array, UFixed64_4Array, UFixed64_5Array, UFixed64_6Array, UFixed64_7Array, UFixed64_8Array, UFixed64_9Array, UFixed64_10Array, UFixed64_11Array, UFixed64_12Array, UFixed64_13Array, UFixed64_14Array, UFixed64_15Array, UFixed64_16Array,
		UFixed64_17Array, UFixed64_18Array, UFixed64_19Array, UFixed64_20Array, UFixed64_21Array, UFixed64_22Array, UFixed64_23Array, UFixed64_24Array, UFixed64_25Array, UFixed64_26Array, UFixed64_27Array, UFixed64_28Array, UFixed64_29Array, UFixed64_30Array, UFixed64_31Array, UFixed64_32Array,
		/// <summary>
		/// 0x20001000 + 96 is 0x20001060, so UFixed64_64 ends at 0x2000107f and UFixed64_64Array
		/// ends at 0x6000107f, the highest code in the enum.
		/// </summary>
		UFixed64_33 = 0x20001000 + 96, UFixed64_34, UFixed64_35, UFixed64_36, UFixed64_37, UFixed64_38, UFixed64_39, UFixed64_40, UFixed64_41, UFixed64_42, UFixed64_43, UFixed64_44, UFixed64_45, UFixed64_46, UFixed64_47, UFixed64_48,
		UFixed64_49, UFixed64_50, UFixed64_51, UFixed64_52, UFixed64_53, UFixed64_54, UFixed64_55, UFixed64_56, UFixed64_57, UFixed64_58, UFixed64_59, UFixed64_60, UFixed64_61, UFixed64_62, UFixed64_63, UFixed64_64,
		UFixed64_33Array = 0x60001000 + 96, UFixed64_34Array, UFixed64_35Array, UFixed64_36Array, UFixed64_37Array, UFixed64_38Array, UFixed64_39Array, UFixed64_40Array, UFixed64_41Array, UFixed64_42Array, UFixed64_43Array, UFixed64_44Array, UFixed64_45Array, UFixed64_46Array, UFixed64_47Array, UFixed64_48Array,
		UFixed64_49Array, UFixed64_50Array, UFixed64_51Array, UFixed64_52Array, UFixed64_53Array, UFixed64_54Array, UFixed64_55Array, UFixed64_56Array, UFixed64_57Array, UFixed64_58Array, UFixed64_59Array, UFixed64_60Array, UFixed64_61Array, UFixed64_62Array, UFixed64_63Array, UFixed64_64Array,
	}
#pragma warning restore 1591 
}
