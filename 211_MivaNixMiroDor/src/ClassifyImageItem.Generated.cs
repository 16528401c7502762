using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using System.Runtime.InteropServices;

namespace MivaNix.MiroDor
{
    /// <summary>
    /// ClassifyImageItem class provides all the inputs associated with an image.
    /// </summary><remarks>
    ///<para>The classify image item constitutes the actual image data and an associated identifier 
    /// that a user can apply to the data.</para></remarks>
    public sealed class ClassifyImageItem : ShareableBase, IObject
    {
        /// <summary>
        /// The native item is reached only through this handle, and every member throws if it is
        /// null.
        /// </summary>
        private InteropHandle _interopHandle;

        public override IInteropHandle Handle => this._interopHandle;

        /// <summary>
        /// Instances are created by the registered factory from native ClassifyImageItem handles.
        /// </summary>
        internal ClassifyImageItem(InteropHandle handle)
        {
            this._interopHandle = handle;
        }

        /// <summary>
        /// The input image.
        /// </summary>
        public IImage Image
        {
            get
            {
                if (this._interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                InstanceData _ExceptionInstance;
                InstanceData _OutResult_;
                // The image comes back as an object handle, and GetObject wraps it as IImage
                // through the registered type factories.
                _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyImageItem_Get_Image(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _ExceptionInstance.ThrowIfError();
                // Each call builds a new wrapper. Compare images by handle equality, not by
                // reference.
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_OutResult_);
            }
        }

        /// <summary>
        /// The image identification.
        /// </summary>
        public System.String Id
        {
            get
            {
                if (this._interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                InstanceData _ExceptionInstance;
                System.IntPtr _OutResult_;
                // The Id is the tag the user applied to this image, returned as a managed copy of
                // the native string.
                _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyImageItem_Get_Id(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _ExceptionInstance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
        }

        /// <inheritdoc cref="Cognex.Rbbt.IValueType"/>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (this._interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            InstanceData _ExceptionInstance;
            InstanceData _OutResult_;
            _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyImageItem_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _ExceptionInstance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

 
        /// <summary>
        /// Returns a text representation of the object.
        /// </summary>
        /// <returns>
        /// Returns a <see cref="System.String"/> object containing the text representation.
        /// </returns>
        public override System.String ToString()
        {
            if (this._interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            InstanceData _ExceptionInstance;
            System.IntPtr _this__ClassifyImageItem__OutResult_;
            _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyImageItem_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _this__ClassifyImageItem__OutResult_);
            _ExceptionInstance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_this__ClassifyImageItem__OutResult_);
        }
 
        /// <inheritdoc cref="Cognex.Rbbt.IObject"/>
        public override int GetHashCode()
        {
             if(this.Handle == null)
                throw new System.ObjectDisposedException("Handle");
             // The hash is the native address, so two wrappers over one native item hash and
             // compare equal.
             return this.Handle.Address.GetHashCode();
        }

        /// <inheritdoc cref="Cognex.Rbbt.IObject"/>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Only another ClassifyImageItem wrapping the same native address matches.
            var other = obj as ClassifyImageItem;
            if ((object)other == null)
                return false;
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <inheritdoc cref="Cognex.Rbbt.IObject"/>
        public static bool operator ==(ClassifyImageItem a, ClassifyImageItem b)
        {
            // The null test on both sides goes through object so this operator is not called
            // again.
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }
        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="a">A <see cref="ClassifyImageItem"/>.</param>
        /// <param name="b">A <see cref="ClassifyImageItem"/>.</param>
        /// <returns>
        /// Returns true if a does not represent the same .NET object as b.
        /// </returns>
        /// <seealso cref="MivaNix.MiroDor.ClassifyImageItem.Equals(System.Object)"/>
        public static bool operator !=(ClassifyImageItem a, ClassifyImageItem b)
        {
            return !(a == b);
        }
#region InteropSupport class
        /// <summary>
        /// All imports resolve against the ffi library, which EvmeVioRegistration_ loads before
        /// any wrapper can exist.
        /// </summary>
        private class InteropSupport
        {

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyImageItem_Get_Image(IntPtr instance, out InstanceData _OutResult_);

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyImageItem_Get_Id(IntPtr instance, out IntPtr _OutResult_);

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyImageItem_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyImageItem_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
#endregion   
        }
    } // namespace MivaNix.MiroDor
