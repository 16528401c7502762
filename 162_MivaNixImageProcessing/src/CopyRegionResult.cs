#pragma warning disable CA1806, CA1810, CA1819, CA2101, IDE0060
namespace MivaNix.ImageProcessing
{
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides information on the returned values of CopyRegion.
    /// </summary>
    public sealed class CopyRegionResult : ShareableBase, Cognex.Rbbt.IObject
    {
        #region Construction
        private InteropHandle _interopHandle;

        /// <summary>
        /// Gets the interoperability handle for this object.
        /// </summary>
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Internal so that instances are created only from handles produced by native calls in
        /// this library. The handle is stored as given, and a null handle makes every member throw
        /// ObjectDisposedException.
        /// </summary>
        internal CopyRegionResult(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 	<para>Gets a flag that indicates that the source region was clipped.</para>
        /// </summary>
        /// 
        /// <value>
        /// 	<para> A flag that indicates that the source region was clipped. See Remarks and 
        /// 	the body of CopyRegion for information about source region clipping.</para>
        /// </value>
        public bool SourceClipped
        {
            get
            {
                // A null handle means the object has been disposed, so every member checks it
                // before passing the handle to native code.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _thisData;
                bool _result;
                // The native call returns a status in InstanceData and writes the flag to the out
                // parameter. The flag is only meaningful after ThrowIfError succeeds.
                _thisData = InteropSupport.MivaNix_ImageProcessing_CopyRegionResult_Get_SourceClipped(Conversion.ToHandle(this), out _result);
                // Turns a native error status into a managed exception before the out value is
                // used.
                _thisData.ThrowIfError();
                return _result;
            }
        }

        /// <summary>
        /// 	<para>Gets a flag that indicates that the destination region was clipped.</para>
        /// </summary>
        /// 
        /// <value>
        /// 	<para> A flag that indicates that the destination region was clipped. See Remarks 
        /// 	and the body of CopyRegion for information about destination region clipping.</para>
        /// </value>
        public bool DestinationClipped
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _thisData;
                bool _result;
                _thisData = InteropSupport.MivaNix_ImageProcessing_CopyRegionResult_Get_DestinationClipped(Conversion.ToHandle(this), out _result);
                _thisData.ThrowIfError();
                return _result;
            }
        }

