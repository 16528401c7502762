/*
 * Declares managed wrappers that let .NET code drive a family of COM shape-editing controls and
 * receive one of their events. Each ComImport class binds by its Guid to a COM class. Its extern
 * members have no managed body, so the runtime passes every property read, write and Refresh call
 * to the COM object, which identifies the member by the DispId it carries. Events travel the other
 * way: the COM object calls Change on the sink helper, and the helper forwards the call to
 * whatever delegate is stored in it. Every editor except the rectangle one splits
 * ElectricIndicators into a read-only property and a set_ method that takes a ref bool.
 */
namespace Cognex.VisionPro.Interop {
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// FHidden keeps this sink out of type-library browser listings. ClassInterfaceType.None means no
  /// class interface is produced for it, so COM reaches it only through the event interface it
  /// implements. Being sealed, it cannot be subclassed to change how Change forwards.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public sealed class __CogCircularArcEdit_SinkHelper : Cognex.VisionPro.Interop.__CogCircularArcEdit {
    /// <summary>
    /// Set to zero in the constructor, and nothing else in this class reads or changes it. Any
    /// other value is stored and used by code outside this class, which is why the field is public.
    /// </summary>
    public int m_dwCookie;
    
    /// <summary>
    /// The single delegate that Change forwards to; null means no listener, and Change then does
    /// nothing. It is a plain field, not an event, so assigning it replaces any earlier handler
    /// instead of adding to it, unless the caller combines delegates before storing them.
    /// </summary>
    public Cognex.VisionPro.Interop.__CogCircularArcEdit_ChangeEventHandler m_ChangeDelegate;
    
    #region Event Sinks
    /// <summary>
    /// Invoked on the sink when the COM object raises its Change event. It takes no arguments and
    /// returns nothing, so a listener learns only that a change occurred and must read the editor's
    /// properties to find out what changed.
    /// </summary>
    public void Change() {
      Cognex.VisionPro.Interop.__CogCircularArcEdit_ChangeEventHandler handler;
      // The field is read once into a local so that the null check and the call use the same
      // delegate. Without the local, another thread could clear m_ChangeDelegate between the check
      // and the call, and the call would then throw a NullReferenceException.
      handler = this.m_ChangeDelegate;
      // Skipped when no handler is stored, so a Change that arrives before a handler is attached,
      // or after it is cleared, is dropped without error.
      if ((handler != null)) {
        // Runs the handler synchronously on whatever thread the COM object used to call Change. An
        // exception thrown by the handler propagates out of Change back toward the caller.
        handler();
      }
    }
    #endregion
    
