/*
 * Wraps a native object behind a managed class. Each member converts this wrapper to a native
 * pointer, calls one entry point in the nested InteropSupport class, and turns the returned status
 * into an exception before reading any out value. The only state is the interop handle: the public
 * constructor gets it from a native construct call, and the internal constructor takes it as
 * given. Every property getter, GetTypeMeta, ToString and GetHashCode throw
 * ObjectDisposedException when that handle is null. Equality is decided by the native address, not
 * by managed reference.
 */
using System;
using System.Text;

namespace MivaNix.Implementation.Internal
{
    public sealed class Image8PixelMemory : ShareableBase, IImage8PixelMemory, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Every native call reaches the object through this handle, and the members below treat a
        /// null value as disposed.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }
        public Image8PixelMemory()
        {
            Cognex.Rbbt.Interop.InstanceData _instance;
            // The native constructor returns a status and writes the new instance through the out
            // parameter.
            Cognex.Rbbt.Interop.InstanceData _result = Image8PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image8PixelMemory_Construct_(out _instance);
            // This check runs before the handle is built, so a failed native construction throws
            // from the constructor instead of producing a wrapper.
            _result.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_instance);
        }

        /// <summary>
        /// Adopts a handle that already refers to a native instance without calling the native
        /// constructor, so two wrappers can refer to one native object, and Equals then treats them
        /// as equal.
        /// </summary>
        internal Image8PixelMemory(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        public int Height {
            get {
                // Each getter follows the same order: null check, native call, status check, and
                // only then the out value is returned.
                if ((_interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData ___result;
                int _OutResult_;
                ___result = Image8PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image8PixelMemory_Get_Height(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                ___result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The pointer is handed back as a raw IntPtr, and no copy of the memory behind it is made
        /// here.
        /// </summary>
        public System.IntPtr Scan0 {
            get {
                if ((_interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData ___result;
                System.IntPtr _OutResult_;
                ___result = Image8PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image8PixelMemory_Get_Scan0(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                ___result.ThrowIfError();
                return _OutResult_;
            }
        }

        public int Stride {
            get {
                if ((_interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData ___result;
                int _OutResult_;
                ___result = Image8PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image8PixelMemory_Get_Stride(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                ___result.ThrowIfError();
                return _OutResult_;
            }
        }

        public int Width {
            get {
                if ((_interopHandle == null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData ___result;
                int _OutResult_;
                ___result = Image8PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image8PixelMemory_Get_Width(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                ___result.ThrowIfError();
                return _OutResult_;
            }
        }
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if ((_interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _instance;
            // The native call returns another instance through the out parameter, which GetObject
            // then wraps as a TypeMeta.
            Cognex.Rbbt.Interop.InstanceData ___result = Image8PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image8PixelMemory_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _instance);
            ___result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_instance);
        }
        public override string ToString()
        {
            if ((_interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData ___result;
            System.IntPtr _OutResult_;
            // The text comes back as a native pointer, and GetString converts it only after the
            // status check has passed.
            ___result = Image8PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image8PixelMemory_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            ___result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Hashes the native address, so wrappers over the same native object hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            if ((Handle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Anything that is not an Image8PixelMemory, null included, yields false. Otherwise
        /// GetHashCode runs on both sides, so a null handle on either wrapper throws
        /// ObjectDisposedException instead of returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Image8PixelMemory other)) {
                return false;
            }
            // Equality compares hash codes, which are the hash of the native handle address, and
            // the addresses, so two wrappers over the same native object compare equal.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <summary>
        /// Two null references are equal and exactly one null is unequal. When a is non-null the
        /// comparison goes to Equals, whose type test returns false for a null b.
        /// </summary>
        public static bool operator ==(Image8PixelMemory a, Image8PixelMemory b)
        {
            if (ReferenceEquals(a, null)) {
                return ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }

        public static bool operator !=(Image8PixelMemory a, Image8PixelMemory b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Every entry point here returns a status InstanceData, and each one delivers its result
        /// through an out parameter. Every one except Construct takes the native instance pointer
        /// as its first argument.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_Image8PixelMemory_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image8PixelMemory_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_Image8PixelMemory_Get_Height")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image8PixelMemory_Get_Height(System.IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_Image8PixelMemory_Get_Scan0")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image8PixelMemory_Get_Scan0(System.IntPtr instance, out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_Image8PixelMemory_Get_Stride")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image8PixelMemory_Get_Stride(System.IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_Image8PixelMemory_Get_Width")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image8PixelMemory_Get_Width(System.IntPtr instance, out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_Image8PixelMemory_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image8PixelMemory_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_Image8PixelMemory_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image8PixelMemory_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

        }

    }
}
