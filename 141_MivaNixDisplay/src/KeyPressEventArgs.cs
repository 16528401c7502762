#pragma warning disable 0108
using System;

namespace MivaNix.Display
{
#if DOTNETCORE
	/// <summary>
	/// A .NET Core compatible implementation of KeyPressEventArgs.  This can NOT be inherited by user code.
	/// </summary>
#else
	/// <summary>
	/// A .NET 4.8 implemenation of <see cref="KeyPressEventArgs"/>, which has the expected API.
	/// </summary>
#endif
#if !DOTNETCORE
	[Serializable]
#endif
	[System.Diagnostics.DebuggerNonUserCode]
	public sealed class KeyPressEventArgs : EventArgs, Cognex.Rbbt.IObject
	{
#pragma warning restore 0108
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		/// <summary> Gets the encapsulated interop pointer. </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get { return _interopHandle; }
		}

		/// <param name="keyAscii"> </param>
		public KeyPressEventArgs(int keyAscii)
		{
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			Cognex.Rbbt.Interop.InstanceData _Result_
			= InteropSupport.MivaNix_Display_KeyPressEventArgs_Construct_0_int32_t(
				/*[MarshalAs(UnmanagedType.I4)]*/ keyAscii,
				out _OutResult_);
			_Result_.ThrowIfError();
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
		}
		internal KeyPressEventArgs(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary> Gets the KeyAscii. </summary>
		public int KeyAscii
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				int _OutResult_;
				Cognex.Rbbt.Interop.InstanceData _Result_
				= InteropSupport.MivaNix_Display_KeyPressEventArgs_Get_KeyAscii(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary> Pretty-print a key-pressed message. </summary>
		public override string ToString()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			IntPtr _OutResult_;
			Cognex.Rbbt.Interop.InstanceData _Result_
			= InteropSupport.MivaNix_Display_KeyPressEventArgs_ToString_(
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
			if (!(obj is KeyPressEventArgs other))
				return false;
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Two objects are considered equal if they refer to the same native memory,
		/// regardless of any ownership differences.
		/// </summary>
		public static bool operator ==(KeyPressEventArgs a, KeyPressEventArgs b)
		{
			return (object) a == null
			? (object) b == null
			: a.Equals(b);
		}

		/// <summary>
		/// Two objects are considered not-equal if they refer to different native memory,
		/// regardless of any ownership differences.
		/// </summary>
		public static bool operator !=(KeyPressEventArgs a, KeyPressEventArgs b)
		{
			return !(a == b);
		}

		private sealed class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_KeyPressEventArgs_Construct_0_int32_t(
				int /*int32_t*/ keyAscii,
				out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_KeyPressEventArgs_Get_KeyAscii(
				IntPtr instance,
				out int _OutResult_);
#if !NO_TO_STRING
			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_KeyPressEventArgs_ToString_(
				IntPtr instance,
				out IntPtr _OutResult_);
#endif
		}
	}
}
