/*
 * Declares managed views of COM interfaces for interactive graphics so that .NET code can call a
 * native object through its runtime callable wrapper. No member has a managed body: each method
 * and accessor is marked InternalCall with MethodCodeType.Runtime, so the runtime forwards the
 * call to the COM object and marshals arguments as the attributes specify (interface pointers,
 * BSTR strings, VARIANT objects). ICogGraphicInteractive extends ICogGraphic with drawing,
 * mapping, dragging and highlighting calls. ICogGraphicInteractiveHandle redeclares those members
 * under the same dispatch IDs and adds SetLockAndVisible. The collection interface enumerates
 * through EnumeratorToEnumVariantMarshaler and edits by index, with Add's Index defaulting to -1.
 * Its _Disp form hides those members with new declarations and adds Count, an indexer, Tag and
 * event-delivery members, while the dispatch-only events interface is mirrored by two delegates
 * with the same DragGraphic parameter.
 */
namespace Cognex.VisionPro.Interop {
    
    
    /// <summary>
    /// CogGraphicInteractive class
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("333929AC-1F37-4177-96E7-1420A56537C7")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICogGraphicInteractive : Cognex.VisionPro.Interop.ICogGraphic {
        
        /// <summary>
        /// GraphicRectangle method
        /// </summary>
        /// <param name="MapInfo">CogGraphicMapInfo object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846853)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// MapGraphic method
        /// </summary>
        /// <param name="Transform">ICogTransform2D object</param>
        /// <param name="MapInfo">CogGraphicMapInfo object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846883)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Draw method
        /// </summary>
        /// <param name="RenderContext">CogRenderContext object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846855)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Draw([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// CopyBase method
        /// </summary>
        /// <param name="CopyFlags">CogCopyShapeConstants object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846946)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// DistanceFrom method
        /// </summary>
        /// <param name="XLoc">double value</param>
        /// <param name="YLoc">double value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846929)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double DistanceFrom([System.Runtime.InteropServices.In()] double XLoc, [System.Runtime.InteropServices.In()] double YLoc);
        
        /// <summary>
        /// DragAnimate method
        /// </summary>
        /// <param name="StartX">double value</param>
        /// <param name="StartY">double value</param>
        /// <param name="NowX">double value</param>
        /// <param name="NowY">double value</param>
        /// <param name="PrimaryGraphic">bool value</param>
        /// <param name="MapInfo">CogGraphicMapInfo object</param>
        /// <param name="Animation">CogGraphicCollection object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846930)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DragAnimate([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double NowX, [System.Runtime.InteropServices.In()] double NowY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        
        /// <summary>
        /// DragStop method
        /// </summary>
        /// <param name="StartX">double value</param>
        /// <param name="StartY">double value</param>
        /// <param name="EndX">double value</param>
        /// <param name="EndY">double value</param>
        /// <param name="PrimaryGraphic">bool value</param>
        /// <param name="MapInfo">CogGraphicMapInfo object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846931)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DragStop([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// ShowHandles method
        /// </summary>
        /// <param name="On">bool value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846932)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ShowHandles([System.Runtime.InteropServices.In()] bool On);
        
        /// <summary>
        /// SetHandleTarget method
        /// </summary>
        /// <param name="X">double value</param>
        /// <param name="Y">double value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16847023)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SetHandleTarget([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// AdviseHighlighter method
        /// </summary>
        /// <param name="ShapeX">double value</param>
        /// <param name="ShapeY">double value</param>
        /// <param name="ScreenX">int value</param>
        /// <param name="ScreenY">int value</param>
        /// <param name="ScreenFromShape">ICogTransform2D object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846889)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void AdviseHighlighter([System.Runtime.InteropServices.In()] double ShapeX, [System.Runtime.InteropServices.In()] double ShapeY, [System.Runtime.InteropServices.In()] int ScreenX, [System.Runtime.InteropServices.In()] int ScreenY, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// UnadviseHighlighter method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846890)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void UnadviseHighlighter();
    }
    