    /// <summary>
    /// Internal, so only code in this assembly can create a sink. A new sink starts with cookie 0
    /// and no handler, which keeps Change a no-op until m_ChangeDelegate is assigned.
    /// </summary>
    internal __CogCircularArcEdit_SinkHelper() {
      // Both assignments restate the values these fields would hold by default; they make the
      // empty starting state visible.
      m_dwCookie = 0;
      m_ChangeDelegate = null;
    }
  }
  
  /// <summary>
  /// With ComImport and this Guid, constructing CogCircleEditClass makes the runtime create the COM
  /// class registered under the Guid instead of running managed code. FControl flags it as a
  /// control in the type library. SuppressUnmanagedCodeSecurity removes the stack walk that code
  /// access security would otherwise perform for the unmanaged call. ComSourceInterfaces names
  /// __CogCircleEdit as the event source. Names in that string are separated and ended by null
  /// characters, so the doubled \0 closes a list with a single entry.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("B499CD4F-A145-11D4-BD42-0050DA5D0A21")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogCircleEdit\0\0")]
  public class CogCircleEditClass : Cognex.VisionPro.Interop._CogCircleEdit, Cognex.VisionPro.Interop.CogCircleEdit, Cognex.VisionPro.Interop.__CogCircleEdit_Event {
    /// <summary>
    /// The MarshalAs on the getter's return delivers the value as an IDispatch pointer wrapped in a
    /// plain object. Callers must cast it, or call it late-bound, before they can use it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    /// <summary>
    /// Calls through IDispatch are routed by DispId, so each number here has to match the one the
    /// COM class gives that member. In this class the ids rise by one from Controls through
    /// ReadOnly.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed as CogCircle here. Every editor class in this namespace types Subject as its own shape
    /// class, so code written against one editor needs changes before it compiles against another.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogCircle Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    /// <summary>
    /// A plain get and set pair, so C# code can assign ReadOnly directly. In this class,
    /// ElectricIndicators cannot be assigned that way.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// Only a getter is declared, so C# code cannot assign ElectricIndicators directly. Writes go
    /// through set_ElectricIndicators, which carries the same DispId 1745027079 so that reads and
    /// writes reach one COM member.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      // FHidden hides the getter from type-library browsers; it stays callable from code like any
      // other member.
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// SpecialName marks this method as an accessor in metadata, but C# callers invoke it as an
    /// ordinary method. The In/Out ref parameter requires a variable, not a literal: its value goes
    /// to the COM object, and whatever the COM side leaves in it is copied back. Example: bool on =
    /// true; edit.set_ElectricIndicators(ref on); afterwards, read on again rather than assuming it
    /// still holds true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Takes no arguments and returns nothing; what it redraws or rereads is decided on the COM
    /// side. Its DispId, 1610809369 here, differs from class to class, so it must not be copied
    /// between classes when one is edited.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809369)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Built on the same pattern as the circle editor. Only the Guid, the event source
  /// __CogCircularAnnSectEdit, the Subject type and the Refresh DispId differ, so a change made to
  /// one class has to be checked against each of these.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("61FEE8D6-1A12-4C0F-86C6-A70ACD16FB3E")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogCircularAnnSectEdit\0\0")]
  public class CogCircularAnnSectEditClass : Cognex.VisionPro.Interop._CogCircularAnnSectEdit, Cognex.VisionPro.Interop.CogCircularAnnSectEdit, Cognex.VisionPro.Interop.__CogCircularAnnSectEdit_Event {
    /// <summary>
    /// Same DispId as Controls in the circle editor. The ids are numbered per COM class, so sharing
    /// a number carries no link between the two classes.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed as CogCircularAnnulusSection. Assigning a shape of another type does not compile, and
    /// there is no cast through a common base declared here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogCircularAnnulusSection Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    /// <summary>
    /// ReadOnly sits at 1745027078 here, as it does in the circle editor. The line-segment and
    /// rectangle editors place it elsewhere.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// Getter-only, as in the circle editor. The write path is set_ElectricIndicators below, under
    /// the same DispId.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// Pass a bool variable by ref: its value is sent in, and any value the COM object writes back
    /// replaces it on return.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// DispId 1610809370 for this class's Refresh, one above the circle editor's. Keep the number
    /// tied to this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809370)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Names __CogCircularArcEdit as its event source. That is the interface
  /// __CogCircularArcEdit_SinkHelper implements, so when this COM object raises Change on a
  /// registered sink of that type, the call lands in the helper's Change and goes on to its stored
  /// delegate.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("9F91D271-C3C1-4AE3-BAE8-A00B2CDF04BB")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogCircularArcEdit\0\0")]
  public class CogCircularArcEditClass : Cognex.VisionPro.Interop._CogCircularArcEdit, Cognex.VisionPro.Interop.CogCircularArcEdit, Cognex.VisionPro.Interop.__CogCircularArcEdit_Event {
    /// <summary>
    /// Returned as an IDispatch-backed object; the members it offers are not declared in this
    /// class.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed as CogCircularArc, matching the arc shape that this class's event source reports
    /// changes for.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogCircularArc Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// Getter-only, with the write split into set_ElectricIndicators, which carries the same DispId
    /// 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// The In/Out ref argument is copied to the COM object and back, so the caller's variable
    /// reflects what the COM side left in it after the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// DispId 1610809372, which the ellipse annulus section and polygon editors also use for
    /// Refresh. The number is resolved per COM class, so the overlap links nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809372)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Coordinate axes editor. Its DispId layout departs from the shape editors: Subject comes after
  /// ReadOnly, and it adds FixedSelectedSpaceName, which uses the same split accessor as
  /// ElectricIndicators.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("B499CD58-A145-11D4-BD42-0050DA5D0A21")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogCoordinateAxesEdit\0\0")]
  public class CogCoordinateAxesEditClass : Cognex.VisionPro.Interop._CogCoordinateAxesEdit, Cognex.VisionPro.Interop.CogCoordinateAxesEdit, Cognex.VisionPro.Interop.__CogCoordinateAxesEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// ShowToolTips is at 1745027074 here. In the circle editor that slot belongs to Subject, so
    /// DispIds must never be assumed from a property's name.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool ReadOnly { get; set; }
    /// <summary>
    /// Subject sits at 1745027078, after ReadOnly, and is typed CogCoordinateAxes.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern CogCoordinateAxes Subject { get; set; }
    
    /// <summary>
    /// ElectricIndicators uses 1745027080 in this class, not 1745027079, because
    /// FixedSelectedSpaceName takes 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
      get;
    }
    
    /// <summary>
    /// Shares 1745027080 with the ElectricIndicators getter above; the ref bool argument is sent in
    /// and copied back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Read-only property at 1745027079. C# callers cannot assign it and must call
    /// set_FixedSelectedSpaceName instead.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool FixedSelectedSpaceName
    {
      // This getter carries no FHidden flag, unlike ElectricIndicators, so type-library browsers
      // still list it.
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// Same In/Out ref pattern as set_ElectricIndicators: pass a variable, then read it again after
    /// the call, because the COM object may have changed it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_FixedSelectedSpaceName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh for this class is at 1610809389.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809389)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Ellipse annulus section editor. It follows the circle editor's DispId order, with Subject
  /// typed CogEllipticalAnnulusSection and __CogEllipseAnnSectEdit as its event source.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("1E83BEC6-CC87-4CB4-AF20-56611365AC2E")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogEllipseAnnSectEdit\0\0")]
  public class CogEllipseAnnSectEditClass : Cognex.VisionPro.Interop._CogEllipseAnnSectEdit, Cognex.VisionPro.Interop.CogEllipseAnnSectEdit, Cognex.VisionPro.Interop.__CogEllipseAnnSectEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed CogEllipticalAnnulusSection at 1745027074, the same slot that Subject holds in the
    /// circle editor.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogEllipticalAnnulusSection Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// Getter-only; writes go through set_ElectricIndicators, which shares DispId 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// The argument must be a bool variable, because the marshaller copies the value back into it
    /// when the call returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh at 1610809372 in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809372)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Ellipse editor, with __CogEllipseEdit as its event source. Its members and their order match
  /// the circle editor; only the Subject type and the Refresh id differ.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("B499CD4C-A145-11D4-BD42-0050DA5D0A21")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogEllipseEdit\0\0")]
  public class CogEllipseEditClass : Cognex.VisionPro.Interop._CogEllipseEdit, Cognex.VisionPro.Interop.CogEllipseEdit, Cognex.VisionPro.Interop.__CogEllipseEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed CogEllipse.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogEllipse Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// Read-only here; assign through set_ElectricIndicators, which uses the same DispId
    /// 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// FHidden keeps this setter out of type-library listings, but C# callers can still invoke it
    /// by name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh at 1610809373 in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809373)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Elliptical arc editor, with __CogEllipticalArcEdit as its event source and the circle editor's
  /// DispId order.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("E9ACF630-44AB-400A-B714-2A11107AE203")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogEllipticalArcEdit\0\0")]
  public class CogEllipticalArcEditClass : Cognex.VisionPro.Interop._CogEllipticalArcEdit, Cognex.VisionPro.Interop.CogEllipticalArcEdit, Cognex.VisionPro.Interop.__CogEllipticalArcEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed CogEllipticalArc.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogEllipticalArc Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// Getter-only; writes go through set_ElectricIndicators, which carries the same DispId
    /// 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// The In/Out ref bool is sent to the COM object and copied back into the caller's variable on
    /// return.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh at 1610809374 in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809374)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// General contour editor, with __CogGeneralContourEdit as its event source. It adds
  /// HideSegmentGeometry, and every DispId after Controls is offset: Image starts at 1745027074, so
  /// 1745027073 is not used by any member of this class.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("DF154684-F911-4FC0-9940-CA0F9D9FC608")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogGeneralContourEdit\0\0")]
  public class CogGeneralContourEditClass : Cognex.VisionPro.Interop._CogGeneralContourEdit, Cognex.VisionPro.Interop.CogGeneralContourEdit, Cognex.VisionPro.Interop.__CogGeneralContourEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    /// <summary>
    /// 1745027074 here, not 1745027073 as in the circle editor, so copying a neighbouring class's
    /// DispId onto Image would route calls to the wrong member.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern ICogImage Image { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern CogGeneralContour Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool ShowToolTips { get; set; }
    /// <summary>
    /// HideSegmentGeometry appears only in this class. It pushes HideFitInImage,
    /// HideSelectedSpaceName and ReadOnly one id higher than in the polygon editor.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSegmentGeometry { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// ElectricIndicators reaches 1745027081 here because of the extra property and the gap after
    /// Controls.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
    public virtual extern bool ElectricIndicators
    {
      // Unlike most editors here, this getter is not flagged FHidden, so type-library browsers
      // list it.
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
      get;
    }
    
    /// <summary>
    /// Same split write path: pass a bool variable by ref under DispId 1745027081, then read it
    /// again after the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh at 1610809382 in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809382)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Line editor, with __CogLineEdit as its event source. It follows the circle editor's DispId
  /// order with Subject typed CogLine.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("5D2AFB41-7192-461E-9B1F-E6918A85DF09")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogLineEdit\0\0")]
  public class CogLineEditClass : Cognex.VisionPro.Interop._CogLineEdit, Cognex.VisionPro.Interop.CogLineEdit, Cognex.VisionPro.Interop.__CogLineEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed CogLine at 1745027074.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogLine Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// Getter-only; writes go through set_ElectricIndicators, which carries the same DispId
    /// 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// The ref argument is copied back on return, so a literal cannot be passed; use a local bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh at 1610809370, the same number the circular annulus section editor uses; ids are
    /// resolved per COM class, so the overlap links nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809370)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Line segment editor, with __CogLineSegmentEdit as its event source. It differs from the circle
  /// editor's order in one place: ReadOnly and HideSelectedSpaceName trade DispIds.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("4C3F5538-6322-4942-8D7A-09495381C6EA")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogLineSegmentEdit\0\0")]
  public class CogLineSegmentEditClass : Cognex.VisionPro.Interop._CogLineSegmentEdit, Cognex.VisionPro.Interop.CogLineSegmentEdit, Cognex.VisionPro.Interop.__CogLineSegmentEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed CogLineSegment.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogLineSegment Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    /// <summary>
    /// ReadOnly is at 1745027077 here, one below the slot it holds in most editors.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool ReadOnly { get; set; }
    /// <summary>
    /// HideSelectedSpaceName is at 1745027078, taking ReadOnly's usual slot. Swapping these two
    /// attributes would make each property read and write the other.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    
    /// <summary>
    /// Getter-only; writes go through set_ElectricIndicators, which carries the same DispId
    /// 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// Pass a bool variable: the marshaller sends its value in and writes the returned value back
    /// into it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh at 1610809377 in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809377)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Point marker editor, with __CogPointMarkerEdit as its event source and the circle editor's
  /// DispId order.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("C7CC1209-795F-44E7-AC7D-97275D058E65")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogPointMarkerEdit\0\0")]
  public class CogPointMarkerEditClass : Cognex.VisionPro.Interop._CogPointMarkerEdit, Cognex.VisionPro.Interop.CogPointMarkerEdit, Cognex.VisionPro.Interop.__CogPointMarkerEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed CogPointMarker.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogPointMarker Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// Getter-only; writes go through set_ElectricIndicators, which carries the same DispId
    /// 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// The In/Out ref bool is copied into the COM call and back out of it, so the caller's variable
    /// may differ after the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh at 1610809369, matching the circle editor's number; each class's ids are resolved by
    /// its own COM object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809369)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Polygon editor, with __CogPolygonEdit as its event source. As in the general contour editor,
  /// Image starts at 1745027074, so the ids after Controls sit one higher than the circle editor's.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("FFB61455-D1D3-46B2-AA2B-5E4DC7B21F68")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogPolygonEdit\0\0")]
  public class CogPolygonEditClass : Cognex.VisionPro.Interop._CogPolygonEdit, Cognex.VisionPro.Interop.CogPolygonEdit, Cognex.VisionPro.Interop.__CogPolygonEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    /// <summary>
    /// 1745027074 here; 1745027073 is not used by any member of this class.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed CogPolygon at 1745027075.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern CogPolygon Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// ElectricIndicators is at 1745027080 because of the offset that starts at Image.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
      get;
    }
    
    /// <summary>
    /// Shares 1745027080 with the getter. Pass a bool variable, which is updated from the COM side
    /// on return.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh at 1610809372 in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809372)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Affine rectangle editor, with __CogRectangleAffineEdit as its event source and the circle
  /// editor's DispId order.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("B499CD52-A145-11D4-BD42-0050DA5D0A21")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogRectangleAffineEdit\0\0")]
  public class CogRectangleAffineEditClass : Cognex.VisionPro.Interop._CogRectangleAffineEdit, Cognex.VisionPro.Interop.CogRectangleAffineEdit, Cognex.VisionPro.Interop.__CogRectangleAffineEdit_Event {
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed CogRectangleAffine, not CogRectangle; the plain rectangle editor below types Subject
    /// differently.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern CogRectangleAffine Subject { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern bool ReadOnly { get; set; }
    
    /// <summary>
    /// Getter-only here, unlike the rectangle editor's plain property; writes go through
    /// set_ElectricIndicators, which carries DispId 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
      [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
      get;
    }
    
    /// <summary>
    /// The ref bool argument is sent in and copied back on return.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern void set_ElectricIndicators([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool p0);
    
    /// <summary>
    /// Refresh at 1610809385 in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809385)]
    public virtual extern void Refresh();
  }
  
  /// <summary>
  /// Wrapper for the rectangle editor. Its ElectricIndicators is a plain property. It
  /// still binds by Guid and exposes __CogRectangleEdit as its default event source.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("B499CD55-A145-11D4-BD42-0050DA5D0A21")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
  [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.__CogRectangleEdit\0\0")]
  public class CogRectangleEditClass : Cognex.VisionPro.Interop._CogRectangleEdit, Cognex.VisionPro.Interop.CogRectangleEdit, Cognex.VisionPro.Interop.__CogRectangleEdit_Event {
    /// <summary>
    /// The DispIds follow their own order here: HideFitInImage comes first at 1745027073, and Image
    /// and Subject come last at 1745027077 and 1745027078.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
    public virtual extern object Controls { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    public virtual extern bool HideFitInImage { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    public virtual extern bool ShowToolTips { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    public virtual extern bool HideSelectedSpaceName { get; set; }
    [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
    public virtual extern bool ReadOnly { get; set; }
    /// <summary>
    /// Image is at 1745027077 here, where the circle editor has HideSelectedSpaceName; map each
    /// DispId by this class's own list.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
    public virtual extern ICogImage Image { get; set; }
    /// <summary>
    /// Typed CogRectangle.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
    public virtual extern CogRectangle Subject { get; set; }
    /// <summary>
    /// Because a setter is declared, a write such as edit.ElectricIndicators = true compiles. The
    /// value is passed in and nothing is copied back to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
    public virtual extern bool ElectricIndicators { get; set; }
    
    /// <summary>
    /// Refresh at 1610809376 in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1610809376)]
    public virtual extern void Refresh();
  }
}
