using System;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Code to encapsulate the information you need to fill out a single line of the format spec grid view.
	/// </summary>
	public class FormatBufferElement
	{
		/// <summary>
		/// Construct a new format buffer element.
		/// </summary>
		/// <param name="format"> The format of the spec line.</param>
		/// <param name="arg"> The argument string.</param>
		/// <param name="sheetContext"> Context for evaluating.</param>
		public FormatBufferElement(FormatInputOutputBufferDataType format, string arg, SolmetorSheetContext sheetContext)
		{
			this.mMapSpecElement = new SolmetorMapSpecElement(format);
			this.mArg = arg;
			this.mSheetContext = sheetContext;
		}

		/// <summary>
		/// Construct a new format buffer element.
		/// </summary>
		/// <param name="mapSpecElement">The data format of the spec line.</param>
		/// <param name="arg"> The argument string.</param>
		/// <param name="sheetContext"> Context for evaluating.</param>
		public FormatBufferElement(SolmetorMapSpecElement mapSpecElement, string arg, SolmetorSheetContext sheetContext)
		{ 
			this.mMapSpecElement = mapSpecElement;
			this.mArg = arg;
			this.mSheetContext = sheetContext;
		}

		/// <summary>
		/// The string that holds the arguments.
		/// </summary>
		public string ArgumentString
		{
			get
			{
				return this.mArg;
			}
			set
			{
				this.mArg = value;
			}
		}

		/// <summary>
		/// The Size parameter.
		/// </summary>
		public int Size
		{
			get
			{
				return this.mMapSpecElement.Size;
			}
			set
			{
				// Size and DataType write through to the shared map spec element, so every holder
				// of that element sees the change.
				this.mMapSpecElement.Size = value;
			}
		}

		/// <summary>
		/// Gets the number of protocol units that this buffer line should take.
		/// </summary>
		public int CalculateUnitSize(ProtocolDataFormat format)
		{
			int byteSize;
			switch(format)
			{
			case ProtocolDataFormat.Byte:
				byteSize = this.TotalSize;
				break;
			case ProtocolDataFormat.Word:
				// Word units hold two bytes, so an odd byte count rounds up to a whole word: a
				// TotalSize of 5 bytes takes 3 words.
				byteSize = (this.TotalSize + 1) / 2;
				break;
			// Bit format reports the count of bits, not the byte total. A Bit line's size already
			// counts bits, one a cell.
			case ProtocolDataFormat.Bit:
				byteSize = this.DataType == FormatInputOutputBufferDataType.Bit ? this.TotalSize : this.TotalBitSize;
				break;
			default:
				byteSize = this.TotalSize;
				break;
			}
			return byteSize;
		}
		
		/// <summary>
		/// Gets the total size for this buffer line.
		/// </summary>
		public int TotalSize
		{
			get
			{
				// The cell count is re-evaluated from the argument text on every read, so the size
				// follows changes to ArgumentString or the sheet.
				int cellCount = FormatOutputBufferController.GetCellCount(this.ArgumentString, this.mSheetContext);
				int byteSize = this.Size * cellCount;
				if(this.DataType == FormatInputOutputBufferDataType.BitArray)
				{
					// For BitArray, Size times cell count is a bit count, so it is rounded up to
					// whole bytes: 10 bits give (10 + 7) / 8 = 2 bytes.
					byteSize = (byteSize + 7) / 8;
				}
				return byteSize;
			}
		}
		
		/// <summary>
		/// Gets the total bit size of this buffer line.
		/// </summary>
		public int TotalBitSize
		{
			get
			{
				int cellCount = FormatOutputBufferController.GetCellCount(this.ArgumentString, this.mSheetContext);
				int byteSize = this.Size * cellCount;
				// Only non-BitArray types count bytes and need scaling by 8; a BitArray product is
				// already in bits, so 10 bits stay 10 rather than 16 as 2 bytes times 8 would
				// give.
				if(this.DataType != FormatInputOutputBufferDataType.BitArray)
				{
					byteSize = byteSize * 8;
				}
				return byteSize;
			}
		}

		/// <summary>
		/// Gets the data type for this buffer.
		/// </summary>
		public FormatInputOutputBufferDataType DataType
		{
			get
			{
				return this.mMapSpecElement.DataType;
			}
			set
			{
				this.mMapSpecElement.DataType = value;
			}
		}

		/// <summary>
		/// Gets the data type string representation.
		/// </summary>
		public string DataTypeString
		{
			get
			{
				return this.mMapSpecElement.DataTypeString;
			}
		}

		/// <summary>
		/// Gets the map spec string representation.
		/// </summary>
		public string MapSpecString
		{
			get
			{
				return SolmetorMapSpecElement.GetMapSpec(this.DataTypeString);
			}
		}

		/// <summary>
		/// Gets or sets the byte offset for this line.
		/// </summary>
		/// <value>ByteOffset as Integer</value>
		public int ByteOffset
		{
			get
			{
				return this.mByteOffset;
			}
			set
			{
				this.mByteOffset = value;
			}
		}

		/// <summary>
		/// Gets or sets the bit offset for this line.
		/// </summary>
		/// <value>BitOffset as integer</value>
		public int BitOffset
		{
			get
			{
				return this.mBitOffset;
			}
			set
			{
				this.mBitOffset = value;
			}
		}

		private string mArg;
		/// <summary>
		/// The byte and bit offsets are only stored here; nothing in this class derives them from
		/// the sizes.
		/// </summary>
		private int mByteOffset;
		private int mBitOffset;
		private readonly SolmetorMapSpecElement mMapSpecElement;
		private readonly SolmetorSheetContext mSheetContext;
	}
}
