using System;
using Cognex.Rbbt.Interop;
using OF = Cognex.Rbbt.Interop.OverloadFlags;
namespace MivaNix.Acquisition
{
	/// <summary>EventArgs class that is used to provide data to 
	/// <see cref="MivaNix.Acquisition.Session.Overrun"/> event handlers.</summary>
	public sealed class OverrunEventArgs : EventArgs, Cognex.Rbbt.IObject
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
		/// <summary>Constructor for <see cref="MivaNix.Acquisition.OverrunEventArgs"/>.</summary>
		/// <param name="ticket">A simple integer value that acts as a distinguishing value for the event.</param>
		/// <param name="triggerNumber">An integer value that indicates the trigger number of the acquisition where the overrun happened.</param>
		public OverrunEventArgs(int ticket, int triggerNumber)
		{
			InstanceData _instance_;
			InstanceData _OutResult_;
			// The return value is the status and the out parameter is the new object. The status
			// is checked before the object is wrapped.
			_instance_ = InteropSupport.MivaNix_Acquisition_OverrunEventArgs_Construct_0_int32_t_1_int32_t((System.Int32)ticket, (System.Int32)triggerNumber, out _OutResult_);
			// Throws on a native error, so a failed construction never produces a wrapper.
			_instance_.ThrowIfError();
			// Only reached on success, so instances built here start with a non-null handle.
			_interopHandle = new InteropHandle(_OutResult_);
		}
		#region Interop Imports and Support
		/// <summary>
		/// Native entry points for this type. Each one returns a status record and delivers its
		/// result by out parameter.
		/// </summary>
		private class InteropSupport
		{
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_OverrunEventArgs_Construct_0_int32_t_1_int32_t")]
			public static extern InstanceData MivaNix_Acquisition_OverrunEventArgs_Construct_0_int32_t_1_int32_t(System.Int32 ticket , System.Int32 triggerNumber, out InstanceData _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_OverrunEventArgs_Get_Ticket")]
			public static extern InstanceData MivaNix_Acquisition_OverrunEventArgs_Get_Ticket(System.IntPtr instance, out System.Int32 _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_OverrunEventArgs_Get_TriggerNumber")]
			public static extern InstanceData MivaNix_Acquisition_OverrunEventArgs_Get_TriggerNumber(System.IntPtr instance, out System.Int32 _OutResult_);
			[System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_OverrunEventArgs_ToString_")]
			public static extern InstanceData MivaNix_Acquisition_OverrunEventArgs_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
		}
		#endregion

		/// <summary>Constructor for internal <see cref="MivaNix.Acquisition.OverrunEventArgs"/>.</summary>
		/// <param name="handle">handle to existing object.</param>
		internal OverrunEventArgs(InteropHandle handle)
		{
			// Wraps an existing native object without calling a native constructor. With a null
			// handle, every getter and ToString throw ObjectDisposedException.
			_interopHandle = handle;
		}
		/// <summary>Gets a simple integer value that acts as a distinguishing value for the event.</summary>
		public int Ticket
		{
			get
			{
				// Stops a disposed wrapper before its handle reaches native code.
				if (null == _interopHandle) throw new System.ObjectDisposedException("Handle");
				InstanceData _instance_;
				System.Int32 _OutResult_;
				// The value is read from native memory on every access rather than being held in a
				// managed field.
				_instance_ = InteropSupport.MivaNix_Acquisition_OverrunEventArgs_Get_Ticket(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_instance_.ThrowIfError();
				return _OutResult_;
			}
		}
		/// <summary>Gets an integer value that indicates the trigger number of the acquisition where the overrun happened.</summary>
		public int TriggerNumber
		{
			get
			{
				if (null == _interopHandle) throw new System.ObjectDisposedException("Handle");
				InstanceData _instance_;
				System.Int32 _OutResult_;
				_instance_ = InteropSupport.MivaNix_Acquisition_OverrunEventArgs_Get_TriggerNumber(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_instance_.ThrowIfError();
				return _OutResult_;
			}
		}
		/// <summary> Converts OverrunEventArgs to ToString using internal name with address and type. </summary>
		/// <returns>Returns OverrunEventArgs as System.String.</returns>
		public override string ToString()
		{
			if (null == _interopHandle) throw new System.ObjectDisposedException("Handle");
			InstanceData _instance_;
			System.IntPtr _OutResult_;
			_instance_ = InteropSupport.MivaNix_Acquisition_OverrunEventArgs_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_instance_.ThrowIfError();
			// Converts the pointer returned by the native side into a managed string.
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}
		/// <summary> Gets hash code of OverrunEventArgs from its handle. </summary>
		/// <returns>Returns hash code of OverrunEventArgs.</returns>
		public override int GetHashCode()
		{
			if (null == Handle) throw new System.ObjectDisposedException("Handle");
			// Hashes by native address, so two objects with the same Ticket and TriggerNumber
			// still hash apart.
			return Handle.Address.GetHashCode();
		}
		/// <summary> Check if obj is equal to this OverrunEventArgs. </summary>
		/// <returns>True if obj is equal to this OverrunEventArgs or false if it is not.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is OverrunEventArgs other)) return false;
			// Compares hash codes, which means native addresses. It throws ObjectDisposedException
			// if this instance has no handle.
			return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}
		/// <summary> Check if two OverrunEventArgss are equal by comparing their handles. </summary>
		/// <returns>True if a is equal to b or false if it is not.</returns>
		public static bool operator ==(OverrunEventArgs a, OverrunEventArgs b)
		{
			// The cast to object keeps the null test out of this operator. Two nulls are equal,
			// and one null is unequal.
			if (null == ((object)a)) return (null == ((object)b));
			return a.Equals(b);
		}
		/// <summary> Check if two OverrunEventArgss are not equal by comparing their handles. </summary>
		/// <returns>True if a is not equal to b or false if it is.</returns>
		public static bool operator !=(OverrunEventArgs a, OverrunEventArgs b)
		{
			// Negates == so the pair stays consistent.
			return !(a == b);
		}
	}
}
