/*
 * Wraps a native angle object that carries a value in degrees, a selected coordinate space name
 * and a normalization mode. Nothing is cached in managed memory. Each constructor creates the
 * native object and wraps it in an InteropHandle. Each property getter or setter passes that
 * handle to a native function, checks the returned InstanceData status with ThrowIfError and then
 * converts the out value. The Changed event goes through EventManager to the nested ChangedEvent
 * handler, which registers a managed callback with native code so native change notifications are
 * raised as managed events.
 */
using C = MivaNix;
namespace MivaNix {
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Encapsulates an angle whose value is given in a named coordinate space - for example, Model space.
    /// </summary>
    /// <remarks>
    /// This class encapsulates three pieces of information:
    /// <list type="bullet">
    ///   <item>
    ///   <description>Angle: value in degrees.</description>
    ///   </item>
    ///   <item>
    ///   <description>Coordinate space name. The coordinate space is a String. It can be any coordinate space for which the coordinate map graph can compute a transform. For example: "#", "@", "Partmodel".</description>
    ///   </item>
    ///   <item>
    ///   <description>Normalization mode. Used by the coordinate space to normalize the angle. Normalization will take the angle value and add or subtract multiples of 360 to bring the angle value into a specific angular range.</description>
    ///   </item>
    /// </list>
    /// </remarks>
    /// <seealso cref="C.ChangedEventShareableBase" />
    /// <seealso cref="Cognex.Rbbt.IObject" />
    /// <seealso cref="C.CoordinateSpaceAngle" />
    public sealed class CoordinateSpaceAngle : ChangedEventShareableBase, Cognex.Rbbt.IObject {
        /// <summary>
        /// Set only by the constructors. It is null only when the internal constructor receives
        /// null, and every member checks it and throws ObjectDisposedException before touching
        /// native code.
        /// </summary>
        private InteropHandle _interopHandle;


