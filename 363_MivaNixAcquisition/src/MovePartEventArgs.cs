using System;
using Cognex.Rbbt.Interop;
using OF = Cognex.Rbbt.Interop.OverloadFlags;
namespace MivaNix.Acquisition
{
	/// <summary>EventArgs class that is used to provide data to 
	/// <see cref="MivaNix.Acquisition.Session.MovePart"/> event handlers.</summary>
	public sealed class MovePartEventArgs : EventArgs, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// Holds the native object. A null value is treated as disposed by every member below.
		/// </summary>
		private InteropHandle _interopHandle;
		/// <summary>Gets internal Handle object used for interop imports.</summary>
		/// <value>
		/// The Handle can be null if interop handle was disposed.
		/// </value>
		public override IInteropHandle Handle { get { return _interopHandle; } }
		/// <summary>Constructor for <see cref="MivaNix.Acquisition.MovePartEventArgs"/>.</summary>
		/// <param name="ticket">A simple integer value that acts as a distinguishing value for the event.</param>
		/// <param name="triggerNumber">An integer value that indicates the trigger number of the current acquisition.</param>
		public MovePartEventArgs(int ticket, int triggerNumber)
		{
			InstanceData _instance_;
			InstanceData _OutResult_;
			// The status comes back as the return value and the new object comes back through the
			// out parameter. The status is checked first.
			_instance_ = InteropSupport.MivaNix_Acquisition_MovePartEventArgs_Construct_0_int32_t_1_int32_t((System.Int32)ticket, (System.Int32)triggerNumber, out _OutResult_);
			// Throws on a native error before any handle is created, so a failed construction
			// leaves no wrapper.
			_instance_.ThrowIfError();
			// Reached only after a good status, which leaves the handle non-null for instances
			// built here.
			_interopHandle = new InteropHandle(_OutResult_);
		}
		#region Interop Imports and Support
		/// <summary>
		/// Native entry points for this type. Each one returns a status record and passes its
		/// result out by reference.
		/// </summary>
		private class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_MovePartEventArgs_Construct_0_int32_t_1_int32_t")]
			public static extern InstanceData MivaNix_Acquisition_MovePartEventArgs_Construct_0_int32_t_1_int32_t(System.Int32 ticket , System.Int32 triggerNumber, out InstanceData _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_MovePartEventArgs_Get_Ticket")]
			public static extern InstanceData MivaNix_Acquisition_MovePartEventArgs_Get_Ticket(System.IntPtr instance, out System.Int32 _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_MovePartEventArgs_Get_TriggerNumber")]
			public static extern InstanceData MivaNix_Acquisition_MovePartEventArgs_Get_TriggerNumber(System.IntPtr instance, out System.Int32 _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_MovePartEventArgs_ToString_")]
			public static extern InstanceData MivaNix_Acquisition_MovePartEventArgs_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
		}
		#endregion

		/// <summary>Constructor for internal <see cref="MivaNix.Acquisition.MovePartEventArgs"/>.</summary>
		/// <param name="handle">handle to existing object.</param>
		internal MovePartEventArgs(InteropHandle handle)
		{
			// Adopts an object that already exists natively, and no native constructor is called.
			// With a null handle, every getter and ToString throw ObjectDisposedException.
			_interopHandle = handle;
		}
		/// <summary>Gets a simple integer value that acts as a distinguishing value for the event.</summary>
		public int Ticket
		{
			get
			{
				// Guards against passing a disposed handle into native code.
				if (null == _interopHandle) throw new System.ObjectDisposedException("Handle");
				InstanceData _instance_;
				System.Int32 _OutResult_;
				// Each read is a native call, because the value is not copied into managed fields.
				_instance_ = InteropSupport.MivaNix_Acquisition_MovePartEventArgs_Get_Ticket(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_instance_.ThrowIfError();
				return _OutResult_;
			}
		}
		/// <summary>Gets an integer value that indicates the trigger number of the current acquisition.</summary>
		public int TriggerNumber
		{
			get
			{
				if (null == _interopHandle) throw new System.ObjectDisposedException("Handle");
				InstanceData _instance_;
				System.Int32 _OutResult_;
				_instance_ = InteropSupport.MivaNix_Acquisition_MovePartEventArgs_Get_TriggerNumber(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_instance_.ThrowIfError();
				return _OutResult_;
			}
		}
		/// <summary> Converts MovePartEventArgs to ToString using internal name with address and type. </summary>
		/// <returns>Returns MovePartEventArgs as System.String.</returns>
		public override string ToString()
		{
			if (null == _interopHandle) throw new System.ObjectDisposedException("Handle");
			InstanceData _instance_;
			System.IntPtr _OutResult_;
			_instance_ = InteropSupport.MivaNix_Acquisition_MovePartEventArgs_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_instance_.ThrowIfError();
			// Builds the managed string from the pointer returned by the native side.
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}
		/// <summary> Gets hash code of MovePartEventArgs from its handle. </summary>
		/// <returns>Returns hash code of MovePartEventArgs.</returns>
		public override int GetHashCode()
		{
			if (null == Handle) throw new System.ObjectDisposedException("Handle");
			// Hashes the native address, so equal Ticket and TriggerNumber values in different
			// native objects give no match.
			return Handle.Address.GetHashCode();
		}
		/// <summary> Check if obj is equal to this MovePartEventArgs. </summary>
		/// <returns>True if obj is equal to this MovePartEventArgs or false if it is not.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is MovePartEventArgs other)) return false;
			// Equality follows the hash code, meaning the native address. It throws
			// ObjectDisposedException if this instance has no handle.
			return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}
		/// <summary> Check if two MovePartEventArgss are equal by comparing their handles. </summary>
		/// <returns>True if a is equal to b or false if it is not.</returns>
		public static bool operator ==(MovePartEventArgs a, MovePartEventArgs b)
		{
			// The cast to object avoids recursing into this operator. Two nulls compare equal.
			if (null == ((object)a)) return (null == ((object)b));
			return a.Equals(b);
		}
		/// <summary> Check if two MovePartEventArgss are not equal by comparing their handles. </summary>
		/// <returns>True if a is not equal to b or false if it is.</returns>
		public static bool operator !=(MovePartEventArgs a, MovePartEventArgs b)
		{
			// Written as the negation of == so the operators cannot disagree.
			return !(a == b);
		}
	}
}
