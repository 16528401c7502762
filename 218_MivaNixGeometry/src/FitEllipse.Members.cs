/*
 * Makes a native ellipse-fitting object usable from managed code. A constructor either creates a
 * new native instance or adopts an existing handle. From then on, the point, setting and event
 * members pass the native pointer to a native function, check the returned status with
 * ThrowIfError, and only then hand back any out value. Points are added, read, edited and deleted
 * by index on the native side, and Execute sends a space name to native code and converts the
 * instance data it returns into a FitEllipseResult. Equality and hashing use the native address,
 * so they follow the native object rather than the managed instance.
 */
namespace MivaNix.Geometry
{
    using System;
    using Cognex.Rbbt.Interop;
    public sealed partial class FitEllipse : global::MivaNix.Geometry.Implementation.FitBase, global::Cognex.Rbbt.IObject
    {
        /// <summary>
        /// These are compile-time constants, so their values are copied into any caller that
        /// references them at build time rather than read from native code at run time.
        /// </summary>
        public const long SfRotationConstraintEnabled = 16;
        public const long SfRotationConstraint = 32;
        /// <summary>
        /// This field is the only managed state the class keeps; every setting and point lives on
        /// the native side. A null value is treated as disposed, and the members below test it
        /// before crossing into native code, so they throw ObjectDisposedException instead of
        /// passing a null pointer.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// This returns the field without a null check, so it is the one member that still works on
        /// a disposed instance. GetHashCode relies on it returning null in that case.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// The native Construct call fills outresult, and that instance data is wrapped in a new
        /// InteropHandle owned by this object.
        /// </summary>
        public FitEllipse() : base()
        {
            InstanceData outresult;
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Construct_(out outresult);
            // The status is checked before the handle is wrapped, so a failed native construction
            // throws out of the constructor and no half-built instance reaches the caller.
            ret.ThrowIfError();
            var interopHandle = new InteropHandle(outresult);
            _interopHandle = interopHandle;
        }
        /// <summary>
        /// This adopts an existing handle without constructing a new native object. There is no
        /// null check, so a null handle gives an instance whose guarded members all throw
        /// ObjectDisposedException.
        /// </summary>
        internal FitEllipse(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Handlers are not kept in a managed delegate field. They are registered with EventManager
        /// against the native handle, with the nested ChangedEvent type doing the native
        /// subscription.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The subscriber id is always 0L here, so add and remove must pass the same id for
                // a handler to be found again.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
        /// <summary>
        /// This and the following properties cache nothing in managed code: each get and set is a
        /// fresh native call, so a read after a write returns whatever value the native object
        /// kept.
        /// </summary>
        public double RotationConstraint
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                double _OutResult_;
                var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Get_RotationConstraint(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Set_RotationConstraint(this.ToHandle(), value);
                ret.ThrowIfError();
            }
        }
        /// <summary>
        /// The bool is marshalled as a single byte on both the getter and setter declarations,
        /// matching a one-byte native bool rather than the four-byte default.
        /// </summary>
        public bool RotationConstraintEnabled
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                bool _OutResult_;
                var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Get_RotationConstraintEnabled(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Set_RotationConstraintEnabled(this.ToHandle(), value);
                ret.ThrowIfError();
            }
        }
        public override int NumPoints
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                int _OutResult_;
                var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Get_NumPoints(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Set_NumPoints(this.ToHandle(), value);
                ret.ThrowIfError();
            }
        }
        public override int NumToIgnore
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                int _OutResult_;
                var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Get_NumToIgnore(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Set_NumToIgnore(this.ToHandle(), value);
                ret.ThrowIfError();
            }
        }
        /// <summary>
        /// This is read-only here and returned as an int, not a bool. Callers should compare it
        /// with zero rather than with a fixed value.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                int _OutResult_;
                var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Get_ChangedEventSuspended(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// The name is marshalled as a UTF-8 string, and a null string reaches native code as a
        /// null pointer. The returned instance data is turned into a managed FitEllipseResult only
        /// after the status check passes.
        /// </summary>
        public FitEllipseResult Execute(System.String selectedSpaceName)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _OutResult_;
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_Execute_0_const_std_string_ref_(this.ToHandle(), selectedSpaceName, out _OutResult_);
            ret.ThrowIfError();
            return Conversion.GetObject<FitEllipseResult>(_OutResult_);
        }
        /// <summary>
        /// Each call adds one point on the native side. NumPoints reads the count back from native
        /// code rather than from a managed counter.
        /// </summary>
        public override void AddPoint(double x, double y)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_AddPoint_0_double_1_double(this.ToHandle(), x, y);
            ret.ThrowIfError();
        }
        /// <summary>
        /// The index range is not checked in managed code; any rejection of a bad index comes from
        /// the native call's status.
        /// </summary>
        public override void DeletePoint(int index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_DeletePoint_0_int32_t(this.ToHandle(), index);
            ret.ThrowIfError();
        }
        /// <summary>
        /// Both coordinates come from one native call, so reading a point this way costs one
        /// crossing instead of the two that GetX followed by GetY would take.
        /// </summary>
        public override void GetPoint(int index, out double x, out double y)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_GetPoint_0_int32_t_1_double_ref__2_double_ref_const_(this.ToHandle(), index, out x, out y);
            ret.ThrowIfError();
        }
        public override double GetX(int index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            double _OutResult_;
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_GetX_0_int32_tconst_(this.ToHandle(), index, out _OutResult_);
            ret.ThrowIfError();
            return _OutResult_;
        }
        public override double GetY(int index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            double _OutResult_;
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_GetY_0_int32_tconst_(this.ToHandle(), index, out _OutResult_);
            ret.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// This writes both coordinates in a single native call, while SetX followed by SetY
        /// changes the point in two separate native steps.
        /// </summary>
        public override void SetPoint(int index, double x, double y)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_SetPoint_0_int32_t_1_double_2_double(this.ToHandle(), index, x, y);
            ret.ThrowIfError();
        }
        public override void SetX(int index, double value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_SetX_0_int32_t_1_double(this.ToHandle(), index, value);
            ret.ThrowIfError();
        }
        public override void SetY(int index, double value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_SetY_0_int32_t_1_double(this.ToHandle(), index, value);
            ret.ThrowIfError();
        }
        /// <summary>
        /// This and SuspendChangedEvent are the only members here that drive the suspended state
        /// that ChangedEventSuspended reports.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_ResumeAndRaiseChangedEvent_(this.ToHandle());
            ret.ThrowIfError();
        }
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_SuspendChangedEvent_(this.ToHandle());
            ret.ThrowIfError();
        }
        /// <summary>
        /// The type metadata comes from the native object and is converted into a managed TypeMeta
        /// on each call.
        /// </summary>
        public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _OutResult_;
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_GetTypeMeta_const_(this.ToHandle(), out _OutResult_);
            ret.ThrowIfError();
            return Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        /// <summary>
        /// Unlike the default object.ToString, this throws ObjectDisposedException once the handle
        /// is null. The text comes back from native code as a pointer and is converted by
        /// Conversion.GetString.
        /// </summary>
        public override System.String ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            IntPtr _OutResult_;
            var ret = InteropSupport.MivaNix_Geometry_FitEllipse_ToString_(this.ToHandle(), out _OutResult_);
            ret.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// The hash is taken from the native address. Two wrappers around the same native object
        /// therefore hash alike, and a disposed instance throws instead of hashing.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality compares native addresses, so only a wrapper of the same native object counts
        /// as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null or non-FitEllipse argument returns false here. If either instance is
            // disposed, GetHashCode throws ObjectDisposedException rather than returning false.
            if (!(obj is FitEllipse other)) return false;
            // The hash comparison runs first as a quick reject, and the address comparison then
            // decides equality.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator ==(FitEllipse a, FitEllipse b)
        {
            // Casting to object makes these null tests use reference comparison, so they do not
            // call this operator again and recurse. Two nulls are equal, and a null against a
            // non-null is not.
            if ((object)a == null)
                return (object)b == null;

            // Here a is non-null, so a null b reaches Equals and fails its type test, which gives
            // false.
            return a.Equals(b);
        }

        public static bool operator !=(FitEllipse a, FitEllipse b)
        {
            // Defining inequality as the negation of == keeps both operators consistent for null
            // and non-null operands.
            return !(a == b);
        }
    }
}
