/*
 * Wraps a native object that watches a set of property paths on a subject and reports through the
 * Changed event. The public constructor creates the native watcher from the subject and a
 * StringCollection of paths, while the internal one adopts an existing handle. Most members check
 * the handle, call a matching native entry point in InteropSupport and throw on a failed status.
 * Changed subscriptions are bridged through the nested ChangedEvent handler. Equality and hashing
 * follow the native address, so two wrappers of one native object compare equal.
 */
using Cognex.Rbbt.Interop;
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace MivaNix.Implementation.Internal
{
	public sealed class MultiPropertyWatcher : MivaNix.ChangedEventShareableBase, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// A null _interopHandle makes each guarded member throw ObjectDisposedException instead of
		/// calling native code.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		public override Cognex.Rbbt.Interop.IInteropHandle Handle => _interopHandle;

		public MultiPropertyWatcher(object subject, MivaNix.StringCollection propertyPaths)
		{			
			// The subject is converted to a temporary native variant for the call, while the paths
			// collection is passed by its handle.
			InteropVariant subject_tmp = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(subject);
			var status = InteropSupport.MivaNix_Implementation_Internal_MultiPropertyWatcher_Construct_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_StringCollection_(subject_tmp, Cognex.Rbbt.Interop.Conversion.ToHandle(propertyPaths), out var result);
			// Freeing the variant before ThrowIfError releases it whether or not construction
			// failed.
			Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(subject_tmp);
			status.ThrowIfError();
			// The handle is created only after the status passes, so a failed construction throws
			// without wrapping the result.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(result);
		}
		
		/// <summary>
		/// Adopts a handle that already refers to a native watcher and makes no native call; a null
		/// handle here makes later guarded members throw.
		/// </summary>
		internal MultiPropertyWatcher(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}
		
		#region Events
		/// <inheritdoc/>
		public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
		{
			add {
				if (_interopHandle == null)	throw new System.ObjectDisposedException(nameof(Handle));
				// Slot 0 identifies the Changed event to EventManager and must match the id used
				// in remove; the ChangedEvent type argument supplies the native subscribe and
				// unsubscribe calls.
				Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove {
				if (_interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				Cognex.Rbbt.Interop.EventManager.Unsubscribe(Handle, 0, value);
			}
		}		
		#endregion
		
		#region Properties		
		#region Instance Properties
		public override int ChangedEventSuspended
		{
			get {
				if (_interopHandle == null)	throw new System.ObjectDisposedException(nameof(Handle));
				// ThrowIfError runs before the out value is returned, so a failed native read
				// throws rather than returning a value.
				InteropSupport.MivaNix_Implementation_Internal_MultiPropertyWatcher_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var tmp).ThrowIfError();
				return tmp;
			}
		}
		#endregion		
		#endregion
		
		#region Methods		
		#region Instance Methods
    	public bool IsWatchingPath(string propertyPath)
		{
			if (_interopHandle == null)	throw new System.ObjectDisposedException(nameof(Handle));
			// The path is marshaled as a UTF-8 string and the answer as a one-byte bool, matching
			// the declaration in InteropSupport.
			InteropSupport.MivaNix_Implementation_Internal_MultiPropertyWatcher_IsWatchingPath_0_const_std_string_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), propertyPath, out var result).ThrowIfError();			
			return result;
		}		
		#endregion		
		#region Instance Methods
		/// <summary>
		/// Pairs with SuspendChangedEvent; both only forward to the native watcher, which holds the
		/// suspension state that ChangedEventSuspended reads.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)	throw new System.ObjectDisposedException(nameof(Handle));
			InteropSupport.MivaNix_Implementation_Internal_MultiPropertyWatcher_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
    	/// <inheritdoc/>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)	throw new System.ObjectDisposedException(nameof(Handle));
			InteropSupport.MivaNix_Implementation_Internal_MultiPropertyWatcher_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)	throw new System.ObjectDisposedException(nameof(Handle));
			InteropSupport.MivaNix_Implementation_Internal_MultiPropertyWatcher_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result).ThrowIfError();			
			// The interop conversion layer turns the native result into a managed TypeMeta.
			return (MivaNix.Meta.TypeMeta) Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(result);
		}		
		public override string ToString()
		{
			if (_interopHandle == null)	throw new System.ObjectDisposedException(nameof(Handle));
			InteropSupport.MivaNix_Implementation_Internal_MultiPropertyWatcher_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result).ThrowIfError();			
			// The native call hands back a string pointer, which GetString converts to a managed
			// string.
			return Cognex.Rbbt.Interop.Conversion.GetString(result);
		}
    	#endregion		
		#region Instance Methods
		public override int GetHashCode()
		{
			if(Handle == null)
				throw new System.ObjectDisposedException(nameof(Handle));
			// Hashing the native address gives two wrappers of the same native object the same
			// hash code.
			return Handle.Address.GetHashCode();
		}		
    	public override bool Equals(object obj)
		{
			if(obj == null)
				return false;
			// Equality holds only for another watcher that wraps the same native address.
			var other = obj as MultiPropertyWatcher;
			// Casting to object skips the overloaded == below, which would call back into Equals.
			if((object)other == null)
				return false;
			// The hash comparison is a cheap first test and the address comparison decides.
			// Because GetHashCode throws when a handle is missing, Equals throws when either side
			// has none.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
    	#endregion		
		#region Operators
		public static bool operator ==(MultiPropertyWatcher a, MultiPropertyWatcher b)
		{
			// Casting to object tests for null without re-entering this operator. Two nulls are
			// equal, and a null right side goes to Equals, which returns false.
			if((object)a == null) return (object)b == null;
			return a.Equals(b);
		}		
    	public static bool operator !=(MultiPropertyWatcher a, MultiPropertyWatcher b)
		{
			return !(a == b);
		}
    	#endregion		
		#endregion
		
		/// <summary>
		/// Holds the P/Invoke declarations. Each native entry point returns an InstanceData status
		/// that callers check with ThrowIfError, and any result comes back through an out
		/// parameter.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_MultiPropertyWatcher_Construct_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_StringCollection_")]

			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_MultiPropertyWatcher_Construct_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_StringCollection_(
				Cognex.Rbbt.Interop.InteropVariant subject, 
				System.IntPtr propertyPaths, 
				out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_MultiPropertyWatcher_Get_ChangedEventSuspended")]

			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_MultiPropertyWatcher_Get_ChangedEventSuspended(
				System.IntPtr instance, 
				out int _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_MultiPropertyWatcher_IsWatchingPath_0_const_std_string_ref_const_")]

			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_MultiPropertyWatcher_IsWatchingPath_0_const_std_string_ref_const_(
				System.IntPtr instance, 
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String propertyPath, 
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_MultiPropertyWatcher_ResumeAndRaiseChangedEvent_")]

			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_MultiPropertyWatcher_ResumeAndRaiseChangedEvent_(
				System.IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_MultiPropertyWatcher_SuspendChangedEvent_")]

			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_MultiPropertyWatcher_SuspendChangedEvent_(
				System.IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_MultiPropertyWatcher_GetTypeMeta_const_")]

			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_MultiPropertyWatcher_GetTypeMeta_const_(
				System.IntPtr instance, 
				out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_MultiPropertyWatcher_ToString_")]

			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_MultiPropertyWatcher_ToString_(
				System.IntPtr instance,
				out System.IntPtr _OutResult_);

			/// <summary>
			/// Signature of the native Changed callback, which receives sender and argument as
			/// interop data that ChangedEvent converts to managed objects.
			/// </summary>
			public delegate void MultiPropertyWatcherChangedEventCallback(
				Cognex.Rbbt.Interop.InstanceData sender, 
				[Out]Cognex.Rbbt.Interop.InstanceData arg0);

			/// <summary>
			/// Registers the callback under subscriberId and passes along the release function
			/// pointer supplied by the base handler.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_MultiPropertyWatcher_ChangedEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_MultiPropertyWatcher_ChangedEvent_Subscribe(
				System.IntPtr instance, 
				System.Int64 subscriberId, 
				MultiPropertyWatcherChangedEventCallback callback, 
				System.IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_MultiPropertyWatcher_ChangedEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_MultiPropertyWatcher_ChangedEvent_Unsubscribe(
				System.IntPtr instance,
				System.Int64 subscriberId);

			/// <summary>
			/// Bridges native Changed notifications to managed subscribers through the base
			/// InteropEventHandler.
			/// </summary>
			public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
			{
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable as long as this handler
				/// lives, since native code holds only the function pointer marshaled from it.
				/// </summary>
				MultiPropertyWatcherChangedEventCallback callback;
				public ChangedEvent()
				{
					// For each native notification, the sender and arguments are converted into
					// managed objects and raised to subscribers.
					callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0
					) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0)
										);
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Implementation_Internal_MultiPropertyWatcher_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					// Uses the same subscriberId that was given to Subscribe, so native code can
					// find the registration to remove.
					InteropSupport.MivaNix_Implementation_Internal_MultiPropertyWatcher_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}				
			}

		}
	}
}
