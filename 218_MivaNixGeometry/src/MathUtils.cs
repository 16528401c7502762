/*
 * Provides static 2D geometry queries: angles, distances with the points where they are reached,
 * intersection tests, inside tests, and building new lines or segments. Each query forwards to an
 * export of a native library declared in the nested InteropSupport class. Every public wrapper
 * takes the same path: it turns managed shape and image objects into native handles with
 * Conversion.ToHandle, calls the export, and checks the returned InstanceData status with
 * ThrowIfError. Only after that check does it return the out result, or wrap it back into a
 * managed object with Conversion.GetObject. None of the static queries read instance state; a
 * MathUtils instance only carries an InteropHandle, which ToString, GetHashCode and the equality
 * members use to identify the native object.
 */
namespace MivaNix.Geometry {
    using Cognex.Rbbt.Interop;
    using System;

    /// <summary>
    /// Sealed wrapper that holds one native handle and plugs into ObjectBase by overriding Handle.
    /// Apart from ToString, every operation here is static, so most callers never need an instance.
    /// Identity is defined by the native address, not by reference: two separate MathUtils objects
    /// over the same native address compare equal and hash alike.
    /// </summary>
    public sealed class MathUtils : ObjectBase, Cognex.Rbbt.IObject {
        /// <summary>
        /// Native handle given to the internal constructor. Nothing in this class reassigns it. If
        /// it is null, ToString and GetHashCode throw ObjectDisposedException instead of calling
        /// into native code, and Equals inherits that behaviour because it calls GetHashCode.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Exposes the stored handle through the IInteropHandle interface that ObjectBase expects.
        /// GetHashCode and Equals read the address through this property, so any override of it in
        /// a derived type would change equality; the class is sealed, which rules that out.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Internal, so only code in the same assembly can wrap a handle in a MathUtils. The handle
        /// is stored without a null check, and a null handle is only detected later, when ToString
        /// or GetHashCode runs.
        /// </summary>
        internal MathUtils(Cognex.Rbbt.Interop.InteropHandle handle) {
            _interopHandle = handle;
        }

        /// <summary>
        /// Private holder for the P/Invoke declarations. Each one returns an InstanceData status as
        /// its return value and delivers the real answer through the final out parameter named
        /// _OutResult_. Because the class is private, outside code can reach these exports only
        /// through the public wrappers, which always check the status before using the result.
        /// </summary>
        private class InteropSupport {
            
            /// <summary>
            /// EntryPoint fixes the exported symbol, so the C# method name can change freely but
            /// the string must match the native export exactly. Its suffix lists each parameter
            /// position with its native type, so any change to the native parameter list changes
            /// the symbol and causes an EntryPointNotFoundException at the first call. The four
            /// coordinates go in by value, and the single double answer comes back through
            /// _OutResult_.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_AnglePointPoint_0_double_1_double_2_double_3_double")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_AnglePointPoint_0_double_1_double_2_double_3_double(
                        [System.Runtime.InteropServices.InAttribute()] double startX,
                        [System.Runtime.InteropServices.InAttribute()] double startY,
                        [System.Runtime.InteropServices.InAttribute()] double endX,
                        [System.Runtime.InteropServices.InAttribute()] double endY,
                        out double _OutResult_);
            
            /// <summary>
            /// The space name is marshalled as LPUTF8Str: the marshaller builds a temporary
            /// null-terminated UTF-8 copy that lives only for the duration of the call, so the
            /// native side must not keep the pointer. The answer is an InstanceData describing a
            /// new line, which the wrapper later turns into a managed Line.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_CreateLineBisectingPointPoint_0_double_1_double_2_double_3_double_4_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_CreateLineBisectingPointPoint_0_double_1_double_2_double_3_double_4_const_std_string_ref_(
                        [System.Runtime.InteropServices.InAttribute()] double startX,
                        [System.Runtime.InteropServices.InAttribute()] double startY,
                        [System.Runtime.InteropServices.InAttribute()] double endX,
                        [System.Runtime.InteropServices.InAttribute()] double endY,
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string selectedSpaceName,
                        out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            /// <summary>
            /// The reference line and the image arrive as bare IntPtr handles, so the declaration
            /// itself does no type checking across the boundary. The wrapper is responsible for
            /// producing the right handles through Conversion.ToHandle. The resulting line comes
            /// back as InstanceData through _OutResult_.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_CreateLineParallel_0_double_1_double_2_const_MivaNix_Line_ref__3_const_MivaNix_IImage_ptr_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_CreateLineParallel_0_double_1_double_2_const_MivaNix_Line_ref__3_const_MivaNix_IImage_ptr_(
                        [System.Runtime.InteropServices.InAttribute()] double x,
                        [System.Runtime.InteropServices.InAttribute()] double y,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr line,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            /// <summary>
            /// Same parameter shape as the parallel variant: a point, a line handle and an image
            /// handle in, a line as InstanceData out. Only the entry point string tells the two
            /// apart, so copying one declaration to make another requires changing that string as
            /// well.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_CreateLinePerpendicular_0_double_1_double_2_const_MivaNix_Line_ref__3_const_MivaNix_IImage_ptr_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_CreateLinePerpendicular_0_double_1_double_2_const_MivaNix_Line_ref__3_const_MivaNix_IImage_ptr_(
                        [System.Runtime.InteropServices.InAttribute()] double x,
                        [System.Runtime.InteropServices.InAttribute()] double y,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr line,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            /// <summary>
            /// P/Invoke binds parameters by position, not by name. The two coordinate outs must
            /// therefore stay in front of _OutResult_ in exactly this order to match the native
            /// signature, or the distance and the coordinates would land in the wrong variables.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistancePointLine_0_double_1_double_2_const_MivaNix_Line_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistancePointLine_0_double_1_double_2_const_MivaNix_Line_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] double x,
                        [System.Runtime.InteropServices.InAttribute()] double y,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr line,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double lineX,
                        out double lineY,
                        out double _OutResult_);
            
