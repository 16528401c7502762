/*
 * Declares a set of bit-valued rectangle DOF constants and a COM-imported rectangle class whose
 * members are all extern calls that the .NET runtime forwards to an underlying COM object. The
 * class declares no fields, so any geometry, persistence, event or interaction state lives in the
 * COM object. The wrapper only fixes how arguments cross the boundary: interfaces go as interface
 * pointers, strings as BSTRs and one object as a VARIANT. Shape operations return further wrapper
 * references such as CogRectangle, CogRectangleAffine or ICogShape, which callers chain into more
 * calls. Several members appear twice, once public and once as an explicit interface
 * implementation, so the static type of the reference decides which one a call binds to.
 */
namespace Cognex.VisionPro.Interop {
    
    
    /// <summary>
    /// The values sit on separate bits, so they can be OR-ed together. The enum has no
    /// FlagsAttribute, so a combined value such as Size | Scale (1 | 2 = 3) prints as "3" from
    /// ToString rather than as the two names.
    /// </summary>
    public enum CogRectangleDOFConstants {
        
        /// <summary>
        /// Zero sets no bit. Enum.HasFlag(cogRectangleDOFNone) returns true for every value, so
        /// test for this one with == instead.
        /// </summary>
        cogRectangleDOFNone = 0,
        
        /// <summary>
        /// Size and Scale take the two lowest bits (1 and 2), so each can be set or cleared without
        /// touching the other or Position.
        /// </summary>
        cogRectangleDOFSize = 1,
        
        cogRectangleDOFScale = 2,
        
        /// <summary>
        /// -2147483648 is int.MinValue, the value with only the top bit of the 32-bit enum set.
        /// Size | Position gives -2147483647, a negative number, so a check such as value &gt; 0
        /// cannot tell whether a bit is present; mask with &amp; instead.
        /// </summary>
        cogRectangleDOFPosition = -2147483648,
        
        /// <summary>
        /// -1 has all 32 bits set, so it contains Size, Scale, Position and every other bit. (All
        /// &amp; Scale) == Scale holds, but All == (Size | Scale | Position) does not, since those
        /// three OR to -2147483645.
        /// </summary>
        cogRectangleDOFAll = -1,
    }

    
    
    
    
