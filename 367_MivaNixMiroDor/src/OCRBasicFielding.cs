/*
 * Wraps a native OCR fielding object in a managed proxy that keeps no state of its own beyond the
 * native handle. Each public constructor asks native code to build the instance and stores the
 * handle, and every property, method and event accessor forwards to an exported function declared
 * in InteropSupport. Every forwarding member first checks the handle, and it checks the returned
 * status with ThrowIfError before it reads any out value. Change notifications run the other way:
 * adding a Changed handler makes EventManager install a ChangedEvent helper, whose callback native
 * code invokes. Equality and hashing go by the native address, so two proxies over one instance
 * count as the same object.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.MiroDor
{
    /// <remarks/>
    public sealed class OCRBasicFielding : /*OCRFielding*/OCRFielding, /*IObject*/IObject
    {
        /// <summary>
        /// Every member treats a null value here as a disposed proxy and throws
        /// ObjectDisposedException before any native call.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// This is the handle itself, so it is null whenever _interopHandle is; GetHashCode, Equals
        /// and the Changed accessors read it.
        /// </summary>
        public override /*IInteropHandle*/IInteropHandle Handle => _interopHandle;

        /// <remarks/>
        public const long /*SfAllowedCharacters*/SfAllowedCharacters = 1;
        /// <remarks/>
        public const long /*SfNumLines*/SfNumLines = 2;

        /// <remarks/>
        public OCRBasicFielding()
        {
            // Native code writes the new instance into result; the status is checked first, so a
            // failed construction throws before any handle is stored.
            InstanceData /*data*/data = InteropSupport.MivaNix_MiroDor_OCRBasicFielding_Construct_(out InstanceData result);
            data.ThrowIfError();
            _interopHandle = new InteropHandle(result);
        }

        /// <remarks/>
        public OCRBasicFielding(string /*allowedCharacters*/allowedCharacters, UInt32 /*numLines*/numLines)
        {
            // allowedCharacters crosses as UTF-8 and numLines as an unsigned 32-bit value; an
            // error status from native code throws before result is wrapped.
            InstanceData /*data*/data = InteropSupport.MivaNix_MiroDor_OCRBasicFielding_Construct_0_std_string_1_uint32_t(allowedCharacters, numLines, out InstanceData result);
            data.ThrowIfError();
            _interopHandle = new InteropHandle(result);
        }

        /// <summary>
        /// Adopts an existing native instance without calling a native constructor; the handle is
        /// not checked, so passing null gives a proxy whose members throw ObjectDisposedException.
        /// </summary>
        internal OCRBasicFielding(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <remarks/>
        public override event EventHandler<ChangedEventArgs>/*event EventHandler<ChangedEventArgs>*/ Changed
        {
            // The handler is registered through EventManager against this handle under key 0, with
            // InteropSupport.ChangedEvent as the bridge type that installs the native callback.
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            // Removal uses the same handle and key 0 as add, so it reaches the registration that
            // add created.
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <remarks/>
        public string /*AllowedCharacters*/AllowedCharacters
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // Native code returns a pointer to string data, and GetString converts it to a
                // managed string only after the status check passes.
                InstanceData data = InteropSupport.MivaNix_MiroDor_OCRBasicFielding_Get_AllowedCharacters(this.ToHandle(), out IntPtr /*result*/result);
                data.ThrowIfError();
                return result.GetString();
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // The value is marshalled as UTF-8, and the status is checked inline, so an error
                // reported for the value surfaces as an exception here.
                InteropSupport.MivaNix_MiroDor_OCRBasicFielding_Set_AllowedCharacters(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <remarks/>
        public UInt32 /*NumLines*/NumLines
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // Read from the native object on every access, so it reflects changes made through
                // any proxy over the same instance.
                InstanceData data = InteropSupport.MivaNix_MiroDor_OCRBasicFielding_Get_NumLines(this.ToHandle(), out UInt32 /*retval*/retval);
                data.ThrowIfError();
                return retval;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // UInt32 rules out negative values on the managed side; any error native code
                // reports for the value is thrown by ThrowIfError.
                InteropSupport.MivaNix_MiroDor_OCRBasicFielding_Set_NumLines(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <remarks/>
        public override Int32 /*ChangedEventSuspended*/ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // The value is read from native code each time, so it reflects suspend and resume
                // calls made through any proxy over this instance.
                InstanceData data = InteropSupport.MivaNix_MiroDor_OCRBasicFielding_Get_ChangedEventSuspended(this.ToHandle(), out Int32 /*retval*/ retval);
                data.ThrowIfError();
                return retval;
            }
        }

        /// <remarks/>
        public override void /*ResumeAndRaiseChangedEvent*/ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            // The suspension state lives in the native object, so Suspend and Resume calls made
            // through different proxies over one instance act on the same state.
            InteropSupport.MivaNix_MiroDor_OCRBasicFielding_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <remarks/>
        public override void /*SuspendChangedEvent*/SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InteropSupport.MivaNix_MiroDor_OCRBasicFielding_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <remarks/>
        public override MivaNix.Meta.TypeMeta /*GetTypeMeta*/GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            // The metadata comes back as InstanceData, and GetObject turns it into a managed
            // TypeMeta wrapper.
            InstanceData data = InteropSupport.MivaNix_MiroDor_OCRBasicFielding_GetTypeMeta_const_(this.ToHandle(), out InstanceData result);
            data.ThrowIfError();
            return result.GetObject<MivaNix.Meta.TypeMeta>();
        }

        /// <remarks/>
        public override System.String /*ToString*/ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            // The text is produced natively, not from managed fields, and on a null handle this
            // override throws rather than falling back to object.ToString.
            InstanceData data = InteropSupport.MivaNix_MiroDor_OCRBasicFielding_ToString_(this.ToHandle(), out IntPtr result);
            data.ThrowIfError();
            return result.GetString();
        }

        /// <remarks/>
        public override int /*GetHashCode*/GetHashCode() => Handle != null ? Handle.Address.GetHashCode() : throw new ObjectDisposedException("Handle");

        /// <remarks/>
        public override bool /*Equals*/Equals(object obj)
        {
            if (!(obj is OCRBasicFielding other))
                return false;

            // Equality compares hash codes of native addresses, so separate proxies over one
            // native instance are equal. obj of another type is unequal. A disposed proxy on
            // either side throws ObjectDisposedException rather than returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <remarks/>
        public static bool /*operator ==*/operator ==(OCRBasicFielding /*a*/a, OCRBasicFielding /*b*/b)
        {
            // Casting to object forces a reference test against null, because == on the typed
            // operands would call this operator again. If a and b are both null the result is
            // true; if only a is null it is false; if only b is null, Equals gets null, the type
            // test fails and the result is false.
            if ((object)a == null)
                return (object)b == null;

            return a.Equals(b);
        }

        /// <remarks/>
        public static bool /*operator !=*/operator !=(OCRBasicFielding /*a*/a, OCRBasicFielding /*b*/b) => !(a == b);

        /// <summary>
        /// Holds the P/Invoke declarations; each export returns an InstanceData status, and any
        /// result comes back through an out parameter.
        /// </summary>
        private class /*InteropSupport*/InteropSupport
        {
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_Construct_")]
            public static extern InstanceData /*Construct*/MivaNix_MiroDor_OCRBasicFielding_Construct_([Out] out InstanceData /*InstanceData */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_Construct_0_std_string_1_uint32_t")]
            public static extern InstanceData /*Construct_0_std_string_1_uint32_t*/MivaNix_MiroDor_OCRBasicFielding_Construct_0_std_string_1_uint32_t([MarshalAs(UnmanagedType.LPUTF8Str)] string /*System.String */allowedCharacters, UInt32 /*UInt32 */numLines, [Out] out InstanceData /*InstanceData */_OutResult_);

            /// <summary>
            /// The string result arrives as a raw pointer rather than a marshalled string, so the
            /// caller converts it with GetString.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_Get_AllowedCharacters")]
            public static extern InstanceData /*Get_AllowedCharacters*/MivaNix_MiroDor_OCRBasicFielding_Get_AllowedCharacters(IntPtr /*instance*/instance, [Out] out IntPtr /*System.String */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_Get_NumLines")]
            public static extern InstanceData /*Get_NumLines*/MivaNix_MiroDor_OCRBasicFielding_Get_NumLines(IntPtr /*instance*/instance, [Out] out UInt32 /*UInt32 */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_Get_ChangedEventSuspended")]
            public static extern InstanceData /*Get_ChangedEventSuspended*/MivaNix_MiroDor_OCRBasicFielding_Get_ChangedEventSuspended(IntPtr /*instance*/instance, [Out] out Int32 /*Int32 */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_Set_AllowedCharacters")]
            public static extern InstanceData /*Set_AllowedCharacters*/MivaNix_MiroDor_OCRBasicFielding_Set_AllowedCharacters(IntPtr /*instance*/instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string /*System.String */value);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_Set_NumLines")]
            public static extern InstanceData /*Set_NumLines*/MivaNix_MiroDor_OCRBasicFielding_Set_NumLines(IntPtr /*instance*/instance, UInt32 /*UInt32 */value);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData /*ResumeAndRaiseChangedEvent*/MivaNix_MiroDor_OCRBasicFielding_ResumeAndRaiseChangedEvent_(IntPtr /*instance*/instance);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_SuspendChangedEvent_")]
            public static extern InstanceData /*SuspendChangedEvent*/MivaNix_MiroDor_OCRBasicFielding_SuspendChangedEvent_(IntPtr /*instance*/instance);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_GetTypeMeta_const_")]
            public static extern InstanceData /*GetTypeMeta*/MivaNix_MiroDor_OCRBasicFielding_GetTypeMeta_const_(IntPtr /*instance*/instance, [Out] out InstanceData /*InstanceData */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_ToString_")]
            public static extern InstanceData /*ToString*/MivaNix_MiroDor_OCRBasicFielding_ToString_(IntPtr /*instance*/instance, [Out] out IntPtr /*System.String */_OutResult_);

            /// <summary>
            /// These exports take no instance pointer, so they read class-level Int64 values rather
            /// than the values of a given object.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_Member_Get_SfAllowedCharacters")]
            public static extern InstanceData /*Member_Get_SfAllowedCharacters*/MivaNix_MiroDor_OCRBasicFielding_Member_Get_SfAllowedCharacters([Out] out Int64 /*Int64 */_OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_Member_Get_SfNumLines")]
            public static extern InstanceData /*Member_Get_SfNumLines*/MivaNix_MiroDor_OCRBasicFielding_Member_Get_SfNumLines([Out] out Int64 /*Int64 */_OutResult_);

            /// <summary>
            /// The runtime marshals callback to a native function pointer, and releaseGCHandle is
            /// forwarded exactly as the Subscribe override receives it.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_ChangedEvent_Subscribe")]
            public static extern InstanceData /*ChangedEvent_Subscribe*/MivaNix_MiroDor_OCRBasicFielding_ChangedEvent_Subscribe(IntPtr /*instance*/instance, Int64 /*Int64 */subscriberId, OCRBasicFieldingChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRBasicFielding_ChangedEvent_Unsubscribe")]
            public static extern InstanceData /*ChangedEvent_Unsubscribe*/MivaNix_MiroDor_OCRBasicFielding_ChangedEvent_Unsubscribe(IntPtr /*instance*/instance, Int64 /*Int64 */subscriberId);

            /// <summary>
            /// Native code calls back with this signature, passing both the sender and the change
            /// arguments as InstanceData.
            /// </summary>
            public delegate void /*OCRBasicFieldingChangedEventCallback*/OCRBasicFieldingChangedEventCallback(InstanceData /*sender*/sender,
                [Out] InstanceData /*arg0*/arg0);

            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the delegate in a field keeps it reachable as long as this helper lives;
                /// if it were collected, native code would call a freed thunk.
                /// </summary>
                OCRBasicFieldingChangedEventCallback /*callback*/callback;

                public ChangedEvent()
                {
                    callback = (InstanceData /*sender*/sender,
                            InstanceData /*arg0*/arg0) =>
                    {
                        // Both arguments become managed objects before Raise is called, and sender
                        // is requested as Object, so handlers receive it untyped.
                        Raise(sender.GetObject<Object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }

                /// <summary>
                /// The subscriber id and the release function pointer come from the base class and
                /// are passed through unchanged, along with this helper's callback field.
                /// </summary>
                protected override void Subscribe(IntPtr /*eventSource*/eventSource, Int64 /*subscriberId*/subscriberId, IntPtr /*releaseGCHandleFP*/releaseGCHandleFP) => MivaNix_MiroDor_OCRBasicFielding_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                /// <summary>
                /// Only the owner and the subscriber id are needed, so the id used at subscribe
                /// time identifies which registration to remove.
                /// </summary>
                protected override void Unsubscribe(IntPtr /*eventOwner*/eventOwner, Int64 /*subscriberId*/subscriberId) => MivaNix_MiroDor_OCRBasicFielding_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
    }
}
