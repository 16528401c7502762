/*
 * Wraps two native image-processing objects in managed classes: a mask-building tool and the
 * result it produces. Every member that calls native code follows one pattern: reject a null
 * handle with ObjectDisposedException, pass the wrapper's native pointer to a P/Invoke function,
 * turn the returned status into an exception with ThrowIfError, and only then convert the out
 * value into a managed object, string or primitive. MaskCreator is configured through its
 * properties, then Execute runs it on an image and returns a MaskCreatorResult whose Mask property
 * reads the produced greyscale image. The tool's Changed event is bridged to native callbacks
 * through a nested handler class. Equality for both classes is defined by the native address
 * rather than by managed reference.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using MivaNix.Meta;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System.Runtime.InteropServices;

namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// Read-only view of one Execute outcome; it has no public constructor, so instances are only
    /// created by code inside this assembly around existing native handles.
    /// </summary>
    public sealed class MaskCreatorResult : ShareableBase, IObject
    {
        /// <summary>
        /// The native handle this wrapper talks through; a null value is treated as disposed by
        /// every member that calls native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Wraps an existing handle without creating a native object; a null handle is stored as-is
        /// and makes the later native-calling members throw ObjectDisposedException.
        /// </summary>
        internal MaskCreatorResult(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public Image8Grey Mask
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The return value is only a status; the actual mask arrives through the out
                // parameter, which must not be used before ThrowIfError has run.
                Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorResult_Get_Mask(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _outResult_);
                _result_.ThrowIfError();
                // Nothing is cached, so each read of Mask repeats the native round trip and the
                // conversion into an Image8Grey wrapper.
                return Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(_outResult_);
            }
        }

        /// <summary>
        /// Type metadata is fetched from the native object on every call and converted into a
        /// managed TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorResult_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _outResult_);
            _result_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_outResult_);
        }

        public override String ToString()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // The text comes back as a raw native pointer and GetString turns it into a managed
            // string; the content is produced entirely on the native side.
            Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorResult_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr _outResult_);
            _result_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_outResult_);
        }

        /// <summary>
        /// Hashes the native address, not the managed instance, so two wrappers around one native
        /// object get the same hash code, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null obj or an object of any other type fails the pattern match and returns false
            // before any handle is touched.
            if (!(obj is MaskCreatorResult other)) { return false; }
            // Equality compares native handle addresses. Two wrappers around the same native
            // object are equal. Comparing to a wrapper with no handle throws instead of
            // returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator == (MaskCreatorResult a, MaskCreatorResult b)
        {
            // Casting to object makes these null tests use reference comparison instead of
            // recursing into this operator. Example: null == null is true, null == x is false, and
            // x == null reaches Equals, where the pattern match on null returns false.
            if ((object)a == null) { return (object)b == null; } else { return a.Equals(b); }
        }

        public static bool operator != (MaskCreatorResult a, MaskCreatorResult b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Holds the native entry points; each returns a status InstanceData for ThrowIfError, and
        /// real results come back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreatorResult_Get_Mask(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreatorResult_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreatorResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
    }

    /// <summary>
    /// Configurable mask tool: callers set the background value and selected index, read MaskAreas,
    /// and call Execute with an image; Changed notifications come from native code and can be
    /// suspended and resumed.
    /// </summary>
    public sealed class MaskCreator : ChangedEventShareableBase, IObject
    {
        /// <summary>
        /// Same role as in MaskCreatorResult: the only link to the native tool, with null treated
        /// as disposed.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Create MaskCreator instance
        /// </summary>
        public MaskCreator()
        {
            // Creates the native object first; if ThrowIfError throws, the constructor fails and
            // no handle is stored.
            Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_Construct_(out Cognex.Rbbt.Interop.InstanceData _outResult_);
            _result_.ThrowIfError();
            // The returned instance data is wrapped in a new InteropHandle, which every later
            // member passes to native code.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_outResult_);
        }

        /// <summary>
        /// Wraps an existing handle without constructing a native tool; a null handle makes the
        /// later native-calling members throw ObjectDisposedException.
        /// </summary>
        internal MaskCreator(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Event that Changed on Changed
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Subscription goes through the shared event manager with event index 0 and the
                // nested ChangedEvent type, which supplies the native subscribe call and the
                // callback that converts native arguments before raising managed handlers.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, MivaNix.ImageProcessing.MaskCreator.InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Removal must use the same index 0 as add so that it addresses the same event.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// MaskPointsProperty
        /// </summary>
        public MaskCreatorAreas MaskAreas
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_Get_MaskAreas(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _outResult_);
                _result_.ThrowIfError();
                // The areas object is fetched from native code on each read and wrapped as
                // MaskCreatorAreas; this property has no setter.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MaskCreatorAreas>(_outResult_);
            }
        }

        /// <summary>
        /// Property for areas with out AddMask
        /// </summary>
        public MaskValueConstants BackgroundMaskValue
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_Get_BackgroundMaskValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out MaskValueConstants _outResult_);
                _result_.ThrowIfError();
                return _outResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The enum value is marshalled directly as the native argument; values outside the
                // defined constants are not filtered here, so any rejection can only come back as
                // a native status.
                Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_Set_BackgroundMaskValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _result_.ThrowIfError();
            }
        }

        /// <summary>
        /// SelectedIndex
        /// </summary>
        public System.Int32 SelectedIndex
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_Get_SelectedIndex(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out System.Int32 _outResult_);
                _result_.ThrowIfError();
                return _outResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The index is passed through unchecked; negative or large values are accepted or
                // rejected only by the native side, and a rejection becomes an exception through
                // ThrowIfError.
                Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_Set_SelectedIndex(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _result_.ThrowIfError();
            }
        }

        /// <summary>
        /// The ChangedEventSuspended property indicates if the changed event will be suppressed while changes are made to a tool and is set to true.
        /// If the changed event is significant then this is set to false.
        /// If it is false when a series of tool non-predictable input changes are made in a cluster, then each tool changed event will be signalled.
        /// This can cause many drawing changes when most of them may not be significant.
        /// However the changed event can be significant if a tool supports the concept of predictable regions and other tool parameters depend on the region.
        /// This would require the changed event to be signalled each time the results tool region changes so that downstream tool can
        /// properly adjust to input changes.
        /// </summary>
        public override System.Int32 ChangedEventSuspended
        {
            get
            {
                // Read-only and typed as Int32 rather than bool; this wrapper only reads it, while
                // SuspendChangedEvent and ResumeAndRaiseChangedEvent are the managed calls that
                // act on suspension.
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out System.Int32 _outResult_);
                _result_.ThrowIfError();
                return _outResult_;
            }
        }

        /// <summary>
        /// Executes the tool by applying the masks specified in MaskAreas to the input image.
        /// </summary>
        public MaskCreatorResult Execute(IImage inputImage)
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // Both the tool and the input image are converted to native pointers; the status is
            // checked before the out data is read, so a native failure during masking surfaces
            // here as an exception.
            Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_Execute_0_const_MivaNix_IImage_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), out Cognex.Rbbt.Interop.InstanceData _outResult_);
            _result_.ThrowIfError();
            // Wraps the out data as a MaskCreatorResult; its Mask property must then be read to
            // obtain the masked image.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MaskCreatorResult>(_outResult_);
        }

        /// <summary>
        /// Resumes the ChangedEvent and then raises it.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // Meant to follow an earlier SuspendChangedEvent; both calls act on the native tool
            // and keep no managed state.
            Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _result_.ThrowIfError();
        }

        /// <summary>
        /// Temporarily suspends the ChangedEvent so that it will not be raised.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _result_.ThrowIfError();
        }

        /// <summary>
        /// Same pattern as the result class: metadata is read from the native tool on every call.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _outResult_);
            _result_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_outResult_);
        }

        public override String ToString()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreator_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr _outResult_);
            _result_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_outResult_);
        }

        /// <summary>
        /// Uses the native address so that hashing agrees with Equals for wrappers that share one
        /// native tool.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The hash test runs first as a cheap filter and the address comparison then decides;
            // if either wrapper has a null handle, GetHashCode throws ObjectDisposedException
            // instead of returning false.
            if (!(obj is MaskCreator other)) { return false; }
            // Equality compares native handle addresses. Two wrappers around the same native
            // object are equal, even when they are different managed instances.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator == (MaskCreator a, MaskCreator b)
        {
            // The object casts keep the null tests from recursing into this operator; a non-null
            // left side defers to Equals, which returns false for a null right side.
            if ((object)a == null) { return (object)b == null; } else { return a.Equals(b); }
        }

        public static bool operator != (MaskCreator a, MaskCreator b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Long value for BackgroundMaskValue property
        /// </summary>
        public const System.Int64 SfBackgroundMaskValue = (System.Int64)1;

        /// <summary>
        /// Long value for SelectedIndex property
        /// </summary>
        public const System.Int64 SfSelectedIndex = (System.Int64)2;

        /// <summary>
        /// Private native entry points for the tool, plus the nested event bridge used by the
        /// Changed accessors.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Get_MaskAreas(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The enum is returned through the out parameter by value, so its underlying layout
            /// must match what the native function writes.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Get_BackgroundMaskValue(IntPtr instance, out MaskValueConstants _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Get_SelectedIndex(IntPtr instance, out System.Int32 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Get_ChangedEventSuspended(IntPtr instance, out System.Int32 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Set_BackgroundMaskValue(IntPtr instance, MaskValueConstants newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Set_SelectedIndex(IntPtr instance, System.Int32 newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Execute_0_const_MivaNix_IImage_ref_(IntPtr instance, IntPtr inputImage, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_ToString_(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Member_Get_SfBackgroundMaskValue(out System.Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_Member_Get_SfSelectedIndex(out System.Int64 _OutResult_);
            /// <summary>
            /// Registers a callback for one subscriber id and passes a function pointer the native
            /// side can use to release the managed handle it holds.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_ChangedEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, MaskCreatorChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_MaskCreator_ChangedEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);

            /// <summary>
            /// Bridges native Changed notifications to managed handlers: the base class calls
            /// Subscribe and Unsubscribe, and native code invokes the stored callback.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate handed to native code stays reachable as long as
                /// this handler object lives; if the garbage collector reclaimed it while native
                /// code still held its pointer, the next callback would call into freed memory.
                /// </summary>
                MaskCreatorChangedEventCallback callback;
                public ChangedEvent()
                {
                    callback = new MaskCreatorChangedEventCallback((Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                   {
                       // Converts both native arguments into managed objects before Raise, so
                       // handlers receive a sender object and ChangedEventArgs rather than raw
                       // instance data.
                       Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                   });
                }
                /// <summary>
                /// Passes the stored callback, not a new delegate, so the pointer native code keeps
                /// is the one held alive by the field.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix.ImageProcessing.MaskCreator.InteropSupport.MivaNix_ImageProcessing_MaskCreator_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Receives the same subscriber id the base class used in Subscribe, so the native
                /// side can remove exactly that registration.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix.ImageProcessing.MaskCreator.InteropSupport.MivaNix_ImageProcessing_MaskCreator_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Signature native code calls for each Changed notification; both arguments arrive as
            /// instance data and are converted inside the lambda built in the ChangedEvent
            /// constructor.
            /// </summary>
            public delegate void MaskCreatorChangedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [Out] global::Cognex.Rbbt.Interop.InstanceData arg0);

        }
    }
}
