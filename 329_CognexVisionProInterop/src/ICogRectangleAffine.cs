/*
 * Gives managed code a dual COM interface to a native affine rectangle shape. Its geometry can be
 * written and read in three parameter forms: an origin with two corners; a center with side
 * lengths, rotation and skew; or an origin with side lengths, rotation and skew. It can also be
 * set from a CogRectangle. The shape can be turned into a shape model, mapped through a linear
 * transform, or copied. Each Get method returns, through out parameters, the values its Set
 * counterpart takes, in the same order.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    
    /// <summary>
    /// As with ICogRectangle, vtable slots follow declaration order for early-bound calls, while
    /// late-bound calls go by the DispIds.
    /// </summary>
    [Guid("9EDDEF00-770F-44BD-9D95-02DA0E87861F")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable|TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogRectangleAffine
    {
        /// <summary>
        /// Omitted arguments give Weight 1, Polarity cogShapeModelPolarityUndefined and CopyShape
        /// true. The result is an ICogShapeModel interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879799)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShapeModel MakeShapeModel([In] double Weight = 1D, [In] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [In] bool CopyShape = true);
        
        /// <summary>
        /// NewTransform is optional; when it is left out, the C# compiler passes null for the
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879680)]
        void SetFromRectangle([In] [MarshalAs(UnmanagedType.Interface)] CogRectangle Rectangle, [In] [Optional] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear NewTransform);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879681)]
        void SetOriginCornerXCornerY([In] double OriginX, [In] double OriginY, [In] double CornerX_X, [In] double CornerX_Y, [In] double CornerY_X, [In] double CornerY_Y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879682)]
        void GetOriginCornerXCornerY([Optional] [Out] out double OriginX, [Optional] [Out] out double OriginY, [Optional] [Out] out double CornerX_X, [Optional] [Out] out double CornerX_Y, [Optional] [Out] out double CornerY_X, [Optional] [Out] out double CornerY_Y);
        
        /// <summary>
        /// Rotation and Skew default to 0, so a call with only four arguments supplies the center
        /// and side lengths with zero rotation and zero skew.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879683)]
        void SetCenterLengthsRotationSkew([In] double CenterX, [In] double CenterY, [In] double SideXLength, [In] double SideYLength, [In] double Rotation = 0D, [In] double Skew = 0D);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879684)]
        void GetCenterLengthsRotationSkew([Optional] [Out] out double CenterX, [Optional] [Out] out double CenterY, [Optional] [Out] out double SideXLength, [Optional] [Out] out double SideYLength, [Optional] [Out] out double Rotation, [Optional] [Out] out double Skew);
        
        /// <summary>
        /// Uses the same zero defaults for Rotation and Skew as SetCenterLengthsRotationSkew, but
        /// the first two arguments are an origin instead of a center.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879685)]
        void SetOriginLengthsRotationSkew([In] double OriginX, [In] double OriginY, [In] double SideXLength, [In] double SideYLength, [In] double Rotation = 0D, [In] double Skew = 0D);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879686)]
        void GetOriginLengthsRotationSkew([Optional] [Out] out double OriginX, [Optional] [Out] out double OriginY, [Optional] [Out] out double SideXLength, [Optional] [Out] out double SideYLength, [Optional] [Out] out double Rotation, [Optional] [Out] out double Skew);
        
        /// <summary>
        /// Unlike ICogRectangle.MapLinear, this returns the same shape type it is called on.
        /// CopyFlags again defaults to cogCopyShapeAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879687)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangleAffine MapLinear([In] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// With no argument, CopyFlags is cogCopyShapeAll. The DispId differs from
        /// ICogRectangle.Copy, so late-bound callers must use this interface's number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879836)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangleAffine Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
