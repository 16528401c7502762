/*
 * Declares a hidden, older COM polygon interface whose members overlap the vertex editing, copy
 * and linear mapping of ICogPolygon. Its members use their own DispIds and return
 * CogPolygonDeprecated wrappers.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// FHidden keeps the interface out of type-library browsers while it stays callable through the
    /// vtable and through IDispatch. Its Guid is a separate IID, so it is reached by its own
    /// QueryInterface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.GuidAttribute("48E2788B-8EA9-4695-BFA2-39F369308AFB")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogPolygonDeprecated
    {
        /// <summary>
        /// These DispIds differ from the ones on ICogPolygon, so late-bound calls must use the
        /// numbers of the interface actually held. Vtable order follows declaration order here too.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879953)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetVertex([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// Unlike ICogPolygon.GetVertex, X and Y carry no Optional attribute, so late-bound callers
        /// must pass both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879954)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetVertex([System.Runtime.InteropServices.In()] int Index, out double X, out double Y);
        
        [System.Runtime.InteropServices.DispIdAttribute(16879955)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddVertex([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y, [System.Runtime.InteropServices.In()] int Index = -1);
        
        [System.Runtime.InteropServices.DispIdAttribute(16879956)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveVertex([System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// MapLinear returns a CogPolygonDeprecated wrapper rather than a CogPolygon, so results
        /// stay on this older interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879957)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogPolygonDeprecated MapLinear([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Transform, [System.Runtime.InteropServices.In()] 
                                        CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [System.Runtime.InteropServices.DispIdAttribute(16879843)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogPolygonDeprecated Copy([System.Runtime.InteropServices.In()] 
                                   CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
