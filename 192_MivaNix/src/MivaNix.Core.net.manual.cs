/*
 * Wraps a native circle object in a managed class that acts as a shape, a region and an
 * interactive graphic. Each property and method first checks that a handle is present. It then
 * passes the native pointer from Conversion.ToHandle to a matching entry point in the nested
 * InteropSupport class and turns the returned status into an exception with ThrowIfError. Only
 * after that does it read the out value, converting native pointers into strings or wrapper
 * objects. The three events register managed callbacks with native code through EventManager and
 * the nested event classes, each under its own fixed id. Hash code, Equals and the equality
 * operators all work on the native address held by the handle, not on the circle's geometry.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Cognex.Rbbt.Interop;
using MivaNix;

namespace MivaNix
{
  /// <summary>
  /// Represents a circle that can be used as a region and as an interactive graphic.
  /// A circle is an area-based shape specified by its center and radius.
  /// 
  /// Call the Circle.SuspendChangedEvent method before a batch of Circle object modifications and the
  /// Circle.ResumeAndRaiseChangedEvent method when the batch is complete.
  ///<seealso cref="MivaNix.Circle"/>
  ///<seealso cref="MivaNix.IShape"/>
  ///<seealso cref="MivaNix.GraphicInteractiveBase"/>
  ///<seealso cref="GraphicInteractiveBase.Changed"/>
  ///<seealso cref="IShape.DistanceToPoint"/>
  ///<seealso cref="IShape.EnclosingRectangle"/>
  ///<seealso cref="IShape.Map"/>
  ///<seealso cref="GraphicInteractiveBase.ResumeAndRaiseChangedEvent"/>
  ///<seealso cref="GraphicInteractiveBase.GraphicDOFEnableBase"/>
  ///<seealso cref="MivaNix.IDiamondGraphicShape"/>
  /// </summary>
  public sealed class Circle : GraphicInteractiveBase, IRegion , IShape , IChangedEvent , Cognex.Rbbt.IObject, IDiamondGraphicShape
  {
    /// <summary>
    /// The native object handle, set once by either constructor and exposed through Handle. Every
    /// member tests Handle for null and throws ObjectDisposedException before any native call, so
    /// nothing reaches native code without a handle.
    /// </summary>
    private InteropHandle _interopHandle;
    /// <summary>
    /// Bit flag used to enable dragging along the X axis.
    /// </summary>
    public const long SfCenterX = 0x400000L;
    
    /// <summary>
    /// Bit flag used to enable dragging along the Y axis.
    /// </summary>
    public const long SfCenterY = 0x800000L;
    
    /// <summary>
    /// Bit flag used to enable increasing the radius of the circle.
    /// </summary>
    public const long SfRadius = 0x1000000L;
    
    /// <summary>
    /// Area flag.
    /// </summary>
    public const long SfArea = 0x2000000L;
    
    /// <summary>
    /// Perimeter flag.
    /// </summary>
    public const long SfPerimeter = 0x4000000L;
#pragma warning disable IDE1006

    /// <summary>
    /// Returns the stored field as the IInteropHandle interface. The null checks in this class test
    /// this property, and GetHashCode and Equals read its Address.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }
    /// <summary>
    /// Asks native code to create a circle. ThrowIfError runs on the returned status before the out
    /// value is wrapped, so a failed construction throws and no handle is stored.
    /// </summary>
    public Circle()
    {
      InstanceData _result = InteropSupport.MivaNix_Circle_Construct_(out InstanceData result);
      _result.ThrowIfError();
      _interopHandle = new InteropHandle(result);
    }
    /// <summary>
    /// Wraps a handle that was obtained elsewhere and makes no native call. The handle is stored
    /// exactly as given; if it is null, every member of this object throws ObjectDisposedException.
    /// </summary>
    internal Circle(InteropHandle handle)
    {
      _interopHandle = handle;
    }
    /// <summary>
    /// Both add and remove go through EventManager under id 0 for this handle. The type argument
    /// InteropSupport.ChangedEvent selects the class whose Subscribe calls the native changed-event
    /// entry point. Unsubscribe must use the same id that Subscribe used, so each event in this
    /// class keeps one fixed id.
    /// </summary>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        // This check runs before EventManager sees the handle, so adding a handler to an object
        // without a handle throws here instead of reaching native code.
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Removal passes only the handle, the id and the delegate. The event class is chosen at
        // subscribe time, so the id is what ties this call to the earlier registration.
        EventManager.Unsubscribe(Handle, 0L, value);
      }
    }
    /// <summary>
    /// Dragging uses id 1 and the DraggingEvent class. The ids 0, 1 and 2 keep the three events
    /// apart on the same handle.
    /// </summary>
    public override event EventHandler<DraggingEventArgs> Dragging
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingEvent>(Handle, 1L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 1L, value);
      }
    }
    /// <summary>
    /// DraggingStopped uses the same DraggingEventArgs type as Dragging, but it has id 2 and its
    /// own native entry point. Handlers for the two events therefore stay separate.
    /// </summary>
    public override event EventHandler<DraggingEventArgs> DraggingStopped
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingStoppedEvent>(Handle, 2L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 2L, value);
      }
    }
    /// <summary>
    /// Area has no setter in this class. Its value is read from native code on every access and is
    /// not cached here.
    /// </summary>
    public double Area
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Conversion.ToHandle(this) supplies the native instance pointer. The native function
        // returns a status and writes the value into the out parameter.
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_Area(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        // The status is checked before result is returned, so the caller gets the out value only
        // when the native call reported no error.
        _result.ThrowIfError();
        return result;
      }
      
    }
    /// <summary>
    /// Each get and each set is one native round trip. Setting CenterX and then CenterY takes two
    /// calls, whereas SetCenterRadius sets the centre and radius in a single call.
    /// </summary>
    public double CenterX
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_CenterX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // A setter has no value to return, so the status from the native call is checked inline.
        // Any rejection of the new value by native code surfaces as an exception here.
        InteropSupport.MivaNix_Circle_Set_CenterX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double CenterY
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_CenterY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_CenterY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// This property uses CircleDOFConstants and separate native entry points from
    /// GraphicDOFEnableBase, which uses GraphicDOFConstants. Nothing in this class converts between
    /// either enum and the long Sf constants declared above. Those constants are single bits:
    /// SfCenterX is bit 22 (0x400000), SfCenterY is bit 23 and SfRadius is bit 24, so SfCenterX |
    /// SfRadius is 0x1400000.
    /// </summary>
    public CircleDOFConstants GraphicDOFEnable
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_GraphicDOFEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out CircleDOFConstants result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_GraphicDOFEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Perimeter has no setter and is read from native code on each access, like Area.
    /// </summary>
    public double Perimeter
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_Perimeter(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      
    }
    /// <summary>
    /// Radius can be read and written. Any limits on the value are enforced in native code and
    /// reach the caller only as an exception from ThrowIfError.
    /// </summary>
    public double Radius
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_Radius(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_Radius(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Native code returns instance data that Conversion.GetObject turns into a GraphicChildren
    /// wrapper. The property is read-only, so the collection itself is not replaced from here.
    /// </summary>
    public override GraphicChildren Children
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_Children(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
        _result.ThrowIfError();
        // GetObject converts the native instance data into the requested managed type. The
        // conversion happens only after the status check, so it never sees data from a failed
        // call.
        return global::Cognex.Rbbt.Interop.Conversion.GetObject<GraphicChildren>(result);
      }
      
    }
    /// <summary>
    /// Color32 crosses the boundary by value in both directions: the getter receives it through an
    /// out parameter and the setter passes it directly.
    /// </summary>
    public override Color32 Color
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_Color(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_Color(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// FillColor is read and written through its own native entry points, separate from Color.
    /// </summary>
    public override Color32 FillColor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_FillColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_FillColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// DragColor, DragLineStyle and DragLineWidthInScreenPixels each use their own native get and
    /// set calls. The line width is a plain int passed unchanged.
    /// </summary>
    public override Color32 DragColor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_DragColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_DragColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicLineStyleConstants DragLineStyle
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_DragLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicLineStyleConstants result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_DragLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override int DragLineWidthInScreenPixels
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_DragLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_DragLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// This is the base-class form of the degrees-of-freedom setting. It uses its own native entry
    /// point, distinct from the circle-specific GraphicDOFEnable.
    /// </summary>
    public override GraphicDOFConstants GraphicDOFEnableBase
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_GraphicDOFEnableBase(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicDOFConstants result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_GraphicDOFEnableBase(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// The bool is marshalled as one byte (UnmanagedType.I1) in both directions, as declared on the
    /// InteropSupport entry points.
    /// </summary>
    public override bool Interactive
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_Interactive(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_Interactive(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// LineStyle and LineWidthInScreenPixels use their own native entry points, separate from the
    /// drag and selected variants of the same settings.
    /// </summary>
    public override GraphicLineStyleConstants LineStyle
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_LineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicLineStyleConstants result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_LineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override int LineWidthInScreenPixels
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_LineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_LineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// The cursor value is a StandardCursorConstants enum, passed and returned as is.
    /// </summary>
    public override StandardCursorConstants MouseCursor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_MouseCursor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out StandardCursorConstants result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_MouseCursor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// The getter converts the native instance data into an IGraphicParentChild wrapper. The setter
    /// passes the native handle of the given parent obtained through Conversion.ToHandle.
    /// </summary>
    public override IGraphicParentChild Parent
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetObject<IGraphicParentChild>(result);
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    /// <summary>
    /// Selected is a one-byte marshalled bool, like Interactive and Visible.
    /// </summary>
    public override bool Selected
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_Selected(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_Selected(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// SelectedColor, SelectedLineStyle and SelectedLineWidthInScreenPixels mirror the normal and
    /// drag settings, each with its own native get and set calls.
    /// </summary>
    public override Color32 SelectedColor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_SelectedColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_SelectedColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicLineStyleConstants SelectedLineStyle
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_SelectedLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicLineStyleConstants result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_SelectedLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override int SelectedLineWidthInScreenPixels
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_SelectedLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_SelectedLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// The getter receives a native string pointer that Conversion.GetString turns into a managed
    /// string. The setter passes the managed string, which InteropSupport marshals as UTF-8.
    /// </summary>
    public override string TipText
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_TipText(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_TipText(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Visible is another one-byte marshalled bool with paired native get and set calls.
    /// </summary>
    public override bool Visible
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_Visible(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_Visible(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// This class reads ChangedEventSuspended as an int from native code and has no setter for it.
    /// </summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      
    }
    /// <summary>
    /// SelectedSpaceName is handled like TipText: the getter converts a native string pointer and
    /// the setter marshals the value as UTF-8.
    /// </summary>
    public override string SelectedSpaceName
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Circle_Get_SelectedSpaceName(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
      
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Circle_Set_SelectedSpaceName(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Copies the Circle and optionally copies or does not copy underlying objects.
    ///  <param name="copyFlags">
    ///    Indicates whether underlying objects should be copied.
    /// </param>
    ///  <returns>
    ///    The copied Circle object.
    /// </returns>
    /// </summary>
    public Circle Copy(CopyShapeConstants copyFlags)
    {
      // Copy takes the same flags as CopyBase but calls its own native entry point. It returns the
      // result as a Circle wrapper rather than an IGraphic.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Circle_Copy_0_MivaNix_CopyShapeConstantsconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<Circle>(result);
    }
    /// <summary>
    /// Copies this graphic and optionally copies or does not copy underlying objects.
    ///  <param name="copyFlags">
    ///    Indicates whether underlying objects should be copied.
    /// </param>
    ///  <returns>
    ///    The copied IGraphic object.
    /// </returns>
    /// </summary>
    public override IGraphic CopyBase(CopyShapeConstants copyFlags)
    {
      // CopyBase is the override that the base graphic type exposes. Its result is converted to
      // IGraphic, so callers that need a Circle must cast it or use Copy.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Circle_CopyBase_0_MivaNix_CopyShapeConstantsconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<IGraphic>(result);
    }
    /// <summary>
    /// Calculates the smallest distance from a given point to the boundary of the shape.
    ///  <param name="x">
    ///    The x-coordinate of the point.
    /// </param>     <param name="y">
    ///    The y-coordinate of the point.
    /// </param>
    ///  <returns>
    ///    The distance from the given point to the closest point on the boundary of the shape.
    /// </returns>
    /// </summary>
    public double DistanceToPoint(double x, double y)
    {
      // Both coordinates go to native code in one call, and the distance comes back through an out
      // parameter after the status check.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Circle_DistanceToPoint_0_double_1_doubleconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, out double result);
      _result.ThrowIfError();
      return result;
    }
    /// <summary>
    /// Computes an axis-aligned rectangle that bounds the shape.
    ///  <param name="copyFlags">
    ///    Indicates whether underlying objects should be copied.
    /// </param>
    ///  <returns>
    ///    The enclosing rectangle of the shape.
    /// </returns>
    /// </summary>
    public Rectangle EnclosingRectangle(CopyShapeConstants copyFlags)
    {
      // The flags are forwarded to native code, and the result is converted into a Rectangle
      // wrapper.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Circle_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<Rectangle>(result);
    }
    /// <summary>
    /// Adjusts the radius and center of this circle so it fits within the passed rectangle.
    ///  <param name="boundingRectangle">
    ///    The rectangle around which to fit this circle.
    /// </param>
    /// </summary>
    public void FitToBoundingBox(MivaNix.Rectangle boundingRectangle)
    {
      // Passes the rectangle's native handle and changes this circle in place; nothing is
      // returned. As with the setters, a change is visible only through later reads.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Circle_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(boundingRectangle)).ThrowIfError();
    }
    /// <summary>
    /// Adjusts the radius and center of this circle to fit within a possibly transformed image.
    ///  <param name="image">
    ///    An image
    /// </param>     <param name="xScale">
    ///    An absolute value used to scale the x axis pixel size for image
    /// </param>     <param name="yScale">
    ///    An absolute value used to scale the y axis pixel size for image
    /// </param>
    /// </summary>
    public void FitToImage(IImage image, double xScale, double yScale)
    {
      // The image's native handle and both scale factors go to native code in one call, which
      // adjusts this circle in place.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Circle_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(image), xScale, yScale).ThrowIfError();
    }
    /// <summary>
    /// One native call fills all three out parameters, so the centre and radius come from the same
    /// moment, unlike three separate property reads.
    /// </summary>
    public void GetCenterRadius(out double centerX, out double centerY, out double radius)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Circle_GetCenterRadius_0_double_ref__1_double_ref__2_double_ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out centerX, out centerY, out radius).ThrowIfError();
    }
    /// <summary>
    /// Native code builds the transform, and GetObject wraps it as ITransform2D.
    /// </summary>
    public override ITransform2D GetParentFromChildTransform()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Circle_GetParentFromChildTransform_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<ITransform2D>(result);
    }
    /// <summary>
    /// The result type is the general IShape, so the mapped shape need not be a Circle.
    /// </summary>
    public IShape Map(ITransform2D transform, CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Circle_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(transform), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<IShape>(result);
    }
    /// <summary>
    /// The result is an Ellipse because a linear transform can scale the axes unequally. For
    /// example, scaling x by 2 and y by 1 turns a circle of radius 1 into an ellipse with semi-axes
    /// 2 and 1.
    /// </summary>
    public Ellipse MapLinear(MivaNix.Transform2DLinear transform, CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Circle_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(transform), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<Ellipse>(result);
    }
    /// <summary>
    /// Sets the centre and radius in one native call instead of three separate property writes.
    /// </summary>
    public void SetCenterRadius(double centerX, double centerY, double radius)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Circle_SetCenterRadius_0_double_1_double_2_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), centerX, centerY, radius).ThrowIfError();
    }
    /// <summary>
    /// Resumes the Changed event.  Also raises the event, if the object changed at any time since the event was suspended.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      // The call is pure forwarding: the suspend state and any pending change notification are
      // handled in native code, and a failure throws here.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Circle_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    /// <summary>
    /// Temporarily disables the raising of the Changed event.
    /// </summary>
    public override void SuspendChangedEvent()
    {
      // Forwards to native code without local bookkeeping. It is paired with
      // ResumeAndRaiseChangedEvent as the class summary describes.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Circle_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    /// <summary>
    /// The type metadata comes from native code and is wrapped as MivaNix.Meta.TypeMeta.
    /// </summary>
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Circle_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(result);
    }
    /// <summary>
    /// The text comes from native code. Unlike the default object.ToString, this override throws
    /// ObjectDisposedException when there is no handle.
    /// </summary>
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Circle_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
    }
    /// <summary>
    /// Hashes the native address, so two wrappers over the same address get the same hash,
    /// consistent with Equals.
    /// </summary>
    public override int GetHashCode()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      return Handle.Address.GetHashCode();
    }
    public override bool Equals(object obj)
    {
      // Returns false for null or a non-Circle before touching any handle. Otherwise it calls
      // GetHashCode on both objects, which throws if either lacks a handle, and then compares
      // addresses. The hash comparison rejects most unequal pairs before the address check.
      if (!(obj is Circle other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    /// <summary>
    /// The casts to object keep the null test from calling this operator again. Two nulls give
    /// true; a null and a non-null give false whichever side is null, because a.Equals(null) fails
    /// the type test.
    /// </summary>
    public static bool operator ==(Circle a, Circle b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    /// <summary>
    /// Defined as the negation of ==, so the two operators always agree.
    /// </summary>
    public static bool operator !=(Circle a, Circle b)
    {
      return !(a == b);
    }
#pragma warning restore IDE1006
    /// <summary>
    /// Declarations of the native entry points, all using the Cdecl calling convention. Each
    /// returns an InstanceData status that callers check with ThrowIfError, and results come back
    /// through out parameters.
    /// </summary>
    class InteropSupport
    {
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Construct_(out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_Area(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_CenterX(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_CenterY(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_GraphicDOFEnable(IntPtr instance, out global::MivaNix.CircleDOFConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_Perimeter(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_Radius(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_Children(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_Color(IntPtr instance, out global::MivaNix.Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_FillColor(IntPtr instance, out global::MivaNix.Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_DragColor(IntPtr instance, out global::MivaNix.Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_DragLineStyle(IntPtr instance, out global::MivaNix.GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_DragLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_GraphicDOFEnableBase(IntPtr instance, out global::MivaNix.GraphicDOFConstants _OutResult_);
      /// <summary>
      /// UnmanagedType.I1 makes the native bool a single byte instead of the default four-byte
      /// Windows BOOL.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_LineStyle(IntPtr instance, out global::MivaNix.GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_LineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_MouseCursor(IntPtr instance, out global::MivaNix.StandardCursorConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_Parent(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_SelectedColor(IntPtr instance, out global::MivaNix.Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_SelectedLineStyle(IntPtr instance, out global::MivaNix.GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_SelectedLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
      /// <summary>
      /// The string comes back as a raw pointer, and the TipText property converts it with
      /// Conversion.GetString.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_TipText(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Get_SelectedSpaceName(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_CenterX(IntPtr instance, double newVal);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_CenterY(IntPtr instance, double newVal);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_GraphicDOFEnable(IntPtr instance, global::MivaNix.CircleDOFConstants newVal);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_Radius(IntPtr instance, double newVal);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_Color(IntPtr instance, global::MivaNix.Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_FillColor(IntPtr instance, global::MivaNix.Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_DragColor(IntPtr instance, global::MivaNix.Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_DragLineStyle(IntPtr instance, global::MivaNix.GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_DragLineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_GraphicDOFEnableBase(IntPtr instance, global::MivaNix.GraphicDOFConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_LineStyle(IntPtr instance, global::MivaNix.GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_LineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_MouseCursor(IntPtr instance, global::MivaNix.StandardCursorConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_Parent(IntPtr instance, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_SelectedColor(IntPtr instance, global::MivaNix.Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_SelectedLineStyle(IntPtr instance, global::MivaNix.GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_SelectedLineWidthInScreenPixels(IntPtr instance, int value);
      /// <summary>
      /// LPUTF8Str converts the managed string into a null-terminated UTF-8 buffer for the duration
      /// of the call.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_TipText(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Copy_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, global::MivaNix.CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_CopyBase_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, global::MivaNix.CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_DistanceToPoint_0_double_1_doubleconst_(IntPtr instance, double x, double y, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, global::MivaNix.CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(IntPtr instance, IntPtr boundingRectangle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(IntPtr instance, IntPtr image, double xScale, double yScale);
      /// <summary>
      /// The three results are returned through separate out parameters marked [Out], so no values
      /// flow into native code through them.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_GetCenterRadius_0_double_ref__1_double_ref__2_double_ref_const_(IntPtr instance, [Out] out double centerX, [Out] out double centerY, [Out] out double radius);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_GetParentFromChildTransform_const_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, global::MivaNix.CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, global::MivaNix.CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_SetCenterRadius_0_double_1_double_2_double(IntPtr instance, double centerX, double centerY, double radius);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_SuspendChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_ToString_(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Member_Get_SfCenterX(out long _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Member_Get_SfCenterY(out long _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Member_Get_SfRadius(out long _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Member_Get_SfArea(out long _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_Member_Get_SfPerimeter(out long _OutResult_);
      /// <summary>
      /// Each subscribe entry takes the event source, the subscriber id, a managed callback
      /// delegate and a release function pointer supplied by the base event handler. The matching
      /// unsubscribe entry needs only the source and the id.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, CircleChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_DraggingEvent_Subscribe(IntPtr instance, long subscriberId, CircleDraggingEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_DraggingEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_DraggingStoppedEvent_Subscribe(IntPtr instance, long subscriberId, CircleDraggingStoppedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Circle_DraggingStoppedEvent_Unsubscribe(IntPtr instance, long subscriberId);
    
      /// <summary>
      /// These delegate types give the native callback signature: sender and argument both arrive
      /// as InstanceData and are converted inside the event classes.
      /// </summary>
      public delegate void CircleChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      public delegate void CircleDraggingEventCallback(InstanceData sender, [Out] InstanceData arg0);
      public delegate void CircleDraggingStoppedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      /// <summary>
      /// Binds the changed event to its native subscribe and unsubscribe entry points.
      /// InteropEventHandler supplies Raise and calls the two overrides below.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Native code keeps only a function pointer to this delegate. Storing it in a field keeps
        /// it reachable, so the garbage collector does not reclaim it while this handler object is
        /// alive.
        /// </summary>
        private CircleChangedEventCallback callback;
        public ChangedEvent()
        {
            // Converts the native sender into a managed object and the argument into
            // ChangedEventArgs, then hands both to the base class Raise.
            callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
        }
        /// <summary>
        /// Forwards the source, the id, the stored delegate and the release pointer unchanged. The
        /// native side then owns the registration until Unsubscribe is called with the same id.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Circle_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        /// <summary>
        /// Removes the registration for this id on the given owner, and throws if native code
        /// reports an error.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Circle_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }  //class
      /// <summary>
      /// Same structure as ChangedEvent, but bound to the dragging entry points and converting the
      /// argument to DraggingEventArgs.
      /// </summary>
      public class DraggingEvent : InteropEventHandler<DraggingEventArgs>
      {
        private CircleDraggingEventCallback callback;
        public DraggingEvent()
        {
            // The lambda captures this handler, so Raise reaches the subscribers managed by this
            // object.
            callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Circle_DraggingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Circle_DraggingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }  //class
      /// <summary>
      /// Same structure again for the dragging-stopped entry points. It uses DraggingEventArgs like
      /// DraggingEvent, but its registrations are separate.
      /// </summary>
      public class DraggingStoppedEvent : InteropEventHandler<DraggingEventArgs>
      {
        private CircleDraggingStoppedEventCallback callback;
        public DraggingStoppedEvent()
        {
            // Converts the sender and argument and then raises, as the other two handlers do.
            callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers with the dragging-stopped entry point, which takes its own callback delegate
          // type.
          InteropSupport.MivaNix_Circle_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          // Unregisters through the dragging-stopped entry point, so only registrations made by
          // this handler are removed.
          InteropSupport.MivaNix_Circle_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }  //class
    }  //class InteropSupport
  }  //class Circle
}  //namespace MivaNix
