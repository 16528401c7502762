namespace MivaNix.Framework.Implementation
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Represents a script compile-time message.
    /// </summary>
    public sealed class ScriptCompileMessage : ShareableBase, IObject
    {
        /// <summary>
        /// Null only when the internal constructor is given null; every member that reaches native
        /// code checks this first and throws ObjectDisposedException instead of passing a null
        /// handle on.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Gets the interop handle for this object.
        /// </summary>
        public override IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptCompileMessage"/> class.
        /// </summary>
        /// <param name="messageText">Message text.</param>
        /// <param name="messageKind">Message kind.</param>
        /// <param name="messageLine">Message line.</param>
        /// <param name="messageColumn">Message column.</param>
        /// <param name="messageCode">The unique script compiler error code, associated with this message.</param>
        /// <param name="messageFile">The file in which a compile time error occurred.</param>
        public ScriptCompileMessage(string messageText, ScriptCompileMessageKindConstants messageKind, int messageLine, int messageColumn, string messageCode, string messageFile)
        {
            InstanceData _instanceData; InstanceData _OutResult_;
            // All six values go to native code in one call; the three strings are marshalled as
            // UTF-8, so non-ASCII text in a message, code or file name survives the crossing.
            _instanceData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessage_Construct_0_const_std_string_ref__1_const_MivaNix_Framework_Implementation_ScriptCompileMessageKindConstants_2_int32_t_3_int32_t_4_const_std_string_ref__5_const_std_string_ref_(messageText, messageKind, messageLine, messageColumn, messageCode, messageFile, out _OutResult_);
            // Checked before the handle is wrapped, so a failed native construction throws here
            // and the object never holds a handle to a half-built instance.
            _instanceData.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Internal constructor, when object created by interop.
        /// </summary>
        ///
        /// **Note:** Intended for interop use only. Use at your own risk.
        ///
        /// <param name="handle">The interop handle.</param>
        internal ScriptCompileMessage(InteropHandle handle)
        {
            // Takes the handle as given, with no native call and no error check, so whatever
            // created the handle decides whether this object is usable.
            this._interopHandle = handle;
        }

        /// <summary>
        /// Gets the text of the compiler message.
        /// </summary>
        public string Message
        {
            get
            {
                // Reports the name "Handle" rather than the member being read; the same text
                // appears in every guarded member below.
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _instanceData; IntPtr _OutResult_;
                // The native call returns a pointer and Conversion.GetString turns it into a
                // managed string, so the text comes from native code on every read and is never
                // cached on this side.
                _instanceData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessage_Get_Message(Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// Gets the kind of message.
        /// </summary>
        public ScriptCompileMessageKindConstants MessageKind
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _instanceData; ScriptCompileMessageKindConstants _OutResult_;
                // The kind comes back directly as the enum type, so a value native code adds later
                // reaches callers as an unnamed enum value rather than failing.
                _instanceData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageKind(Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets the line where the message occurred.
        /// </summary>
        public int MessageLine
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _instanceData; int _OutResult_;
                // Line and column are plain 32-bit integers taken from native code; this wrapper
                // applies no range check and no base, so whether counting starts at 0 or 1 is up
                // to native code.
                _instanceData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageLine(Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets the column where the message occurred.
        /// </summary>
        public int MessageColumn
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _instanceData; int _OutResult_;
                _instanceData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageColumn(Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets the unique script compiler error code, associated with this message.
        /// </summary>
        public string MessageCode
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _instanceData; IntPtr _OutResult_;
                _instanceData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageCode(Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// Gets the file in which a compile time error occurred.
        /// </summary>
        public string MessageFile
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _instanceData; IntPtr _OutResult_;
                _instanceData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageFile(Conversion.ToHandle(this), out _OutResult_);
                _instanceData.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// Gets a string representing this object.
        /// </summary>
        /// <returns>The text representation of the object.</returns>
        public override string ToString()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData _instanceData; IntPtr _OutResult_;
            // Each call builds a new string in native code, which makes ToString costly inside
            // loops or debugger displays.
            _instanceData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessage_ToString_(Conversion.ToHandle(this), out _OutResult_);
            _instanceData.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Get type metadata from the native object. Use for debugging only as it involves native calling.
        /// <para>WARNING: Fully GC the object afterwards - do not use the object, because it will cause native object's destructor.</para>
        /// </summary>
        /// <returns>a type meta native object</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            // Throws on a null handle like the property getters, so type metadata cannot be asked
            // for from an unusable wrapper.
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData _instanceData; InstanceData _OutResult_;
            _instanceData = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileMessage_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
            _instanceData.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Hash code of this object.</returns>
        public override int GetHashCode()
        {
            // Uses the Handle property rather than the field; with this class sealed both give the
            // same value.
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            // The hash is the native address, so two wrappers around the same native message hash
            // alike, while two messages with identical text but separate native objects do not.
            return this.Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">A Object to compare to this instance.</param>
        /// <returns>
        ///   <b>true</b> if <i>obj</i> equals the type and value of this instance; otherwise, <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality rests on matching native addresses: only a ScriptCompileMessage at this
            // native address compares equal.
            if (!(obj is ScriptCompileMessage other)) { return false; }
            // Calls GetHashCode on both sides, so comparing against a wrapper whose handle is null
            // throws ObjectDisposedException instead of returning false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="ScriptCompileMessage"/> are equal.
        /// </summary>
        /// <param name="a">Object a.</param>
        /// <param name="b">Object b.</param>
        /// <returns><b>true</b> if the objects have the same value; otherwise, <b>false</b>.</returns>
        public static bool operator ==(ScriptCompileMessage a, ScriptCompileMessage b)
        {
            // The casts to object skip this overloaded operator, which would otherwise call
            // itself; two nulls compare equal and null never equals a non-null instance.
            if ((object)a == null) { return ((object)b == null); }
            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="ScriptCompileMessage"/> are not equal.
        /// </summary>
        /// <param name="a">Object a.</param>
        /// <param name="b">Object b.</param>
        /// <returns><b>true</b> if the objects do not have the same value; otherwise, <b>false</b>.</returns>
        public static bool operator !=(ScriptCompileMessage a, ScriptCompileMessage b)
        {
            // Defined through == so the null handling and address comparison stay the same in both
            // operators.
            return !(a == b);
        }

        /// <summary>
        /// Holds the various external native interop declarations.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Used to initialize a new instance of the <see cref="ScriptCompileMessage"/> class.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessage_Construct_0_const_std_string_ref__1_const_MivaNix_Framework_Implementation_ScriptCompileMessageKindConstants_2_int32_t_3_int32_t_4_const_std_string_ref__5_const_std_string_ref_([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string messageText, ScriptCompileMessageKindConstants messageKind, int messageLine, int messageColumn, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string messageCode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string messageFile, out InstanceData _OutResult_);

            /// <summary>
            /// Getters take the raw native instance pointer and give back their result through an
            /// out parameter, while the returned InstanceData carries only the error state.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessage_Get_Message(IntPtr instance, out IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageKind(IntPtr instance, out ScriptCompileMessageKindConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageLine(IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageColumn(IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageCode(IntPtr instance, out IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessage_Get_MessageFile(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// WARNING: Not thread-safe. Ensure only one thread accesses the underlying object.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessage_ToString_(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// Get the type metadata.
            /// </summary>
            /// <returns>Metadata for the type.</returns>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileMessage_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
        }
    }
}
