/*
 * Declares the .NET bindings for a COM control whose Subject is a CogCNLSearchTool. Its interfaces
 * route method calls and property accessors to the native object by dispatch ID. CogCNLSearchEdit
 * joins the method interface _CogCNLSearchEdit with the empty event interface, and the CoClass
 * attribute ties it to CogCNLSearchEditClass. The class names __CogCNLSearchEdit as its event
 * source, and incoming Resize notifications land on __CogCNLSearchEdit_SinkHelper, which forwards
 * them to a stored delegate. The two versioned interfaces describe the same properties (Controls,
 * EditFrame, AutoCreateTool, Subject) plus Refresh.
 */
namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Carries the same GUID as CogCNLSearchEdit___v1, so a COM query for either interface asks the
  /// object for the same identity; the CoClass attribute names CogCNLSearchEditClass as the class
  /// that implements it.
  /// </summary>
  [CoClass(typeof(CogCNLSearchEditClass))]
  [Guid("C3C506F5-1BCD-41AB-A003-D58A78A074A8")]
  public interface CogCNLSearchEdit : _CogCNLSearchEdit, __CogCNLSearchEdit_Event
  {
  }
}

namespace Cognex.VisionPro.Interop
{
  using System.Runtime.InteropServices;

}

namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Has no members of its own; it appears only in the inheritance lists of CogCNLSearchEdit and
  /// CogCNLSearchEditClass.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public interface __CogCNLSearchEdit_Event
  {
  }
}

namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Security;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;

  /// <summary>_CogCNLSearchEdit Interface</summary>
  [ComImport]
  [SuppressUnmanagedCodeSecurity]
  [Guid("E4630BB9-F562-4904-92CA-4DC7FBFC63F9")]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
  public interface _CogCNLSearchEdit
  {
    /// <summary>
    /// Uses dispatch ID 0x60030005, the same ID given to Refresh on the class and on both versioned
    /// interfaces, so each of these routes reaches the same native member.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x60030005)]
    void Refresh();
  }

  /// <summary>__CogCNLSearchEdit Interface</summary>
  [ComImport]
  [Guid("0A2FA935-1D13-4ED0-BB76-417C501DB18B")]
  [SuppressUnmanagedCodeSecurity]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface __CogCNLSearchEdit
  {
    /// <summary>
    /// Declared on an IDispatch-only source interface; PreserveSig keeps the signature exactly as
    /// written instead of turning a failing HRESULT into a .NET exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Resize();
  }
}

namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Security;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Microsoft.Win32;

  /// <summary>
  /// Because no class interface is generated, COM sees only the __CogCNLSearchEdit method this sink
  /// implements.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class __CogCNLSearchEdit_SinkHelper : __CogCNLSearchEdit
  {
    /// <summary>
    /// Connection cookie kept alongside the delegate; it starts at zero.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Target invoked by Resize; null means no handler is attached.
    /// </summary>
    public __CogCNLSearchEdit_ResizeEventHandler m_ResizeDelegate;

    /// <summary>
    /// Internal, so only code in this assembly can create sink instances.
    /// </summary>
    internal __CogCNLSearchEdit_SinkHelper()
    {
      // A zero cookie and a null delegate give a sink that ignores Resize until a handler is
      // assigned.
      m_dwCookie = 0;
      m_ResizeDelegate = null;
    }

    /// <summary>Resize </summary>
    public void Resize()
    {
      // Without this check, an event raised with no handler attached would throw a
      // NullReferenceException back into whoever called the sink.
      if(m_ResizeDelegate != null)
        m_ResizeDelegate();
    }
  }
}

namespace Cognex.VisionPro.Interop
{
  using System;
  using Microsoft.Win32;
  using System.Security;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;

  /// <summary>__CogCNLSearchEdit </summary>
  [ComVisible(false)]
  public delegate void __CogCNLSearchEdit_ResizeEventHandler();