    /// <summary>
    /// ComImport with this Guid makes new CogRectangleClass() create the COM object by that class
    /// ID instead of running managed constructor code, and FCanCreate marks the class as creatable.
    /// ClassInterfaceType.None means no class interface is exposed, so COM clients see the object
    /// only through the interfaces in the base list. Each member is extern with InternalCall: the
    /// runtime forwards the call to the COM object and turns a failing HRESULT into an exception.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("B096B3E2-886E-11D2-AD21-006097FE57F1")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGr" +
        "aphicInteractiveEvents\0\0")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogRectangleClass : ICogRectangle, CogRectangle, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event {
        
        /// <summary>
        /// The DispId is the dispatch identifier used when this method is called through IDispatch.
        /// It must match the COM type's own identifier, so changing it breaks late-bound callers;
        /// direct interface calls go by vtable slot and ignore it. The four doubles pass by value
        /// in the order X, Y, Width, Height.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879654)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetXYWidthHeight(
                    [global::System.Runtime.InteropServices.InAttribute()] double X, 
                    [global::System.Runtime.InteropServices.InAttribute()] double Y, 
                    [global::System.Runtime.InteropServices.InAttribute()] double Width, 
                    [global::System.Runtime.InteropServices.InAttribute()] double Height);
        
        /// <summary>
        /// Returns the four values through out parameters in the same order that SetXYWidthHeight
        /// takes them, so a result that was read can be passed straight back. OptionalAttribute
        /// does not let C# omit an out argument, so callers must supply all four, e.g.
        /// GetXYWidthHeight(out var x, out var y, out var w, out var h).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879655)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetXYWidthHeight(
                    [global::System.Runtime.InteropServices.OptionalAttribute()] out double X, 
                    [global::System.Runtime.InteropServices.OptionalAttribute()] out double Y, 
                    [global::System.Runtime.InteropServices.OptionalAttribute()] out double Width, 
                    [global::System.Runtime.InteropServices.OptionalAttribute()] out double Height);
        
        /// <summary>
        /// Has the same argument layout as SetXYWidthHeight, with the first pair named CenterX and
        /// CenterY. Both setters take four doubles, so the compiler cannot catch a call made to the
        /// wrong one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879656)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCenterWidthHeight(
                    [global::System.Runtime.InteropServices.InAttribute()] double CenterX, 
                    [global::System.Runtime.InteropServices.InAttribute()] double CenterY, 
                    [global::System.Runtime.InteropServices.InAttribute()] double Width, 
                    [global::System.Runtime.InteropServices.InAttribute()] double Height);
        
        /// <summary>
        /// Counterpart of SetCenterWidthHeight with the same argument order. As with
        /// GetXYWidthHeight, every out argument must be supplied from C#.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879657)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetCenterWidthHeight(
                    [global::System.Runtime.InteropServices.OptionalAttribute()] out double CenterX, 
                    [global::System.Runtime.InteropServices.OptionalAttribute()] out double CenterY, 
                    [global::System.Runtime.InteropServices.OptionalAttribute()] out double Width, 
                    [global::System.Runtime.InteropServices.OptionalAttribute()] out double Height);
        
        /// <summary>
        /// Other is marshaled as an interface pointer, and the result comes back as a CogRectangle
        /// reference; a null Other goes across as a null pointer. CopyFlags defaults to
        /// cogCopyShapeAll, so Intersect(other) and Intersect(other,
        /// CogCopyShapeConstants.cogCopyShapeAll) make the same call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879658)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangle Intersect(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRectangle Other, 
                    [global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Shares Intersect's signature and marshaling: another CogRectangle in, a CogRectangle
        /// out, and CopyFlags defaulting to cogCopyShapeAll.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879659)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangle Dilate(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRectangle Other, 
                    [global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Same signature as Dilate. Because the two take identical arguments, a call to the wrong
        /// one still compiles.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879660)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangle Erode(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRectangle Other, 
                    [global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Same signature as Intersect. The DispId values in this class are not in declaration
        /// order, so they cannot be worked out from a member's position and each must be kept
        /// exactly as written.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879980)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangle Union(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRectangle Other, 
                    [global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Unlike the other shape operations, this returns a CogRectangleAffine rather than a
        /// CogRectangle, so code that stores the result needs that type. The transform goes across
        /// as a CogTransform2DLinear interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879661)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangleAffine MapLinear(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogTransform2DLinear Transform, 
                    [global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Takes only CopyFlags, which defaults to cogCopyShapeAll, and returns a CogRectangle.
        /// Clone, by contrast, returns the broader ICogObject and needs a cast to reach rectangle
        /// members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16879835)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangle Copy(
                    [global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// The interop marshaler converts the returned BSTR to a managed string and releases it.
        /// The caller receives only the string and has nothing to free.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Returns an ICogObject reference. A cast such as (CogRectangle)obj.Clone() goes through
        /// QueryInterface and throws InvalidCastException if the object does not support that
        /// interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The string is sent as a BSTR, and the returned IUnknown pointer is wrapped as a managed
        /// object. Callers cast it to the interface they need, and the runtime runs QueryInterface
        /// on that cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so any value
        /// convertible to a VARIANT can be passed, such as an int, a string or null.
        /// SpecialNameAttribute marks the method as a special-name member for tools and languages.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void let_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Archive travels as an interface pointer. Options defaults to cogPersistOptionAll, so
        /// Persist(archive) selects that option set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogArchive Archive, 
                    [global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogPersistOptionConstants Options = global::Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        /// <summary>
        /// Takes no arguments and returns no result; a failing HRESULT surfaces only as an
        /// exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// The bool parameter has no MarshalAs, so in this COM call it is marshaled as a two-byte
        /// VARIANT_BOOL (true as -1, false as 0). Save's fClearDirty, by contrast, is a plain int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([global::System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// Writes the class ID into a caller-supplied Guid through an out parameter. This public
        /// method answers calls made on the class type, while the explicit IPersist.GetClassID
        /// below answers calls made through an IPersist reference.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Declared void without PreserveSig, so a failing HRESULT throws, and a success code is
        /// not returned to the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// The stream parameter uses the IStream type of this namespace, not
        /// System.Runtime.InteropServices.ComTypes.IStream. A stream object must implement this
        /// IStream for the call to compile.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.IStream pstm);
        
        /// <summary>
        /// fClearDirty is an int rather than a bool, so pass a nonzero value such as 1 for true and
        /// 0 for false. Unlike the bool parameters elsewhere in the class, it crosses as a
        /// four-byte integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.IStream pstm, [global::System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// The size comes back as a _ULARGE_INTEGER struct through an out parameter rather than as
        /// a ulong, so its value must be read from that struct's fields.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out global::Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// This explicit implementation is reachable only through a reference typed as IPersist; a
        /// call on a CogRectangleClass variable binds to the public GetClassID instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Neither this method nor ResumeAndFireEvent takes arguments, so any state linking the two
        /// calls is held in the COM object; this class declares no fields.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Takes the point as two doubles and returns one double. A call through an ICogRegion
        /// reference goes to the explicit ICogRegion.DistanceToPoint below instead of this method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// Returns the general ICogShape interface, so the caller must cast to a specific shape
        /// interface to use its members. CopyFlags defaults to cogCopyShapeAll.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogShape Map([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// XScale and YScale default to 1, so FitToImage(image) is the same call as
        /// FitToImage(image, 1, 1). The image goes across as an ICogImage interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogImage Image, [global::System.Runtime.InteropServices.InAttribute()] double XScale = 1, [global::System.Runtime.InteropServices.InAttribute()] double YScale = 1);
        
        /// <summary>
        /// Takes the bounding rectangle as a CogRectangle interface pointer, the same type that
        /// EnclosingRectangle returns. One shape's enclosing rectangle can therefore be passed
        /// straight into another shape's FitToBoundingBox.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRectangle BoundingRectangle);
        
        /// <summary>
        /// Returns a CogRectangle reference; CopyFlags defaults to cogCopyShapeAll.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangle EnclosingRectangle([global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// This explicit ICogRegion implementation is chosen only when the static type of the
        /// reference is ICogRegion.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double global::Cognex.VisionPro.Interop.ICogRegion.DistanceToPoint([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// C# does not use the default value written on CopyFlags here. A call through ICogRegion
        /// takes its default from the ICogRegion declaration, so changing the value here changes no
        /// caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.ICogShape global::Cognex.VisionPro.Interop.ICogRegion.Map([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// The same rule applies as for the explicit Map: the defaults of 1 for XScale and YScale
        /// on this explicit implementation are ignored. Calls through ICogRegion use the defaults
        /// that interface declares.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.ICogRegion.FitToImage([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogImage Image, [global::System.Runtime.InteropServices.InAttribute()] double XScale = 1, [global::System.Runtime.InteropServices.InAttribute()] double YScale = 1);
        
        /// <summary>
        /// Reached only through an ICogRegion reference. Its argument marshals exactly as the
        /// public FitToBoundingBox does.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.ICogRegion.FitToBoundingBox([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRectangle BoundingRectangle);
        
        /// <summary>
        /// Explicit ICogRegion version of EnclosingRectangle. Its CopyFlags default is likewise
        /// ignored in favour of the interface's own declaration.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.CogRectangle global::Cognex.VisionPro.Interop.ICogRegion.EnclosingRectangle([global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// FHidden hides the method in type-library browsers but does not limit access from C#.
        /// Both byte arguments range from 0 to 255 and default to the extremes, so CreateRLE()
        /// passes 255 and 0. An int such as 256 cast to byte in an unchecked context wraps to 0.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRLEBuffer CreateRLE([global::System.Runtime.InteropServices.InAttribute()] byte InsidePelValue = 255, [global::System.Runtime.InteropServices.InAttribute()] byte OutsidePelValue = 0);
        
        /// <summary>
        /// MapInfo is passed as a CogGraphicMapInfo interface pointer, and the result returns as a
        /// CogRectangle. An ICogGraphicInteractive reference reaches the explicit version below
        /// rather than this one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Takes a transform and a MapInfo, both as interface pointers, and returns the general
        /// ICogGraphic interface, which needs a cast to reach shape members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogGraphic MapGraphic([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Takes only the render context as an interface pointer and returns nothing; the only
        /// thing that reaches managed code from this call is an exception when it fails.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike Copy, CopyFlags has no default here, so every caller must pass it. The result is
        /// the general ICogGraphic rather than a CogRectangle.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogGraphic CopyBase([global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// This explicit ICogGraphicInteractive implementation is picked only when the reference is
        /// typed as that interface. Its argument and result marshal as for the public
        /// GraphicRectangle.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.CogRectangle global::Cognex.VisionPro.Interop.ICogGraphicInteractive.GraphicRectangle([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Explicit counterpart of MapGraphic for ICogGraphicInteractive references, with the same
        /// marshaling for both interface arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphicInteractive.MapGraphic([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Explicit counterpart of Draw. C# binds to this one only when the call is made through an
        /// ICogGraphicInteractive reference.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.Draw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// Explicit counterpart of CopyBase; as there, CopyFlags has no default and must be passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphicInteractive.CopyBase([global::System.Runtime.InteropServices.InAttribute()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Takes the point as XLoc and YLoc doubles and returns a double. Its signature matches
        /// DistanceToPoint, so the compiler will not flag a call to one that was meant for the
        /// other.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([global::System.Runtime.InteropServices.InAttribute()] double XLoc, [global::System.Runtime.InteropServices.InAttribute()] double YLoc);
        
        /// <summary>
        /// Takes seven arguments in a fixed order: the start point, the current point, the
        /// PrimaryGraphic flag marshaled as a VARIANT_BOOL, then MapInfo and the Animation
        /// collection, both as interface pointers. All four coordinates are doubles, so swapping
        /// StartX and StartY with NowX and NowY still compiles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double NowX, [global::System.Runtime.InteropServices.InAttribute()] double NowY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        
        /// <summary>
        /// Follows DragAnimate's leading arguments, with EndX and EndY in place of NowX and NowY,
        /// and drops the Animation collection, for six arguments in all.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double EndX, [global::System.Runtime.InteropServices.InAttribute()] double EndY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// On is a bool marshaled as a VARIANT_BOOL, as in PostLoad.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([global::System.Runtime.InteropServices.InAttribute()] bool On);
        
        /// <summary>
        /// Takes a point as two doubles and returns no result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// Shape coordinates are doubles while screen coordinates are ints, so a double screen
        /// position needs an explicit cast, which truncates toward zero: 12.7 becomes 12 and -3.9
        /// becomes -3. ScreenFromShape goes across as an ICogTransform2D interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([global::System.Runtime.InteropServices.InAttribute()] double ShapeX, [global::System.Runtime.InteropServices.InAttribute()] double ShapeY, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Takes no arguments, so it carries none of what AdviseHighlighter received; any link
        /// between the two calls is kept by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// Takes only a CogGraphicMapInfo interface pointer as input and returns a transform as an
        /// ICogTransform2D interface pointer wrapped for managed use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
    }
}
