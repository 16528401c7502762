/*
 * Exposes a COM class that walks the segments of a general contour and presents the current
 * segment as a straight line. MoveToPosition, MoveToNext and MoveToPrevious set the position.
 * GetStartEnd and SetStartEnd read or write the segment's end points, and CreateLineSegment and
 * SetFromLineSegment convert between the segment and a standalone CogLineSegment.
 * GetEllipticalArcSegmentIterator returns the arc-typed view. Every member forwards to the native
 * object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, ComImport, Guid("1E7F2E83-2983-44B7-A412-577AC8D1B40F")]
    public class CogGeneralContourLineSegmentIteratorClass : ICogGeneralContourLineSegmentIterator, CogGeneralContourLineSegmentIterator
    {
        [DispId(0x1043003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MoveToPosition([In] int Position);
        [DispId(0x1043004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MoveToNext();
        [DispId(0x1043005), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MoveToPrevious();
        [DispId(0x1043006), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogGeneralContourSegmentIterator Copy([In] int IndexOffset = 0);
        [DispId(0x1045019), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGeneralContourLineSegmentIterator GetLineSegmentIterator();
        [DispId(0x104501a), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator();
        /// <summary>
        /// COM marks these outputs optional, but C# callers must supply all four out variables.
        /// </summary>
        [DispId(0x104501c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStartEnd([Optional] out double StartX, [Optional] out double StartY, [Optional] out double EndX, [Optional] out double EndY);
        [DispId(0x104501d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStartEnd([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY);
        [DispId(0x104501e), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogLineSegment CreateLineSegment();
        /// <summary>
        /// The line segment is passed as a COM interface pointer.
        /// </summary>
        [DispId(0x104501f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFromLineSegment([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment LineSegment);
    }
}