        /// <summary>
        /// 	<para>Gets an output image.</para>
        /// </summary>
        /// 
        /// <value>
        /// 	<para> An output image. If a null image is passed as the destination image to 
        /// 	CopyRegion, the resultant image that is returned is contained in the OutputImage 
        /// 	property.</para>
        /// </value>
        public IImage OutputImage
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _thisData, _result;
                _thisData = InteropSupport.MivaNix_ImageProcessing_CopyRegionResult_Get_OutputImage(Conversion.ToHandle(this), out _result);
                _thisData.ThrowIfError();
                // The native side returns an object descriptor, not a managed object, and
                // Conversion wraps it as an IImage. Each read crosses into native code again
                // rather than using a cached value.
                return Conversion.GetObject<IImage>(_result);
            }
        }

        /// <summary>
        /// 	<para>Gets the destination region.</para>
        /// </summary>
        /// 
        /// <value>
        /// 	<para> The destination region. When a destination region is specified in CopyRegion, 
        /// 	the destination region is contained in the DestinationRegion property.</para>
        /// </value>
        public IRegion DestinationRegion
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _thisData, _result;
                _thisData = InteropSupport.MivaNix_ImageProcessing_CopyRegionResult_Get_DestinationRegion(Conversion.ToHandle(this), out _result);
                _thisData.ThrowIfError();
                // Like OutputImage, this wraps a fresh descriptor on each read, so callers should
                // not rely on reference identity between two reads.
                return Conversion.GetObject<IRegion>(_result);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 	<para>Gets an object that contains type metadata.</para>
        /// </summary>
        /// <value>
        /// 	<para> An object that contains type metadata.</para>
        /// </value>
        /// 
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _thisData, _result;
            _thisData = InteropSupport.MivaNix_ImageProcessing_CopyRegionResult_GetTypeMeta_const_(Conversion.ToHandle(this), out _result);
            _thisData.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_result);
        }

        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        /// <returns>The string representation of this object.</returns>
        /// 
        public override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _thisData;
            IntPtr _result;
            _thisData = InteropSupport.MivaNix_ImageProcessing_CopyRegionResult_ToString_(Conversion.ToHandle(this), out _result);
            _thisData.ThrowIfError();
            // The native string pointer is converted only after the status check, because on error
            // the pointer may not be set.
            return Conversion.GetString(_result);
        }

        #endregion

        #region Object identity

        /// <summary>
        /// Returns a hash code that represents the identity of this object.
        /// </summary>
        /// <returns>A hash code that represents the identity of this object.</returns>
        /// 
        public override int GetHashCode()
        {
            // Reads Handle rather than the field, so a derived override of Handle would be
            // honoured here.
            if (Handle == null) throw new ObjectDisposedException("Handle");

            // The hash depends only on the native address, so it stays the same for the object's
            // lifetime and matches Equals.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Compares for equality with another object.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True if the instances are equal.</returns>
        /// 
        public override bool Equals(object obj)
        {
            if (!(obj is CopyRegionResult other)) return false;

            // Equality compares native handle addresses, so two wrappers around the same native
            // object are equal. A non-null argument of any other type is unequal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="a">One of the objects to compare.</param>
        /// <param name="b">One of the objects to compare.</param>
        /// <returns>True if the instances are equal.</returns>
        /// 
        public static bool operator ==(CopyRegionResult a, CopyRegionResult b)
        {
            // Casting to object avoids calling this operator recursively. Two nulls are equal, and
            // null against an instance is not equal.
            if (((object)a) == null) return ((object)b) == null;
            // Equals reads the handle of both objects, so comparing against a wrapper that has
            // lost its handle throws ObjectDisposedException.
            return a.Equals(b);
        }

        /// <summary>
        /// Compares two objects for inequality.
        /// </summary>
        /// <param name="a">One of the objects to compare.</param>
        /// <param name="b">One of the objects to compare.</param>
        /// <returns>True if the instances are not equal.</returns>
        /// 
        public static bool operator !=(CopyRegionResult a, CopyRegionResult b)
        {
            // Defined through == so the null rules and the handle comparison stay the same for
            // both operators.
            return !(a == b);
        }
        #endregion

        #region Interop
        /// <summary>
        /// Entry points are bound by exact name. Renaming a managed method is harmless, but the
        /// EntryPoint strings must match the native exports.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Marshals the bool as a single byte, which must match the size of the native boolean.
            /// The default four-byte BOOL would read the wrong width.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_CopyRegionResult_Get_SourceClipped")]
            unsafe public static extern InstanceData MivaNix_ImageProcessing_CopyRegionResult_Get_SourceClipped(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_CopyRegionResult_Get_DestinationClipped")]
            unsafe public static extern InstanceData MivaNix_ImageProcessing_CopyRegionResult_Get_DestinationClipped(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_CopyRegionResult_Get_OutputImage")]
            unsafe public static extern InstanceData MivaNix_ImageProcessing_CopyRegionResult_Get_OutputImage(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_CopyRegionResult_Get_DestinationRegion")]
            unsafe public static extern InstanceData MivaNix_ImageProcessing_CopyRegionResult_Get_DestinationRegion(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_CopyRegionResult_GetTypeMeta_const_")]
            unsafe public static extern InstanceData MivaNix_ImageProcessing_CopyRegionResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_CopyRegionResult_ToString_")]
            unsafe public static extern InstanceData MivaNix_ImageProcessing_CopyRegionResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
        #endregion
    }
}
