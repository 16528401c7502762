using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// Represents the header of an object.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct TelvarenObjectHeader16
	{
		public UInt16 length16;
		public Int16 typeId16;
		public const UInt16 SubObjectFlag = 1 << 15;
		/// <summary>
		/// With 4-byte words this is 32768 - 8 + 4 = 32764. The two values above it are reserved as
		/// extended-length markers.
		/// </summary>
		public const UInt16 MaxLengthValue = (1 << 15) - (TelvarenBinaryEncoder.WordLengthInBytes << 1) + TelvarenBinaryEncoder.WordLengthInBytes;
		/// <summary>
		/// With 4-byte words, 32767 means a 32-bit length follows in the next word.
		/// </summary>
		public const UInt16 ExtendedLength32 = ((1 << 15) - 1);
		/// <summary>
		/// This is 32766, a 64-bit length marker that this decoder rejects.
		/// </summary>
		public const UInt16 ExtendedLength64 = ((1 << 15) - 2);
		public TelvarenObjectHeader16(UInt16 length, Int16 typeId) { length16 = length; typeId16 = typeId; }
	}

	/// <summary>
	/// Header of an object as a union for parsing the header.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal struct TelvarenHeaderUnion
	{
		/// <summary>
		/// Both views overlay the same bytes. On little-endian hardware the first word's low half
		/// is length16 and its high half is typeId16.
		/// </summary>
		[FieldOffset(0)]
		public TelvarenObjectHeaderUnionShortHeader shortHeader;
		[FieldOffset(0)]
		public TelvarenObjectHeaderUnionLongHeader longHeader;

		public TelvarenHeaderUnion(Int32 word0)
		{
			shortHeader.header.length16 = 0;
			shortHeader.header.typeId16 = 0;
			shortHeader.extendedLengthLow = 0;
			shortHeader.extendedLengthHigh = 0;
			// Writes the whole first word through the long view, so the short fields read its two
			// halves. The earlier zeroing only satisfies definite assignment for the struct.
			longHeader.header.typeId32 = word0;
			longHeader.header.length32 = 0;
			longHeader.extendedLengthLow = 0;
			longHeader.extendedLengthHigh = 0;
		}

		public UInt32 Word0 { get { return (UInt32)longHeader.header.typeId32; } }
		public UInt32 Word1 { get { return longHeader.header.length32; } }
		public UInt32 Word2 { get { return longHeader.extendedLengthLow; } }
		public UInt32 Word3 { get { return longHeader.extendedLengthHigh; } }
	}

	/// <summary>
	/// Represents an object being decoded from a message stream.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[CLSCompliant(false)]
	public class TelvarenObjectInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenObjectInfo"/> class.
		/// </summary>
		public TelvarenObjectInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenObjectInfo"/> class.
		/// </summary>
		/// <param name="typeId">Type id.</param>
		/// <param name="dataLength">Size of the object data (in bytes).</param>
		/// <param name="hasSubObjects">Indicates if this object has sub-objects.</param>
		public TelvarenObjectInfo(Int32 typeId, UInt32 dataLength, Boolean hasSubObjects)
		{
			this.typeId = typeId;
			this.dataLength = dataLength;
			this.hasSubObjects = hasSubObjects;
		}

		/// <summary>
		/// <b>Architectural</b> Copies data from other object.
		/// </summary>
		/// <param name="other"></param>
		public void Assign(TelvarenObjectInfo other)
		{
			this.typeId = other.typeId;
			this.hasSubObjects = other.hasSubObjects;
			this.objectLevel = other.objectLevel;
			this.dataLength = other.dataLength;
		}

		/// <summary>
		/// Gets or sets the type identifier.
		/// </summary>
		public int typeId { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this object has sub-objects.
		/// </summary>
		public bool hasSubObjects { get; set; }

		/// <summary>
		/// Gets or sets the object level.
		/// </summary>
		public uint objectLevel { get; set; }

		/// <summary>
		/// Gets or sets the length of the data.
		/// </summary>
		public uint dataLength { get; set; }
	}
}
