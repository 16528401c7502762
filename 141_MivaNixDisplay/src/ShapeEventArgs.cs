#pragma warning disable 0108
using System;

namespace MivaNix.Display
{
	/// <summary />
	[System.Diagnostics.DebuggerNonUserCode]
	public sealed class ShapeEventArgs : EventArgs, Cognex.Rbbt.IObject
	{
#pragma warning restore 0108
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		/// <summary> Gets the encapsulated interop pointer. </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get { return _interopHandle; }
		}

		/// <param name="shape"> </param>
		public ShapeEventArgs(IGraphicInteractive shape)
		{
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			Cognex.Rbbt.Interop.InstanceData _Result_
			= InteropSupport.MivaNix_Display_ShapeEventArgs_Construct_0_std_shared_ptr_MivaNix_IGraphicInteractive_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(shape),
				out _OutResult_);
			_Result_.ThrowIfError();
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
		}
		internal ShapeEventArgs(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary> Gets the Shape. </summary>
		public IGraphicInteractive Shape
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				Cognex.Rbbt.Interop.InstanceData _Result_
				= InteropSupport.MivaNix_Display_ShapeEventArgs_Get_Shape(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicInteractive>(_OutResult_);
			}
		}

		/// <summary> Post-processes the message by printing type and interface. </summary>
		public override string ToString()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			IntPtr _OutResult_;
			Cognex.Rbbt.Interop.InstanceData _Result_
			= InteropSupport.MivaNix_Display_ShapeEventArgs_ToString_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				out _OutResult_);
			_Result_.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// A unique 32 bit number based upon the native object's memory address.
		/// The GetHashCode() and Equals() methods implement a value equality.
		/// Two or more object references that refer to the same underlying
		/// native object will return the same GetHashCode and Equals results.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null)
				throw new ObjectDisposedException("Handle");
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Two objects are considered equal if they refer to the same native memory,
		/// regardless of any ownership differences.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is ShapeEventArgs other))
				return false;
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Two objects are considered equal if they refer to the same native memory,
		/// regardless of any ownership differences.
		/// </summary>
		public static bool operator ==(ShapeEventArgs a, ShapeEventArgs b)
		{
			return (object) a == null
			? (object) b == null
			: a.Equals(b);
		}

		/// <summary>
		/// Two objects are considered not-equal if they refer to different native memory,
		/// regardless of any ownership differences.
		/// </summary>
		public static bool operator !=(ShapeEventArgs a, ShapeEventArgs b)
		{
			return !(a == b);
		}

		private sealed class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_ShapeEventArgs_Construct_0_std_shared_ptr_MivaNix_IGraphicInteractive_(
				IntPtr /*std::shared_ptr<Cognex::Vision::IGraphicInteractive>*/ shape,
				out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_ShapeEventArgs_Get_Shape(
				IntPtr instance,
				out Cognex.Rbbt.Interop.InstanceData _OutResult_);
#if !NO_TO_STRING
			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_ShapeEventArgs_ToString_(
				IntPtr instance,
				out IntPtr _OutResult_);
#endif
		}
	}
}
