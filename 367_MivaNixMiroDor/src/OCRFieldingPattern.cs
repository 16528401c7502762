/*
 * Exposes a native OCR fielding pattern, with an integer id and a collection of line strings, as a
 * managed proxy that holds only the native handle. The public constructor creates the native
 * instance, and the internal one adopts a handle that already exists. Every property and method
 * then checks for a null handle, calls the matching export in InteropSupport and checks the
 * returned status before it reads any out value. Lines moves across as native handles of
 * StringCollection objects rather than copied strings. Changed notifications reach managed
 * handlers through EventManager and the ChangedEvent helper, and equality and hashing go by the
 * native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.MiroDor
{
    /// <remarks/>
    public sealed class OCRFieldingPattern : /*ChangedEventShareableBase*/ChangedEventShareableBase, /*IObject*/IObject
    {
        /// <summary>
        /// A null value marks the proxy as disposed, and each member checks it before any native
        /// call, so no call runs with a missing instance.
        /// </summary>
        private InteropHandle _interopHandle;
        public override /*IInteropHandle*/IInteropHandle Handle => _interopHandle;

        /// <remarks/>
        public const long /*SfId*/SfId = 1;
        /// <remarks/>
        public const long /*SfLines*/SfLines = 2;

        /// <remarks/>
        public OCRFieldingPattern()
        {
            // The status is checked before result is wrapped, so a failed native construction
            // throws and no proxy is left holding a handle.
            InstanceData /*data*/data = InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_Construct_(out InstanceData result);
            data.ThrowIfError();
            _interopHandle = new InteropHandle(result);
        }

        /// <summary>
        /// Used inside the assembly to wrap an instance that native code already owns; no native
        /// constructor runs, and a null handle is stored as given.
        /// </summary>
        internal OCRFieldingPattern(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <remarks/>
        public override event EventHandler<ChangedEventArgs>/*event EventHandler<ChangedEventArgs>*/ Changed
        {
            // Subscription goes through EventManager under key 0 with this file's ChangedEvent
            // bridge, which installs the native callback for this instance.
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <remarks/>
        public Int32 /*Id*/Id
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // Each read asks native code for the current id, so changes made through another
                // proxy over the same instance show up here.
                InstanceData data = InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_Get_Id(this.ToHandle(), out Int32 /*retval*/retval);
                data.ThrowIfError();
                return retval;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // The status is checked inline, so if native code reports an error for the id,
                // this throws instead of leaving the old value silently.
                InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_Set_Id(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <remarks/>
        public StringCollection /*Lines*/Lines
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // GetObject builds a managed StringCollection wrapper from the returned
                // InstanceData, and each read of Lines calls native code again.
                InstanceData data = InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_Get_Lines(this.ToHandle(), out InstanceData result);
                data.ThrowIfError();
                return result.GetObject<StringCollection>();
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // The collection crosses as its native handle, not as managed strings, so native
                // code receives the collection's underlying instance.
                InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_Set_Lines(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <remarks/>
        public override Int32 /*ChangedEventSuspended*/ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // The value is queried from native code on every read, because this proxy keeps no
                // suspension state of its own.
                InstanceData data = InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_Get_ChangedEventSuspended(this.ToHandle(), out Int32 /*retval*/ retval);
                data.ThrowIfError();
                return retval;
            }
        }

        /// <remarks/>
        public override void /*ResumeAndRaiseChangedEvent*/ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            // Resuming acts on the native object's state, which all proxies over this instance
            // share.
            InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <remarks/>
        public override void /*SuspendChangedEvent*/SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <remarks/>
        public override MivaNix.Meta.TypeMeta /*GetTypeMeta*/GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            // Native code returns the type metadata as InstanceData, and GetObject turns it into a
            // managed TypeMeta.
            InstanceData data = InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_GetTypeMeta_const_(this.ToHandle(), out InstanceData result);
            data.ThrowIfError();
            return result.GetObject<MivaNix.Meta.TypeMeta>();
        }

        /// <remarks/>
        public override System.String /*ToString*/ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            // The string pointer is converted with GetString only after the status check has
            // passed.
            InstanceData data = InteropSupport.MivaNix_MiroDor_OCRFieldingPattern_ToString_(this.ToHandle(), out IntPtr result);
            data.ThrowIfError();
            return result.GetString();
        }

        /// <remarks/>
        public override int /*GetHashCode*/GetHashCode() => Handle != null ? Handle.Address.GetHashCode() : throw new ObjectDisposedException("Handle");

        /// <remarks/>
        public override bool /*Equals*/Equals(object obj)
        {
            if (!(obj is OCRFieldingPattern other))
                return false;

            // Equality compares hash codes of native addresses, so two separate proxies over one
            // native instance are equal. obj of another type is unequal. A disposed proxy on
            // either side throws ObjectDisposedException instead of returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <remarks/>
        public static bool /*operator ==*/operator ==(OCRFieldingPattern /*a*/a, OCRFieldingPattern /*b*/b)
        {
            // The cast to object avoids calling this operator again. Two nulls compare equal; a
            // null on one side only gives false, because Equals returns false when the type test
            // fails.
            if ((object)a == null)
                return (object)b == null;

            return a.Equals(b);
        }

        /// <remarks/>
        public static bool /*operator !=*/operator !=(OCRFieldingPattern /*a*/a, OCRFieldingPattern /*b*/b) => !(a == b);

        /// <summary>
        /// Declares the native exports this proxy calls; each returns an InstanceData status that
        /// callers pass to ThrowIfError.
        /// </summary>
        private class /*InteropSupport*/InteropSupport
        {
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_Construct_")]
            public static extern InstanceData /*Construct*/MivaNix_MiroDor_OCRFieldingPattern_Construct_([Out] out InstanceData /*InstanceData */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_Get_Id")]
            public static extern InstanceData /*Get_Id*/MivaNix_MiroDor_OCRFieldingPattern_Get_Id(IntPtr /*instance*/instance, [Out] out Int32 /*Int32 */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_Get_Lines")]
            public static extern InstanceData /*Get_Lines*/MivaNix_MiroDor_OCRFieldingPattern_Get_Lines(IntPtr /*instance*/instance, [Out] out InstanceData /*InstanceData */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_Get_ChangedEventSuspended")]
            public static extern InstanceData /*Get_ChangedEventSuspended*/MivaNix_MiroDor_OCRFieldingPattern_Get_ChangedEventSuspended(IntPtr /*instance*/instance, [Out] out Int32 /*Int32 */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_Set_Id")]
            public static extern InstanceData /*Set_Id*/MivaNix_MiroDor_OCRFieldingPattern_Set_Id(IntPtr /*instance*/instance, Int32 /*Int32 */id);

            /// <summary>
            /// The value parameter is the native handle of a StringCollection, as the Lines setter
            /// passes it through ToHandle.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_Set_Lines")]
            public static extern InstanceData /*Set_Lines*/MivaNix_MiroDor_OCRFieldingPattern_Set_Lines(IntPtr /*instance*/instance, IntPtr value);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData /*ResumeAndRaiseChangedEvent*/MivaNix_MiroDor_OCRFieldingPattern_ResumeAndRaiseChangedEvent_(IntPtr /*instance*/instance);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_SuspendChangedEvent_")]
            public static extern InstanceData /*SuspendChangedEvent*/MivaNix_MiroDor_OCRFieldingPattern_SuspendChangedEvent_(IntPtr /*instance*/instance);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_GetTypeMeta_const_")]
            public static extern InstanceData /*GetTypeMeta*/MivaNix_MiroDor_OCRFieldingPattern_GetTypeMeta_const_(IntPtr /*instance*/instance, [Out] out InstanceData /*InstanceData */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_ToString_")]
            public static extern InstanceData /*ToString*/MivaNix_MiroDor_OCRFieldingPattern_ToString_(IntPtr /*instance*/instance, [Out] out IntPtr /*System.String */_OutResult_);

            /// <summary>
            /// These take no instance argument, so they return class-level Int64 values rather than
            /// data of a specific pattern.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_Member_Get_SfId")]
            public static extern InstanceData /*Member_Get_SfId*/MivaNix_MiroDor_OCRFieldingPattern_Member_Get_SfId([Out] out Int64 /*Int64 */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_Member_Get_SfLines")]
            public static extern InstanceData /*Member_Get_SfLines*/MivaNix_MiroDor_OCRFieldingPattern_Member_Get_SfLines([Out] out Int64 /*Int64 */_OutResult_);

            /// <summary>
            /// The callback delegate is marshalled to a function pointer, and the release pointer
            /// is forwarded unchanged from the Subscribe override.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_ChangedEvent_Subscribe")]
            public static extern InstanceData /*ChangedEvent_Subscribe*/MivaNix_MiroDor_OCRFieldingPattern_ChangedEvent_Subscribe(IntPtr /*instance*/instance, Int64 /*Int64 */subscriberId, OCRFieldingPatternChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRFieldingPattern_ChangedEvent_Unsubscribe")]
            public static extern InstanceData /*ChangedEvent_Unsubscribe*/MivaNix_MiroDor_OCRFieldingPattern_ChangedEvent_Unsubscribe(IntPtr /*instance*/instance, Int64 /*Int64 */subscriberId);

            public delegate void /*OCRFieldingPatternChangedEventCallback*/OCRFieldingPatternChangedEventCallback(InstanceData /*sender*/sender,
                [Out] InstanceData /*arg0*/arg0);

            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it alive while native code may still call
                /// it through the pointer it was given.
                /// </summary>
                OCRFieldingPatternChangedEventCallback /*callback*/callback;

                public ChangedEvent()
                {
                    // The lambda turns native sender and argument data into managed objects and
                    // hands them to Raise, which notifies the registered handlers.
                    callback = (InstanceData /*sender*/sender,
                            InstanceData /*arg0*/arg0) =>
                    {
                        Raise(sender.GetObject<Object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }

                /// <summary>
                /// The callback field is passed, not a new delegate, so the pointer native code
                /// holds matches the delegate kept alive above.
                /// </summary>
                protected override void Subscribe(IntPtr /*eventSource*/eventSource, Int64 /*subscriberId*/subscriberId, IntPtr /*releaseGCHandleFP*/releaseGCHandleFP) => MivaNix_MiroDor_OCRFieldingPattern_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                /// <summary>
                /// The registration is found by owner and subscriber id, so the id must match the
                /// one given at subscribe time.
                /// </summary>
                protected override void Unsubscribe(IntPtr /*eventOwner*/eventOwner, Int64 /*subscriberId*/subscriberId) => MivaNix_MiroDor_OCRFieldingPattern_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
    }
}
