namespace MivaNix
{
    using System;

    /// <summary>
    /// <see cref="EventArgs"/> class that indicates the event could be cancelled.
    /// </summary>
    public class CancelEventArgs : EventArgs, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Native entry points for this class. A nested class with the same name in a derived class
        /// hides this one, so each class binds only its own entry points.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelEventArgs_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelEventArgs_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelEventArgs_Construct_0_bool")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelEventArgs_Construct_0_bool([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool cancel, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelEventArgs_Get_Cancel")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelEventArgs_Get_Cancel(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelEventArgs_Set_Cancel")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelEventArgs_Set_Cancel(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelEventArgs_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelEventArgs_ToString_(nint instance, out nint _OutResult_);
        }

        /// <summary>
        /// Protected so that derived classes can set it from their own native constructors, because
        /// they do not chain to a native-creating base constructor.
        /// </summary>
        protected Cognex.Rbbt.Interop.InteropHandle _interopHandle;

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
        /// Creates a new instance of the class <see cref="CancelEventArgs"/>.
        /// </summary>
        public CancelEventArgs()
        {
            Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
            Cognex.Rbbt.Interop.InstanceData interopHandleData_;
            // This overload takes no flag, so the initial Cancel value is whatever the native
            // default is.
            interopInstanceData_ = InteropSupport.MivaNix_CancelEventArgs_Construct_(out interopHandleData_);
            interopInstanceData_.ThrowIfError();

            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(interopHandleData_);
        }

        /// <summary>
        /// Creates a new instance of the class <see cref="CancelEventArgs"/>.
        /// </summary>
        /// <param name="cancel">Whether task should be cancelled or not</param>
        public CancelEventArgs(bool cancel)
        {
            Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
            Cognex.Rbbt.Interop.InstanceData interopHandleData_;
            // The bool is marshaled as one byte (I1) to match a native one-byte bool; the default
            // four-byte marshaling would not match.
            interopInstanceData_ = InteropSupport.MivaNix_CancelEventArgs_Construct_0_bool(cancel, out interopHandleData_);
            interopInstanceData_.ThrowIfError();

            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(interopHandleData_);
        }

        /// <summary>
        /// Wraps an existing native object; a derived class also reaches this constructor
        /// implicitly through the parameterless base call unless it chooses another.
        /// </summary>
        internal CancelEventArgs(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Gets whether task should be cancelled or not.
        /// </summary>
        public bool Cancel
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
                bool interopResponse_;
                // The value is read back from native code each time, so a change made by another
                // listener is visible at once.
                interopInstanceData_ = InteropSupport.MivaNix_CancelEventArgs_Get_Cancel(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResponse_);
                interopInstanceData_.ThrowIfError();

                return interopResponse_;
            }

            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The status is checked inline; a failed set throws instead of silently leaving
                // the old value.
                InteropSupport.MivaNix_CancelEventArgs_Set_Cancel(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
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
            interopInstanceData_ = InteropSupport.MivaNix_CancelEventArgs_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResponse_);
            interopInstanceData_.ThrowIfError();

            // The text is produced by native code, so it reflects native state rather than the
            // managed fields.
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

            // The hash is the native address, which stays stable for the life of the native object
            // even if the wrapper is recreated.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Checks if an object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to check</param>
        /// <returns>true if the object is equal, false otherwise</returns>
        public override bool Equals(object? obj)
        {
            if (!(obj is CancelEventArgs other))
            {
                return false;
            }

            // A matching native address is taken as equality, so wrappers of a subclass and this
            // class over the same address compare equal.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Compares two references to <see cref="CancelEventArgs"/> instances for equality.
        /// </summary>
        /// <param name="a">First <see cref="CancelEventArgs"/> instance.</param>
        /// <param name="b">Second <see cref="CancelEventArgs"/> instance.</param>
        /// <returns><c>TRUE</c> if both instances are the same (both are NULL or they point to the same interop object).</returns>
        public static bool operator ==(CancelEventArgs? a, CancelEventArgs? b)
        {
            // This overload applies when both operands are statically CancelEventArgs; a null left
            // side never reaches Equals.
            return a is not null
                   ? a.Equals(b)
                   : b is null;
        }

        /// <summary>
        /// Compares two references to <see cref="CancelEventArgs"/>  instances for inequality.
        /// </summary>
        /// <param name="a">First <see cref="CancelEventArgs"/>  instance.</param>
        /// <param name="b">Second <see cref="CancelEventArgs"/>  instance.</param>
        /// <returns><c>TRUE</c> if both instances are not the same (only one is NULL or they point to distinct interop objects).</returns>
        public static bool operator !=(CancelEventArgs? a, CancelEventArgs? b)
        {
            // Negates == so that null and address rules stay identical.
            return !(a == b);
        }
    }

    /// <summary>
    /// <see cref="EventArgs"/> class that indicates the String contained in the event can be cancelled.
    /// </summary>
    public sealed class CancelChangingStringEventArgs : CancelEventArgs, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This class hides the base InteropSupport so that its calls go to the
        /// CancelChangingStringEventArgs entry points.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Both strings are marshaled with a fixed numeric unmanaged type code and passed to a
            /// native constructor that takes them as const string references.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelChangingStringEventArgs_Construct_0_const_std_string_ref__1_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelChangingStringEventArgs_Construct_0_const_std_string_ref__1_const_std_string_ref_(
                [System.Runtime.InteropServices.MarshalAs((short)48)] string oldValue,
                [System.Runtime.InteropServices.MarshalAs((short)48)] string newValue, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelChangingStringEventArgs_Get_ExceptionToThrow")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelChangingStringEventArgs_Get_ExceptionToThrow(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelChangingStringEventArgs_Get_NewValue")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelChangingStringEventArgs_Get_NewValue(nint instance, out nint _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelChangingStringEventArgs_Get_OldValue")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelChangingStringEventArgs_Get_OldValue(nint instance, out nint _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelChangingStringEventArgs_Set_ExceptionToThrow")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelChangingStringEventArgs_Set_ExceptionToThrow(nint instance, nint value);

            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Core.ffi.dll", EntryPoint = @"MivaNix_CancelChangingStringEventArgs_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_CancelChangingStringEventArgs_ToString_(nint instance, out nint _OutResult_);
        }

        /// <summary>
        /// Creates a new instance of the class <see cref="CancelChangingStringEventArgs"/>.
        /// </summary>
        /// <param name="oldValue">The old value contained in the event</param>
        /// <param name="newValue">The new value contained in the event</param>
        public CancelChangingStringEventArgs(string oldValue, string newValue)
        {
            Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
            Cognex.Rbbt.Interop.InstanceData interopHandleData_;
            // The base parameterless constructor runs first and creates its own native object; the
            // handle it stores is replaced just below by this one.
            interopInstanceData_ = InteropSupport.MivaNix_CancelChangingStringEventArgs_Construct_0_const_std_string_ref__1_const_std_string_ref_(oldValue, newValue, out interopHandleData_);
            interopInstanceData_.ThrowIfError();

            // Overwrites the handle set by the base constructor, so every member after this point
            // works on the string event object.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(interopHandleData_);
        }

        /// <summary>
        /// Wraps an existing native object; the implicit base call runs the native-creating
        /// CancelEventArgs constructor before the handle here is assigned.
        /// </summary>
        internal CancelChangingStringEventArgs(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Gets or sets the exception to throw after this call has returned.
        /// </summary>
        /// <remarks>
        /// Whenever there is no user input control that can be used to reject the value of the watched object, 
        /// setting this property will cause the call that changed the value to throw an exception of the class specified.
        /// </remarks>
        public VisionException ExceptionToThrow
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
                Cognex.Rbbt.Interop.InstanceData interopResponse_;
                // The native side returns instance data for the exception, which is converted to a
                // managed wrapper below.
                interopInstanceData_ = InteropSupport.MivaNix_CancelChangingStringEventArgs_Get_ExceptionToThrow(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResponse_);
                interopInstanceData_.ThrowIfError();

                // The result can be a derived VisionException type chosen from the native object,
                // not a fixed class.
                return Cognex.Rbbt.Interop.Conversion.GetObject<VisionException>(interopResponse_);
            }

            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The exception is passed by its native handle, so only its native object is
                // stored and any managed-only state on the wrapper is not kept.
                InteropSupport.MivaNix_CancelChangingStringEventArgs_Set_ExceptionToThrow(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the new to the object to be watched.
        /// </summary>
        public string NewValue
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
                System.IntPtr interopResponse_;
                interopInstanceData_ = InteropSupport.MivaNix_CancelChangingStringEventArgs_Get_NewValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResponse_);
                interopInstanceData_.ThrowIfError();

                // Each read converts the native string again, so two reads give equal but separate
                // string instances.
                return Cognex.Rbbt.Interop.Conversion.GetString(interopResponse_)!;
            }
        }

        /// <summary>
        /// Gets the old value of the object to be watched.
        /// </summary>
        public string OldValue
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData interopInstanceData_;
                System.IntPtr interopResponse_;
                interopInstanceData_ = InteropSupport.MivaNix_CancelChangingStringEventArgs_Get_OldValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResponse_);
                interopInstanceData_.ThrowIfError();

                // Holds the value from before the change, as given at construction or by native
                // code.
                return Cognex.Rbbt.Interop.Conversion.GetString(interopResponse_)!;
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
            interopInstanceData_ = InteropSupport.MivaNix_CancelChangingStringEventArgs_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResponse_);
            interopInstanceData_.ThrowIfError();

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

            // The hash depends on the native address only, so wrappers over the same object hash
            // alike.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Checks if an object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to check</param>
        /// <returns>true if the object is equal, false otherwise</returns>
        public override bool Equals(object? obj)
        {
            if (!(obj is CancelEventArgs other))
            {
                return false;
            }

            // Matching native addresses are taken as equality; a disposed operand throws instead of
            // returning false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Compares two references to <see cref="CancelChangingStringEventArgs"/> instances for equality.
        /// </summary>
        /// <param name="a">First <see cref="CancelChangingStringEventArgs"/> instance.</param>
        /// <param name="b">Second <see cref="CancelChangingStringEventArgs"/> instance.</param>
        /// <returns><c>TRUE</c> if both instances are the same (both are NULL or they point to the same interop object).</returns>
        public static bool operator ==(CancelChangingStringEventArgs? a, CancelChangingStringEventArgs? b)
        {
            // This overload is used when both operands are statically this type; two nulls compare
            // equal.
            return a is not null
                   ? a.Equals(b)
                   : b is null;
        }

        /// <summary>
        /// Compares two references to <see cref="CancelChangingStringEventArgs"/>  instances for inequality.
        /// </summary>
        /// <param name="a">First <see cref="CancelChangingStringEventArgs"/>  instance.</param>
        /// <param name="b">Second <see cref="CancelChangingStringEventArgs"/>  instance.</param>
        /// <returns><c>TRUE</c> if both instances are not the same (only one is NULL or they point to distinct interop objects).</returns>
        public static bool operator !=(CancelChangingStringEventArgs? a, CancelChangingStringEventArgs? b)
        {
            // Defined through == so the two operators cannot disagree.
            return !(a == b);
        }
    }
}
