/*
 * Exposes a COM class, identified by the Guid below, that walks the segments of a general contour
 * and reads or writes the current one as an elliptical arc. Each member is an extern stub that the
 * runtime forwards to the native object. MoveToPosition, MoveToNext and MoveToPrevious change the
 * position held inside that object, and the get, set, create and set-from members then act on the
 * segment at that position. A caller can switch to the line-typed view with
 * GetLineSegmentIterator.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so members are reached only through
    /// the two implemented interfaces. Constructing the class activates the COM object registered
    /// under this Guid.
    /// </summary>
    [ComImport, Guid("4C764E97-B644-4F2D-8F91-3C8D05DA96E7"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity]
    public class CogGeneralContourEllipticalArcSegmentIteratorClass : ICogGeneralContourEllipticalArcSegmentIterator, CogGeneralContourEllipticalArcSegmentIterator
    {
        /// <summary>
        /// Dispatch IDs 0x1043003 to 0x1043006 are the same on every iterator class, so IDispatch
        /// callers bind to the same slots whichever class they hold.
        /// </summary>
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
        /// The COM signature marks every output optional, but C# callers must still pass out
        /// variables for all seven.
        /// </summary>
        [DispId(0x1045025), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStartMidpointEndEllipseFraction([Optional] out double StartX, [Optional] out double StartY, [Optional] out double MidX, [Optional] out double MidY, [Optional] out double EndX, [Optional] out double EndY, [Optional] out double EllipseFraction);
        [DispId(0x1045026), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStartMidpointEndEllipseFraction([In] double StartX, [In] double StartY, [In] double MidX, [In] double MidY, [In] double EndX, [In] double EndY, [In] double EllipseFraction);
        [DispId(0x1045027), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogEllipticalArc CreateEllipticalArc();
        /// <summary>
        /// The arc is marshalled as a COM interface pointer.
        /// </summary>
        [DispId(0x1045028), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFromEllipticalArc([In][MarshalAs(UnmanagedType.Interface)] CogEllipticalArc EllipticalArc);
    }
}
