/*
 * Wraps one native instance behind a managed object. Each property and method checks that the
 * handle is present, then forwards to the matching native entry point using the pointer from
 * Conversion.ToHandle. It checks the returned status with ThrowIfError and only then returns any
 * out value. Points are added, read, changed and removed by index, the radius settings are plain
 * get and set pairs, and Execute runs the native computation for a named space. Change
 * notifications go through EventManager and can be held back between SuspendChangedEvent and
 * ResumeAndRaiseChangedEvent, while hashing and equality rest on the native address.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using MivaNix.Meta;

namespace MivaNix.Geometry
{
    public sealed partial class FitCircle : IObject
    {
        /// <summary>
        /// Sole reference to the native instance; every member treats null as disposed and throws
        /// ObjectDisposedException before touching native code.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Literal public constants; the native side offers accessors under the same names, but
        /// reading these constants makes no native call.
        /// </summary>
        public const Int64 SfRadiusConstraintEnabled = 16L;
        public const Int64 SfRadiusConstraint = 32L;

        /// <summary>
        /// Returns the same object as _interopHandle, typed as the IInteropHandle interface that
        /// the base class declares.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        public FitCircle()
        {
            // The status is checked before the handle is built, so a failed native construction
            // throws out of the constructor and no half-initialised wrapper is returned.
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_Construct_(out var _instance_);
            _r.ThrowIfError();
            _interopHandle = new InteropHandle(_instance_);
        }

        /// <summary>
        /// Wraps an existing native instance instead of creating one, so two wrappers can share one
        /// address and then compare equal.
        /// </summary>
        internal FitCircle(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Subscriptions are keyed by Handle and the fixed id 0, and add names
        /// InteropSupport.ChangedEvent as the handler type that bridges to native code. Remove
        /// names only the argument type and passes the same handle, id and delegate.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }

        /// <summary>
        /// RadiusConstraint and RadiusConstraintEnabled are read and written through separate
        /// native calls, and this wrapper never sets either one from the other.
        /// </summary>
        public double RadiusConstraint
        {
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                var _r = InteropSupport.MivaNix_Geometry_FitCircle_Get_RadiusConstraint(Conversion.ToHandle(this), out double result_);
                _r.ThrowIfError();
                return result_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                var _r = InteropSupport.MivaNix_Geometry_FitCircle_Set_RadiusConstraint(Conversion.ToHandle(this), value);
                _r.ThrowIfError();
            }
        }

        public bool RadiusConstraintEnabled
        {
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                var _r = InteropSupport.MivaNix_Geometry_FitCircle_Get_RadiusConstraintEnabled(Conversion.ToHandle(this), out bool result_);
                _r.ThrowIfError();
                return result_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                var _r = InteropSupport.MivaNix_Geometry_FitCircle_Set_RadiusConstraintEnabled(Conversion.ToHandle(this), value);
                _r.ThrowIfError();
            }
        }

        /// <summary>
        /// Unlike a derived count, NumPoints can be set directly as well as changed through
        /// AddPoint and DeletePoint; no range check is made here before the value goes to native
        /// code.
        /// </summary>
        public override int NumPoints
        {
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                var _r = InteropSupport.MivaNix_Geometry_FitCircle_Get_NumPoints(Conversion.ToHandle(this), out int result_);
                _r.ThrowIfError();
                return result_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                var _r = InteropSupport.MivaNix_Geometry_FitCircle_Set_NumPoints(Conversion.ToHandle(this), value);
                _r.ThrowIfError();
            }
        }

        /// <summary>
        /// As with NumPoints, the value goes to native code unchecked, so negative or oversized
        /// counts are judged only by the native status.
        /// </summary>
        public override int NumToIgnore
        {
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                var _r = InteropSupport.MivaNix_Geometry_FitCircle_Get_NumToIgnore(Conversion.ToHandle(this), out int result_);
                _r.ThrowIfError();
                return result_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                var _r = InteropSupport.MivaNix_Geometry_FitCircle_Set_NumToIgnore(Conversion.ToHandle(this), value);
                _r.ThrowIfError();
            }
        }

        /// <summary>
        /// Reported as an int rather than a bool and read-only here; the wrapper changes it only
        /// through SuspendChangedEvent and ResumeAndRaiseChangedEvent.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                var _r = InteropSupport.MivaNix_Geometry_FitCircle_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int result_);
                _r.ThrowIfError();
                return result_;
            }
        }

        /// <summary>
        /// The InteropSupport result is converted to a FitCircleResult only after the status check,
        /// so a failed run throws before any conversion happens.
        /// </summary>
        public MivaNix.Geometry.FitCircleResult Execute(string selectedSpaceName)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_Execute_0_const_std_string_ref_(Conversion.ToHandle(this), selectedSpaceName, out var _OutResult_);
            _r.ThrowIfError();
            return Conversion.GetObject<MivaNix.Geometry.FitCircleResult>(_OutResult_);
        }
        public override void AddPoint(double x, double y)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_AddPoint_0_double_1_double(Conversion.ToHandle(this), x, y);
            _r.ThrowIfError();
        }

        /// <summary>
        /// The index-taking methods from here on pass the index through unchecked, so an
        /// out-of-range index fails only if the native status reports it.
        /// </summary>
        public override void DeletePoint(int index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_DeletePoint_0_int32_t(Conversion.ToHandle(this), index);
            _r.ThrowIfError();
        }

        /// <summary>
        /// x and y are written by the native call before the status check, so when ThrowIfError
        /// throws the caller never receives them. On success both come from one call instead of
        /// GetX plus GetY.
        /// </summary>
        public override void GetPoint(int index, out double x, out double y)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_GetPoint_0_int32_t_1_double_ref__2_double_ref_const_(Conversion.ToHandle(this), index, out x, out y);
            _r.ThrowIfError();
        }

        public override double GetX(int index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_GetX_0_int32_tconst_(Conversion.ToHandle(this), index, out double result_);
            _r.ThrowIfError();
            return result_;
        }

        public override double GetY(int index)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_GetY_0_int32_tconst_(Conversion.ToHandle(this), index, out double result_);
            _r.ThrowIfError();
            return result_;
        }

        /// <summary>
        /// Updates both coordinates in one native call, whereas SetX followed by SetY makes two
        /// calls and two separate changes.
        /// </summary>
        public override void SetPoint(int index, double x, double y)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_SetPoint_0_int32_t_1_double_2_double(Conversion.ToHandle(this), index, x, y);
            _r.ThrowIfError();
        }

        public override void SetX(int index, double value)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_SetX_0_int32_t_1_double(Conversion.ToHandle(this), index, value);
            _r.ThrowIfError();
        }

        public override void SetY(int index, double value)
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_SetY_0_int32_t_1_double(Conversion.ToHandle(this), index, value);
            _r.ThrowIfError();
        }

        /// <summary>
        /// Used as a pair with SuspendChangedEvent around a batch of edits, while
        /// ChangedEventSuspended reports the suspension state in between.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            _r.ThrowIfError();
        }

        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_SuspendChangedEvent_(Conversion.ToHandle(this));
            _r.ThrowIfError();
        }

        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_);
            _r.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// The native call returns a raw pointer that Conversion.GetString turns into the managed
        /// string; a disposed wrapper throws instead of returning any text.
        /// </summary>
        public override String ToString()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _r = InteropSupport.MivaNix_Geometry_FitCircle_ToString_(Conversion.ToHandle(this), out var _OutResult_);
            _r.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Hashes the native address, so two wrappers that Equals treats as equal because they
        /// share an address also hash alike; like Equals, it throws once the handle is gone.
        /// </summary>
        public sealed override int GetHashCode()
        {
            if (Handle == null)
                throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality compares native addresses, so only another FitCircle wrapping the same native
        /// instance counts as equal.
        /// </summary>
        public sealed override bool Equals(Object obj)
        {
            // A null or non-FitCircle argument returns false before the handle check, so only two
            // FitCircle operands can lead to ObjectDisposedException.
            if (!(obj is FitCircle other))
                return false;
            if (Handle == null || other.Handle == null)
                throw new System.ObjectDisposedException("Handle");
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <summary>
        /// Handles null without calling Equals on it: two nulls are equal, a single null is not,
        /// and otherwise Equals runs and throws if either wrapper has lost its handle.
        /// </summary>
        public static bool operator ==(FitCircle a, FitCircle b)
        {
            return a is null ? b is null : a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of == so the two operators cannot disagree, and it throws in the
        /// same disposed cases.
        /// </summary>
        public static bool operator !=(FitCircle a, FitCircle b)
        {
            return !(a == b);
        }
    }
}
