namespace MivaNix.Framework.Implementation
{
    using System;
    using System.Text;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;
    
    /// <summary>
    /// Summary description for ScriptCompileResult.
    /// </summary>
    public sealed class ScriptCompileResult : ShareableBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Null means disposed, and every native-backed member below checks it first and throws
        /// ObjectDisposedException before crossing into native code.
        /// </summary>
        private InteropHandle _interopHandle;
    
        #region Public Properties
    
        public override IInteropHandle Handle
        {
            get {
                return _interopHandle;
            }
        }
        #endregion Public Properties
    
        /// <summary>
        /// Takes over a handle the native side already created; there is no public constructor, so
        /// instances come only from native results such as a script's compile result.
        /// </summary>
        internal ScriptCompileResult(InteropHandle handle)
        {
            _interopHandle = handle;
        }
    
        #region Public Properties
    
       public bool CompileSuccess {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                bool _result_;
                // The native getter marshals its bool as a single byte (I1), matching the
                // declaration below; changing either side alone would misread the flag.
                InstanceData _error_ = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileResult_Get_CompileSuccess(Conversion.ToHandle(this), out _result_);
                // The returned InstanceData carries any native failure; it must be checked before
                // the out value is read, because on failure the out value is not meaningful.
                _error_.ThrowIfError();
                return _result_;
            }
        }
    
       public ScriptCompileMessageCollection Messages {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _error_, _result_;
                _error_ = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileResult_Get_Messages(Conversion.ToHandle(this), out _result_);
                _error_.ThrowIfError();
                // The collection is built from the native handle returned here, so each read of
                // Messages goes back to the native side rather than reusing an earlier wrapper.
                return Conversion.GetObject<ScriptCompileMessageCollection>(_result_);
            }
        }
    
       public string GeneratedFileName {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                IntPtr _result_;
                InstanceData _error_ = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileResult_Get_GeneratedFileName(Conversion.ToHandle(this), out _result_);
                _error_.ThrowIfError();
                // The native side hands back a raw string pointer, which Conversion.GetString
                // turns into a managed string only after the error check above has passed.
                return Conversion.GetString(_result_);
            }
        }
        #endregion Public Properties
    
        /// <summary>
        /// Converts this <see cref="Cognex::Vision::Framework::Implementation::ScriptCompileResult"/> instance to a <see cref="System.String"/> using the language of the current cultural
        /// settings.
        /// </summary>
        /// <returns>A <see cref="System.String"/> containing the name of the current <b>Cognex::Vision::Framework::Implementation::ScriptCompileResult</b> instance.</returns>
        public override string ToString()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr _result_;
            InstanceData _error_ = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileResult_ToString_(Conversion.ToHandle(this), out _result_);
            _error_.ThrowIfError();
            return Conversion.GetString(_result_);
        }
    
        /// <summary>
        /// Gets the type meta information of the current <see cref="ScriptCompileResult"/> object.
        /// </summary>
        /// <returns>A <see cref="TypeMeta"/> object containing the type information of the current object.</returns>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _error_, _result_;
            _error_ = InteropSupport.MivaNix_Framework_Implementation_ScriptCompileResult_GetTypeMeta_const_(Conversion.ToHandle(this), out _result_);
            _error_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_result_);
        }
    
        /// <summary>
        /// Returns the hashcode for the handle to the underlying unmanaged <see cref="Cognex::Vision::Framework::Implementation::ScriptCompileResult"/>
        /// object.
        /// </summary>
        /// <returns>An <see cref="System.Int32"/> containing hashcode generated for this instance.</returns>
        public override int GetHashCode()
        {
            // Reads the Handle property rather than the field, so it follows the same
            // null-means-disposed rule and throws on a disposed instance.
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // Identity is the native object's address: two wrappers around the same native object
            // hash alike.
            return Handle.Address.GetHashCode();
        }
    
        /// <summary>
        /// Compares a <see cref="System.Object"/> instance to this <see cref="Cognex::Vision::Framework::Implementation::ScriptCompileResult"/> instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ScriptCompileResult other)) {
                return false;
            }
            // Equality compares native addresses, so only another ScriptCompileResult at this
            // address counts as equal; a disposed argument throws here instead of returning
            // false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
    
        /// <summary>
        /// Determines whether the contents of the specified <see cref="Cognex::Vision::Framework::Implementation::ScriptCompileResult"/> objects are equal.
        /// </summary>
        /// <param name="a">A <see cref="Cognex::Vision::Framework::Implementation::ScriptCompileResult"/> instance.</param>
        /// <param name="b">A <see cref="Cognex::Vision::Framework::Implementation::ScriptCompileResult"/> instance.</param>
        /// <returns><b>true</b> if both instances refer to the same unmanaged <b>Cognex::Vision::Framework::Implementation::ScriptCompileResult</b>
        /// object, otherwise <b>false</b>.</returns>
        public static bool operator==(ScriptCompileResult a, ScriptCompileResult b)
        {
            // The cast to object avoids calling this operator again and recursing; two nulls are
            // equal, and null against a live instance is not.
            if ((object)a == null) {
                return (object)b == null;
            }
            return a.Equals(b);
        }
    
        /// <summary>
        /// Determines whether the contents of the specified <see cref="Cognex::Vision::Framework::Implementation::ScriptCompileResult"/> objects are not equal.
        /// </summary>
        /// <param name="a">A <see cref="Cognex::Vision::Framework::Implementation::ScriptCompileResult"/> instance.</param>
        /// <param name="b">A <see cref="Cognex::Vision::Framework::Implementation::ScriptCompileResult"/> instance.</param>
        /// <returns><b>true</b> if both instances do not refer to the same unmanaged <b>Cognex::Vision::Framework::Implementation::ScriptCompileResult</b>
        /// object, otherwise <b>false</b>.</returns>
        public static bool operator!=(ScriptCompileResult a, ScriptCompileResult b)
        {
            return !(a == b);
        }
    
        #region Interop Support
        /// <summary>
        /// Each entry point returns InstanceData as its error report and passes the real result
        /// through an out parameter.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint="MivaNix_Framework_Implementation_ScriptCompileResult_Get_CompileSuccess")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileResult_Get_CompileSuccess(IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint="MivaNix_Framework_Implementation_ScriptCompileResult_Get_Messages")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileResult_Get_Messages(IntPtr instance, out InstanceData _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint="MivaNix_Framework_Implementation_ScriptCompileResult_Get_GeneratedFileName")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileResult_Get_GeneratedFileName(IntPtr instance, out IntPtr _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint="MivaNix_Framework_Implementation_ScriptCompileResult_ToString_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint="MivaNix_Framework_Implementation_ScriptCompileResult_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ScriptCompileResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
        }
        #endregion // Interop Support
    }
}
