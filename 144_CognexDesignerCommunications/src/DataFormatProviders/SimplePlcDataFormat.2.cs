/*
 * Base class for PLC data formats tied to one CLR type. Subclasses supply the two byte conversions
 * and override the capability flags where they differ, while GeneratedPinType and UiType both
 * default to TDataType. The bit-address overloads drop the address and forward to the plain
 * conversions; BitDataFromat reverses this by overriding both pairs.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public abstract class SimplePlcDataFormat<TDataType> : IPlcDataFormat
	{
		private string id;

		private string plcTypeName;

		public abstract byte[] ConvertToByteArray(object value);

		public abstract object ReadFromByteArray(byte[] value);

		protected SimplePlcDataFormat(string id, string plcTypeName)
		{
			this.id = id;
			this.PlcTypeName = plcTypeName;
		}

		public string PlcTypeName
		{
			get
			{
				return this.plcTypeName;
			}
			private set
			{
				this.plcTypeName = value;
			}
		}

		public virtual Type GeneratedPinType
		{
			get
			{
				return typeof(TDataType);
			}
		}

		public virtual Type UiType
		{
			get
			{
				return typeof(TDataType);
			}
		}

		public virtual string TypeEditorId
		{
			get
			{
				return string.Empty;
			}
		}

		public virtual int DefaultByteLengthInPlc
		{
			get
			{
				int result;
				// Fixed-length types use their marshaled size, for example 4 for int and 8 for
				// double. A format with editable length starts at 0, and that guard keeps
				// Marshal.SizeOf from being called on types such as byte[], for which it throws.
				if (!this.LengthEditable)
				{
					result = Marshal.SizeOf(typeof(TDataType));
				}
				else
				{
					result = 0;
				}
				return result;
			}
		}

		public virtual bool BitAddressEditable
		{
			get
			{
				return false;
			}
		}

		public virtual bool LengthEditable
		{
			get
			{
				return false;
			}
		}

		public virtual bool EditableInUI
		{
			get
			{
				return true;
			}
		}

		public virtual bool IsNullAccepted
		{
			get
			{
				return false;
			}
		}

		public virtual bool EndiannessApplied
		{
			get
			{
				return true;
			}
		}

		public virtual bool ByteSwappingApplied
		{
			get
			{
				return true;
			}
		}

		public virtual bool IsConversionLossless
		{
			get
			{
				return true;
			}
		}

		public string Id
		{
			get
			{
				return this.id;
			}
		}

		/// <summary>
		/// Formats without bit addressing ignore the address here.
		/// </summary>
		public virtual byte[] ConvertToByteArray(object value, int bitAddress)
		{
			return this.ConvertToByteArray(value);
		}

		public virtual object ReadFromByteArray(byte[] value, int bitAddress)
		{
			return this.ReadFromByteArray(value);
		}

		/// <summary>
		/// No check by default, so every value passes unless a subclass overrides this.
		/// </summary>
		public virtual void VerifyDataBounds(object valueToSet)
		{
		}
	}
}
