/*
 * Wraps a native composite color match pattern object in a managed class and forwards every
 * property, training call, match run and change-notification call to a native library function
 * through P/Invoke. Each member first checks that the handle field is not null and throws
 * ObjectDisposedException if it is. It then passes the native pointer and checks the returned
 * status with ThrowIfError before using any out value. Configuration properties, Train, Untrain
 * and Execute all act on the one native instance the handle points to. Changed handlers are routed
 * through EventManager to a nested adapter that registers a native callback.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Geometry;
using MivaNix.Meta;

namespace MivaNix.Color {
	public sealed class CompositeColorMatchPattern : ChangedEventShareableBase, IObject {
		/// <summary>
		/// Holds the native entry points. Each returns an InstanceData status and delivers any
		/// value through an out parameter, so callers must check the status before trusting the out
		/// value.
		/// </summary>
		private static class InteropSupport {
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Construct_(out InstanceData _OutResult_);

		
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Get_Trained(IntPtr instance,[MarshalAs(UnmanagedType.I1)]out Boolean _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Get_GaussianSmoothing(IntPtr instance,out Int32 _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Get_SamplingPercentage(IntPtr instance,out Double _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Get_CompositeColorCollection(IntPtr instance,out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Get_ChangedEventSuspended(IntPtr instance,out Int32 _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Set_GaussianSmoothing(IntPtr instance, Int32 newVal);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Set_SamplingPercentage(IntPtr instance, Double newVal);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Set_CompositeColorCollection(IntPtr instance, IntPtr newVal);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Untrain_(IntPtr instance);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Train_(IntPtr instance);
			
			//CompositeColorMatchResultSet Execute(Image24PlanarColor inputImage,IRegion region,CompositeColorMatchRunParams runParams) 
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Execute_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr__2_const_MivaNix_Color_CompositeColorMatchRunParams_ref_(IntPtr instance, IntPtr inputImage,IntPtr region,IntPtr runParams, out InstanceData _OutResult_);

			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_ResumeAndRaiseChangedEvent_(IntPtr instance);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_SuspendChangedEvent_(IntPtr instance);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_ToString_(IntPtr instance, out IntPtr _OutResult_);

			//subscribe
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Member_Get_SfTrained(out Int64 _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Member_Get_SfGaussianSmoothing(out Int64 _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Member_Get_SfSamplingPercentage(out Int64 _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_Member_Get_SfCompositeColorCollection(out Int64 _OutResult_);
			/// <summary>
			/// Signature of the native-to-managed callback. Sender and argument arrive as
			/// InstanceData and are turned into managed objects before the managed event is raised.
			/// </summary>
			public delegate void CompositeColorMatchPatternChangedEventCallback(InstanceData sender,[Out]InstanceData arg0);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, CompositeColorMatchPatternChangedEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Color.ffi.dll")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchPattern_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
			/// <summary>
			/// Adapts the native changed notification to a managed EventHandler. The
			/// InteropEventHandler base calls the Subscribe and Unsubscribe overrides, and Raise
			/// dispatches to the managed handlers.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
			/// <summary>
			/// Kept in a field so the delegate stays reachable for as long as this adapter lives. A
			/// delegate handed to native code only as a temporary could be garbage-collected while
			/// native code still calls it.
			/// </summary>
			private CompositeColorMatchPatternChangedEventCallback callback;
			public ChangedEvent() {
				this.callback = (InstanceData sender, InstanceData arg0) => {
					// The sender is materialised as a plain Object, not as
					// CompositeColorMatchPattern, so handlers must cast it themselves.
					Raise(sender.GetObject<Object>(), arg0.GetObject<ChangedEventArgs>());
				};
			}
			protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
				// The same callback instance is registered for every subscription made through
				// this adapter. Unsubscribe later identifies the subscription only by owner
				// pointer and subscriberId.
				var result = MivaNix_Color_CompositeColorMatchPattern_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
				result.ThrowIfError();
			}
			protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
				var result = MivaNix_Color_CompositeColorMatchPattern_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
				result.ThrowIfError();
			}
		}
		}

		/// <summary>
		/// Single-bit values, so several can be combined with bitwise OR. For example, SfTrained |
		/// SfSamplingPercentage is 1 | 4 = 5, and 5 &amp; SfGaussianSmoothing gives 0.
		/// </summary>
		public const long SfTrained = 1L;
		public const long SfGaussianSmoothing = 2L;
		public const long SfSamplingPercentage = 4L;
		public const long SfCompositeColorCollection = 8L;

		/// <summary>
		/// The only link to the native object. Every member reads it and refuses to run when it is
		/// null.
		/// </summary>
		private InteropHandle _interopHandle;
		public override IInteropHandle Handle => this._interopHandle;

		/// <summary>
		/// Creates a fresh native instance. If construction reports an error, ThrowIfError throws
		/// before the handle field is assigned, so the constructor never completes with an unset
		/// handle.
		/// </summary>
		public CompositeColorMatchPattern() {
			InstanceData instance;
			var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Construct_(out instance);
			result.ThrowIfError();
			_interopHandle = new InteropHandle(instance);
		}

		/// <summary>
		/// Wraps an existing native instance without constructing a new one. Nothing is checked
		/// here, so a null handle gives an object whose members all throw ObjectDisposedException.
		/// </summary>
		internal CompositeColorMatchPattern(InteropHandle handle) {
			this._interopHandle = handle;
		}

		//events
		public override event EventHandler<ChangedEventArgs> Changed {
			add {
				if (this._interopHandle == null) {
					throw new ObjectDisposedException( nameof(Handle));
				}
				// All handlers share subscriber id 0, and the nested ChangedEvent type is named as
				// the adapter that performs the native subscription.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove {
				if (this._interopHandle == null) {
					throw new ObjectDisposedException( nameof(Handle));
				}
				// Removal must use the same id 0 and the same delegate that was added.
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}
		//properties
		public Boolean Trained {
			get {
				if (this._interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}

				// Nothing is cached, so each read crosses into native code and reflects the
				// current native state.
				var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Get_Trained(this.ToHandle(),out var c_result);
				result.ThrowIfError();
				return c_result;
				
			}
		}
		public Int32 GaussianSmoothing {
			get {
				if (this._interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}

				var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Get_GaussianSmoothing(this.ToHandle(),out var c_result);
				result.ThrowIfError();
				return c_result;
				
			}
			set {
			
				if (this._interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}

				// No range check happens here. The value goes straight to native code, and only
				// the returned status is checked.
				var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Set_GaussianSmoothing(this.ToHandle(), value);
				result.ThrowIfError();
			}
		}
		public Double SamplingPercentage {
			get {
				if (this._interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}

				var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Get_SamplingPercentage(this.ToHandle(),out var c_result);
				result.ThrowIfError();
				return c_result;
				
			}
			set {
			
				if (this._interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}

				// As with GaussianSmoothing, the value is forwarded unchecked and only the
				// returned status decides whether an exception is thrown.
				var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Set_SamplingPercentage(this.ToHandle(), value);
				result.ThrowIfError();
			}
		}
		public CompositeColorCollection CompositeColorCollection{
			get	{
				if (this._interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}

				var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Get_CompositeColorCollection(this.ToHandle(),out var c_result);
				result.ThrowIfError();
				// The out value is converted to a managed object only after the status check has
				// passed.
				return c_result.GetObject<CompositeColorCollection>();
				
			}
			set	{
				if (this._interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}

				var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Set_CompositeColorCollection(this.ToHandle(), value.ToHandle());
				result.ThrowIfError();
			}
		}
		public override Int32 ChangedEventSuspended {
			get {
				if (this._interopHandle == null) {
					throw new ObjectDisposedException("Handle");
				}

				// This override reports the native side's value instead of tracking suspension in
				// managed code.
				var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Get_ChangedEventSuspended(this.ToHandle(),out var c_result);
				result.ThrowIfError();
				return c_result;
				
			}
		}

		public void Untrain() {
			if (this._interopHandle == null) {
				throw new ObjectDisposedException("Handle");
			}

			var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Untrain_(this.ToHandle());
			result.ThrowIfError();
		}

		public void Train() {
			if (this._interopHandle == null) {
				throw new ObjectDisposedException("Handle");
			}

			var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Train_(this.ToHandle());
			result.ThrowIfError();
		}

		/// <summary>
		/// Passes the pattern, image, region and run parameters to native code as four handles in
		/// that order. The returned result set fetches its count and items from native code on each
		/// access.
		/// </summary>
		public CompositeColorMatchResultSet Execute(Image24PlanarColor inputImage,IRegion region,CompositeColorMatchRunParams runParams){
			if (this._interopHandle == null) {
				throw new ObjectDisposedException("Handle");
			}

			var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_Execute_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr__2_const_MivaNix_Color_CompositeColorMatchRunParams_ref_(this.ToHandle(),inputImage.ToHandle(),region.ToHandle(),runParams.ToHandle(), out var c_result);
			result.ThrowIfError();
			return c_result.GetObject<CompositeColorMatchResultSet>();
			
		}

		/// <summary>
		/// Both this call and SuspendChangedEvent are forwarded with no managed bookkeeping, so
		/// pairing each suspend with a resume is left to the caller.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent() {
			if (this._interopHandle == null) {
				throw new ObjectDisposedException( nameof(Handle));
			}
			var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_ResumeAndRaiseChangedEvent_(this.ToHandle());
			result.ThrowIfError();
		}
		public override void SuspendChangedEvent() {
			if (this._interopHandle == null) {
				throw new ObjectDisposedException( nameof(Handle));
			}
			var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_SuspendChangedEvent_(this.ToHandle());
			result.ThrowIfError();
		}
		public override TypeMeta GetTypeMeta() {
			if (this._interopHandle == null) {
				throw new ObjectDisposedException( nameof(Handle));
			}
			var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_GetTypeMeta_const_(this.ToHandle(), out var c_result);
			result.ThrowIfError();
			return c_result.GetObject<TypeMeta>();
		}
		public override String ToString() {
			if (this._interopHandle == null) {
				throw new ObjectDisposedException( nameof(Handle));
			}
			var result = InteropSupport.MivaNix_Color_CompositeColorMatchPattern_ToString_(this.ToHandle(), out var c_result);
			result.ThrowIfError();
			// The native call yields a pointer, which GetString converts into a managed string.
			return c_result.GetString();
		}

		//method(s)
		public override int GetHashCode() {
            // Hashes the native address, so two wrappers around the same native object hash alike.
            if (this.Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            return this.Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj) {
            var other = obj as CompositeColorMatchPattern;
            if ((object)other == null) { return false; }
            // Two wrappers are equal only when they hold the same native address. The hash
            // comparison runs first as a cheap filter before the address comparison.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(CompositeColorMatchPattern a, CompositeColorMatchPattern b) {
            // Casting to object keeps the null test from recursing into this operator. Two nulls
            // are equal, and a null compared with a non-null is unequal.
            if ((object)a == null) { return (object)b == null; }
            return a.Equals(b);
        }

        public static bool operator !=(CompositeColorMatchPattern a, CompositeColorMatchPattern b) {
            return !(a == b);
        }
    }
}
