namespace MivaNix.Framework.Implementation
{
    using System;
    using System.Text;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;
    
    /// <summary>
    /// Summary description for ToolBlockClipboardData.
    /// </summary>
    public sealed class ToolBlockClipboardData : ShareableBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Null means disposed; the native-backed members check it and throw
        /// ObjectDisposedException.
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
        /// Initializes a new instance of the <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/> class.
        /// </summary>
        public ToolBlockClipboardData()
        {
            // Unlike the compile result, this type can be created from managed code: the native
            // constructor makes an empty clipboard object and this wrapper takes its handle.
            InstanceData _error_, _result_;
            _error_ = InteropSupport.MivaNix_Framework_Implementation_ToolBlockClipboardData_Construct_(out _result_);
            // Checked before wrapping, so a failed native construction throws and never yields a
            // wrapper around an invalid handle.
            _error_.ThrowIfError();
            _interopHandle = new InteropHandle(_result_);
        }
    
        /// <summary>
        /// Wraps a native object obtained elsewhere, for example one already holding copied tool
        /// groups, without making a new one.
        /// </summary>
        internal ToolBlockClipboardData(InteropHandle handle)
        {
            _interopHandle = handle;
        }
    
        /// <summary>
        /// Gets the type meta information of the current <see cref="ToolBlockClipboardData"/> object.
        /// </summary>
        /// <returns>A <see cref="TypeMeta"/> object containing the type information of the current object.</returns>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _error_, _result_;
            // Each call asks the native side for fresh type information rather than caching it on
            // the wrapper.
            _error_ = InteropSupport.MivaNix_Framework_Implementation_ToolBlockClipboardData_GetTypeMeta_const_(Conversion.ToHandle(this), out _result_);
            _error_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_result_);
        }
    
        /// <summary>
        /// Converts this <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/> instance to a <see cref="System.String"/> using the language of the current cultural
        /// settings.
        /// </summary>
        /// <returns>A <see cref="System.String"/> containing the name of the current <b>Cognex::Vision::Framework::Implementation::ToolBlockClipboardData</b> instance.</returns>
        public override string ToString()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr _result_;
            // The raw native string pointer is converted to a managed string only after the error
            // check passes.
            InstanceData _error_ = InteropSupport.MivaNix_Framework_Implementation_ToolBlockClipboardData_ToString_(Conversion.ToHandle(this), out _result_);
            _error_.ThrowIfError();
            return Conversion.GetString(_result_);
        }
    
        /// <summary>
        /// Returns the hashcode for the handle to the underlying unmanaged <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/>
        /// object.
        /// </summary>
        /// <returns>An <see cref="System.Int32"/> containing hashcode generated for this instance.</returns>
        public override int GetHashCode()
        {
            // Uses the Handle property so a disposed wrapper throws rather than hashing a null
            // handle.
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // Hashing by native address lets separate wrappers of the same native object land in
            // the same dictionary slot.
            return Handle.Address.GetHashCode();
        }
    
        /// <summary>
        /// Compares a <see cref="System.Object"/> instance to this <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/> instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ToolBlockClipboardData other)) {
                return false;
            }
            // Native addresses are compared, so equal means the same native address, not equal
            // copied contents.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
    
        /// <summary>
        /// Determines whether the contents of the specified <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/> objects are equal.
        /// </summary>
        /// <param name="a">A <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/> instance.</param>
        /// <param name="b">A <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/> instance.</param>
        /// <returns><b>true</b> if both instances refer to the same unmanaged <b>Cognex::Vision::Framework::Implementation::ToolBlockClipboardData</b>
        /// object, otherwise <b>false</b>.</returns>
        public static bool operator==(ToolBlockClipboardData a, ToolBlockClipboardData b)
        {
            // Casting to object keeps the null test from calling this operator recursively.
            if ((object)a == null) {
                return (object)b == null;
            }
            return a.Equals(b);
        }
    
        /// <summary>
        /// Determines whether the contents of the specified <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/> objects are not equal.
        /// </summary>
        /// <param name="a">A <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/> instance.</param>
        /// <param name="b">A <see cref="Cognex::Vision::Framework::Implementation::ToolBlockClipboardData"/> instance.</param>
        /// <returns><b>true</b> if both instances do not refer to the same unmanaged <b>Cognex::Vision::Framework::Implementation::ToolBlockClipboardData</b>
        /// object, otherwise <b>false</b>.</returns>
        public static bool operator!=(ToolBlockClipboardData a, ToolBlockClipboardData b)
        {
            return !(a == b);
        }
    
        #region Interop Support
        private class InteropSupport
        {
            /// <summary>
            /// The constructor entry point takes no instance pointer; only the out parameter
            /// carries the new object's handle.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint="MivaNix_Framework_Implementation_ToolBlockClipboardData_Construct_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ToolBlockClipboardData_Construct_(out InstanceData _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint="MivaNix_Framework_Implementation_ToolBlockClipboardData_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ToolBlockClipboardData_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
    
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint="MivaNix_Framework_Implementation_ToolBlockClipboardData_ToString_")]
            public static extern InstanceData MivaNix_Framework_Implementation_ToolBlockClipboardData_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
        #endregion // Interop Support
    }
}
