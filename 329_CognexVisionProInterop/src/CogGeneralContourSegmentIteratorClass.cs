/*
 * Exposes the general COM segment iterator class, which implements the base iterator interface,
 * the line and elliptical-arc iterator interfaces, and ICogObject. The movement, copy and
 * view-switching members appear once as public methods and again as explicit implementations for
 * the line interface and for the arc interface. Because of this, a call made through a reference
 * of one of those interface types lands on its own stub and vtable slot. The line members handle
 * start and end points; the arc members add a midpoint and an ellipse fraction. The ICogObject
 * members cover tagging, cloning, the local computer name and object creation, and all members
 * forward to the native object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ClassInterfaceType.None generates no class interface. Callers therefore work through the
    /// base interface, its coclass interface CogGeneralContourSegmentIterator, or the other listed
    /// interfaces.
    /// </summary>
    [ComImport, Guid("29D2AFE4-D084-471F-9864-8862B7A1ECC5"), SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None)]
    public class CogGeneralContourSegmentIteratorClass : ICogGeneralContourSegmentIterator, CogGeneralContourSegmentIterator, ICogGeneralContourLineSegmentIterator, ICogGeneralContourEllipticalArcSegmentIterator, ICogObject
    {
        /// <summary>
        /// These public members carry dispatch IDs and implement the base interface. They also
        /// serve any interface member with a matching signature that has no explicit implementation
        /// below.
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
        /// These are explicit implementations for the line interface. A C# caller holding an
        /// ICogGeneralContourLineSegmentIterator reference reaches these stubs, not the public
        /// members above, even though the signatures match.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogGeneralContourLineSegmentIterator.MoveToPosition([In] int Position);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogGeneralContourLineSegmentIterator.MoveToNext();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogGeneralContourLineSegmentIterator.MoveToPrevious();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogGeneralContourSegmentIterator ICogGeneralContourLineSegmentIterator.Copy([In] int IndexOffset = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGeneralContourLineSegmentIterator ICogGeneralContourLineSegmentIterator.GetLineSegmentIterator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGeneralContourEllipticalArcSegmentIterator ICogGeneralContourLineSegmentIterator.GetEllipticalArcSegmentIterator();
        /// <summary>
        /// The line-only members have no explicit twin, so each public method here implements the
        /// member for every listed interface that declares it. COM marks the outputs optional, but
        /// C# callers must still pass all four out variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStartEnd([Optional] out double StartX, [Optional] out double StartY, [Optional] out double EndX, [Optional] out double EndY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStartEnd([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogLineSegment CreateLineSegment();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFromLineSegment([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment LineSegment);
        /// <summary>
        /// The same pattern applies to the arc interface: calls through an
        /// ICogGeneralContourEllipticalArcSegmentIterator reference land on these stubs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogGeneralContourEllipticalArcSegmentIterator.MoveToPosition([In] int Position);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogGeneralContourEllipticalArcSegmentIterator.MoveToNext();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogGeneralContourEllipticalArcSegmentIterator.MoveToPrevious();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogGeneralContourSegmentIterator ICogGeneralContourEllipticalArcSegmentIterator.Copy([In] int IndexOffset = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGeneralContourLineSegmentIterator ICogGeneralContourEllipticalArcSegmentIterator.GetLineSegmentIterator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGeneralContourEllipticalArcSegmentIterator ICogGeneralContourEllipticalArcSegmentIterator.GetEllipticalArcSegmentIterator();
        /// <summary>
        /// COM marks all seven outputs optional, but C# callers must still supply each out
        /// variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStartMidpointEndEllipseFraction([Optional] out double StartX, [Optional] out double StartY, [Optional] out double MidX, [Optional] out double MidY, [Optional] out double EndX, [Optional] out double EndY, [Optional] out double EllipseFraction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStartMidpointEndEllipseFraction([In] double StartX, [In] double StartY, [In] double MidX, [In] double MidY, [In] double EndX, [In] double EndY, [In] double EllipseFraction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogEllipticalArc CreateEllipticalArc();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFromEllipticalArc([In][MarshalAs(UnmanagedType.Interface)] CogEllipticalArc EllipticalArc);
        /// <summary>
        /// SpecialName marks this as an accessor. The value is marshalled as a VARIANT, so any
        /// boxed value can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The identifier goes out as a BSTR. The result returns as a raw IUnknown typed object, so
        /// callers must cast it to the interface they expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
    }
}
