/*
 * Links one tag to a range of Modbus coils or registers on a server and copies values in both
 * directions. Setting TagName subscribes a tag proxy, and setting Server hooks the server's
 * write-completed event. Tag value changes are then pushed to the device through UpdateDevice.
 * Completed device writes that overlap this range pull values back through UpdateTagFromDevice.
 * Both directions branch on whether the IO type has one bit per element or uses 16-bit registers.
 * Register data passes through byte arrays, with the server's endianness and byte-swapping
 * settings applied. Detach clears both links and removes the handlers.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Modbus.Internal.Devices;
using EndiannessExtensions;
using ModbusIOTypeExtensions;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
	/// <summary>
	/// Only the six DataMember properties are serialized. When TagName is deserialized, its setter
	/// subscribes to the tag through Host.Tags.
	/// </summary>
	[DataContract(Name = "TagAssociation")]
	public class TagAssociation
	{
		private static readonly ILogger Log = LogManager.GetLogger<TagAssociation>();

		private ModbusServerBase server;
		private ITagProxy tagProxy;
		/// <summary>
		/// Bit index inside the first register, used only when the format is Boolean on a register
		/// IO type.
		/// </summary>
		private int bitOffset;
		/// <summary>
		/// Number of bits or 16-bit registers in the range. Write buffers are sized to it, so data
		/// is padded or truncated to fit.
		/// </summary>
		private int count;
		private TagAssociationFormatType format;
		private ModbusIOType ioType;
		private int startingAddress;

		public event EventHandler<NameChangedEventArgs> TagRenamed;

		[DataMember(Order = 5)]
		public int BitOffset
		{
			get => this.bitOffset;
			set
			{
				bool flag = this.bitOffset != value;
				if (flag)
				{
					this.bitOffset = value;
				}
			}
		}

		[DataMember(Order = 4)]
		public int Count
		{
			get => this.count;
			set => this.count = value;
		}

		[DataMember(Order = 6)]
		public TagAssociationFormatType Format
		{
			get => this.format;
			set
			{
				bool flag = this.format != value;
				if (flag)
				{
					this.format = value;
				}
			}
		}

		[DataMember(Order = 2)]
		public ModbusIOType IOType
		{
			get => this.ioType;
			set
			{
				bool flag = this.ioType != value;
				if (flag)
				{
					this.ioType = value;
				}
			}
		}

		[DataMember(Order = 3)]
		public int StartingAddress
		{
			get => this.startingAddress;
			set => this.startingAddress = value;
		}

		public bool TagAvailable
		{
			get => this.tagProxy?.IsConnected ?? false;
		}

		[DataMember(Order = 1)]
		public string TagName
		{
			// Null while no proxy is subscribed.
			get => this.tagProxy?.SourceHandle.Name;
			set
			{
				// Subscribes only when the name differs. Null clears the proxy, which unhooks its
				// handlers in OnTagProxyChanged.
				bool flag = this.TagName != value;
				if (flag)
				{
					this.TagProxy = value == null ? null : ((ITagManager)Host.Tags).SubscribeToTag(value);
				}
			}
		}

		internal ModbusServerBase Server
		{
			get => this.server;
			set
			{
				// Runs even when the same server is assigned again. OnServerChanged then removes
				// and re-adds the handler, so only one subscription remains.
				ModbusServerBase oldServer = this.server;
				this.server = value;
				this.OnServerChanged(oldServer, this.server);
			}
		}

		private ITagProxy TagProxy
		{
			get => this.tagProxy;
			set
			{
				bool flag = this.tagProxy != value;
				if (flag)
				{
					// The handlers move from the old proxy to the new one only on an actual
					// change.
					ITagProxy oldProxy = this.tagProxy;
					this.tagProxy = value;
					this.OnTagProxyChanged(oldProxy, this.tagProxy);
				}
			}
		}

		public bool UpdateDeviceFromTag()
		{
			// Needs a subscribed proxy, because TagProxy is dereferenced without a check.
			return this.UpdateDevice(this.TagProxy.Value);
		}

		public bool UpdateTagFromDevice()
		{
			try
			{
				// A null Server throws inside the try. The exception is logged with a
				// null-tolerant server name, and the method returns false.
				if (!this.Server.IsConnected)
				{
					TagAssociation.Log.Warn(Resources.Resources.ModbusDeviceNotConnected);
					return false;
				}
				if (this.TagProxy.IsReadOnly)
				{
					TagAssociation.Log.Error(Resources.Resources.ModbusTagIsReadOnly);
					return false;
				}
				// IO types with one bit per element take the bit read path. All others read
				// registers.
				if (ModbusIOTypeExtensions2.GetBitsPerElement(this.IOType) == 1)
				{
					this.ReadBitsIntoTag();
				}
				else
				{
					this.ReadRegistersIntoTag();
				}
			}
			catch (Exception ex)
			{
				TagAssociation.Log.Error(string.Format(Resources.Resources.ModbusErrorUpdatingTag, this.TagName, this.Server?.Name, ex.Message));
				return false;
			}
			return true;
		}

		internal void Detach()
		{
			// Clearing Server first unhooks the write-completed event. Clearing TagName then drops
			// the proxy and its handlers.
			this.Server = null;
			this.TagName = null;
		}

		protected virtual void OnTagRenamed(NameChangedEventArgs e)
		{
			EventHandler<NameChangedEventArgs> handler = this.TagRenamed;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Reverses register order and swaps bytes for numeric formats when the server endianness
		/// needs it. ByteSwapping toggles the byte swap for non-Boolean formats. Example: [0x1234,
		/// 0x5678] with an endianness swap alone becomes [0x7856, 0x3412]. With ByteSwapping also
		/// set it becomes [0x5678, 0x1234]. Both steps undo themselves, so the same call serves
		/// writes and reads.
		/// </summary>
		private void ApplyByteOrder(ref short[] values)
		{
			bool swapBytes = false;
			if (this.Format.IsNumericFormat() && EndiannessExtensions2.RequiresByteSwap(this.Server.Endianness))
			{
				values = values.Reverse<short>().ToArray<short>();
				swapBytes = true;
			}
			if (this.Format.IsNotBooleanFormat() && this.Server.ByteSwapping)
			{
				swapBytes = !swapBytes;
			}
			if (swapBytes)
			{
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = this.SwapBytes(values[i]);
				}
			}
		}

		private bool IsAffectedBy(ModbusFunctionEventArgs args)
		{
			if (this.TagProxy == null)
			{
				return false;
			}
			// Read-only tags are never refreshed from device writes, and writes to another IO type
			// are ignored.
			if (this.TagProxy.IsReadOnly || this.IOType != args.IOType)
			{
				return false;
			}
			// Range overlap test. Example: StartingAddress 10 with Count 4 covers 10–13. A write
			// at 14 with count 2 gives 14 < 14, which is false, so it does not match. A write at 6
			// with count 4 gives 6 < 14 and 10 <= 10, so it does match.
			return args.Address < this.StartingAddress + this.Count && this.StartingAddress <= args.Address + args.Count;
		}

		/// <summary>
		/// BitConverter reads from offset 0 in machine byte order. Bytes beyond the size of the
		/// type are ignored, and unlisted formats yield null.
		/// </summary>
		private object ConvertFromBytes(byte[] bytes)
		{
			object result;
			switch (this.Format)
			{
			case TagAssociationFormatType.Short:
				result = BitConverter.ToInt16(bytes, 0);
				break;
			case TagAssociationFormatType.Int:
				result = BitConverter.ToInt32(bytes, 0);
				break;
			case TagAssociationFormatType.Single:
				result = BitConverter.ToSingle(bytes, 0);
				break;
			case TagAssociationFormatType.UShort:
				result = BitConverter.ToUInt16(bytes, 0);
				break;
			case TagAssociationFormatType.ShortArray:
			{
				// In this class the bytes always come from whole registers, so the length is even.
				short[] array = new short[bytes.Length / 2];
				Buffer.BlockCopy(bytes, 0, array, 0, bytes.Length);
				result = array;
				break;
			}
			case TagAssociationFormatType.UInt:
				result = BitConverter.ToUInt32(bytes, 0);
				break;
			case TagAssociationFormatType.Ascii:
				// Decodes every byte, including zero padding. ReadRegistersIntoTag trims trailing
				// NULs for string tags.
				result = Encoding.ASCII.GetString(bytes);
				break;
			case TagAssociationFormatType.ByteArray:
				result = bytes;
				break;
			case TagAssociationFormatType.Double:
				result = BitConverter.ToDouble(bytes, 0);
				break;
			default:
				result = null;
				break;
			}
			return result;
		}

		private byte[] ConvertToBytes(object value)
		{
			byte[] result;
			switch (this.Format)
			{
			case TagAssociationFormatType.Short:
				// Convert throws for out-of-range or unconvertible values. UpdateDevice catches
				// the exception and logs it.
				result = BitConverter.GetBytes(Convert.ToInt16(value));
				break;
			case TagAssociationFormatType.Int:
				result = BitConverter.GetBytes(Convert.ToInt32(value));
				break;
			case TagAssociationFormatType.Single:
				result = BitConverter.GetBytes(Convert.ToSingle(value));
				break;
			case TagAssociationFormatType.UShort:
				result = BitConverter.GetBytes(Convert.ToUInt16(value));
				break;
			case TagAssociationFormatType.ShortArray:
			{
				short[] array = (short[])value;
				byte[] array2 = new byte[array.Length * 2];
				Buffer.BlockCopy(array, 0, array2, 0, array2.Length);
				result = array2;
				break;
			}
			case TagAssociationFormatType.UInt:
				result = BitConverter.GetBytes(Convert.ToUInt32(value));
				break;
			case TagAssociationFormatType.Ascii:
				result = Encoding.ASCII.GetBytes(Convert.ToString(value));
				break;
			case TagAssociationFormatType.ByteArray:
				result = (byte[])value;
				break;
			case TagAssociationFormatType.Double:
				result = BitConverter.GetBytes(Convert.ToDouble(value));
				break;
			default:
				result = null;
				break;
			}
			return result;
		}

		private object ConvertToTagType(object value)
		{
			// Keeps the value when its type is already a subtype of the tag type. Otherwise
			// Convert.ChangeType is used, and its exceptions reach the caller's catch.
			return TypeHelper.IsSubType(value.GetType(), this.TagProxy.Type) ? value : Convert.ChangeType(value, this.TagProxy.Type);
		}

		private void OnWriteRequestCompleted(object sender, ModbusFunctionEventArgs e)
		{
			// Re-reads the range so the tag reflects the device after any overlapping write.
			if (this.IsAffectedBy(e))
			{
				this.UpdateTagFromDevice();
			}
		}

		private void OnTagNameChanged(object sender, NameChangedEventArgs e)
		{
			this.OnTagRenamed(e);
		}

		private void OnTagValueChanged(object sender, ValueChangedEventArgs e)
		{
			// The boolean result is discarded, so failures only appear in the log.
			this.UpdateDevice(e.CurrentValue);
		}

		private bool RequiresByteReordering()
		{
			// True when either byte swapping or the endianness requires reordering. It decides
			// whether 16-bit formats can skip the byte-array path.
			bool result;
			if (this.Server.ByteSwapping)
			{
				result = true;
			}
			else
			{
				result = EndiannessExtensions2.RequiresByteSwap(this.Server.Endianness);
			}
			return result;
		}

		private void OnServerChanged(ModbusServerBase oldServer, ModbusServerBase newServer)
		{
			if (oldServer != null)
			{
				// Removing before adding means reassignment never leaves duplicate handlers.
				oldServer.WriteRequestCompleted -= new EventHandler<ModbusFunctionEventArgs>(this.OnWriteRequestCompleted);
			}
			if (newServer != null)
			{
				newServer.WriteRequestCompleted += new EventHandler<ModbusFunctionEventArgs>(this.OnWriteRequestCompleted);
			}
		}

		private void OnTagProxyChanged(ITagProxy oldProxy, ITagProxy newProxy)
		{
			if (oldProxy != null)
			{
				oldProxy.LowPriorityValueChanged -= new EventHandler<ValueChangedEventArgs>(this.OnTagValueChanged);
				oldProxy.SourceHandle.NameChanged -= new EventHandler<NameChangedEventArgs>(this.OnTagNameChanged);
			}
			bool flag2 = newProxy != null;
			if (flag2)
			{
				newProxy.LowPriorityValueChanged += new EventHandler<ValueChangedEventArgs>(this.OnTagValueChanged);
				newProxy.SourceHandle.NameChanged += new EventHandler<NameChangedEventArgs>(this.OnTagNameChanged);
			}
		}

		private short SwapBytes(short value)
		{
			ushort num = (ushort)value;
			// Casting to ushort first keeps the right shift from sign-extending. Example: 0x1234
			// becomes 0x3412, and -2 (0xFFFE) becomes 0xFEFF after the int result is truncated.
			return (short)((num << 8) + (num >> 8));
		}

		private void ReadBitsIntoTag()
		{
			// For Boolean format only the first bit is used. BitOffset does not apply to bit IO
			// types.
			bool[] array = this.Server.ReadBits(this.IOType, this.StartingAddress, this.Count);
			if (this.Format == TagAssociationFormatType.Boolean)
			{
				this.TagProxy.Value = this.ConvertToTagType(array.First<bool>());
			}
			else if (this.Format == TagAssociationFormatType.BooleanArray)
			{
				this.TagProxy.Value = this.ConvertToTagType(array);
			}
			else
			{
				throw new InvalidOperationException(Resources.Resources.ModbusInvalidTagDataType);
			}
		}

		private void ReadRegistersIntoTag()
		{
			// A Boolean array cannot map onto registers, so it is rejected before any device read.
			bool flag = this.Format == TagAssociationFormatType.BooleanArray;
			if (flag)
			{
				throw new InvalidOperationException(Resources.Resources.ModbusInvalidTagDataType);
			}
			short[] array = this.Server.ReadData(this.IOType, this.StartingAddress, this.Count);
			if (this.Format == TagAssociationFormatType.Boolean)
			{
				// GetBytes yields two bytes and therefore a 16-bit BitArray. On a little-endian
				// machine, bit 0 is the register's least significant bit. Example: register 0x0005
				// with BitOffset 2 reads true. An offset outside 0–15 throws.
				BitArray bits = new BitArray(BitConverter.GetBytes(array.First<short>()));
				this.TagProxy.Value = this.ConvertToTagType(bits[this.BitOffset]);
				return;
			}
			// Fast paths for 16-bit formats when no reordering is needed, avoiding the byte
			// conversion.
			if (this.Format == TagAssociationFormatType.Short && !this.RequiresByteReordering())
			{
				this.TagProxy.Value = this.ConvertToTagType(array.First<short>());
				return;
			}
			if (this.Format == TagAssociationFormatType.UShort && !this.RequiresByteReordering())
			{
				// The cast reinterprets the bits, so a register holding -1 yields 65535.
				this.TagProxy.Value = this.ConvertToTagType((ushort)array.First<short>());
				return;
			}
			if (this.Format == TagAssociationFormatType.ShortArray && !this.RequiresByteReordering())
			{
				this.TagProxy.Value = this.ConvertToTagType(array);
				return;
			}
			// All remaining formats, plus 16-bit formats that need reordering, go through byte
			// order and byte conversion.
			this.ApplyByteOrder(ref array);
			byte[] array2 = new byte[array.Length * 2];
			Buffer.BlockCopy(array, 0, array2, 0, array2.Length);
			object value = this.ConvertToTagType(this.ConvertFromBytes(array2));
			// new char[1] holds a single NUL, so NUL padding from unused register bytes is
			// trimmed. Example: "AB" read from Count 2 gives bytes 'A', 'B', 0, 0, which becomes
			// "AB".
			this.TagProxy.Value = (this.TagProxy.Type == typeof(string)) ? value.ToString().TrimEnd(new char[1]) : value;
		}

		private void WriteBits(object value)
		{
			bool[] array;
			if (this.Format == TagAssociationFormatType.Boolean)
			{
				array = new bool[]
				{
					(bool)value
				};
			}
			else
			{
				bool flag3 = this.Format == TagAssociationFormatType.BooleanArray;
				if (!flag3)
				{
					throw new InvalidOperationException(Resources.Resources.ModbusInvalidTagDataType);
				}
				array = (bool[])value;
			}
			// Values beyond Count are dropped after a warning. Fewer values are padded with false,
			// so Count 4 with two values writes [v0, v1, false, false].
			if (array.Length > this.Count)
			{
				TagAssociation.Log.Warn(string.Format(Resources.Resources.ModbusTooManyTagValuesToWrite, this.Server.Name, this.TagName));
			}
			bool[] array2 = new bool[this.Count];
			if (array2.Length != array.Length)
			{
				Array.Copy(array, 0, array2, 0, Math.Min(array.Length, array2.Length));
			}
			else
			{
				// An exact-length array is sent as is, without a copy.
				array2 = array;
			}
			this.Server.WriteBits(this.IOType, this.StartingAddress, array2, true);
		}

		private bool UpdateDevice(object value)
		{
			// A missing server is logged only at trace level, unlike a disconnected one.
			if (this.Server == null)
			{
				TagAssociation.Log.Trace(Resources.Resources.ModbusDeviceWriteValueFormat);
				return false;
			}
			if (!this.Server.IsConnected)
			{
				TagAssociation.Log.Warn(Resources.Resources.ModbusDeviceNotConnected);
				return false;
			}
			// A null value is rejected before any conversion is attempted.
			if (value == null)
			{
				TagAssociation.Log.Error(string.Format(Resources.Resources.ModbusNullTagValueFormat, this.Server.Name, this.TagName));
				return false;
			}
			try
			{
				if (ModbusIOTypeExtensions2.GetBitsPerElement(this.IOType) == 1)
				{
					this.WriteBits(value);
				}
				else
				{
					this.WriteRegisters(value);
				}
			}
			catch (Exception ex)
			{
				TagAssociation.Log.Error(string.Format(Resources.Resources.ModbusErrorUpdatingDevice, new object[]
				{
					this.Server.Name,
					this.Format,
					this.TagName,
					ex.Message
				}));
				return false;
			}
			return true;
		}

		private void WriteRegisters(object value)
		{
			if (this.Format == TagAssociationFormatType.BooleanArray)
			{
				throw new InvalidOperationException(Resources.Resources.ModbusInvalidTagDataType);
			}
			byte[] array2;
			if (this.Format == TagAssociationFormatType.Boolean)
			{
				// Read-modify-write: reads the current register, changes only the bit at
				// BitOffset, and writes both bytes back, so the other bits keep their device
				// values.
				BitArray bitArray = new BitArray(BitConverter.GetBytes(this.Server.ReadData(this.IOType, this.StartingAddress, 1)[0]));
				bitArray[this.BitOffset] = (bool)value;
				array2 = new byte[2];
				bitArray.CopyTo(array2, 0);
			}
			else
			{
				array2 = this.ConvertToBytes(value);
			}
			// The buffer holds exactly Count registers. Example: Double with Count 4 fills 8 bytes
			// exactly. Int with Count 1 keeps only the first 2 of its 4 bytes, after a warning.
			short[] array = new short[this.Count];
			bool flag2 = array2.Length <= array.Length * 2;
			if (!flag2)
			{
				TagAssociation.Log.Warn(string.Format(Resources.Resources.ModbusTooManyTagValuesToWriteForAddressFormat, this.Server.Name, this.TagName));
			}
			Buffer.BlockCopy(array2, 0, array, 0, Math.Min(array2.Length, array.Length * 2));
			// Byte order applies to the whole Count-length buffer, padding included. Example:
			// Short with an endianness swap and Count 2 becomes [0, swapped v].
			this.ApplyByteOrder(ref array);
			this.Server.WriteData(this.IOType, this.StartingAddress, array, true);
		}
	}
}
