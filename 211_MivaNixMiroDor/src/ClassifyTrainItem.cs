using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MivaNix.MiroDor
{
    /// <summary>
    ///   <para>Represents a training example for ViDi Classification.</para>
    /// </summary>
    /// <remarks>
    ///   <para>The <c>ClassifyTrainItem</c> class is used to represent a training 
    ///   example for the ViDi Classification run-time. Each train item has an image 
    ///   and an unique Id and it is assigned to a unique class that has a class Id. 
    ///   The image Id can be used to retrieve the corresponding image from the 
    ///   dataset and the class Id can be used to retrieve the corresponding class 
    ///   from the dataset.</para>
    /// </remarks>
    /// <seealso cref="ClassifyTool" />
    /// <seealso cref="ClassifyClassItem" />
    /// <seealso cref="IImage" />
    public sealed class ClassifyTrainItem : ShareableBase, IObject
    {
        /// <summary>
        /// Null means disposed; each member checks it before any native call.
        /// </summary>
        private InteropHandle _interopHandle;

        public string ClassId
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // ThrowIfError runs before the pointer is read, because a failed native call
                // leaves the output unset.
                InstanceData __return__ = InteropSupport.MivaNix_MiroDor_ClassifyTrainItem_Get_ClassId(Conversion.ToHandle(this), out IntPtr __output_parameter_0__);
                __return__.ThrowIfError();
                return Conversion.GetString(__output_parameter_0__);
            }
        }

        public string ImageId
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }
                // Same pattern as ClassId: check the status, then convert the native string.
                InstanceData __return__ = InteropSupport.MivaNix_MiroDor_ClassifyTrainItem_Get_ImageId(Conversion.ToHandle(this), out IntPtr __output_parameter_0__);
                __return__.ThrowIfError();
                return Conversion.GetString(__output_parameter_0__);
            }
        }

        /// <summary>
        /// Internal so that instances come only from interop code that already holds a native
        /// handle.
        /// </summary>
        internal ClassifyTrainItem(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Gets a <see cref="Cognex.Rbbt.Interop.IInteropHandle"/> that points to the native Classify train item.
        /// </summary>
        /// <value>
        /// Gets an <see cref="Cognex.Rbbt.Interop.IInteropHandle"/> that points to the native Classify item.
        /// </value>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Native entry points for train items; each returns a status and writes its result to the
        /// out parameter.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyTrainItem_Get_ClassId(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyTrainItem_Get_ImageId(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyTrainItem_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.EvmeVio.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyTrainItem_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }

        /// <summary>
        /// Gets the type meta object for this type.
        /// </summary>
        /// <returns>Type meta.</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // The type meta is fetched from native code on each call and is not cached.
            InstanceData __return__ = InteropSupport.MivaNix_MiroDor_ClassifyTrainItem_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData __output_parameter_0__);
            __return__.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(__output_parameter_0__);
        }

        /// <summary>
        /// ToString for ClassifyTrainItem.
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }
            InstanceData __return__ = InteropSupport.MivaNix_MiroDor_ClassifyTrainItem_ToString_(Conversion.ToHandle(this), out IntPtr __output_parameter_0__);
            __return__.ThrowIfError();
            return Conversion.GetString(__output_parameter_0__);
        }

        /// <summary>
        /// Calculates the hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // The hash comes from the native address, so wrappers sharing a native object hash
            // alike.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ClassifyTrainItem other))
            {
                return false;
            }

            // Equality is address equality; a disposed item on either side throws instead of
            // returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(ClassifyTrainItem a, ClassifyTrainItem b)
        {
            // The casts to object avoid calling this operator again; null equals only null.
            if ((object)a == null)
            {
                return (object)b == null;
            }

            return a.Equals(b);
        }

        public static bool operator !=(ClassifyTrainItem a, ClassifyTrainItem b)
        {
            return !(a == b);
        }
    }
}
