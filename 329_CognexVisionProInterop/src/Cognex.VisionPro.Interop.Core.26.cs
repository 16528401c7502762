/*
 * Declares a COM interface through which managed code drives a native general-contour graphic
 * object. Every member is a body-less InternalCall stub that the runtime forwards to the object's
 * vtable, marshaling strings as BSTRs, object arguments as interface pointers and Tag as a
 * VARIANT. The members cover display and selection styling, building a contour by adding,
 * replacing, removing and merging segments addressed through segment-iterator objects, an
 * integer-keyed pen table, shape queries and mappings, and drag, handle and highlight hooks for
 * interactive editing. Iterators and pen keys handed back by some calls are arguments to others,
 * so callers keep them and pass them back unchanged. Each member's slot is fixed by its position
 * in the declaration, so members must not be reordered, inserted or removed.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport means no managed code implements this interface; the runtime wraps the native
    /// object in a runtime callable wrapper, and every call below goes through it. No InterfaceType
    /// attribute is given, so the interface is treated as dual: the first seven vtable slots belong
    /// to IUnknown and IDispatch, the Interactive getter takes slot 7, its setter slot 8, the
    /// TipText getter slot 9, and so on in declaration order. No member sets PreserveSig, so a
    /// failing HRESULT from the native side surfaces as a managed exception rather than a return
    /// code.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("D2D32F96-6290-4960-B012-9A39EF55F81C")]
    public interface ICogGeneralContour_Disp : Cognex.VisionPro.Interop.ICogGeneralContour {
        
        /// <summary>
        /// A bool in a COM interface signature marshals by default as a two-byte VARIANT_BOOL, with
        /// true sent as -1 and false as 0, so any nonzero value returned by the native side reads
        /// as true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846863)]
        bool Interactive {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // In marks the setter's value as copied only from caller to callee; nothing is copied
            // back after the call.
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Strings travel as BSTRs: the marshaler allocates a BSTR for the duration of a set and
        /// frees it afterwards, and on get it copies the returned BSTR into a managed string and
        /// frees the native one; a null string passes a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846871)]
        string TipText {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The name passes through as plain text; nothing on the managed side checks that it is
        /// non-empty or names anything, so any validation happens in the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846857)]
        string SelectedSpaceName {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Same VARIANT_BOOL marshaling as Interactive: two slots, getter then setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846858)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Enum values pass as their underlying integer and the marshaler does not check them, so a
        /// cast integer outside the named constants reaches the native object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846859)]
        CogColorConstants Color {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// An unchecked enum like Color; the getter returns whatever integer the native side holds,
        /// even one without a named constant.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A 32-bit int passed by value with no range check here, so zero or negative widths reach
        /// the native side, which decides whether to reject them with a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846861)]
        int LineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Typed with the contour-specific DOF enum, while GraphicDOFEnableBase further down uses
        /// the general graphic DOF enum under a different DispId; the two are separate slots and
        /// separate dispatch entries.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846875)]
        CogGeneralContourDOFConstants GraphicDOFEnable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper. The defaults
        /// are copied into each calling site when it is built: MakeShapeModel() sends Weight 1.0,
        /// Polarity cogShapeModelPolarityUndefined and CopyShape true (as VARIANT_BOOL -1), so
        /// changing a default here reaches existing callers only once they are rebuilt.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.ICogShapeModel MakeShapeModel([System.Runtime.InteropServices.In()] double Weight = 1d, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogShapeModelPolarityConstants Polarity = Cognex.VisionPro.Interop.CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [System.Runtime.InteropServices.In()] bool CopyShape = true);
        
        /// <summary>
        /// Read-only: only a getter slot exists, so assigning it does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059891)]
        int SegmentCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// InitialSegmentIndex defaults to 0, so CreateSegmentIterator() passes 0; no range check
        /// happens on the managed side. The iterator that comes back is the kind of object the add,
        /// replace, remove and merge calls below take as arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator CreateSegmentIterator([System.Runtime.InteropServices.In()] int InitialSegmentIndex = 0);
        
        /// <summary>
        /// Read-only interface property; each get returns a wrapper around whatever pointer the
        /// native side hands back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059892)]
        Cognex.VisionPro.Interop.ICogGraphicMultiPen CustomPens {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Seven arguments, all input-only: an iterator as an interface pointer, then flags and
        /// coordinates for each end. Because StartX, StartY, EndX and EndY are all double, swapping
        /// them still compiles, so named arguments guard the order. A null iterator passes a null
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddLineSegment([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator NextSegment, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY);
        
        /// <summary>
        /// Ten input-only arguments in this order: iterator, start flags and point, midpoint, end
        /// flags and point, then EllipseFraction last; with seven doubles spread across the list, a
        /// misplaced value is not caught at compile time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddEllipticalArcSegment([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator NextSegment, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double MidpointX, [System.Runtime.InteropServices.In()] double MidpointY, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY, [System.Runtime.InteropServices.In()] double EllipseFraction);
        
        /// <summary>
        /// Same argument layout as AddLineSegment, but the first iterator names the segment being
        /// replaced and a new iterator interface pointer is returned, which the caller can hold for
        /// later segment calls.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator ReplaceSegmentWithLineSegment([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator ReplaceSegment, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY);
        
        /// <summary>
        /// The replacement counterpart of AddEllipticalArcSegment, with the same ten-argument
        /// order, returning an iterator interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator ReplaceSegmentWithEllipticalArcSegment([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator ReplaceSegment, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double MidpointX, [System.Runtime.InteropServices.In()] double MidpointY, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY, [System.Runtime.InteropServices.In()] double EllipseFraction);
        
        /// <summary>
        /// Takes one iterator and returns another as an interface pointer, so a caller stepping
        /// through segments can carry on with the returned value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator RemoveSegment([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator ContourSegment);
        
        /// <summary>
        /// Takes a pair of iterators, both input-only interface pointers, and returns nothing; any
        /// failure arrives as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveSegments([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator StartSegment, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator EndSegment);
        
        /// <summary>
        /// Returns a new contour wrapper built from the span between the two iterators; CopyFlags
        /// defaults to cogCopyShapeAll when omitted.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContour CreateContourFromSegments([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator StartSegment, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator EndSegment, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Single-iterator variant of CreateContourFromSegments with the same CopyFlags default.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContour CreateContourFromConnectedSegments([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator ContourSegment, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Takes an iterator, another contour as an interface pointer, start and end vertex flags,
        /// and CopyFlags, which defaults to cogCopyShapeAll; the merged result comes back as a
        /// contour wrapper.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContour MergeContours([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator NextSegment, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGeneralContour OtherContour, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Enum property passed as its underlying integer, unchecked in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059847)]
        Cognex.VisionPro.Interop.CogGeneralContourVertexAdornmentConstants VertexAdornment {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Enum property with a separate DispId from VertexAdornment; values pass unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059852)]
        Cognex.VisionPro.Interop.CogGeneralContourDirectionAdornmentConstants DirectionAdornment {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only double taken from the native retval; no managed setter exists.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059893)]
        double Length {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only VARIANT_BOOL, so any nonzero native value reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059926)]
        bool Closed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Out plus Optional lets COM and late-bound callers leave these out, but C# callers must
        /// still pass out variables; both doubles are copied back only after the call returns
        /// successfully.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PathLengthCenterOfMass([System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.Out()] out double X, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.Out()] out double Y);
        
        /// <summary>
        /// Returns an iterator interface pointer that can be handed straight to the replace and
        /// remove calls.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator NearestSegment([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// Returns a strongly typed contour wrapper, unlike Clone, which returns ICogObject;
        /// CopyFlags defaults to cogCopyShapeAll.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContour Copy([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Takes the concrete linear transform type and returns a contour wrapper, whereas Map
        /// further down takes any ICogTransform2D and returns only ICogShape, which then needs a
        /// cast.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGeneralContour MapLinear([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogTransform2DLinear Transform, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Enum color property with the same unchecked integer passing as Color.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059916)]
        Cognex.VisionPro.Interop.CogColorConstants HighlightColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Plain 32-bit int in both directions with no range check on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059917)]
        int HighlightIndex {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only int; only a getter slot is declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059918)]
        int HighlightRequested {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// No arguments and no result; the call is useful only for its effect on the native object,
        /// and a failing HRESULT still raises an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HighlightRequest();
        
        /// <summary>
        /// Also argument-free; it has its own slot right after HighlightRequest, and the two must
        /// stay in this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HighlightRelinquish();
        
        /// <summary>
        /// Read-only count returned as a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059882)]
        int PenCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// C# allows one indexer per interface; IndexerName gives its accessor the name get_PenKey
        /// so the slot lines up with the native property of that name, and C# callers write
        /// contour[i]. Index is passed unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17059919)]
        [System.Runtime.CompilerServices.IndexerName("PenKey")]
        int this[[System.Runtime.InteropServices.In()] int Index] {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A named property that takes an argument cannot be declared in C# once the single indexer
        /// is used, so this getter is declared as a method; SpecialName marks it as an
        /// accessor-style member.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogGraphicMultiPenPenTypeConstants get_PenType([System.Runtime.InteropServices.In()] int Key);
        
        /// <summary>
        /// Returns an int key; the pen calls below take such integers as their Key, SimplePenKey
        /// and SimplePenKeyWhen arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddSimplePen([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogColorConstants Color, [System.Runtime.InteropServices.In()] int LineWidth, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle);
        
        /// <summary>
        /// Takes three integer keys, one for each of the normal, selected and dragged cases in
        /// parameter order, and returns another int key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddInteractivePen([System.Runtime.InteropServices.In()] int SimplePenKeyWhenNormal, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenSelected, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenDragged);
        
        /// <summary>
        /// Passes the key as-is; whether an unknown key is rejected is up to the native object, and
        /// a rejection surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemovePen([System.Runtime.InteropServices.In()] int Key);
        
        /// <summary>
        /// Optional out parameters as in PathLengthCenterOfMass: C# callers supply all three
        /// variables, which are filled after the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSimplePenAttributes([System.Runtime.InteropServices.In()] int SimplePenKey, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.Out()] out Cognex.VisionPro.Interop.CogColorConstants Color, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.Out()] out int LineWidth, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.Out()] out Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle);
        
        /// <summary>
        /// Same three attributes as GetSimplePenAttributes but input-only; all three are always
        /// sent, since none has a default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSimplePenAttributes([System.Runtime.InteropServices.In()] int SimplePenKey, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogColorConstants Color, [System.Runtime.InteropServices.In()] int LineWidth, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle);
        
        /// <summary>
        /// The three keys come back through optional out parameters in the order normal, selected,
        /// dragged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetInteractivePenAttributes([System.Runtime.InteropServices.In()] int InteractivePenKey, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.Out()] out int SimplePenKeyWhenNormal, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.Out()] out int SimplePenKeyWhenSelected, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.Out()] out int SimplePenKeyWhenDragged);
        
        /// <summary>
        /// Input-only mirror of GetInteractivePenAttributes with the same key order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetInteractivePenAttributes([System.Runtime.InteropServices.In()] int InteractivePenKey, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenNormal, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenSelected, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenDragged);
        
        /// <summary>
        /// The returned BSTR is copied into a managed string and the native copy freed by the
        /// marshaler.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetLocalComputerName();
        
        /// <summary>
        /// The clone comes back typed only as ICogObject; casting it to a more specific interface
        /// makes the runtime query the native object for that interface ID.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The ProgID or class ID string goes in as a BSTR, and the result returns as a raw
        /// IUnknown wrapped in a plain object, so callers must cast it to an interface before use;
        /// a failed cast throws InvalidCastException.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object CreateObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Marshaled as a VARIANT chosen by the runtime type of the value, for example an int
        /// becomes VT_I4 and a string VT_BSTR, while null goes as VT_EMPTY. Tag has no DispId
        /// attribute, unlike the other properties.
        /// </summary>
        object Tag {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Tag has two put entries; a C# property has only one setter, so the other is declared as
        /// this separate method with its own slot immediately after the property's accessors,
        /// taking the value as a VARIANT in the same way.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void let_Tag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Read-write VARIANT_BOOL; setting it sends -1 or 0 to the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16822289)]
        bool HasChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// No arguments and no result; it occupies the slot immediately before ResumeAndFireEvent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// Argument-free like SuspendEventDelivery; any event it raises is fired by the native
        /// object, not by managed code here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Read-only int; its value is maintained entirely on the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The native retval out-parameter becomes the managed return value because PreserveSig is
        /// not set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceToPoint([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// Accepts any ICogTransform2D and returns the general ICogShape, so getting a contour back
        /// needs a cast, which performs an interface query on the native object. CopyFlags defaults
        /// to cogCopyShapeAll.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.ICogShape Map([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Both scales default to 1.0, so FitToImage(image) sends XScale 1.0 and YScale 1.0; the
        /// image goes as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToImage([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage Image, [System.Runtime.InteropServices.In()] double XScale = 1d, [System.Runtime.InteropServices.In()] double YScale = 1d);
        
        /// <summary>
        /// The rectangle is passed as an input-only interface pointer and no result comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToBoundingBox([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRectangle BoundingRectangle);
        
        /// <summary>
        /// Returns a rectangle wrapper; CopyFlags defaults to cogCopyShapeAll.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogRectangle EnclosingRectangle([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Takes a map-info object and returns a rectangle wrapper; there is no default for
        /// MapInfo, so it must always be given.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Both arguments are required interface pointers; the result is typed only as ICogGraphic.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Takes a render context interface pointer and returns nothing; all drawing happens on the
        /// native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike Copy, CopyFlags has no default here, so every caller must pass it; the result is
        /// typed as ICogGraphic.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Read-write VARIANT_BOOL, with getter and setter in consecutive slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846864)]
        bool Selected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Enum color for the selected state, passed unchecked as an integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846865)]
        Cognex.VisionPro.Interop.CogColorConstants SelectedColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Enum line style for the selected state, passed unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846866)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants SelectedLineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Int width with no managed range check, like LineWidthInScreenPixels.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846867)]
        int SelectedLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Enum color used for dragging, passed unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846868)]
        Cognex.VisionPro.Interop.CogColorConstants DragColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Enum line style for dragging, passed unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846869)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants DragLineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Int width for dragging with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846870)]
        int DragLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The cursor travels as a standard OLE picture interface pointer; ComAliasName only
        /// records the OLE type name and does not change how the value is marshaled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846872)]
        [System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// General graphic DOF enum under its own DispId, independent of the contour-specific
        /// GraphicDOFEnable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16847022)]
        Cognex.VisionPro.Interop.CogGraphicDOFConstants GraphicDOFEnableBase {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A separate slot from DistanceToPoint with the same two-double input and double result;
        /// the two are distinct native entries and must both stay in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceFrom([System.Runtime.InteropServices.In()] double XLoc, [System.Runtime.InteropServices.In()] double YLoc);
        
        /// <summary>
        /// Seven input-only arguments: start and current point as doubles, a VARIANT_BOOL flag, a
        /// map-info pointer and a graphic collection pointer passed to the native side for it to
        /// use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragAnimate([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double NowX, [System.Runtime.InteropServices.In()] double NowY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        
        /// <summary>
        /// Same layout as DragAnimate without the collection, ending with the map-info pointer; all
        /// arguments are input-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragStop([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// A single VARIANT_BOOL argument, sent as -1 for true and 0 for false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowHandles([System.Runtime.InteropServices.In()] bool On);
        
        /// <summary>
        /// Two input-only doubles and no result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHandleTarget([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// Mixes double shape coordinates with int screen coordinates, followed by a transform
        /// interface pointer; swapping a shape pair for a screen pair fails to compile only because
        /// their types differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AdviseHighlighter([System.Runtime.InteropServices.In()] double ShapeX, [System.Runtime.InteropServices.In()] double ShapeY, [System.Runtime.InteropServices.In()] int ScreenX, [System.Runtime.InteropServices.In()] int ScreenY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Argument-free; it sits in the slot right after AdviseHighlighter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Read-write interface property; setting null sends a null pointer, and any rejection
        /// comes back as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846873)]
        Cognex.VisionPro.Interop.ICogGraphicParentChild Parent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only interface property returning a children collection wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846874)]
        Cognex.VisionPro.Interop.CogGraphicChildren Children {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes a map-info pointer and returns the transform as ICogTransform2D; it is the last
        /// slot of the interface, so new members cannot be appended here without a matching native
        /// slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
    }
}
