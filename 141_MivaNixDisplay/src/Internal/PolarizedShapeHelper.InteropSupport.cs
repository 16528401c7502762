/*
 * Declares the two native entry points behind PolarizedShapeHelper.AddPolarizedShape: one without
 * a duplicate-check flag and one with it. The container and shape cross as native handles, and the
 * group name is marshaled as UTF-8.
 */
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.Display.Internal
{
    public static partial class PolarizedShapeHelper
    {
        private partial class InteropSupport
        {
            private const string LibraryName_ = "MivaNix.Display.Core.ffi.dll";

            /// <summary>
            /// The three-argument form passes the container and shape as nint handles and the group
            /// name as a null-terminated UTF-8 string.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_Internal_PolarizedShapeHelper_AddPolarizedShape_0_MivaNix_Display_InteractiveGraphicsContainer_ref__1_std_shared_ptr_MivaNix_Implementation_Internal_IPolarizedShape__2_const_std_string_ref_")]
            public static extern InstanceData MivaNix_Display_Internal_PolarizedShapeHelper_AddPolarizedShape_0_MivaNix_Display_InteractiveGraphicsContainer_ref__1_std_shared_ptr_MivaNix_Implementation_Internal_IPolarizedShape__2_const_std_string_ref_
            (
                nint container,
                nint polarizedShape,
                [MarshalAs(UnmanagedType.LPUTF8Str)] string groupName
            );

            /// <summary>
            /// Adds a fourth argument, checkForDuplicates, sent as a one-byte bool through I1. Each
            /// overload binds to its own exact entry point name.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_Internal_PolarizedShapeHelper_AddPolarizedShape_0_MivaNix_Display_InteractiveGraphicsContainer_ref__1_std_shared_ptr_MivaNix_Implementation_Internal_IPolarizedShape__2_const_std_string_ref__3_bool")]
            public static extern InstanceData MivaNix_Display_Internal_PolarizedShapeHelper_AddPolarizedShape_0_MivaNix_Display_InteractiveGraphicsContainer_ref__1_std_shared_ptr_MivaNix_Implementation_Internal_IPolarizedShape__2_const_std_string_ref__3_bool
            (
                nint container,
                nint polarizedShape,
                [MarshalAs(UnmanagedType.LPUTF8Str)] string groupName,
                [MarshalAs(UnmanagedType.I1)] bool checkForDuplicates
            );
        }
    }
}