    /// <summary>
    /// CogGraphicInteractiveCollection class
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("34C96E6E-202B-4B04-AECA-D2B1442C78FA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICogGraphicInteractiveCollection : System.Collections.IEnumerable {
        
        /// <summary>
        /// GetEnumerator method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// FindItem method
        /// </summary>
        /// <param name="Item">ICogGraphicInteractive object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16916488)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int FindItem([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogGraphicInteractive Item);
        
        /// <summary>
        /// Remove method
        /// </summary>
        /// <param name="Index">int value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16916481)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Remove([System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Move method
        /// </summary>
        /// <param name="FromIndex">int value</param>
        /// <param name="ToIndex">int value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16916482)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Move([System.Runtime.InteropServices.In()] int FromIndex, [System.Runtime.InteropServices.In()] int ToIndex);
        
        /// <summary>
        /// Clear method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16916483)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Clear();
        
        /// <summary>
        /// Add method
        /// </summary>
        /// <param name="Item">ICogGraphicInteractive object</param>
        /// <param name="Index">int value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16916484)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Add([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogGraphicInteractive Item, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute((int)-1)] [System.Runtime.InteropServices.In()] int Index);
    }
    /// <summary>
    /// ICogGraphicInteractiveCollection_Disp interface
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DCA211CB-E79A-46FE-BF15-3F81183A7D22")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICogGraphicInteractiveCollection_Disp : ICogGraphicInteractiveCollection {
        