        /// <inheritdoc/>
        public override IInteropHandle Handle {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Holds the P/Invoke declarations for MivaNix.Core.ffi.dll and the bridge for the Changed
        /// event. Every function returns an InstanceData status and passes results back through out
        /// parameters. Strings go in as UTF-8 through LPUTF8Str marshalling. They come back as
        /// native pointers that Conversion.GetString turns into managed strings.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Construct_(out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Construct_0_double(double angle, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Construct_0_double_1_const_std_string_ref_(double angle, [MarshalAs(UnmanagedType.LPUTF8Str)] String selectedSpaceName, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Construct_0_double_1_const_std_string_ref__2_double(double angle, [MarshalAs(UnmanagedType.LPUTF8Str)] String selectedSpaceName, double epsilon, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Construct_0_double_1_const_std_string_ref__2_double_3_MivaNix_CoordinateSpaceAngleNormalizationModeConstants(double angle, [MarshalAs(UnmanagedType.LPUTF8Str)] String selectedSpaceName, double epsilon, C.CoordinateSpaceAngleNormalizationModeConstants normalizationMode, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Get_Angle(IntPtr instance, out Double _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Get_NormalizationMode(IntPtr instance, out C.CoordinateSpaceAngleNormalizationModeConstants _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Get_SelectedSpaceName(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Set_Angle(IntPtr instance, Double value);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Set_NormalizationMode(IntPtr instance, C.CoordinateSpaceAngleNormalizationModeConstants value);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String value);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_ToString_(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Member_Get_SfSelectedSpaceName(out Int64 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Member_Get_SfAngle(out Int64 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_Member_Get_SfNormalizationMode(out Int64 _OutResult_);

            /// <summary>
            /// Subscribe gives native code a subscriber id, the managed callback and a release
            /// function pointer. Unsubscribe identifies the subscription only by instance and
            /// subscriber id.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, CoordinateSpaceAngleChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CoordinateSpaceAngle_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Connects native change notifications to managed handlers. Subscribe and Unsubscribe
            /// override the hooks of InteropEventHandler, and the callback turns the native sender
            /// and argument into managed objects before Raise delivers them.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {

                /// <summary>
                /// The delegate is kept in a field so it stays reachable for as long as this
                /// handler object does. Native code holds only a function pointer to it, and a
                /// collected delegate would leave that pointer invalid.
                /// </summary>
                private CoordinateSpaceAngleChangedEventCallback callback;

                public ChangedEvent() {
                    // Runs when native code reports a change. The sender is converted as a plain
                    // Object and arg0 as ChangedEventArgs, and both go to Raise.
                    callback = (InstanceData sender, InstanceData arg0) => {
                        Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP) {
                    // The callback field is what is marshalled to a native function pointer here.
                    // ThrowIfError turns a refused subscription into an exception.
                    MivaNix_CoordinateSpaceAngle_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    MivaNix_CoordinateSpaceAngle_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The signature native code uses to call back. Both the sender and the event arguments
            /// arrive as InstanceData.
            /// </summary>
            public delegate void CoordinateSpaceAngleChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSpaceAngle"/> class.
        /// </summary>
        public CoordinateSpaceAngle() {
            // Each constructor overload calls its own native constructor rather than chaining to
            // another overload. ThrowIfError runs before the result is wrapped, so a failed native
            // construction throws and leaves no handle behind.
            InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_Construct_(out InstanceData _OutResult_);
            _result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSpaceAngle"/> class.
        /// </summary>
        /// <param name="angle">The angle.</param>
        public CoordinateSpaceAngle(Double angle) {
            InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_Construct_0_double(angle, out InstanceData _OutResult_);
            _result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSpaceAngle"/> class.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <param name="selectedSpaceName">Name of the selected space.</param>
        public CoordinateSpaceAngle(Double angle, String selectedSpaceName) {
            // selectedSpaceName is marshalled as a UTF-8 string and is not checked in managed
            // code, so any rejection of the name comes from the native side.
            InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_Construct_0_double_1_const_std_string_ref_(angle, selectedSpaceName, out InstanceData _OutResult_);
            _result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSpaceAngle"/> class.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <param name="selectedSpaceName">Name of the selected space.</param>
        /// <param name="epsilon">The epsilon.</param>
        public CoordinateSpaceAngle(Double angle, String selectedSpaceName, Double epsilon) {
            // epsilon is passed to native code unchanged, and this wrapper applies no range check
            // to it.
            InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_Construct_0_double_1_const_std_string_ref__2_double(angle, selectedSpaceName, epsilon, out InstanceData _OutResult_);
            _result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSpaceAngle"/> class.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <param name="selectedSpaceName">Name of the selected space.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <param name="normalizationMode">The normalization mode.</param>
        public CoordinateSpaceAngle(Double angle, String selectedSpaceName, Double epsilon, CoordinateSpaceAngleNormalizationModeConstants normalizationMode) {
            // normalizationMode crosses as the enum value itself, with no validation before the
            // call.
            InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_Construct_0_double_1_const_std_string_ref__2_double_3_MivaNix_CoordinateSpaceAngleNormalizationModeConstants(angle, selectedSpaceName, epsilon, normalizationMode, out InstanceData _OutResult_);
            _result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);

        }

        /// <summary>
        /// Wraps an existing handle without constructing a new native object. The handle is stored
        /// as given, and a null handle makes every later member throw ObjectDisposedException.
        /// </summary>
        internal CoordinateSpaceAngle(InteropHandle handle) {
            _interopHandle = handle;


        }

        /// <inheritdoc/>
        public override event EventHandler<ChangedEventArgs> Changed {
            add {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Adding a handler gives EventManager the handle, the value 0, the handler and the
                // ChangedEvent bridge type, which holds the native callback.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Removal passes the same handle and 0 as add but no bridge type. It still throws
                // on a null handle, even if the handler was never added.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        /// <remarks>
        /// The angle in degrees (CCW positive).
        /// </remarks>
        public Double Angle {
            get {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Each read asks native code for the current value, since nothing is cached in
                // this wrapper.
                InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_Get_Angle(Conversion.ToHandle(this), out Double _OutResult_);
                _result_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The value is sent as given, and this setter does no normalization of its own.
                InteropSupport.MivaNix_CoordinateSpaceAngle_Set_Angle(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the normalization mode.
        /// </summary>
        /// <remarks>
        /// The normalization mode describes how to normalize the angle. This is one of the <see cref="C.CoordinateSpaceAngleNormalizationModeConstants"/> values.
        /// </remarks>
        public C.CoordinateSpaceAngleNormalizationModeConstants NormalizationMode {
            get {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The enum value comes straight back through the out parameter, with no conversion
                // step.
                InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_Get_NormalizationMode(Conversion.ToHandle(this), out C.CoordinateSpaceAngleNormalizationModeConstants _OutResult_);
                _result_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The mode is passed to native code unchanged, without a range check on the enum
                // value.
                InteropSupport.MivaNix_CoordinateSpaceAngle_Set_NormalizationMode(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the name of the selected space.
        /// </summary>
        /// <remarks>
        /// The name of the selected space.
        /// </remarks>
        public String SelectedSpaceName {
            get {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Native code returns a pointer to the name, and Conversion.GetString turns it
                // into a managed string.
                InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_Get_SelectedSpaceName(Conversion.ToHandle(this), out IntPtr _OutResult_);
                _result_.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The value is marshalled as a UTF-8 string for the call.
                InteropSupport.MivaNix_CoordinateSpaceAngle_Set_SelectedSpaceName(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override Int32 ChangedEventSuspended {
            get {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Suspension state lives only in native code, and this wrapper keeps no count of
                // its own, so this getter is the only way to read it. It is returned as an Int32,
                // not as a Boolean.
                InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_Get_ChangedEventSuspended(Conversion.ToHandle(this), out Int32 _OutResult_);
                _result_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <inheritdoc/>
        public override void ResumeAndRaiseChangedEvent() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Passes the call to native code, which owns the state read by ChangedEventSuspended.
            // No managed handler is called directly here, because managed Changed handlers are
            // reached only through the ChangedEvent callback.
            InteropSupport.MivaNix_CoordinateSpaceAngle_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();


        }

        /// <inheritdoc/>
        public override void SuspendChangedEvent() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Like resume, this only changes native state. Nothing in this wrapper records that
            // suspension is active.
            InteropSupport.MivaNix_CoordinateSpaceAngle_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();


        }

        /// <inheritdoc/>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The type metadata comes back as an InstanceData and is converted to a TypeMeta by
            // Conversion.GetObject.
            InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            _result_.ThrowIfError();
            return Conversion.GetObject<C.Meta.TypeMeta>(_OutResult_);
        }

        /// <inheritdoc/>
        public override String ToString() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The text is built by native code. Unlike the base Object.ToString, this throws on a
            // null handle instead of returning a type name.
            InstanceData _result_ = InteropSupport.MivaNix_CoordinateSpaceAngle_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            _result_.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <inheritdoc/>
        public override Int32 GetHashCode() {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Two wrappers of one native object share its address and so hash the same, which
            // keeps hashing consistent with Equals.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        public override Boolean Equals(Object obj) {
            // Because GetHashCode runs first and throws on a null handle, a wrapper with a null
            // handle on either side raises ObjectDisposedException instead of returning false.
            if (!(obj is CoordinateSpaceAngle other))
                return false;
            // Equality compares native addresses, so only wrappers of the same native object count
            // as equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(CoordinateSpaceAngle a, CoordinateSpaceAngle b) {
            // Casting to Object keeps the null checks from calling this operator again, which
            // would recurse without end. Two null references compare equal, and null compared with
            // a wrapper gives false.
            if (((Object)a) == null)
                return ((Object)b == null);
            return a.Equals(b);
        }

        public static bool operator !=(CoordinateSpaceAngle a, CoordinateSpaceAngle b) {
            return !(a == b);
        }
        /// <summary>
        /// These three constants are distinct powers of two. A bitwise OR of any of them keeps each
        /// one recoverable: for example, SfSelectedSpaceName | SfNormalizationMode is 1 | 4 = 5,
        /// and masking 5 with 2 gives 0, so SfAngle is not set.
        /// </summary>
        public const Int64 SfSelectedSpaceName = 1;
        public const Int64 SfAngle = 2;
        public const Int64 SfNormalizationMode = 4;
    }
}
