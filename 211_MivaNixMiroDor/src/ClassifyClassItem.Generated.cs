using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using System.Runtime.InteropServices;

namespace MivaNix.MiroDor
{
    /// <summary>
    /// ClassifyClassItem class provides all the input parameters required to train the class.
    /// </summary><remarks>
    ///<para>The classifier class items are used to describe data needed for training of each class.</para></remarks>
    public sealed class ClassifyClassItem : ShareableBase, IObject
    {
        /// <summary>
        /// The handle is the only link to the native object. A null handle makes every member throw
        /// ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;

        public override IInteropHandle Handle => this._interopHandle;

        /// <summary>
        /// Instances are built only inside this assembly, through the factory registered for the
        /// native type name. The handle is stored as given, without a check.
        /// </summary>
        internal ClassifyClassItem(InteropHandle handle)
        {
            this._interopHandle = handle;
        }

        /// <summary>
        /// The class description.
        /// </summary>
        public System.String Class
        {
            get
            {
                // A null handle throws before any native call, so a null pointer never reaches the
                // library.
                if (this._interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                InstanceData _ExceptionInstance;
                System.IntPtr _OutResult_;
                // The native call returns its error state instead of throwing. The out value must
                // not be used until ThrowIfError has passed.
                _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyClassItem_Get_Class(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _ExceptionInstance.ThrowIfError();
                // The native string pointer is turned into a managed string here. The caller gets
                // an independent System.String.
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// The class identification.
        /// </summary>
        public System.String Id
        {
            get
            {
                if (this._interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                InstanceData _ExceptionInstance;
                System.IntPtr _OutResult_;
                _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyClassItem_Get_Id(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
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
            // The type meta comes back as an object handle, not a string, and is wrapped through
            // the same conversion layer.
            _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyClassItem_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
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
            System.IntPtr _this__ClassifyClassItem__OutResult_;
            _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyClassItem_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _this__ClassifyClassItem__OutResult_);
            _ExceptionInstance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_this__ClassifyClassItem__OutResult_);
        }
 
        /// <inheritdoc cref="Cognex.Rbbt.IObject"/>
        public override int GetHashCode()
        {
             // The hash is the native object's address. Two wrappers over the same native object
             // therefore hash alike, even though they are different .NET objects.
             if(this.Handle == null)
                throw new System.ObjectDisposedException("Handle");
             return this.Handle.Address.GetHashCode();
        }

        /// <inheritdoc cref="Cognex.Rbbt.IObject"/>
        public override bool Equals(object obj)
        {
            // Equality compares native addresses. Only a wrapper of this type at this native
            // address counts as equal.
            if (!(obj is ClassifyClassItem other))
                return false;
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <inheritdoc cref="Cognex.Rbbt.IObject"/>
        public static bool operator ==(ClassifyClassItem a, ClassifyClassItem b)
        {
            // Both operands are cast to object so the null test does not call this operator again.
            // Two nulls are equal; null and non-null are not.
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }
        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="a">A <see cref="ClassifyClassItem"/>.</param>
        /// <param name="b">A <see cref="ClassifyClassItem"/>.</param>
        /// <returns>
        /// Returns true if a does not represent the same .NET object as b.
        /// </returns>
        /// <seealso cref="MivaNix.MiroDor.ClassifyClassItem.Equals(System.Object)"/>
        public static bool operator !=(ClassifyClassItem a, ClassifyClassItem b)
        {
            return !(a == b);
        }
#region InteropSupport class
        /// <summary>
        /// Every entry point names the ffi DLL. It resolves to the module already loaded by
        /// EvmeVioRegistration_, which must have run first.
        /// </summary>
        private class InteropSupport
        {

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyClassItem_Get_Class(IntPtr instance, out IntPtr _OutResult_);

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyClassItem_Get_Id(IntPtr instance, out IntPtr _OutResult_);

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyClassItem_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyClassItem_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
#endregion   
        }
    } // namespace MivaNix.MiroDor
