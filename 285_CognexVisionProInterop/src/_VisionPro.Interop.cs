/*
 * Declares COM import interfaces and matching delegates through which managed code reaches a
 * native shape-model editor control and its helper, manager, supplement and semaphore objects.
 * None of these members has a managed body. Every call is marked InternalCall and is carried out
 * by the runtime's COM interop layer. The interfaces that have no InterfaceType attribute are
 * treated as dual, so calls bind to vtable slots in the order the members are declared. The
 * double-underscore interfaces are dispatch-only, and their calls go by DispId through
 * IDispatch::Invoke. Each of their methods has a delegate below with the same parameter list.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using System.Security;

    /// <summary>
    /// TypeLibType 16 is TypeLibTypeFlags.FHidden alone. Because no InterfaceType is given, the
    /// interface is still bound as dual, and its accessors and methods occupy vtable slots in the
    /// order written. Moving, inserting or removing a member would shift every later slot onto a
    /// different native function. Refresh through GetShapeModels reuse the DispIds of
    /// _CogSynthModelEditor, so late-bound calls with those ids name the same members on either
    /// interface.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)16))]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [Guid("2915CFF5-CC3A-4205-B656-4E6F6A3F5E7F")]
    public interface CogSynthModelEditor___v0
    {
        
        /// <summary>
        /// Marshalled as a BSTR in both directions, so a null string crosses as a null BSTR
        /// pointer.
        /// </summary>
        [DispId(1073938475)]
        string ControlHelpFile
        {
            [DispId(1073938475)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1073938475)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(1073938476)]
        int ControlHelpContext
        {
            [DispId(1073938476)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1073938476)]
            [param: In]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The getter wraps the returned native interface pointer in a runtime callable wrapper,
        /// and the setter passes an interface pointer to the given object.
        /// </summary>
        [DispId(1745027103)]
        ICogShapeModelCollection Subject
        {
            [DispId(1745027103)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027103)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(1745027102)]
        ICogImage Image
        {
            [DispId(1745027102)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027102)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A bool on a COM interface is marshalled as VARIANT_BOOL, so true crosses as -1 and false
        /// as 0.
        /// </summary>
        [DispId(1745027101)]
        bool ShowToolTips
        {
            [DispId(1745027101)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027101)]
            [param: In]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(1610809376)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Refresh();
        
        [DispId(1610809377)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ResetShapeModels([In] [MarshalAs(UnmanagedType.Interface)] ICogShapeModelCollection NewShapeModels);

        /// <summary>
        /// SelectAddedModels crosses as VARIANT_BOOL, and the collection is passed as an interface
        /// pointer.
        /// </summary>
        [DispId(1610809378)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddShapeModels([In] [MarshalAs(UnmanagedType.Interface)] ICogShapeModelCollection ShapeModels, [In] bool SelectAddedModels);
        
        /// <summary>
        /// A returned null interface pointer reaches managed code as null. Any other pointer is
        /// wrapped in a runtime callable wrapper.
        /// </summary>
        [DispId(1610809379)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICogShapeModelCollection GetSelectedShapeModels();
        
        [DispId(1610809380)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICogShapeModelCollection GetShapeModels();
        
        /// <summary>
        /// Read-only, since only a getter is declared. The result is marshalled as IDispatch, so
        /// callers get a late-bound object whose members are reached by name or DispId, for example
        /// through dynamic.
        /// </summary>
        [DispId(1745027100)]
        object Controls
        {
            [DispId(1745027100)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1745027109)]
        object FormsArray
        {
            [DispId(1745027109)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// TypeLibType 4304 is 4096 + 128 + 64 + 16, that is FDispatchable, FNonExtensible, FDual and
    /// FHidden. This makes it a hidden dual interface whose members can be called through the
    /// vtable in declaration order or by DispId.
    /// </summary>
    [Guid("63B55757-B1F4-44DC-B489-A06C494AB911")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(((short)4304))]
    public interface _CogSMCHelper {

        /// <summary>
        /// Manager is passed by reference in and out. The native side sees the caller's current
        /// reference and may store a different one, which the caller's variable then holds after
        /// the call.
        /// </summary>
        [DispId(1610809426)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void InitSMCManager([In] [MarshalAs(UnmanagedType.Interface)] ICogShapeModelCollection SMC, [In, Out] [MarshalAs(UnmanagedType.Interface)] ref CogSMCManager Manager);

        /// <summary>
        /// SMC is passed by reference in and out, so the caller's variable can come back holding a
        /// different reference.
        /// </summary>
        [DispId(1610809427)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SMCManagerTerminating([In, Out] [MarshalAs(UnmanagedType.Interface)] ref ICogShapeModelCollection SMC);

        /// <summary>
        /// The type to find goes over as a BSTR, and the result comes back as a late-bound
        /// IDispatch object.
        /// </summary>
        [DispId(1610809429)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object FindSupplement([In] [MarshalAs(UnmanagedType.BStr)] string SupplementTypeToFind);

        /// <summary>
        /// The supplement must be passable as an IDispatch pointer, because that is how it is
        /// marshalled.
        /// </summary>
        [DispId(1610809431)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddSupplement([In] [MarshalAs(UnmanagedType.IDispatch)] object SupplementToAdd);

        [DispId(1610809433)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveSupplement([In] [MarshalAs(UnmanagedType.IDispatch)] object SupplementToRemove);

        [DispId(1610809434)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object GetPublicSMCSemaphore();

        [DispId(1610809435)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsPublicSMCReserved();

        [DispId(1610809436)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool Undoable();

        [DispId(1610809437)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool Redoable();

        /// <summary>
        /// SyncPublicSMC is marshalled as a VARIANT (UnmanagedType.Struct) and marked Optional in
        /// the type library. Being ref, whatever value the native side writes back replaces the
        /// caller's variable.
        /// </summary>
        [DispId(1610809438)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PushState([In, Out, Optional] [MarshalAs(UnmanagedType.Struct)] ref object SyncPublicSMC);

        /// <summary>
        /// Has the same optional VARIANT by-reference parameter as PushState.
        /// </summary>
        [DispId(1610809439)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Undo([In, Out, Optional] [MarshalAs(UnmanagedType.Struct)] ref object SyncPublicSMC);

        [DispId(1610809440)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Redo();

        [DispId(1610809441)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ClearRedo();

        /// <summary>
        /// The DispId is out of step with its neighbours. On the vtable path only the member's
        /// position, last, decides which native function it reaches.
        /// </summary>
        [DispId(1610809454)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ClearUndo();
    }

    [Guid("5E0B0280-F96E-44C1-BF24-4382DCB45595")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(((short)4304))]
    public interface _CogSMCManager {

        /// <summary>
        /// The helper comes back as an interface pointer wrapped for managed use.
        /// </summary>
        [DispId(1610809353)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        CogSMCHelper GetHelper();

        [DispId(1610809355)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SyncPublicSMC();
    }

    [Guid("0CB3E7F3-14DD-44F7-85F4-113EACBEC2A7")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(((short)4304))]
    public interface _CogSMCSupplement {

        [DispId(1610809352)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool HasSupplement();
    }

    [Guid("1AC56F65-D7E7-49A9-A28E-01A8AA2B2A4E")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(((short)4304))]
    [DefaultMember("LockCount")]
    public interface _CogSemaphore {

        /// <summary>
        /// TypeLibFunc 64 is TypeLibFuncFlags.FHidden. It hides Increment and Decrement from
        /// type-library browsers, but they still keep their vtable slots and stay callable.
        /// </summary>
        [DispId(1610809347)]
        [TypeLibFunc(((short)64))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Increment();

        [DispId(1610809348)]
        [TypeLibFunc(((short)64))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Decrement();

        /// <summary>
        /// The result comes back as a late-bound IDispatch object.
        /// </summary>
        [DispId(1610809349)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object GetLock();
    }

    /// <summary>
    /// Carries the same five methods and DispIds as CogSynthModelEditor___v0 but none of its
    /// properties, so the slot layouts of the two differ. A wrapper is cast by QueryInterface on
    /// each GUID, so each cast reaches its own layout.
    /// </summary>
    [Guid("D0B4A3B1-5713-4274-A6C5-E5EFA05CF074")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(((short)4304))]
    public interface _CogSynthModelEditor {

        [DispId(1610809376)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Refresh();

        [DispId(1610809377)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ResetShapeModels([In] [MarshalAs(UnmanagedType.Interface)] ICogShapeModelCollection NewShapeModels);

        [DispId(1610809378)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddShapeModels([In] [MarshalAs(UnmanagedType.Interface)] ICogShapeModelCollection ShapeModels, [In] bool SelectAddedModels);

        [DispId(1610809379)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICogShapeModelCollection GetSelectedShapeModels();

        [DispId(1610809380)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICogShapeModelCollection GetShapeModels();
    }

    /// <summary>
    /// Dispatch-only: calls go through IDispatch::Invoke with the DispId, so member order does not
    /// matter but each DispId must match the native definition. TypeLibType 4240 is 4096 + 128 +
    /// 16, that is FDispatchable, FNonExtensible and FHidden.
    /// </summary>
    [Guid("2BD927A4-7E71-4D68-B295-E22FE2D821E8")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)4240))]
    public interface __CogSMCHelper {

        /// <summary>
        /// PreserveSig appears both as an attribute and as a MethodImplOptions flag. Both tell the
        /// runtime to use the signature as written.
        /// </summary>
        [PreserveSig]
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RedrawDisabled();
        
        [PreserveSig]
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RedrawEnabled();
        
        [PreserveSig]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void UndoEnabled([In] bool CanUndo);
        
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [PreserveSig]
        void RedoEnabled([In] bool CanRedo);
        
        /// <summary>
        /// Handled is passed in and out. A receiver that sets it to true sends that value back to
        /// whoever raised the call.
        /// </summary>
        [DispId(5)]
        [PreserveSig]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapInternalSMC([In] [MarshalAs(UnmanagedType.BStr)] string NewSSN, [In, Out] ref bool Handled);
        
        [PreserveSig]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SyncPublicSMC([In, Out] ref bool Handled);
        
        /// <summary>
        /// The enum crosses as its underlying integer value.
        /// </summary>
        [PreserveSig]
        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableSubjectEditing([In] CogDegreeOfEditsConstants DegreeOfEdits);
    }

    /// <summary>
    /// DispIds 1 to 4 name the same four members as in __CogSMCHelper, but from 5 on they diverge.
    /// Here 5 is SubjectReplaced, 6 is MapInternalSMC and 7 is EnableSubjectEditing, whereas the
    /// helper has MapInternalSMC at 5 and SyncPublicSMC at 6.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("EC972FDD-2A9B-4D51-9323-438D664BE1D1")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(((short)4240))]
    public interface __CogSMCManager {
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [PreserveSig]
        void RedrawDisabled();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [PreserveSig]
        void RedrawEnabled();
        
        [PreserveSig]
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UndoEnabled([In] bool CanUndo);
        
        [PreserveSig]
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RedoEnabled([In] bool CanRedo);
        
        /// <summary>
        /// The previous subject is handed over as an interface pointer.
        /// </summary>
        [PreserveSig]
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SubjectReplaced([In] [MarshalAs(UnmanagedType.Interface)] ICogShapeModelCollection OldSubject);
        
        [DispId(6)]
        [PreserveSig]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapInternalSMC([In] [MarshalAs(UnmanagedType.BStr)] string NewSSN, [In, Out] ref bool Handled);
        
        [PreserveSig]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void EnableSubjectEditing([In] CogDegreeOfEditsConstants DegreeOfEdits);
    }

    /// <summary>
    /// Two parameterless dispatch members, Locked with DispId 1 and Unlocked with DispId 2.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C47B950B-18CB-4FD7-AF73-64381B348856")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(((short)4240))]
    public interface __CogSemaphore {

        [DispId(1)]
        [PreserveSig]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Locked();
        
        [PreserveSig]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Unlocked();
    }

    /// <summary>
    /// Each member takes Overridden by reference in and out. A receiver can set it, and the new
    /// value returns to the caller.
    /// </summary>
    [Guid("30788202-6295-48F2-94D6-739F32D1B8D6")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)4240))]
    public interface __CogSynthModelEditor {
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [PreserveSig]
        void FileOpen([In, Out] ref bool Overridden);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(2)]
        void FileSave([In, Out] ref bool Overridden);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(3)]
        void FileSaveAs([In, Out] ref bool Overridden);
    }

    /// <summary>
    /// Each delegate mirrors one method of a double-underscore interface and is named
    /// interface_member_EventHandler, with the same parameters and marshalling attributes.
    /// ComVisible(false) leaves the delegates out of what the assembly exposes to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogSMCHelper_RedrawDisabledEventHandler();

    [ComVisible(false)]
    public delegate void __CogSMCHelper_RedrawEnabledEventHandler();

    [ComVisible(false)]
    public delegate void __CogSMCHelper_UndoEnabledEventHandler([In] bool CanUndo);

    [ComVisible(false)]
    public delegate void __CogSMCHelper_RedoEnabledEventHandler([In] bool CanRedo);

    [ComVisible(false)]
    public delegate void __CogSMCHelper_MapInternalSMCEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string NewSSN, [In, Out] ref bool Handled);

    /// <summary>
    /// Handled is ref, so a handler's assignment is visible to the invoker once the handler
    /// returns.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogSMCHelper_SyncPublicSMCEventHandler([In, Out] ref bool Handled);

    [ComVisible(false)]
    public delegate void __CogSMCHelper_EnableSubjectEditingEventHandler([In] CogDegreeOfEditsConstants DegreeOfEdits);

    [ComVisible(false)]
    public delegate void __CogSMCManager_RedrawDisabledEventHandler();

    [ComVisible(false)]
    public delegate void __CogSMCManager_RedrawEnabledEventHandler();

    [ComVisible(false)]
    public delegate void __CogSMCManager_UndoEnabledEventHandler([In] bool CanUndo);

    [ComVisible(false)]
    public delegate void __CogSMCManager_RedoEnabledEventHandler([In] bool CanRedo);

    [ComVisible(false)]
    public delegate void __CogSMCManager_SubjectReplacedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] ICogShapeModelCollection OldSubject);

    /// <summary>
    /// This has the same shape as __CogSMCHelper_MapInternalSMCEventHandler, but C# treats the two
    /// as distinct delegate types. A handler stored in one cannot be assigned to the other without
    /// wrapping.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogSMCManager_MapInternalSMCEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string NewSSN, [In, Out] ref bool Handled);

    [ComVisible(false)]
    public delegate void __CogSMCManager_EnableSubjectEditingEventHandler([In] CogDegreeOfEditsConstants DegreeOfEdits);

    [ComVisible(false)]
    public delegate void __CogSemaphore_LockedEventHandler();

    [ComVisible(false)]
    public delegate void __CogSemaphore_UnlockedEventHandler();

    /// <summary>
    /// The three FileOpen, FileSave and FileSaveAs delegates share one signature, yet each is a
    /// separate type matching one DispId of __CogSynthModelEditor.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogSynthModelEditor_FileOpenEventHandler([In, Out] ref bool Overridden);

    [ComVisible(false)]
    public delegate void __CogSynthModelEditor_FileSaveEventHandler([In, Out] ref bool Overridden);

    [ComVisible(false)]
    public delegate void __CogSynthModelEditor_FileSaveAsEventHandler([In, Out] ref bool Overridden);
}