            /// <summary>
            /// Takes three handles (two lines and an image) and returns one double. Unlike the
            /// intersection exports, it gives back no coordinates.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_AngleLineLine_0_const_MivaNix_Line_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ptr_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_AngleLineLine_0_const_MivaNix_Line_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ptr_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr lineA,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr lineB,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double _OutResult_);
            
            /// <summary>
            /// The bool result is marshalled as I1, a single byte, instead of the default four-byte
            /// Win32 BOOL. Removing the attribute would make the marshaller read the wrong width.
            /// numPoints is a 32-bit int, matching the int32_t named in the entry point. The
            /// declaration has room for one point and an angle.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_IntersectLineLine_0_const_MivaNix_Line_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ref__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_IntersectLineLine_0_const_MivaNix_Line_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ref__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr lineA,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr lineB,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out int numPoints,
                        out double x,
                        out double y,
                        out double angle,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Takes two segment handles and an image handle. The new segment comes back as
            /// InstanceData, which the wrapper converts into a managed LineSegment.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_CreateSegmentByAveragingSegments_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_LineSegment_ref__2_const_MivaNix_IImage_ptr_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_CreateSegmentByAveragingSegments_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_LineSegment_ref__2_const_MivaNix_IImage_ptr_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segmentA,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segmentB,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            /// <summary>
            /// Same layout as the point-to-line distance export, but with a segment handle. One
            /// coordinate pair comes back before the distance in _OutResult_.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistancePointSegment_0_double_1_double_2_const_MivaNix_LineSegment_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistancePointSegment_0_double_1_double_2_const_MivaNix_LineSegment_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] double x,
                        [System.Runtime.InteropServices.InAttribute()] double y,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segment,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double segmentX,
                        out double segmentY,
                        out double _OutResult_);
            
            /// <summary>
            /// Like the line-line intersection, but with room for only one point and no angle
            /// output. The count comes back in numPoints and the answer as a one-byte bool.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_IntersectSegmentLine_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_IntersectSegmentLine_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segment,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr line,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out int numPoints,
                        out double x,
                        out double y,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Four coordinate outs follow the handles: the segment pair first, then the line pair.
            /// That order must match the native parameter order exactly, because the marshaller
            /// matches arguments by position.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistanceSegmentLine_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistanceSegmentLine_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segment,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr line,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double segmentX,
                        out double segmentY,
                        out double lineX,
                        out double lineY,
                        out double _OutResult_);
            
            /// <summary>
            /// Intersection of two segments, with the same output layout as the segment-line
            /// export: a count, one coordinate pair and a one-byte bool answer.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_IntersectSegmentSegment_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_LineSegment_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_IntersectSegmentSegment_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_LineSegment_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segmentA,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segmentB,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out int numPoints,
                        out double x,
                        out double y,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Returns a pair of coordinates for each segment, A first and then B, before the
            /// distance in _OutResult_.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistanceSegmentSegment_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_LineSegment_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistanceSegmentSegment_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_LineSegment_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segmentA,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segmentB,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double segmentAX,
                        out double segmentAY,
                        out double segmentBX,
                        out double segmentBY,
                        out double _OutResult_);
            
            /// <summary>
            /// An inside test that returns only a one-byte bool; no coordinates are reported.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_InsidePointCircle_0_double_1_double_2_const_MivaNix_Circle_ref__3_const_MivaNix_IImage_ptr_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_InsidePointCircle_0_double_1_double_2_const_MivaNix_Circle_ref__3_const_MivaNix_IImage_ptr_(
                        [System.Runtime.InteropServices.InAttribute()] double x,
                        [System.Runtime.InteropServices.InAttribute()] double y,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circle,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Point-to-circle distance. One coordinate pair comes back, followed by the distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistancePointCircle_0_double_1_double_2_const_MivaNix_Circle_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistancePointCircle_0_double_1_double_2_const_MivaNix_Circle_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] double x,
                        [System.Runtime.InteropServices.InAttribute()] double y,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circle,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double circleX,
                        out double circleY,
                        out double _OutResult_);
            
            /// <summary>
            /// The line handle parameter is named pLine, but it is marshalled exactly like the
            /// other handles, as a plain IntPtr. The line coordinates come back first, then the
            /// circle coordinates, then the distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistanceLineCircle_0_const_MivaNix_Line_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistanceLineCircle_0_const_MivaNix_Line_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr pLine,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circle,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double lineX,
                        out double lineY,
                        out double circleX,
                        out double circleY,
                        out double _OutResult_);
            
            /// <summary>
            /// The declaration has room for two intersection points (x0,y0 and x1,y1) next to the
            /// count. Which of the slots hold meaningful values is decided by the native side.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_IntersectLineCircle_0_const_MivaNix_Line_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_IntersectLineCircle_0_const_MivaNix_Line_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr pLine,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circle,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out int numPoints,
                        out double x0,
                        out double y0,
                        out double x1,
                        out double y1,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Same output layout as the line-circle intersection, with a segment handle in place
            /// of the line.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_IntersectSegmentCircle_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_IntersectSegmentCircle_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr pSegment,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circle,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out int numPoints,
                        out double x0,
                        out double y0,
                        out double x1,
                        out double y1,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Returns two coordinate pairs: the segment pair first, then the circle pair, before
            /// the distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistanceSegmentCircle_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistanceSegmentCircle_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr pSegment,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circle,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double segmentX,
                        out double segmentY,
                        out double circleX,
                        out double circleY,
                        out double _OutResult_);
            
            /// <summary>
            /// Returns one coordinate pair for each circle, A then B, before the distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistanceCircleCircle_0_const_MivaNix_Circle_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistanceCircleCircle_0_const_MivaNix_Circle_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circleA,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circleB,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double circleAX,
                        out double circleAY,
                        out double circleBX,
                        out double circleBY,
                        out double _OutResult_);
            
            /// <summary>
            /// The largest output set in the class: a count plus four coordinate pairs, x0,y0
            /// through x3,y3, and a one-byte bool. Every out slot must be kept in this order to
            /// line up with the native signature.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_IntersectCircleCircle_0_const_MivaNix_Circle_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref__8_double_ref__9_double_ref__10_double_ref__11_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_IntersectCircleCircle_0_const_MivaNix_Circle_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref__8_double_ref__9_double_ref__10_double_ref__11_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circleA,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr circleB,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out int numPoints,
                        out double x0,
                        out double y0,
                        out double x1,
                        out double y1,
                        out double x2,
                        out double y2,
                        out double x3,
                        out double y3,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Inside test for an ellipse; like the circle variant, it returns only a one-byte
            /// bool.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_InsidePointEllipse_0_double_1_double_2_const_MivaNix_Ellipse_ref__3_const_MivaNix_IImage_ptr_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_InsidePointEllipse_0_double_1_double_2_const_MivaNix_Ellipse_ref__3_const_MivaNix_IImage_ptr_(
                        [System.Runtime.InteropServices.InAttribute()] double x,
                        [System.Runtime.InteropServices.InAttribute()] double y,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr ellipse,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Line-ellipse intersection with room for two points and a count, using the same
            /// layout as the line-circle export.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_IntersectLineEllipse_0_const_MivaNix_Line_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_IntersectLineEllipse_0_const_MivaNix_Line_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr pLine,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr ellipse,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out int numPoints,
                        out double x0,
                        out double y0,
                        out double x1,
                        out double y1,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Same output layout as the line-ellipse export, with a segment handle in first
            /// position.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_IntersectSegmentEllipse_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_IntersectSegmentEllipse_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segment,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr ellipse,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out int numPoints,
                        out double x0,
                        out double y0,
                        out double x1,
                        out double y1,
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// Returns the line coordinates first, then the ellipse coordinates, before the
            /// distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistanceLineEllipse_0_const_MivaNix_Line_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistanceLineEllipse_0_const_MivaNix_Line_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr pLine,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr ellipse,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double lineX,
                        out double lineY,
                        out double ellipseX,
                        out double ellipseY,
                        out double _OutResult_);
            
            /// <summary>
            /// Point-to-ellipse distance. One coordinate pair comes back before the distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistancePointEllipse_0_double_1_double_2_const_MivaNix_Ellipse_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistancePointEllipse_0_double_1_double_2_const_MivaNix_Ellipse_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] double x,
                        [System.Runtime.InteropServices.InAttribute()] double y,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr ellipse,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double ellipseX,
                        out double ellipseY,
                        out double _OutResult_);
            
            /// <summary>
            /// Returns the segment coordinates first, then the ellipse coordinates, before the
            /// distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistanceSegmentEllipse_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistanceSegmentEllipse_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segment,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr ellipse,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double segmentX,
                        out double segmentY,
                        out double ellipseX,
                        out double ellipseY,
                        out double _OutResult_);
            
            /// <summary>
            /// Point-to-polygon distance. One coordinate pair comes back, followed by the distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistancePointPolygon_0_double_1_double_2_const_MivaNix_Polygon_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistancePointPolygon_0_double_1_double_2_const_MivaNix_Polygon_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] double x,
                        [System.Runtime.InteropServices.InAttribute()] double y,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr polygon,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double polygonX,
                        out double polygonY,
                        out double _OutResult_);
            
            /// <summary>
            /// Returns the segment coordinates first, then the polygon coordinates, before the
            /// distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistanceSegmentPolygon_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Polygon_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistanceSegmentPolygon_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Polygon_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr segment,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr polygon,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double segmentX,
                        out double segmentY,
                        out double polygonX,
                        out double polygonY,
                        out double _OutResult_);
            
            /// <summary>
            /// Returns one coordinate pair for each polygon, A then B, before the distance.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistancePolygonPolygon_0_const_MivaNix_Polygon_ref__1_const_MivaNix_Polygon_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistancePolygonPolygon_0_const_MivaNix_Polygon_ref__1_const_MivaNix_Polygon_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr polygonA,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr polygonB,
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr image,
                        out double polygonAX,
                        out double polygonAY,
                        out double polygonBX,
                        out double polygonBY,
                        out double _OutResult_);
            
            /// <summary>
            /// Unlike AnglePointPoint, this export returns its double in _OutResult_ and an extra
            /// angle through the out parameter in front of it.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_DistancePointPoint_0_double_1_double_2_double_3_double_4_double_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_DistancePointPoint_0_double_1_double_2_double_3_double_4_double_ref_(
                        [System.Runtime.InteropServices.InAttribute()] double startX,
                        [System.Runtime.InteropServices.InAttribute()] double startY,
                        [System.Runtime.InteropServices.InAttribute()] double endX,
                        [System.Runtime.InteropServices.InAttribute()] double endY,
                        out double angle,
                        out double _OutResult_);
            
            /// <summary>
            /// The only export that takes the wrapper's own handle. It returns a pointer to native
            /// text, which Conversion.GetString later turns into a managed string.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute(@"MivaNix.Geometry.ffi.dll", EntryPoint=@"MivaNix_Geometry_MathUtils_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_MathUtils_ToString_(
                        [System.Runtime.InteropServices.InAttribute()] System.IntPtr instance, 
                        out System.IntPtr _OutResult_);
        }

        /// <summary>
        /// Determines angle of segment from (startX, startY) to (endX, endY).
        /// </summary>
        /// <param name="startX"> X-coordinate of start point of segment.</param>
        /// <param name="startY"> Y-coordinate of start point of segment.</param>
        /// <param name="endX"> X-coordinate of end point of segment.</param>
        /// <param name="endY"> Y-coordinate of end point of segment.</param>
        /// <returns>Returns the angle of the segment.</returns>
        public static double AnglePointPoint(
                    double startX,
                    double startY,
                    double endX,
                    double endY) {
            // Status returned by the native call. It carries any native error and must be checked
            // before nret is trusted.
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_AnglePointPoint_0_double_1_double_2_double_3_double(startX, startY, endX, endY, out nret);
            // The check comes before the return, so a failed native call surfaces as an exception
            // instead of handing the caller whatever nret happens to hold.
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// The only constructor here that takes a space name string instead of an image. The two
        /// points and the name go straight to native code, and a new Line comes back.
        /// </summary>
        public static MivaNix.Line CreateLineBisectingPointPoint(
                    double startX,
                    double startY,
                    double endX,
                    double endY,
                    string selectedSpaceName) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData nret;
            // The string reaches native code as a temporary UTF-8 copy. The method does no
            // validation of its own and leaves it to native code to judge the name.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_CreateLineBisectingPointPoint_0_double_1_double_2_double_3_double_4_const_std_string_ref_(startX, startY, endX, endY, selectedSpaceName, out nret);
            instanceData.ThrowIfError();
            // Wrapping happens only after the status check, so InstanceData from a failed call is
            // never turned into a Line object.
            return Conversion.GetObject<MivaNix.Line>(nret);
        }

        /// <summary>
        /// Builds a new line through the point (x, y) in relation to the given line, in the context
        /// of the given image. The managed arguments are only read, through their handles, and a
        /// new Line object is returned.
        /// </summary>
        public static MivaNix.Line CreateLineParallel(
                    double x,
                    double y,
                    MivaNix.Line line,
                    MivaNix.IImage image) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData nret;
            // Conversion.ToHandle turns both the line and the image into IntPtr values at the call
            // site, so their handles are taken at the moment of the call.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_CreateLineParallel_0_double_1_double_2_const_MivaNix_Line_ref__3_const_MivaNix_IImage_ptr_(x, y, Conversion.ToHandle(line), Conversion.ToHandle(image), out nret);
            instanceData.ThrowIfError();
            // The returned Line wraps whatever the native call produced, and it is built only
            // after ThrowIfError has passed.
            return Conversion.GetObject<MivaNix.Line>(nret);
        }

        /// <summary>
        /// Same flow as CreateLineParallel, through a different export. The caller's line is not
        /// modified, and the result is a separate Line object.
        /// </summary>
        public static MivaNix.Line CreateLinePerpendicular(
                    double x,
                    double y,
                    MivaNix.Line line,
                    MivaNix.IImage image) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData nret;
            // The argument order (x, y, line handle, image handle) must match the extern exactly,
            // because both the managed and the native side use positional binding.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_CreateLinePerpendicular_0_double_1_double_2_const_MivaNix_Line_ref__3_const_MivaNix_IImage_ptr_(x, y, Conversion.ToHandle(line), Conversion.ToHandle(image), out nret);
            instanceData.ThrowIfError();
            return Conversion.GetObject<MivaNix.Line>(nret);
        }

        /// <summary>
        /// Returns the native distance. lineX and lineY are the caller's own variables, handed
        /// straight to the extern as out targets, so whatever native code writes into them reaches
        /// the caller unchanged.
        /// </summary>
        public static double DistancePointLine(
                    double x,
                    double y,
                    MivaNix.Line line,
                    MivaNix.IImage image,
                    out double lineX,
                    out double lineY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // No copying happens on the managed side: the out arguments go from this method's
            // parameters directly into the extern call.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistancePointLine_0_double_1_double_2_const_MivaNix_Line_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(x, y, Conversion.ToHandle(line), Conversion.ToHandle(image), out lineX, out lineY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the double computed by native code for the two lines. The image handle is passed
        /// along as well, and the method itself does no arithmetic.
        /// </summary>
        public static double AngleLineLine(
                    MivaNix.Line lineA,
                    MivaNix.Line lineB,
                    MivaNix.IImage image) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // All three managed arguments are converted to handles in argument order before the
            // single native call.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_AngleLineLine_0_const_MivaNix_Line_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ptr_(Conversion.ToHandle(lineA), Conversion.ToHandle(lineB), Conversion.ToHandle(image), out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the native bool. The count, the point and the angle are forwarded unchanged from
        /// the native call into the caller's out variables.
        /// </summary>
        public static bool IntersectLineLine(
                    MivaNix.Line lineA,
                    MivaNix.Line lineB,
                    MivaNix.IImage image,
                    out int numPoints,
                    out double x,
                    out double y,
                    out double angle) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // The one-byte bool and the int count are converted by the marshaller according to the
            // attributes on the extern, with no extra conversion here.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_IntersectLineLine_0_const_MivaNix_Line_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ref__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(lineA), Conversion.ToHandle(lineB), Conversion.ToHandle(image), out numPoints, out x, out y, out angle, out nret);
            instanceData.ThrowIfError();
            // The bool is returned only after the status check, so an error always arrives as an
            // exception and never as a false result.
            return nret;
        }

        /// <summary>
        /// Combines two managed segments through native code into a new LineSegment object. Neither
        /// input is changed on the managed side.
        /// </summary>
        public static MivaNix.LineSegment CreateSegmentByAveragingSegments(
                    MivaNix.LineSegment segmentA,
                    MivaNix.LineSegment segmentB,
                    MivaNix.IImage image) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            Cognex.Rbbt.Interop.InstanceData nret;
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_CreateSegmentByAveragingSegments_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_LineSegment_ref__2_const_MivaNix_IImage_ptr_(Conversion.ToHandle(segmentA), Conversion.ToHandle(segmentB), Conversion.ToHandle(image), out nret);
            instanceData.ThrowIfError();
            // GetObject is typed to LineSegment here, matching the kind of object this export
            // produces.
            return Conversion.GetObject<MivaNix.LineSegment>(nret);
        }

        /// <summary>
        /// Returns the distance from (x, y) to the segment, plus the coordinate pair that native
        /// code writes into segmentX and segmentY.
        /// </summary>
        public static double DistancePointSegment(
                    double x,
                    double y,
                    MivaNix.LineSegment segment,
                    MivaNix.IImage image,
                    out double segmentX,
                    out double segmentY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // The point goes in by value and the segment and image as handles. Both out
            // coordinates are bound directly to the caller's variables.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistancePointSegment_0_double_1_double_2_const_MivaNix_LineSegment_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(x, y, Conversion.ToHandle(segment), Conversion.ToHandle(image), out segmentX, out segmentY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Reports one candidate point through x and y, with numPoints beside it. The method adds
        /// no logic of its own on top of the native answer.
        /// </summary>
        public static bool IntersectSegmentLine(
                    MivaNix.LineSegment segment,
                    MivaNix.Line line,
                    MivaNix.IImage image,
                    out int numPoints,
                    out double x,
                    out double y) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // The segment handle comes first and the line handle second, mirroring the extern.
            // Swapping them would send each object to the wrong native parameter.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_IntersectSegmentLine_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref_(Conversion.ToHandle(segment), Conversion.ToHandle(line), Conversion.ToHandle(image), out numPoints, out x, out y, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance, one coordinate pair on the segment side and one on the line side,
        /// in the same order as the out parameters.
        /// </summary>
        public static double DistanceSegmentLine(
                    MivaNix.LineSegment segment,
                    MivaNix.Line line,
                    MivaNix.IImage image,
                    out double segmentX,
                    out double segmentY,
                    out double lineX,
                    out double lineY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // Four coordinate outs plus the distance are filled by a single native call, so all
            // five values come from the same computation.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistanceSegmentLine_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Line_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(segment), Conversion.ToHandle(line), Conversion.ToHandle(image), out segmentX, out segmentY, out lineX, out lineY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Same flow as IntersectSegmentLine, with two segments as input.
        /// </summary>
        public static bool IntersectSegmentSegment(
                    MivaNix.LineSegment segmentA,
                    MivaNix.LineSegment segmentB,
                    MivaNix.IImage image,
                    out int numPoints,
                    out double x,
                    out double y) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // segmentA and segmentB keep their order into the extern, so A and B are never
            // exchanged on the way in.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_IntersectSegmentSegment_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_LineSegment_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref_(Conversion.ToHandle(segmentA), Conversion.ToHandle(segmentB), Conversion.ToHandle(image), out numPoints, out x, out y, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance with one coordinate pair for segment A and one for segment B, A
        /// first.
        /// </summary>
        public static double DistanceSegmentSegment(
                    MivaNix.LineSegment segmentA,
                    MivaNix.LineSegment segmentB,
                    MivaNix.IImage image,
                    out double segmentAX,
                    out double segmentAY,
                    out double segmentBX,
                    out double segmentBY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // The out variables are passed in the same A-then-B order in which the extern declares
            // them.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistanceSegmentSegment_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_LineSegment_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(segmentA), Conversion.ToHandle(segmentB), Conversion.ToHandle(image), out segmentAX, out segmentAY, out segmentBX, out segmentBY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// A pure yes/no query. Only the one-byte bool comes back, and it is checked with
        /// ThrowIfError like every other result.
        /// </summary>
        public static bool InsidePointCircle(
                    double x,
                    double y,
                    MivaNix.Circle circle,
                    MivaNix.IImage image) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // The point is passed by value, and the circle and image as handles.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_InsidePointCircle_0_double_1_double_2_const_MivaNix_Circle_ref__3_const_MivaNix_IImage_ptr_(x, y, Conversion.ToHandle(circle), Conversion.ToHandle(image), out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance and the coordinate pair reported for the circle side.
        /// </summary>
        public static double DistancePointCircle(
                    double x,
                    double y,
                    MivaNix.Circle circle,
                    MivaNix.IImage image,
                    out double circleX,
                    out double circleY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // circleX and circleY are written by native code directly into the caller's variables.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistancePointCircle_0_double_1_double_2_const_MivaNix_Circle_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(x, y, Conversion.ToHandle(circle), Conversion.ToHandle(image), out circleX, out circleY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance, the line-side coordinates and then the circle-side coordinates.
        /// </summary>
        public static double DistanceLineCircle(
                    MivaNix.Line pLine,
                    MivaNix.Circle circle,
                    MivaNix.IImage image,
                    out double lineX,
                    out double lineY,
                    out double circleX,
                    out double circleY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // The handle for pLine is taken like any other; the prefix in its name has no effect
            // on how it is marshalled.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistanceLineCircle_0_const_MivaNix_Line_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(pLine), Conversion.ToHandle(circle), Conversion.ToHandle(image), out lineX, out lineY, out circleX, out circleY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Has room for two intersection points. numPoints and the bool come from native code, and
        /// this method does not inspect either one.
        /// </summary>
        public static bool IntersectLineCircle(
                    MivaNix.Line pLine,
                    MivaNix.Circle circle,
                    MivaNix.IImage image,
                    out int numPoints,
                    out double x0,
                    out double y0,
                    out double x1,
                    out double y1) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // All five outs are forwarded in order: the count, then x0,y0, then x1,y1.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_IntersectLineCircle_0_const_MivaNix_Line_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_(Conversion.ToHandle(pLine), Conversion.ToHandle(circle), Conversion.ToHandle(image), out numPoints, out x0, out y0, out x1, out y1, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Same output layout as IntersectLineCircle, with a segment in place of the line.
        /// </summary>
        public static bool IntersectSegmentCircle(
                    MivaNix.LineSegment pSegment,
                    MivaNix.Circle circle,
                    MivaNix.IImage image,
                    out int numPoints,
                    out double x0,
                    out double y0,
                    out double x1,
                    out double y1) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // The segment handle goes first and the circle handle second, matching the extern.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_IntersectSegmentCircle_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_(Conversion.ToHandle(pSegment), Conversion.ToHandle(circle), Conversion.ToHandle(image), out numPoints, out x0, out y0, out x1, out y1, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance with the segment-side pair before the circle-side pair.
        /// </summary>
        public static double DistanceSegmentCircle(
                    MivaNix.LineSegment pSegment,
                    MivaNix.Circle circle,
                    MivaNix.IImage image,
                    out double segmentX,
                    out double segmentY,
                    out double circleX,
                    out double circleY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // Native code fills all four coordinates and the distance in one call.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistanceSegmentCircle_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(pSegment), Conversion.ToHandle(circle), Conversion.ToHandle(image), out segmentX, out segmentY, out circleX, out circleY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance with one coordinate pair for circle A and one for circle B, A
        /// first.
        /// </summary>
        public static double DistanceCircleCircle(
                    MivaNix.Circle circleA,
                    MivaNix.Circle circleB,
                    MivaNix.IImage image,
                    out double circleAX,
                    out double circleAY,
                    out double circleBX,
                    out double circleBY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // circleA maps to the first native parameter and circleB to the second. The out pairs
            // follow the same A-then-B order.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistanceCircleCircle_0_const_MivaNix_Circle_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(circleA), Conversion.ToHandle(circleB), Conversion.ToHandle(image), out circleAX, out circleAY, out circleBX, out circleBY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Exposes four coordinate slots, x0,y0 through x3,y3, next to numPoints. A caller has to
        /// declare all nine out variables even if it needs only some of them.
        /// </summary>
        public static bool IntersectCircleCircle(
                    MivaNix.Circle circleA,
                    MivaNix.Circle circleB,
                    MivaNix.IImage image,
                    out int numPoints,
                    out double x0,
                    out double y0,
                    out double x1,
                    out double y1,
                    out double x2,
                    out double y2,
                    out double x3,
                    out double y3) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // Every out slot is forwarded without change. Any slot that native code does not fill
            // keeps whatever value native code leaves in it.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_IntersectCircleCircle_0_const_MivaNix_Circle_ref__1_const_MivaNix_Circle_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref__8_double_ref__9_double_ref__10_double_ref__11_double_ref_(Conversion.ToHandle(circleA), Conversion.ToHandle(circleB), Conversion.ToHandle(image), out numPoints, out x0, out y0, out x1, out y1, out x2, out y2, out x3, out y3, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Ellipse counterpart of InsidePointCircle, returning only the checked bool.
        /// </summary>
        public static bool InsidePointEllipse(
                    double x,
                    double y,
                    MivaNix.Ellipse ellipse,
                    MivaNix.IImage image) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // The point is passed by value, and the ellipse and image as handles.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_InsidePointEllipse_0_double_1_double_2_const_MivaNix_Ellipse_ref__3_const_MivaNix_IImage_ptr_(x, y, Conversion.ToHandle(ellipse), Conversion.ToHandle(image), out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Has room for two intersection points and a count, the same layout as IntersectLineCircle
        /// but against an ellipse.
        /// </summary>
        public static bool IntersectLineEllipse(
                    MivaNix.Line pLine,
                    MivaNix.Ellipse ellipse,
                    MivaNix.IImage image,
                    out int numPoints,
                    out double x0,
                    out double y0,
                    out double x1,
                    out double y1) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // The line handle goes first and the ellipse handle second, matching the extern order.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_IntersectLineEllipse_0_const_MivaNix_Line_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_(Conversion.ToHandle(pLine), Conversion.ToHandle(ellipse), Conversion.ToHandle(image), out numPoints, out x0, out y0, out x1, out y1, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Segment counterpart of IntersectLineEllipse, with the same outputs.
        /// </summary>
        public static bool IntersectSegmentEllipse(
                    MivaNix.LineSegment segment,
                    MivaNix.Ellipse ellipse,
                    MivaNix.IImage image,
                    out int numPoints,
                    out double x0,
                    out double y0,
                    out double x1,
                    out double y1) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            bool nret;
            // The count and both coordinate pairs are forwarded straight into the caller's
            // variables.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_IntersectSegmentEllipse_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_int32_t_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_(Conversion.ToHandle(segment), Conversion.ToHandle(ellipse), Conversion.ToHandle(image), out numPoints, out x0, out y0, out x1, out y1, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance with the line-side coordinates before the ellipse-side coordinates.
        /// </summary>
        public static double DistanceLineEllipse(
                    MivaNix.Line pLine,
                    MivaNix.Ellipse ellipse,
                    MivaNix.IImage image,
                    out double lineX,
                    out double lineY,
                    out double ellipseX,
                    out double ellipseY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // One native call fills all four coordinates and the result.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistanceLineEllipse_0_const_MivaNix_Line_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(pLine), Conversion.ToHandle(ellipse), Conversion.ToHandle(image), out lineX, out lineY, out ellipseX, out ellipseY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance from (x, y) with the coordinate pair reported on the ellipse side.
        /// </summary>
        public static double DistancePointEllipse(
                    double x,
                    double y,
                    MivaNix.Ellipse ellipse,
                    MivaNix.IImage image,
                    out double ellipseX,
                    out double ellipseY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // ellipseX and ellipseY are written by native code straight into the caller's
            // variables.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistancePointEllipse_0_double_1_double_2_const_MivaNix_Ellipse_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(x, y, Conversion.ToHandle(ellipse), Conversion.ToHandle(image), out ellipseX, out ellipseY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance with the segment-side pair first and the ellipse-side pair second.
        /// </summary>
        public static double DistanceSegmentEllipse(
                    MivaNix.LineSegment segment,
                    MivaNix.Ellipse ellipse,
                    MivaNix.IImage image,
                    out double segmentX,
                    out double segmentY,
                    out double ellipseX,
                    out double ellipseY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // The segment handle goes first and the ellipse handle second, matching the extern.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistanceSegmentEllipse_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Ellipse_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(segment), Conversion.ToHandle(ellipse), Conversion.ToHandle(image), out segmentX, out segmentY, out ellipseX, out ellipseY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance from (x, y) to the polygon, together with the coordinate pair
        /// reported on the polygon side.
        /// </summary>
        public static double DistancePointPolygon(
                    double x,
                    double y,
                    MivaNix.Polygon polygon,
                    MivaNix.IImage image,
                    out double polygonX,
                    out double polygonY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // The polygon is passed only as a handle. Its vertices are never read on the managed
            // side.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistancePointPolygon_0_double_1_double_2_const_MivaNix_Polygon_ref__3_const_MivaNix_IImage_ptr__4_double_ref__5_double_ref_(x, y, Conversion.ToHandle(polygon), Conversion.ToHandle(image), out polygonX, out polygonY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance with the segment-side pair before the polygon-side pair.
        /// </summary>
        public static double DistanceSegmentPolygon(
                    MivaNix.LineSegment segment,
                    MivaNix.Polygon polygon,
                    MivaNix.IImage image,
                    out double segmentX,
                    out double segmentY,
                    out double polygonX,
                    out double polygonY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // Four coordinate outs and the distance are filled by a single native call.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistanceSegmentPolygon_0_const_MivaNix_LineSegment_ref__1_const_MivaNix_Polygon_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(segment), Conversion.ToHandle(polygon), Conversion.ToHandle(image), out segmentX, out segmentY, out polygonX, out polygonY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Returns the distance with one coordinate pair for polygon A and one for polygon B, A
        /// first.
        /// </summary>
        public static double DistancePolygonPolygon(
                    MivaNix.Polygon polygonA,
                    MivaNix.Polygon polygonB,
                    MivaNix.IImage image,
                    out double polygonAX,
                    out double polygonAY,
                    out double polygonBX,
                    out double polygonBY) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // polygonA and polygonB keep their order into the extern, and so do their out pairs.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistancePolygonPolygon_0_const_MivaNix_Polygon_ref__1_const_MivaNix_Polygon_ref__2_const_MivaNix_IImage_ptr__3_double_ref__4_double_ref__5_double_ref__6_double_ref_(Conversion.ToHandle(polygonA), Conversion.ToHandle(polygonB), Conversion.ToHandle(image), out polygonAX, out polygonAY, out polygonBX, out polygonBY, out nret);
            instanceData.ThrowIfError();
            return nret;
        }

        /// <summary>
        /// Needs no shape handles or image: four coordinates go in, the double result is returned,
        /// and the angle comes back through the out parameter.
        /// </summary>
        public static double DistancePointPoint(
                    double startX,
                    double startY,
                    double endX,
                    double endY,
                    out double angle) {
            Cognex.Rbbt.Interop.InstanceData instanceData;
            double nret;
            // angle is bound directly as an out target, and the returned value is read from nret
            // after the status check.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_DistancePointPoint_0_double_1_double_2_double_3_double_4_double_ref_(startX, startY, endX, endY, out angle, out nret);
            instanceData.ThrowIfError();
            return nret;
        }
        
        /// <summary>
        /// The only instance method that calls native code. The native object this wrapper holds
        /// supplies its text form.
        /// </summary>
        public override string ToString() {
            // Guards the native call, so a wrapper without a handle raises ObjectDisposedException
            // instead of passing an empty handle to native code.
            if ((_interopHandle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData instanceData;
            System.IntPtr nret;
            // Conversion.ToHandle(this) hands the wrapper's own handle to the export, unlike the
            // static wrappers, which only convert their arguments.
            instanceData = InteropSupport.MivaNix_Geometry_MathUtils_ToString_(Conversion.ToHandle(this), out nret);
            instanceData.ThrowIfError();
            // The native text pointer is turned into a managed string only after the status check
            // has passed.
            return Conversion.GetString(nret);
        }
        
        /// <summary>
        /// The hash comes from the native address, so any two wrappers over the same native object
        /// give the same value. That keeps hashing consistent with Equals.
        /// </summary>
        public override int GetHashCode() {
            if ((Handle == null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // Reads Address through the Handle property. After the null check above, this line is
            // reached only with a handle present.
            return Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Equality here holds only for another MathUtils wrapping the same native address.
        /// </summary>
        public override bool Equals(object obj) {
            // The as-cast gives null both for a null argument and for an object of any other type,
            // and both cases fall into the false branch below.
            MivaNix.Geometry.MathUtils other = obj as MivaNix.Geometry.MathUtils;
            if (((object)other == null)) {
                return false;
            }
            // Compares hashes first as a cheap filter: equal addresses always hash alike, so this
            // step never rejects a true match. Example: wrappers over the same address pass both
            // checks and return true, while wrappers over different addresses usually stop at the
            // hash step. Because GetHashCode runs on both sides, a null handle on either wrapper
            // raises ObjectDisposedException here instead of returning false.
            return ((other.GetHashCode() == GetHashCode()) && Handle.Address.Equals(other.Handle.Address));
        }
        
        /// <summary>
        /// Casting to object makes these null tests plain reference checks and avoids calling this
        /// operator again. Examples: null == null gives true; null == x gives false; x == null
        /// reaches Equals, which returns false; x == y defers to the address comparison in Equals.
        /// </summary>
        public static bool operator ==(MivaNix.Geometry.MathUtils a, MivaNix.Geometry.MathUtils b) {
            if ((object)a == null) {
                return ((object)b == null);
            }
            return (a.Equals(b));
        }
        
        /// <summary>
        /// Defined as the exact negation of ==, so the two operators can never disagree, including
        /// when one or both sides are null.
        /// </summary>
        public static bool operator !=(MivaNix.Geometry.MathUtils a, MivaNix.Geometry.MathUtils b) {
            return (!(a == b));
        }
    }
}
