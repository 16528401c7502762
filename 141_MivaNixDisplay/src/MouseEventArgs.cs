/*
 * Wraps a native mouse-event object reached through an interop handle and exposes its buttons and
 * X/Y location as read-only values. The handle comes from one of two constructors: the public one
 * asks the native library to build the object from buttons and coordinates, and the internal one
 * adopts a handle that already exists. Each getter and ToString checks the handle for null, calls
 * one native entry point with it, and turns an error result into an exception through ThrowIfError
 * before returning. Equality and hashing compare the native address, not the button or coordinate
 * values.
 */
namespace MivaNix.Display {
    using LinkName = System.Runtime.InteropServices.DllImportAttribute;

    /// <summary>
    /// A class containing the event parameters for mouse events.
    /// </summary>
    public sealed class MouseEventArgs : EventArgs {
        /// <summary>
        /// The native call writes the new object's instance data into _retVal. ThrowIfError runs
        /// before the handle is made, so a failed construction throws and no wrapper is ever built
        /// around a failed result.
        /// </summary>
        public MouseEventArgs(MouseButtonConstants buttons, int x, int y) {
            Cognex.Rbbt.Interop.InstanceData _invokeResult;
            Cognex.Rbbt.Interop.InstanceData _retVal;
            _invokeResult = InteropSupport.MivaNix_Display_MouseEventArgs_Construct_0_MivaNix_Display_MouseButtonConstants_1_int32_t_2_int32_t(buttons, x, y, out _retVal);
            _invokeResult.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_retVal);
        }
        /// <summary>
        /// Takes an existing handle as is, with no native call. A null handle here makes the
        /// getters, ToString and GetHashCode throw ObjectDisposedException.
        /// </summary>
        internal MouseEventArgs(Cognex.Rbbt.Interop.InteropHandle handle) {
            _interopHandle = handle;
        }
        /// <summary>
        /// A null value is what every member below treats as disposed.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Gets the mouse buttons.
        /// </summary>
        public MouseButtonConstants Buttons {
            get {
                // A null handle counts as disposed, and the check stops the native call from ever
                // running without a handle.
                if ((_interopHandle) == (null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _invokeResult;
                MivaNix.Display.MouseButtonConstants _retVal;
                // The native function's return value carries only success or error. The button
                // state itself comes back through the out parameter.
                _invokeResult = InteropSupport.MivaNix_Display_MouseEventArgs_Get_Buttons(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retVal);
                _invokeResult.ThrowIfError();
                return _retVal;
            }
        }

        /// <summary>
        /// Gets the X location.
        /// </summary>
        public int X {
            get {
                if ((_interopHandle) == (null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _invokeResult;
                int _retVal;
                // Same pattern as Buttons: status in the return value, the coordinate in the out
                // parameter.
                _invokeResult = InteropSupport.MivaNix_Display_MouseEventArgs_Get_X(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retVal);
                _invokeResult.ThrowIfError();
                return _retVal;
            }
        }

        /// <summary>
        /// Gets the Y location.
        /// </summary>
        public int Y {
            get {
                if ((_interopHandle) == (null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _invokeResult;
                int _retVal;
                // Y is read from its own native entry point, separately from X.
                _invokeResult = InteropSupport.MivaNix_Display_MouseEventArgs_Get_Y(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retVal);
                _invokeResult.ThrowIfError();
                return _retVal;
            }
        }

        /// <summary>
        /// Converts this instance to its string representation.
        /// </summary>
        public override string ToString() {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _invokeResult;
            nint _retVal;
            _invokeResult = InteropSupport.MivaNix_Display_MouseEventArgs_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retVal);
            _invokeResult.ThrowIfError();
            // GetString turns the pointer returned by the native side into the managed string.
            return Cognex.Rbbt.Interop.Conversion.GetString(_retVal);
        }

        /// <summary>
        /// Gets the instance hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode() {
            if ((Handle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash comes from the native address, so separate wrappers around one native
            // object hash alike.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Tests the specified object for equality.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// True when equal, false otherwise.
        /// </returns>
        public override bool Equals(object obj) {
            if (!(obj is MouseEventArgs other)) {
                return false;
            }
            // Wrappers around the same native address compare equal even when they are distinct
            // managed objects. The hash test rejects most mismatches before the address test. A
            // disposed other throws through its GetHashCode instead of this returning false.
            return (other.GetHashCode()) == (GetHashCode()) && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests if a and b are equal.
        /// </summary>
        /// <param name="a">The a instance.</param>
        /// <param name="b">The b instance.</param>
        /// <returns>
        /// True when equal, false otherwise.
        /// </returns>
        public static bool operator == (MouseEventArgs a, MouseEventArgs b) {
            // The cast to object stops this operator from calling itself. Two nulls are equal, and
            // null against an instance is not. When only b is null, the type test in Equals
            // returns false.
            if (((object)a) == (null)) {
                return ((object)b) == (null);
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Tests if a and b are not equal.
        /// </summary>
        /// <param name="a">The a instance.</param>
        /// <param name="b">The b instance.</param>
        /// <returns>
        /// True when not equal, false otherwise.
        /// </returns>
        public static bool operator != (MouseEventArgs a, MouseEventArgs b) {
            return !(a == b);
        }

        // --------------------------------------------------------------------
        // BEGIN [unmanaged interop]
        // --------------------------------------------------------------------

        private class InteropSupport {
            /// <summary>
            /// Every entry point in this class returns a status and writes its real result into a
            /// trailing out parameter, which the managed members check with ThrowIfError.
            /// </summary>
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_MouseEventArgs_Construct_0_MivaNix_Display_MouseButtonConstants_1_int32_t_2_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_MouseEventArgs_Construct_0_MivaNix_Display_MouseButtonConstants_1_int32_t_2_int32_t(MivaNix.Display.MouseButtonConstants buttons, int x, int y, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_MouseEventArgs_Get_Buttons")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_MouseEventArgs_Get_Buttons(nint instance, out MivaNix.Display.MouseButtonConstants _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_MouseEventArgs_Get_X")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_MouseEventArgs_Get_X(nint instance, out int _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_MouseEventArgs_Get_Y")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_MouseEventArgs_Get_Y(nint instance, out int _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_MouseEventArgs_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_MouseEventArgs_ToString_(nint instance, out nint _OutResult_);
        }

        // --------------------------------------------------------------------
        // END [unmanaged interop]
        // --------------------------------------------------------------------
    }
}
