/*
 * Hands the copying of graphic properties from one contour to another to a single native entry
 * point, and raises any failing native status as an exception.
 */
using System;

namespace MivaNix.Implementation.Internal
{
    public static class ShapeHelper
    {
        /// <summary>
        /// Both contours are converted to native pointers and passed with copyFlags and stateFlags
        /// unchanged, so the native side alone decides what is copied. ThrowIfError reports any
        /// failure only after the call has returned.
        /// </summary>
        public static void CopyGraphicProperties(GeneralContour src, GeneralContour dest, CopyShapeConstants copyFlags, Int64 stateFlags)
        {
            Cognex.Rbbt.Interop.InstanceData _result = ShapeHelper.InteropSupport.MivaNix_Implementation_Internal_ShapeHelper_CopyGraphicProperties_0_const_MivaNix_Implementation_Internal_GeneralContour_ref__1_MivaNix_Implementation_Internal_GeneralContour_ref__2_MivaNix_CopyShapeConstants_3_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(src), Cognex.Rbbt.Interop.Conversion.ToHandle(dest), copyFlags, stateFlags);
            _result.ThrowIfError();
        }

        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_ShapeHelper_CopyGraphicProperties_0_const_MivaNix_Implementation_Internal_GeneralContour_ref__1_MivaNix_Implementation_Internal_GeneralContour_ref__2_MivaNix_CopyShapeConstants_3_int64_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_ShapeHelper_CopyGraphicProperties_0_const_MivaNix_Implementation_Internal_GeneralContour_ref__1_MivaNix_Implementation_Internal_GeneralContour_ref__2_MivaNix_CopyShapeConstants_3_int64_t(System.IntPtr src, System.IntPtr dest, CopyShapeConstants copyFlags, Int64 stateFlags);

        }

    }
}
