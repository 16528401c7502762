namespace Cognex.VisionPro.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Receives the events of the CogIPSubEdit control and forwards them to the subscribed delegates.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class __CogIPSubEdit_SinkHelper : Cognex.VisionPro.Interop.__CogIPSubEdit {
#pragma warning disable 1591
    /// <summary>
    /// Holds the combined handlers for Resize; the sink invokes whatever delegate is stored here,
    /// so adding or removing handlers means replacing this field.
    /// </summary>
    public Cognex.VisionPro.Interop.__CogIPSubEdit_ResizeEventHandler m_ResizeDelegate;
    /// <summary>
    /// Cookie identifying this sink's connection-point subscription; zero marks a sink that is not
    /// yet connected.
    /// </summary>
    public int m_dwCookie;
#pragma warning restore 1591
    /// <summary>
    /// Raises the resize event to the subscribed delegate.
    /// </summary>
    public void Resize() {
        // The null check lets the control raise Resize before any .NET handler is attached; with
        // no handler the event is dropped rather than throwing.
        if ((m_ResizeDelegate != null)) {
            m_ResizeDelegate();
        };
    }

    /// <summary>
    /// Starts unconnected and with no handler, so a sink created but never advised raises nothing.
    /// </summary>
    internal __CogIPSubEdit_SinkHelper() {
        m_dwCookie = 0;
        m_ResizeDelegate = null;
    }
}

/// <summary>
/// The CogIPSubEdit coclass; its events are sourced from the __CogIPSubEdit interface.
/// </summary>
[TypeLibType(((short)(32)))]
[Guid("EC7785AD-EF20-11D5-BD94-0050DA5D0A21")]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces("Cognex.VisionPro.Interop.__CogIPSubEdit\0\0")]
[SuppressUnmanagedCodeSecurity()]
[ComImport()]
public class CogIPSubEditClass : _CogIPSubEdit, CogIPSubEdit, __CogIPSubEdit_Event {
    /// <summary>
    /// Refreshes the control.
    /// </summary>
    [DispId(1610809373)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern virtual void Refresh();
}



/// <summary>
/// An earlier version of the CogIPSubEdit interface.
/// </summary>
[Guid("EC7785AC-EF20-11D5-BD94-0050DA5D0A21")]
[TypeLibType(((short)(16)))]
[SuppressUnmanagedCodeSecurity()]
[ComImport()]
public interface CogIPSubEdit___v0 {
    /// <summary>
    /// Gets the edit frame object.
    /// </summary>
    [DispId(1745027074)]
    object EditFrame {
        // TypeLibFunc flag 64 hides this accessor from browsers; it stays callable through the
        // interface.
        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// Gets/sets the CogIPTwoImageSubtractTool object that is being edited.
    /// </summary>
    [DispId(1745027073)]
    CogIPTwoImageSubtractTool Subject
    {
        // The tool crosses as a COM interface pointer, so a .NET object set here must implement
        // CogIPTwoImageSubtractTool.
        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // Marshaled as an input interface pointer; the control keeps a reference to the tool it
        // edits, not a copy made here.
        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Gets/sets whether to automatically create a tool to edit if the Subject is an empty or type incompatible tool. 
    /// </summary>
    [DispId(1745027072)]
    bool AutoCreateTool
    {
        // Reads whether the control replaces an empty or incompatible Subject with a new tool.
        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        // Change this before assigning Subject if the new value should govern how that Subject is
        // handled.
        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In()]
        set;
    }
    /// <summary>
    /// Refreshes the control.
    /// </summary>
    [DispId(1610809373)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Refresh();
    /// <summary>
    /// Gets the controls of the edit control.
    /// </summary>
    [DispId(1745027102)]
    object Controls
    {
        // Hidden accessor returning the control collection as IDispatch, so members are reached by
        // late binding.
        [TypeLibFunc(((short)(64)))]
        [DispId(1745027102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }
}



/// <summary>
/// The class interface of the CogIPSubEdit coclass.
/// </summary>
[Guid("B97C467F-B7D6-4C33-B29E-F278E922C1C6")]
[TypeLibType(((short)(4304)))]
[SuppressUnmanagedCodeSecurity()]
[ComImport()]
public interface _CogIPSubEdit {
    /// <summary>
    /// Refreshes the control.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809373)]
    void Refresh();
}

/// <summary>
/// The event interface of the CogIPSubEdit coclass, implemented by its event sinks.
/// </summary>
[InterfaceType(((short)(2)))]
[Guid("F0CE41D1-8DDC-40C0-8C63-2A9288485EBE")]
[TypeLibType(((short)(4240)))]
[SuppressUnmanagedCodeSecurity()]
[ComImport()]
public interface __CogIPSubEdit {
    /// <summary>
    /// Occurs when a control has been resized.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    [DispId(1)]
    void Resize();
}

/// <summary>
/// Represents the method that handles the resize event of the CogIPSubEdit coclass.
/// </summary>
[ComVisible(false)]
public delegate void __CogIPSubEdit_ResizeEventHandler();
