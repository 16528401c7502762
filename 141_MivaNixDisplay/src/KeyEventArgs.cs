#pragma warning disable 0108
using System;

namespace MivaNix.Display
{
#if DOTNETCORE
	/// <summary>
	/// A .NET Core compatible implementation of KeyEventArgs.  This can NOT be inherited by user code.
	/// </summary>
#else
	/// <summary>
	/// A .NET 4.8 implemenation of <see cref="KeyEventArgs"/>, which has the expected API.
	/// </summary>
#endif
#if !DOTNETCORE
	[Serializable]
#endif
	[System.Diagnostics.DebuggerNonUserCode]
	public sealed class KeyEventArgs : EventArgs, Cognex.Rbbt.IObject
	{
#pragma warning restore 0108
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		/// <summary> Gets the encapsulated interop pointer. </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get { return _interopHandle; }
		}

		/// <param name="keyCode"> </param>
		/// <param name="keyState"> </param>
		public KeyEventArgs(int keyCode, KeyStateConstants keyState)
		{
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			Cognex.Rbbt.Interop.InstanceData _Result_
			= InteropSupport.MivaNix_Display_KeyEventArgs_Construct_0_int32_t_1_MivaNix_Display_KeyStateConstants(
				/*[MarshalAs(UnmanagedType.I4)]*/ keyCode,
				/*[MarshalAs(UnmanagedType.I4)]*/ keyState,
				out _OutResult_);
			_Result_.ThrowIfError();
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
		}
		internal KeyEventArgs(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary> Gets the KeyCode. </summary>
		public int KeyCode
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				int _OutResult_;
				Cognex.Rbbt.Interop.InstanceData _Result_
				= InteropSupport.MivaNix_Display_KeyEventArgs_Get_KeyCode(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary> Gets the KeyState. </summary>
		public KeyStateConstants KeyState
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				KeyStateConstants _OutResult_;
				Cognex.Rbbt.Interop.InstanceData _Result_
				= InteropSupport.MivaNix_Display_KeyEventArgs_Get_KeyState(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Return a string that includes the key token name and the state of the control, shift, and alt-modifier keys.
		/// </summary>
		public override string ToString()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			IntPtr _OutResult_;
			Cognex.Rbbt.Interop.InstanceData _Result_
			= InteropSupport.MivaNix_Display_KeyEventArgs_ToString_(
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
			if (!(obj is KeyEventArgs other))
				return false;
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Two objects are considered equal if they refer to the same native memory,
		/// regardless of any ownership differences.
		/// </summary>
		public static bool operator ==(KeyEventArgs a, KeyEventArgs b)
		{
			return (object) a == null
			? (object) b == null
			: a.Equals(b);
		}

		/// <summary>
		/// Two objects are considered not-equal if they refer to different native memory,
		/// regardless of any ownership differences.
		/// </summary>
		public static bool operator !=(KeyEventArgs a, KeyEventArgs b)
		{
			return !(a == b);
		}

		private sealed class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_KeyEventArgs_Construct_0_int32_t_1_MivaNix_Display_KeyStateConstants(
				int /*int32_t*/ keyCode,
				KeyStateConstants /*Cognex::Vision::Display::KeyStateConstants*/ keyState,
				out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_KeyEventArgs_Get_KeyCode(
				IntPtr instance,
				out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_KeyEventArgs_Get_KeyState(
				IntPtr instance,
				out KeyStateConstants _OutResult_);
#if !NO_TO_STRING
			[System.Runtime.InteropServices.DllImport("MivaNix.Display.Core.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData /*ffi_error_t*/ MivaNix_Display_KeyEventArgs_ToString_(
				IntPtr instance,
				out IntPtr _OutResult_);
#endif
		}
	}
}
