namespace MivaNix
{
    using System;

    /// <summary>
    /// Base class for all classes that implement <see cref="System.EventArgs"/> class.
    /// </summary>
    public abstract class EventArgs : System.EventArgs, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Returns an interop handle that contains reference to an interop (native) object of this instance.
        /// </summary>
        public abstract Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            // Derived classes return null here once their native object is gone, and every member
            // that reads it treats null as disposed.
            get;
        }

        /// <summary>
        /// Returns hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this instance</returns>
        public override int GetHashCode()
        {
            // A missing handle means there is no native address to hash, so this throws instead of
            // returning a value that could collide with live objects.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash comes from the native address only, so two wrappers around the same native
            // object hash alike even though they are distinct managed objects.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Checks if an object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to check</param>
        /// <returns>true if the object is equal, false otherwise</returns>
        public override bool Equals(object? obj)
        {
            if (!(obj is EventArgs other))
            {
                return false;
            }

            // Equality is decided by native addresses, so only a wrapper at the same native
            // address counts as equal. A disposed operand throws ObjectDisposedException rather
            // than returning false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Compares two references to <see cref="EventArgs"/> instances for equality.
        /// </summary>
        /// <param name="a">First <see cref="EventArgs"/> instance.</param>
        /// <param name="b">Second <see cref="EventArgs"/> instance.</param>
        /// <returns><c>TRUE</c> if both instances are the same (both are NULL or they point to the same interop object).</returns>
        public static bool operator ==(EventArgs? a, EventArgs? b)
        {
            // A null left side is handled here so that Equals is never called on null; two nulls
            // are equal and one null is unequal.
            return a is not null
                   ? a.Equals(b)
                   : b is null;
        }

        /// <summary>
        /// Compares two references to <see cref="EventArgs"/>  instances for inequality.
        /// </summary>
        /// <param name="a">First <see cref="EventArgs"/>  instance.</param>
        /// <param name="b">Second <see cref="EventArgs"/>  instance.</param>
        /// <returns><c>TRUE</c> if both instances are not the same (only one is NULL or they point to distinct interop objects).</returns>
        public static bool operator !=(EventArgs? a, EventArgs? b)
        {
            // Defined through == so the null handling and the address comparison stay in one
            // place.
            return !(a == b);
        }
    }

    /// <summary>
    /// <see cref="EventArgs"/> class that indicates the data changed.
    /// </summary>
    public sealed class ChangedEventArgs : EventArgs, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Holds the native entry points for this class; each returns an InstanceData status that
        /// must be checked with ThrowIfError before any out value is used.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_ChangedEventArgs_Construct_0_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ChangedEventArgs_Construct_0_int64_t(long stateFlags, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_ChangedEventArgs_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ChangedEventArgs_ToString_(nint instance, out nint _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_ChangedEventArgs_Member_Get_StateFlags")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ChangedEventArgs_Member_Get_StateFlags(nint instance, out long _OutResult_);
        }

        /// <summary>
        /// Null stands for a disposed or missing native object; every member checks it before
        /// calling native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Returns an interop handle that contains reference to an interop (native) object of this instance.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a new instance of the class <see cref="ChangedEventArgs"/>.
        /// </summary>
        /// <param name="stateFlags">The new states</param>
        public ChangedEventArgs(long stateFlags)
        {
            Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
            Cognex.Rbbt.Interop.InstanceData interopHandleData_;
            // The return value carries the call status and the out parameter carries the new
            // native object; both are needed.
            interopInstanceData_ = InteropSupport.MivaNix_ChangedEventArgs_Construct_0_int64_t(stateFlags, out interopHandleData_);
            // The status is checked before the handle is wrapped, so a failed construction never
            // leaves a wrapper pointing at an invalid native object.
            interopInstanceData_.ThrowIfError();

            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(interopHandleData_);
        }

        /// <summary>
        /// Wraps a native object that already exists, such as one passed in from native events,
        /// without creating a new one.
        /// </summary>
        internal ChangedEventArgs(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Gets the state mask of the instance.
        /// </summary>
        public long StateFlags
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
                long interopResponse_;
                // The flags are read from the native object on every access, not cached, so they
                // always match native state.
                interopInstanceData_ = InteropSupport.MivaNix_ChangedEventArgs_Member_Get_StateFlags(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResponse_);
                interopInstanceData_.ThrowIfError();

                return interopResponse_;
            }
        }

        /// <summary>
        /// Returns a string representation for this family of classes.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
            System.IntPtr interopResponse_;
            interopInstanceData_ = InteropSupport.MivaNix_ChangedEventArgs_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResponse_);
            interopInstanceData_.ThrowIfError();

            // The native string pointer is converted to a managed string; the null-forgiving
            // operator reflects that the string is expected to be present after a successful
            // status.
            return Cognex.Rbbt.Interop.Conversion.GetString(interopResponse_)!;
        }

        /// <summary>
        /// Returns hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this instance</returns>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Same address-based hash as the base class, repeated so this type's operators and
            // Equals resolve to it directly.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Checks if an object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to check</param>
        /// <returns>true if the object is equal, false otherwise</returns>
        public override bool Equals(object? obj)
        {
            if (!(obj is ChangedEventArgs other))
            {
                return false;
            }

            // As in the base class, a matching native address is taken as equality, and a disposed
            // operand throws.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Compares two references to <see cref="ChangedEventArgs"/> instances for equality.
        /// </summary>
        /// <param name="a">First <see cref="ChangedEventArgs"/> instance.</param>
        /// <param name="b">Second <see cref="ChangedEventArgs"/> instance.</param>
        /// <returns><c>TRUE</c> if both instances are the same (both are NULL or they point to the same interop object).</returns>
        public static bool operator ==(ChangedEventArgs? a, ChangedEventArgs? b)
        {
            // This overload is chosen when both operands are statically ChangedEventArgs; nulls
            // are handled before Equals is called.
            return a is not null
                   ? a.Equals(b)
                   : b is null;
        }

        /// <summary>
        /// Compares two references to <see cref="ChangedEventArgs"/>  instances for inequality.
        /// </summary>
        /// <param name="a">First <see cref="ChangedEventArgs"/>  instance.</param>
        /// <param name="b">Second <see cref="ChangedEventArgs"/>  instance.</param>
        /// <returns><c>TRUE</c> if both instances are not the same (only one is NULL or they point to distinct interop objects).</returns>
        public static bool operator !=(ChangedEventArgs? a, ChangedEventArgs? b)
        {
            return !(a == b);
        }
    }
}
