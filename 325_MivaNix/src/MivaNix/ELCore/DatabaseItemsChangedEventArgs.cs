using Cognex.Rbbt;
using Rbbt = Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ELCore
{
	/// <summary>Event arguments passed when the learn database has been modified.</summary>
	public sealed class DatabaseItemsChangedEventArgs : global::System.EventArgs, Cognex.Rbbt.IObject
	{
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		public Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }
		/// <summary>
		/// Constructs a DatabaseItemsChangedEventArgs object.
		/// </summary>
		///
		/// <param name="trainData">the object that has been changed</param>
		public DatabaseItemsChangedEventArgs(MivaNix.ELCore.TrainData trainData)
		{
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			Cognex.Rbbt.Interop.InstanceData _result_0;

			// The native constructor returns a status value and hands back the new instance
			// through the out parameter; the handle is only wrapped after the status has been
			// checked.
			_result_0 = InteropSupport.
			MivaNix_ELCore_DatabaseItemsChangedEventArgs_Construct_0_std_shared_ptr_MivaNix_ELCore_TrainData_
			(
				Conversion.ToHandle(trainData),
				out _OutResult_
			);
			// Throws before the handle is created, so a failed native construction never leaves an
			// instance holding an invalid handle.
			_result_0.ThrowIfError();
			_interopHandle = new Rbbt.Interop.InteropHandle(_OutResult_);
		}
		/// <summary>
		/// Wraps an existing native handle as is; no native call is made here.
		/// </summary>
		internal DatabaseItemsChangedEventArgs(Cognex.Rbbt.Interop.InteropHandle handle) { _interopHandle = handle; }
		public MivaNix.ELCore.TrainData ChangedItem
		{
			get 
			{
				// A null handle is reported as ObjectDisposedException instead of being passed to
				// the native call.
				if (_interopHandle == null) { throw new global::System.ObjectDisposedException("Handle"); }

				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				Cognex.Rbbt.Interop.InstanceData _result_0;

				_result_0 = InteropSupport.MivaNix_ELCore_DatabaseItemsChangedEventArgs_Get_ChangedItem
				(
					Conversion.ToHandle(this),
					out _OutResult_
				);
				_result_0.ThrowIfError();
				// The result is converted from the native instance data into a managed TrainData
				// object.
				return Conversion.GetObject<MivaNix.ELCore.TrainData>(_OutResult_);
			}
		}
		public override string ToString()
		{
			if (_interopHandle == null) { throw new global::System.ObjectDisposedException("Handle"); }

			nint _OutResult_;
			Cognex.Rbbt.Interop.InstanceData _result_0;

			_result_0 = InteropSupport.MivaNix_ELCore_DatabaseItemsChangedEventArgs_ToString_
			(
				Conversion.ToHandle(this),
				out _OutResult_
			);
			_result_0.ThrowIfError();
			// The text comes back as a native pointer and is converted to a managed string here.
			return Conversion.GetString(_OutResult_);
		}
		/// <summary>
		/// Gets a hashcode that can be used to hash instances of this object.
		/// Note: this is implemented by using the memory address of the underlying resource, thus
		/// a given memory address and a given interop invocation will always result in the same object being returned.
		/// </summary>
		/// <returns>integer representing a hashcode based on the memory address of this object's underlying resource.</returns>
		public override int GetHashCode()
		{
			// Throws rather than returning a hash once the handle is null, so hashing and equality
			// checks on such an instance fail with ObjectDisposedException.
			if (Handle == null) { throw new global::System.ObjectDisposedException("Handle"); }
			return Handle.Address.GetHashCode();
		}
		/// <summary>
		/// Implements equality checks for this class.
		/// </summary>
		/// <param name="obj">the object to check against.</param>
		/// <returns>a boolean indicating whether or not this object equals the parameter passed in.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is DatabaseItemsChangedEventArgs other)) { return false; }
			// Equality is decided by the native object's address; an object of another type is
			// never equal.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
		/// <summary>
		/// Implements the equality operator.
		/// </summary>
		/// <param name="a">one instance to compare</param>
		/// <param name="b">the other instance to compare</param>
		/// <returns>true if the parameters are equal, specifically if a.Equals(b).</returns>
		public static bool operator ==(DatabaseItemsChangedEventArgs a, DatabaseItemsChangedEventArgs b)
		{
			// Two null references compare equal; a null left side never calls Equals, so it cannot
			// throw.
			if (a is null) { return b is null; }
			return a.Equals(b);
		}
		/// <summary>
		/// Implements the inequality operator.
		/// </summary>
		/// <param name="a">one instance to compare</param>
		/// <param name="b">the other instance to compare</param>
		/// <returns>true if the parameters are not equal</returns>
		public static bool operator !=(DatabaseItemsChangedEventArgs a, DatabaseItemsChangedEventArgs b)
		{
			return !(a == b);
		}
		/// <summary>
		/// Entry points into the native library; each one returns a status that callers must check
		/// with ThrowIfError before using the out value.
		/// </summary>
		private class InteropSupport
		{
			[global::System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_DatabaseItemsChangedEventArgs_Construct_0_std_shared_ptr_MivaNix_ELCore_TrainData_(global::System.IntPtr trainData, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_DatabaseItemsChangedEventArgs_Get_ChangedItem(global::System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_DatabaseItemsChangedEventArgs_ToString_(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);
		}
	}
}
