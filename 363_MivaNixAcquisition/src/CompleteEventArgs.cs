using System;
using Cognex.Rbbt.Interop;
using OF = Cognex.Rbbt.Interop.OverloadFlags;
namespace MivaNix.Acquisition
{
	/// <summary>EventArgs class that is used to provide data to 
	/// <see cref="MivaNix.Acquisition.Session.ImageAcquired"/>, <see cref="MivaNix.Acquisition.Session.MovePartComplete"/>, and <see cref="MivaNix.Acquisition.Session.Processed"/> event handlers.</summary>
	public sealed class CompleteEventArgs : EventArgs, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// Holds the native object. Every member below reads through it, and a null value is
		/// treated as disposed.
		/// </summary>
		private InteropHandle _interopHandle;
		/// <summary>Gets internal Handle object used for interop imports.</summary>
		/// <value>
		/// The Handle can be null if interop handle was disposed.
		/// </value>
		public override IInteropHandle Handle { get { return _interopHandle; } }
		/// <summary>Constructor for <see cref="MivaNix.Acquisition.CompleteEventArgs"/>.</summary>
		/// <param name="ticket">A simple integer value that acts as a distinguishing value for the event.</param>
		/// <param name="triggerNumber">An integer value that indicates the trigger number of the completed acquisition.</param>
		public CompleteEventArgs(int ticket, int triggerNumber)
		{
			InstanceData _instance_;
			InstanceData _OutResult_;
			// The native call returns a status and writes the new object to the out parameter. The
			// status must be checked before that out value is used.
			_instance_ = InteropSupport.MivaNix_Acquisition_CompleteEventArgs_Construct_0_int32_t_1_int32_t((System.Int32)ticket, (System.Int32)triggerNumber, out _OutResult_);
			// Throws when the native side reports an error, so no handle is ever wrapped around a
			// failed construction.
			_instance_.ThrowIfError();
			// Only reached after a good status, so instances built by this constructor start with
			// a non-null handle.
			_interopHandle = new InteropHandle(_OutResult_);
		}
		#region Interop Imports and Support
		/// <summary>
		/// Native entry points for this type. Each one returns a status record and passes its
		/// actual result through an out parameter.
		/// </summary>
		private class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_CompleteEventArgs_Construct_0_int32_t_1_int32_t")]
			public static extern InstanceData MivaNix_Acquisition_CompleteEventArgs_Construct_0_int32_t_1_int32_t(System.Int32 ticket , System.Int32 triggerNumber, out InstanceData _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_CompleteEventArgs_Get_Ticket")]
			public static extern InstanceData MivaNix_Acquisition_CompleteEventArgs_Get_Ticket(System.IntPtr instance, out System.Int32 _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_CompleteEventArgs_Get_TriggerNumber")]
			public static extern InstanceData MivaNix_Acquisition_CompleteEventArgs_Get_TriggerNumber(System.IntPtr instance, out System.Int32 _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_CompleteEventArgs_ToString_")]
			public static extern InstanceData MivaNix_Acquisition_CompleteEventArgs_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
		}
		#endregion

		/// <summary>Constructor for internal <see cref="MivaNix.Acquisition.CompleteEventArgs"/>.</summary>
		/// <param name="handle">handle to existing object.</param>
		internal CompleteEventArgs(InteropHandle handle)
		{
			// Wraps an object that already exists on the native side, and no native constructor is
			// called. If the handle is null, every getter and ToString throw
			// ObjectDisposedException.
			_interopHandle = handle;
		}
		/// <summary>Gets a simple integer value that acts as a distinguishing value for the event.</summary>
		public int Ticket
		{
			get
			{
				// Checked before the call so that a disposed wrapper raises a managed exception
				// instead of handing a dead handle to native code.
				if (null == _interopHandle) throw new System.ObjectDisposedException("Handle");
				InstanceData _instance_;
				System.Int32 _OutResult_;
				// The value is stored natively, so each read crosses into native code. A caller
				// reading it repeatedly can keep a local copy.
				_instance_ = InteropSupport.MivaNix_Acquisition_CompleteEventArgs_Get_Ticket(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_instance_.ThrowIfError();
				return _OutResult_;
			}
		}
		/// <summary>Gets an integer value that indicates the trigger number of the completed acquisition.</summary>
		public int TriggerNumber
		{
			get
			{
				if (null == _interopHandle) throw new System.ObjectDisposedException("Handle");
				InstanceData _instance_;
				System.Int32 _OutResult_;
				_instance_ = InteropSupport.MivaNix_Acquisition_CompleteEventArgs_Get_TriggerNumber(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_instance_.ThrowIfError();
				return _OutResult_;
			}
		}
		/// <summary> Converts CompleteEventArgs to ToString using internal name with address and type. </summary>
		/// <returns>Returns CompleteEventArgs as System.String.</returns>
		public override string ToString()
		{
			if (null == _interopHandle) throw new System.ObjectDisposedException("Handle");
			InstanceData _instance_;
			System.IntPtr _OutResult_;
			_instance_ = InteropSupport.MivaNix_Acquisition_CompleteEventArgs_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_instance_.ThrowIfError();
			// The native side returns a pointer to its text, and this builds the managed string
			// from it.
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}
		/// <summary> Gets hash code of CompleteEventArgs from its handle. </summary>
		/// <returns>Returns hash code of CompleteEventArgs.</returns>
		public override int GetHashCode()
		{
			if (null == Handle) throw new System.ObjectDisposedException("Handle");
			// Identity is the native address. Two wrappers around the same native object hash
			// alike, but two objects with equal Ticket and TriggerNumber do not.
			return Handle.Address.GetHashCode();
		}
		/// <summary> Check if obj is equal to this CompleteEventArgs. </summary>
		/// <returns>True if obj is equal to this CompleteEventArgs or false if it is not.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is CompleteEventArgs other)) return false;
			// Decided by native address, not by the Ticket or TriggerNumber values. It throws
			// ObjectDisposedException when this instance has no handle.
			return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}
		/// <summary> Check if two CompleteEventArgss are equal by comparing their handles. </summary>
		/// <returns>True if a is equal to b or false if it is not.</returns>
		public static bool operator ==(CompleteEventArgs a, CompleteEventArgs b)
		{
			// The cast to object keeps the null checks from recursing into this operator. Two
			// nulls are equal, and exactly one null is unequal.
			if (null == ((object)a)) return (null == ((object)b));
			return a.Equals(b);
		}
		/// <summary> Check if two CompleteEventArgss are not equal by comparing their handles. </summary>
		/// <returns>True if a is not equal to b or false if it is.</returns>
		public static bool operator !=(CompleteEventArgs a, CompleteEventArgs b)
		{
			// Defined through == so that the two operators always agree.
			return !(a == b);
		}
	}
}
