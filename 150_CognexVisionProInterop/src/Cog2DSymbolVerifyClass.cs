/*
 * Binds a .NET class to the COM coclass named in the Guid attribute. Execute takes an 8-bit grey
 * image and an affine rectangle and hands back a Cog2DSymbolVerifyResult reference, and the
 * wrapper itself stores nothing, since it has no managed fields. Object services, Tag, archive
 * persistence and stream persistence work as in the result wrappers, and the runtime forwards
 * every call to the COM object. Change events come through the connection point of the interface
 * listed in ComSourceInterfaces. The last three members govern when those events are delivered.
 */
namespace Cognex.VisionPro.Interop
{
    // Generated C# wrapper for coclass Cog2DSymbolVerifyClass
    // CoClass: Cog2DSymbolVerify
    
    	[System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)0x02)]
    	[System.Runtime.InteropServices.GuidAttribute("6E9BAC0F-0ADB-4334-87CF-B3C8273C8815")]
    	[System.Runtime.InteropServices.ComImport()]
    	[System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Ver" +
    		"sion=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    	// This wrapper implements Cog2DSymbolVerify and ICogChangeEvent (the source for events)
    	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    	[System.Security.SuppressUnmanagedCodeSecurity()]
    	public class Cog2DSymbolVerifyClass : ICog2DSymbolVerify, Cog2DSymbolVerify, ICogChangeEvent_Event, ICog2DSymbolVerifyParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    	{
    		/// <summary>
    		/// Both arguments are marked In, so the caller's references are never replaced on
    		/// return. The DispId gives late-bound IDispatch callers the same entry point as this
    		/// early-bound call.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    		[System.Runtime.InteropServices.DispId(17064006)]
    		public virtual extern Cog2DSymbolVerifyResult Execute([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogImage8Grey InputImage, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangleAffine Region);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    		public virtual extern System.String GetLocalComputerName();
    		
    		/// <summary>
    		/// Cast the returned ICogObject to Cog2DSymbolVerify before calling Execute on the
    		/// copy.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    		public virtual extern ICogObject Clone();
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
    		public virtual extern System.Object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProgIDOrClassID);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    		[System.Runtime.CompilerServices.SpecialName]
    		public virtual extern System.Object get_Tag();
    		
    		/// <summary>
    		/// let_Tag is the by-value property put and set_Tag the by-reference put. Both write
    		/// the same Tag that get_Tag reads, so C# callers must pick one explicitly.
    		/// </summary>
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object pVal);
    		
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void set_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object pVal);
    		
    		/// <summary>
    		/// Omitting Options makes the compiler insert cogPersistOptionAll at the call site
    		/// rather than leaving the choice to the COM object.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void Persist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void PreLoad();
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void PostLoad([System.Runtime.InteropServices.In] System.Boolean CreatedDuringLoad);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		public virtual extern System.Boolean get_HasChanged();
    		
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void set_HasChanged([System.Runtime.InteropServices.In] System.Boolean pVal);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void GetClassID(out System.Guid pClassID);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void IsDirty();
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
    		
    		/// <summary>
    		/// Pass 0 for fClearDirty to leave the dirty state alone; any other Int32 counts as
    		/// true.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] System.Int32 fClearDirty);
    		
    		/// <summary>
    		/// The size is reported as a ULARGE_INTEGER, a 64-bit unsigned byte count, which a
    		/// caller can use to size a stream before Save.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
    		
    		/// <summary>
    		/// This member serves only IPersist references; the public GetClassID above serves
    		/// IPersistStream.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		extern void IPersist.GetClassID(out System.Guid pClassID);
    		
    		/// <summary>
    		/// These calls come from ICogChangeEventConfiguration and act on the events declared by
    		/// ComSourceInterfaces. That attribute's string is a null-separated list of
    		/// assembly-qualified interface names that ends in a double null, and here it names
    		/// only ICogChangeEvent. ResumeAndFireEvent is the matching call.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void SuspendEventDelivery();
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void ResumeAndFireEvent();
    		
    		/// <summary>
    		/// The state is an Int32, not a Boolean, and this class has no setter for it. From here
    		/// it changes only through the two calls above.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		public virtual extern System.Int32 get_EventDeliverySuspended();
    	}
      
}
