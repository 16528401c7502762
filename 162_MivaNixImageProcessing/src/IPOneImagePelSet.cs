/*
 * Wraps a native image operator object that is reached through an interop handle, and forwards
 * every property read, property write and method call to an exported native entry point. Each
 * public member first checks that Handle is not null. It then calls the matching declaration in
 * the nested InteropSupport class, checks the returned status with ThrowIfError, and only then
 * converts any out value into a managed object, string or plain value. Change notifications run
 * the other way: the Changed event registers a ChangedEvent adapter whose delegate the native side
 * calls, and that adapter raises the managed event. Equality and hashing follow the native handle
 * address rather than managed identity.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ImageProcessing
{
	public sealed class IPOneImagePelSet : ChangedEventShareableBase, IIPOneImageOperator, IChangedEvent, IObject {
		/// <summary>
		/// Set once by one of the two constructors and never reassigned in this class. Every member
		/// reads it through Handle, so a null value makes every member throw
		/// ObjectDisposedException.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		
		/// <summary>
		/// These flag constants are distinct single bits (1, 2, 4 up to 64), so any combination can
		/// be ORed into one mask and tested again without ambiguity. For example, SfOperation |
		/// SfPelValue is 12, and 12 &amp; SfPelValue is 8, which is non-zero.
		/// </summary>
		public const long SfEnabled = 1L;
		public const long SfOperatorName = 2L;
		public const long SfOperation = 4L;
		public const long SfPelValue = 8L;
		public const long SfInputImageMask = 16L;
		public const long SfInputImageMaskOffsetX = 32L;
		public const long SfInputImageMaskOffsetY = 64L;

		/// <summary>
		/// Overrides the base handle accessor. Every member below tests this for null before
		/// touching native code, which makes it the single point that decides whether the object is
		/// still usable.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle {
			get {
				return _interopHandle;
			}
		}
		
		/// <summary>
		/// Adding and removing handlers both go through the interop EventManager with subscriber
		/// key 0. Adding names ChangedEvent as the adapter type that bridges native callbacks to
		/// managed handlers, while removing needs only the args type and the same key.
		/// </summary>
		public override event System.EventHandler<ChangedEventArgs> Changed {
			add {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}

		#region InteropSupport
		/// <summary>
		/// Holds the native entry point declarations. Every declaration returns an InstanceData
		/// status, and any result comes back through an out parameter, which lets callers check the
		/// status before they read the value.
		/// </summary>
		private class InteropSupport {
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Construct_")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// The bool is marshalled as a one-byte value (UnmanagedType.I1) both here and in the
			/// matching setter, so the managed and native sides agree on a single byte rather than
			/// the four-byte default.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Get_Enabled")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Get_InputImageMask")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Get_InputImageMask(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Get_InputImageMaskOffsetX")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Get_InputImageMaskOffsetX(System.IntPtr instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Get_InputImageMaskOffsetY")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Get_InputImageMaskOffsetY(System.IntPtr instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Get_Operation")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Get_Operation(System.IntPtr instance, out MivaNix.ImageProcessing.IPOneImagePelSetOperationConstants _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Get_OperatorName")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Get_OperatorName(System.IntPtr instance, out System.IntPtr _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Get_PelValue")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Get_PelValue(System.IntPtr instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Get_ChangedEventSuspended")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Set_Enabled")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Set_InputImageMask")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Set_InputImageMask(System.IntPtr instance, System.IntPtr newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Set_InputImageMaskOffsetX")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Set_InputImageMaskOffsetX(System.IntPtr instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Set_InputImageMaskOffsetY")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Set_InputImageMaskOffsetY(System.IntPtr instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Set_Operation")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Set_Operation(System.IntPtr instance, MivaNix.ImageProcessing.IPOneImagePelSetOperationConstants newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Set_OperatorName")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Set_OperatorName(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs((System.Runtime.InteropServices.UnmanagedType)48)] string newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Set_PelValue")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Set_PelValue(System.IntPtr instance, int newVal);

			/// <summary>
			/// The region mode is passed by value, while the image, the region and the result all
			/// travel as handles. The long entry point name spells out the native overload that is
			/// being bound.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(System.IntPtr instance, System.IntPtr inputImage, MivaNix.RegionModeConstants regionMode, System.IntPtr region, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_ResumeAndRaiseChangedEvent_")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_SuspendChangedEvent_")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_SuspendChangedEvent_(System.IntPtr instance);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_GetTypeMeta_const_")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_ToString_")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfEnabled")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfEnabled(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfOperatorName")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfOperatorName(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfOperation")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfOperation(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfPelValue")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfPelValue(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfInputImageMask")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfInputImageMask(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfInputImageMaskOffsetX")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfInputImageMaskOffsetX(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfInputImageMaskOffsetY")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_Member_Get_SfInputImageMaskOffsetY(out long _OutResult_);

			/// <summary>
			/// Receives the managed callback delegate together with a function pointer named
			/// releaseGCHandle. The native side is given what it needs to call back into managed
			/// code for this subscriber id.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_ChangedEvent_Subscribe")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, MivaNix.ImageProcessing.IPOneImagePelSet.InteropSupport.IPOneImagePelSetChangedEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImagePelSet_ChangedEvent_Unsubscribe")]
			public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImagePelSet_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);



			/// <summary>
			/// Adapter between the native callback signature and the managed Changed event. The
			/// interop event manager drives its Subscribe and Unsubscribe overrides, and the native
			/// side invokes the stored delegate.
			/// </summary>
			public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable for as long as this adapter
				/// is. A delegate handed to native code as a function pointer must not be
				/// garbage-collected while native code may still call it.
				/// </summary>
				private IPOneImagePelSetChangedEventCallback callback;

				public ChangedEvent() {
					// The lambda turns both raw InstanceData arguments into managed objects with
					// Conversion.GetObject and then calls Raise. Handlers therefore receive a
					// managed sender and a ChangedEventArgs, never raw interop data.
					this.callback = new IPOneImagePelSetChangedEventCallback( (sender, arg0) => {
						this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
					});
				}

				/// <summary>
				/// Passes this adapter's stored delegate rather than a new one, so the pointer
				/// given to native code refers to the delegate that the field keeps alive.
				/// </summary>
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					MivaNix_ImageProcessing_IPOneImagePelSet_ChangedEvent_Subscribe(instance: eventSource, subscriberId: subscriberId, callback: this.callback, releaseGCHandle: releaseGCHandleFP).ThrowIfError();
				}

				/// <summary>
				/// Only the owner handle and the subscriber id are needed to remove a subscription.
				/// The delegate is not passed back.
				/// </summary>
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					MivaNix_ImageProcessing_IPOneImagePelSet_ChangedEvent_Unsubscribe(instance: eventOwner, subscriberId: subscriberId).ThrowIfError();
				}

			}



			/// <summary>
			/// The signature native code uses to call back: a sender and an event argument, both as
			/// InstanceData.
			/// </summary>
			public delegate void IPOneImagePelSetChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
			
		}
		#endregion
		
		/// <summary>
		/// Asks native code to create a new instance and wraps the returned data in an
		/// InteropHandle. The status is checked before the handle is built, so a handle is created
		/// only from a result that passed ThrowIfError.
		/// </summary>
		public IPOneImagePelSet() {
			var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Construct_(
				_OutResult_: out var retValue
			);
			_r.ThrowIfError();
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(retValue);
		}

		/// <summary>
		/// Wraps a handle that already exists without creating a new native object. There is no
		/// null check, so passing null yields an instance whose every member throws
		/// ObjectDisposedException.
		/// </summary>
		internal IPOneImagePelSet(Cognex.Rbbt.Interop.InteropHandle handle) {
			this._interopHandle = handle;
		}


		/// <summary>
		/// Like the other properties, each read and each write is a separate native call. No value
		/// is cached on the managed side, so a read always reflects the current native state.
		/// </summary>
		public bool Enabled {
			get {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Get_Enabled(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					_OutResult_: out var retValue
				);
				_r.ThrowIfError();
				return retValue;
			}
			set {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Set_Enabled(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					newVal: value
				).ThrowIfError();
			}
		}

		/// <summary>
		/// The getter turns the returned InstanceData into an Image8Grey through
		/// Conversion.GetObject. The setter passes only the handle of the given image, so the
		/// native object receives a reference to that image, not the managed wrapper.
		/// </summary>
		public MivaNix.Image8Grey InputImageMask {
			get {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Get_InputImageMask(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					_OutResult_: out var retValue
				);
				_r.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Image8Grey>(retValue);
			}
			set {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Set_InputImageMask(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					newVal: Cognex.Rbbt.Interop.Conversion.ToHandle(value)
				).ThrowIfError();
			}
		}

		/// <summary>
		/// The X offset is a plain int passed straight through in both directions. Any checks on
		/// its range are not made on the managed side.
		/// </summary>
		public int InputImageMaskOffsetX {
			get {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Get_InputImageMaskOffsetX(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					_OutResult_: out var retValue
				);
				_r.ThrowIfError();
				return retValue;
			}
			set {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Set_InputImageMaskOffsetX(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					newVal: value
				).ThrowIfError();
			}
		}

		public int InputImageMaskOffsetY {
			get {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Get_InputImageMaskOffsetY(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					_OutResult_: out var retValue
				);
				_r.ThrowIfError();
				return retValue;
			}
			set {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Set_InputImageMaskOffsetY(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					newVal: value
				).ThrowIfError();
			}
		}

		/// <summary>
		/// The value is marshalled as the enum type itself, so any numeric value of that enum
		/// reaches native code unchanged.
		/// </summary>
		public MivaNix.ImageProcessing.IPOneImagePelSetOperationConstants Operation {
			get {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Get_Operation(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					_OutResult_: out var retValue
				);
				_r.ThrowIfError();
				return retValue;
			}
			set {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Set_Operation(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					newVal: value
				).ThrowIfError();
			}
		}

		/// <summary>
		/// The getter receives a native string pointer and converts it with Conversion.GetString.
		/// The setter instead hands the managed string to the marshaller through the attribute on
		/// the Set_OperatorName declaration.
		/// </summary>
		public string OperatorName {
			get {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Get_OperatorName(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					_OutResult_: out var retValue
				);
				_r.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetString(retValue);
			}
			set {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Set_OperatorName(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					newVal: value
				).ThrowIfError();
			}
		}

		/// <summary>
		/// Passed straight through as an int. No range is enforced here.
		/// </summary>
		public int PelValue {
			get {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Get_PelValue(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					_OutResult_: out var retValue
				);
				_r.ThrowIfError();
				return retValue;
			}
			set {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Set_PelValue(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					newVal: value
				).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only, with no managed field behind it. The suspension state exists only on the
		/// native side and is changed only through SuspendChangedEvent and
		/// ResumeAndRaiseChangedEvent.
		/// </summary>
		public override int ChangedEventSuspended {
			get {
				if (Handle == null) {
					throw new ObjectDisposedException("Handle");
				}
				var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Get_ChangedEventSuspended(
					instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					_OutResult_: out var retValue
				);
				_r.ThrowIfError();
				return retValue;
			}
		}

		/// <summary>
		/// Sends this operator, the input image handle, the region mode and the region handle to
		/// native code in a single call. The result is wrapped as an IImage through
		/// Conversion.GetObject, and no property of this object is read or changed on the managed
		/// side.
		/// </summary>
		public MivaNix.IImage Execute(MivaNix.IImage inputImage, MivaNix.RegionModeConstants regionMode, MivaNix.IRegion region) {
			if (Handle == null) {
				throw new ObjectDisposedException("Handle");
			}
			var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(
				instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				inputImage: Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage),
				regionMode: regionMode,
				region: Cognex.Rbbt.Interop.Conversion.ToHandle(region),
				_OutResult_: out var retValue
			);
			_r.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(retValue);
		}

		/// <summary>
		/// Forwards directly to native code without touching managed state. Any Changed
		/// notification it causes arrives through the ChangedEvent adapter, not from this method.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent() {
			if (Handle == null) {
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_ResumeAndRaiseChangedEvent_(
				instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this)
			).ThrowIfError();
		}

		/// <summary>
		/// Likewise a direct native forward. Its effect can be observed afterwards through
		/// ChangedEventSuspended.
		/// </summary>
		public override void SuspendChangedEvent() {
			if (Handle == null) {
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_SuspendChangedEvent_(
				instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this)
			).ThrowIfError();
		}

		/// <summary>
		/// The type metadata is produced by native code and wrapped through Conversion.GetObject.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta() {
			if (Handle == null) {
				throw new ObjectDisposedException("Handle");
			}
			var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_GetTypeMeta_const_(
				instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				_OutResult_: out var retValue
			);
			_r.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(retValue);
		}

		/// <summary>
		/// Unlike the default object.ToString, this throws ObjectDisposedException when Handle is
		/// null. String interpolation or logging of such an instance therefore fails instead of
		/// printing the type name.
		/// </summary>
		public override string ToString() {
			if (Handle == null) {
				throw new ObjectDisposedException("Handle");
			}
			var _r = InteropSupport.MivaNix_ImageProcessing_IPOneImagePelSet_ToString_(
				instance: Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				_OutResult_: out var retValue
			);
			_r.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(retValue);
		}

		/// <summary>
		/// The hash comes from the native address, which keeps it consistent with Equals: wrappers
		/// around the same native object hash alike. It throws when Handle is null, so such an
		/// instance cannot be added to a hash-based collection.
		/// </summary>
		public override int GetHashCode() {
			if (Handle == null) {
				throw new ObjectDisposedException("Handle");
			}
			return Handle.Address.GetHashCode();
		}

		public override bool Equals(object obj) {
			// The type pattern fails for null and for any other type, so in those cases the method
			// returns false without reading either handle, even if this instance's Handle is null.
			if (!(obj is IPOneImagePelSet other)) {
				return false;
			}
			// Two instances count as equal when their native handle addresses match. Two wrappers
			// around the same native object therefore compare equal even if they are different
			// managed objects. If either side has a null Handle, its GetHashCode throws
			// ObjectDisposedException, so Equals throws too and does not return false.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// The casts to object force reference comparison and so avoid calling this operator again.
		/// Two nulls give true and a null left side with a non-null right side gives false.
		/// Otherwise the call goes to Equals, which returns false for a null right side.
		/// </summary>
		public static bool operator==(IPOneImagePelSet a, IPOneImagePelSet b) {
			if ((object)a == null) {
				return (object)b == null;
			}
			return a.Equals(b);
		}

		/// <summary>
		/// Defined as the exact negation of the equality operator, so the two can never disagree.
		/// </summary>
		public static bool operator!=(IPOneImagePelSet a, IPOneImagePelSet b) {
			return !(a == b);
		}
	}
}