        /// <summary>
        /// GetEnumerator method
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Count property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16916487)]
        int Count {
            // Count has only a getter, so it is read-only from managed code, and membership
            // changes go through Add, Remove, Clear and the indexer setter. Nothing in this
            // interface stores the value. Each read is forwarded to the COM object behind the
            // wrapper, so two reads separated by an Add or Remove can return different numbers,
            // and a value read earlier should not be reused as a loop bound after the collection
            // has been edited.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Item property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Cognex.VisionPro.Interop.ICogGraphicInteractive this[[System.Runtime.InteropServices.In()] int Index] {
            // The getter receives the element at Index as a native interface pointer, which the
            // interop layer wraps as ICogGraphicInteractive before returning it. How an Index
            // outside the collection's range is handled is decided by the COM object, not by this
            // declaration. Because the method is not marked PreserveSig, a failing HRESULT from
            // that object reaches managed callers as a thrown exception rather than as a return
            // code.
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Assignment passes the new item into the COM object as an in-only interface pointer,
            // marshaled the same way as Add's Item argument. Unlike Add, whose Index is optional
            // and defaults to -1 when omitted, the setter always names an explicit Index taken
            // from the indexer expression. Like the getter, a failing HRESULT from the COM object
            // comes back to the caller as a thrown exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// FindItem method
        /// </summary>
        /// <param name="Item">ICogGraphicInteractive object</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new int FindItem([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogGraphicInteractive Item);
        
        /// <summary>
        /// Remove method
        /// </summary>
        /// <param name="Index">int value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new void Remove([System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Move method
        /// </summary>
        /// <param name="FromIndex">int value</param>
        /// <param name="ToIndex">int value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new void Move([System.Runtime.InteropServices.In()] int FromIndex, [System.Runtime.InteropServices.In()] int ToIndex);
        
        /// <summary>
        /// Clear method
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new void Clear();
        
        /// <summary>
        /// Add method
        /// </summary>
        /// <param name="Item">ICogGraphicInteractive object</param>
        /// <param name="Index">int value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new void Add([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogGraphicInteractive Item, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute((int)-1)] [System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// GetLocalComputerName method
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        string GetLocalComputerName();
        
        /// <summary>
        /// Clone method
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// CreateObject method
        /// </summary>
        /// <param name="ProgIDOrClassID">string value</param>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        object CreateObject([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag property
        /// </summary>
        object Tag {
            // The value is returned as a VARIANT (UnmanagedType.Struct on an object) and converted
            // to a managed object. Whatever the COM side stored therefore comes back as a boxed
            // primitive, a string, a COM wrapper or null, depending on the variant's type. Callers
            // must cast or type-test the result rather than assume a fixed type.
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // The setter marshals the assigned object in as a VARIANT, so only values the interop
            // layer can convert to a variant can be stored. let_Tag, declared below with the same
            // VARIANT marshaling, is a separate entry point. A C# assignment to Tag uses this
            // accessor, while let_Tag is reached only by calling it by name.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// let_Tag method
        /// </summary>
        /// <param name="pVal">object value</param>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void let_Tag([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object pVal);
        
        /// <summary>
        /// HasChanged property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16822289)]
        bool HasChanged {
            // HasChanged carries no MarshalAs attribute, so the bool uses the COM interop default,
            // a VARIANT_BOOL, and the native value is converted to true or false on return. The
            // read is forwarded to the COM object each time, and nothing in this interface caches
            // it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // HasChanged also has a setter, so managed code can write the flag directly as well as
            // read it. The In attribute marks the value as passed only into the COM object, with
            // nothing copied back to the caller.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// SuspendEventDelivery method
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// ResumeAndFireEvent method
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// EventDeliverySuspended property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended {
            // EventDeliverySuspended has only a getter, so managed code can read it but has no
            // accessor to set it. SuspendEventDelivery and ResumeAndFireEvent take no arguments
            // and return nothing, which makes this getter the one member here that hands back a
            // value tied to event delivery. Its type is int rather than bool, so nothing in the
            // declaration limits it to 0 and 1.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }
    
    /// <summary>
    /// ICogGraphicInteractiveEvents interface
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F689BB13-EF27-41EF-AE11-4DF17AC10AA0")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface ICogGraphicInteractiveEvents {

        /// <summary>
        /// Dragging method
        /// </summary>
        /// <param name="DragGraphic">ICogGraphicInteractive object</param>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Dragging([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogGraphicInteractive DragGraphic);
        
        /// <summary>
        /// DraggingStopped method
        /// </summary>
        /// <param name="DragGraphic">ICogGraphicInteractive object</param>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DraggingStopped([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogGraphicInteractive DragGraphic);
    }
    
    /// <summary>
    /// ICogGraphicInteractiveEvents_DraggingEventHandler delegate
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ICogGraphicInteractiveEvents_DraggingEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogGraphicInteractive DragGraphic);
    
    /// <summary>
    /// ICogGraphicInteractiveEvents_DraggingStoppedEventHandler delegate
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ICogGraphicInteractiveEvents_DraggingStoppedEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogGraphicInteractive DragGraphic);
    
    /// <summary>
    /// CogGraphicInteractiveHandle class
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICogGraphicInteractiveHandle : Cognex.VisionPro.Interop.ICogGraphicInteractive {
        
        /// <summary>
        /// GraphicRectangle method
        /// </summary>
        /// <param name="MapInfo">CogGraphicMapInfo object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846853)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// MapGraphic method
        /// </summary>
        /// <param name="Transform">ICogTransform2D object</param>
        /// <param name="MapInfo">CogGraphicMapInfo object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846883)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Draw method
        /// </summary>
        /// <param name="RenderContext">CogRenderContext object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846855)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Draw([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// CopyBase method
        /// </summary>
        /// <param name="CopyFlags">CogCopyShapeConstants object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846946)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// DistanceFrom method
        /// </summary>
        /// <param name="XLoc">double value</param>
        /// <param name="YLoc">double value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846929)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double DistanceFrom([System.Runtime.InteropServices.In()] double XLoc, [System.Runtime.InteropServices.In()] double YLoc);
        
        /// <summary>
        /// DragAnimate method
        /// </summary>
        /// <param name="StartX">double value</param>
        /// <param name="StartY">double value</param>
        /// <param name="NowX">double value</param>
        /// <param name="NowY">double value</param>
        /// <param name="PrimaryGraphic">bool value</param>
        /// <param name="MapInfo">CogGraphicMapInfo object</param>
        /// <param name="Animation">CogGraphicCollection object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846930)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DragAnimate([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double NowX, [System.Runtime.InteropServices.In()] double NowY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        
        /// <summary>
        /// DragStop method
        /// </summary>
        /// <param name="StartX">double value</param>
        /// <param name="StartY">double value</param>
        /// <param name="EndX">double value</param>
        /// <param name="EndY">double value</param>
        /// <param name="PrimaryGraphic">bool value</param>
        /// <param name="MapInfo">CogGraphicMapInfo object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846931)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DragStop([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// ShowHandles method
        /// </summary>
        /// <param name="On">bool value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846932)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ShowHandles([System.Runtime.InteropServices.In()] bool On);
        
        /// <summary>
        /// SetHandleTarget method
        /// </summary>
        /// <param name="X">double value</param>
        /// <param name="Y">double value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16847023)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SetHandleTarget([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// AdviseHighlighter method
        /// </summary>
        /// <param name="ShapeX">double value</param>
        /// <param name="ShapeY">double value</param>
        /// <param name="ScreenX">int value</param>
        /// <param name="ScreenY">int value</param>
        /// <param name="ScreenFromShape">ICogTransform2D object</param>
        [System.Runtime.InteropServices.DispIdAttribute(16846889)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void AdviseHighlighter([System.Runtime.InteropServices.In()] double ShapeX, [System.Runtime.InteropServices.In()] double ShapeY, [System.Runtime.InteropServices.In()] int ScreenX, [System.Runtime.InteropServices.In()] int ScreenY, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// UnadviseHighlighter method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846890)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// SetLockAndVisible method
        /// </summary>
        /// <param name="Lock">bool value</param>
        /// <param name="Visible">bool value</param>
        [System.Runtime.InteropServices.DispIdAttribute(16879839)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SetLockAndVisible([System.Runtime.InteropServices.In()] bool Lock, [System.Runtime.InteropServices.In()] bool Visible);
    }
}
