/*
 * Declares the managed side of an 8-bit image root, which holds one interop handle and a nested
 * set of P/Invoke entry points into the native core library. Each proxy returns an InstanceData
 * status and passes its real result back through an out parameter, so the companion partial checks
 * the status before it uses the out value. The instance-level proxies take the native pointer of
 * this object as their first argument.
 */
namespace MivaNix
{
    public sealed partial class Image8Root : global::MivaNix.ShareableBase, global::MivaNix.IImage8RootBuffer
    {
        /// <summary>
        /// This is the object's only state. Members in the companion partial treat a null value
        /// here as disposed and throw ObjectDisposedException.
        /// </summary>
        private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Exposes the field through the interface type. GetHashCode and Equals read the native
        /// address through this property.
        /// </summary>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return this._interopHandle;
            }
        }

        /// <summary>
        /// Nesting the class as private means the extern declarations can only be reached from
        /// inside Image8Root.
        /// </summary>
        private class InteropSupport
        {
            #region nativeproxies  
            /// <summary>
            /// The parameterless construction takes no size. The new instance comes back only
            /// through the out parameter, and the return value is just the call status.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image8Root_Construct_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Root_Construct_(out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Width and height are passed by value as 32-bit ints to match the native int32_t
            /// parameters.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image8Root_Construct_0_int32_t_1_int32_t")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Root_Construct_0_int32_t_1_int32_t(int width, int height, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image8Root_Get_Height")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Root_Get_Height(global::System.IntPtr instance, out int _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image8Root_Get_Width")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Root_Get_Width(global::System.IntPtr instance, out int _OutResult_);
            /// <summary>
            /// The entry point name spells out the native signature: a data mode, four int32 region
            /// values and a shared-pointer out reference. The pixelMemory out value is raw instance
            /// data that the caller still has to convert.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image8Root_GetRawPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_std_shared_ptr_MivaNix_IImage8PixelMemory__ref_const_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Root_GetRawPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_std_shared_ptr_MivaNix_IImage8PixelMemory__ref_const_(global::System.IntPtr instance, global::MivaNix.ImageDataModeConstants dataMode, int x, int y, int width, int height, out global::Cognex.Rbbt.Interop.InstanceData pixelMemory);
            /// <summary>
            /// This proxy has no out parameter, so only a status comes back. The pixel buffer start
            /// and the disposable object are both passed as raw pointers.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image8Root_Initialize_0_int32_t_1_int32_t_2_uint8_t_ptr__3_int32_t_4_std_shared_ptr_void_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Root_Initialize_0_int32_t_1_int32_t_2_uint8_t_ptr__3_int32_t_4_std_shared_ptr_void_(global::System.IntPtr instance, int width, int height, global::System.IntPtr scan0, int stride, global::System.IntPtr disposable);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image8Root_GetTypeMeta_const_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Root_GetTypeMeta_const_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The result is a raw pointer to native string data, which the caller converts into a
            /// managed string.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image8Root_ToString_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Root_ToString_(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);
            /// <summary>
            /// The copy is returned as fresh instance data through the out parameter, separate from
            /// this object's handle.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image8Root_Copy_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Root_Copy_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            #endregion
        }
    }
}