  /// <summary>CogCNLSearchEditClass </summary>
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FControl)]
  [ComSourceInterfaces("Cognex.VisionPro.Interop.__CogCNLSearchEdit\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [SuppressUnmanagedCodeSecurity]
  [Guid("270D8B90-ACAE-4C7B-86A5-28C682AB0F20")]
  public class CogCNLSearchEditClass
    : _CogCNLSearchEdit,
      CogCNLSearchEdit,
      __CogCNLSearchEdit_Event
  {
    /// <summary>
    /// Because the method is extern with InternalCall, the runtime supplies the body, which
    /// forwards the call to the underlying COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x60030005)]
    public virtual extern void Refresh();
  }
}

namespace Cognex.VisionPro.Interop
{
  using System;
  using Microsoft.Win32;
  using System.Security;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;

}

namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Security;
  using System.Runtime.InteropServices;
  using Microsoft.Win32;
  using System.Runtime.CompilerServices;

  /// <summary>CogCNLSearchEdit___v0 Interface</summary>
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  [SuppressUnmanagedCodeSecurity]
  [Guid("A251B0B4-D06D-4da4-A615-F821C879942C")]
  public interface CogCNLSearchEdit___v0
  {
    /// <summary>property Controls </summary>
    [DispId(1745027079)]
    object Controls
    {
      // Read-only; the result is marshalled as an IDispatch pointer and surfaced as a plain
      // object, so callers need late binding or a cast to use it.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      [DispId(1745027079)]
      get;
    }

    /// <summary>property EditFrame </summary>
    [DispId(1745027073)]
    object EditFrame
    {
      // Same shape as Controls: getter only, returned as an IDispatch pointer.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      [DispId(1745027073)]
      get;
    }

    /// <summary>property AutoCreateTool </summary>
    [DispId(1745027078)]
    bool AutoCreateTool
    {
      // Read and write share one dispatch ID; the setter's [In] marks the value as passed into the
      // call only.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027078)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027078)]
      set;
    }

    /// <summary>property Subject </summary>
    [DispId(1745027072)]
    CogCNLSearchTool Subject
    {
      // Subject crosses the boundary as a COM interface pointer in both directions, typed as
      // CogCNLSearchTool on the .NET side.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(1745027072)]
      get;
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027072)]
      set;
    }

    /// <summary>
    /// PreserveSig is not set here, unlike Resize, so a failing HRESULT from Refresh surfaces as a
    /// .NET exception.
    /// </summary>
    [DispId(0x60030005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Refresh();
  }
}

namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Security;
  using System.Runtime.InteropServices;
  using Microsoft.Win32;
  using System.Runtime.CompilerServices;

  /// <summary>CogCNLSearchEdit___v1 Interface</summary>
  [ComImport]
  [Guid("C3C506F5-1BCD-41AB-A003-D58A78A074A8")]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  [SuppressUnmanagedCodeSecurity]
  public interface CogCNLSearchEdit___v1
  {
    /// <summary>property Controls </summary>
    [DispId(1745027079)]
    object Controls
    {
      // Matches CogCNLSearchEdit___v0 member for member and dispatch ID for dispatch ID; only the
      // attribute order and the interface GUID differ.
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      [DispId(1745027079)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>property EditFrame </summary>
    [DispId(1745027073)]
    object EditFrame
    {
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [DispId(1745027073)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>property AutoCreateTool </summary>
    [DispId(1745027078)]
    bool AutoCreateTool
    {
      [DispId(1745027078)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [DispId(1745027078)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    /// <summary>property Subject </summary>
    [DispId(1745027072)]
    CogCNLSearchTool Subject
    {
      // As in v0, Subject is marshalled as an interface pointer for both get and set.
      [DispId(1745027072)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      [DispId(1745027072)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    /// <summary>
    /// Same dispatch ID as every other Refresh here, so v0, v1 and the class all target the same
    /// native method.
    /// </summary>
    [DispId(0x60030005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Refresh();
  }
}
