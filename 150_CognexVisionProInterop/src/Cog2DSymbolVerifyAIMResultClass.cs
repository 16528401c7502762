/*
 * Binds a .NET class to the COM coclass whose CLSID is given in the Guid attribute, so `new
 * Cog2DSymbolVerifyAIMResultClass()` creates that COM object and managed code can call it like any
 * class. Every member is extern with InternalCall, so no managed body runs. The runtime forwards
 * each call through the COM interface that declares it and turns a failing HRESULT into an
 * exception. The members fall into object services (computer name, clone, object creation, Tag),
 * archive persistence (Persist, PreLoad, PostLoad, HasChanged) and IPersistStream persistence. All
 * of them act on one underlying COM object, and the class keeps no managed fields.
 */
namespace Cognex.VisionPro.Interop
{
    // Generated C# wrapper for coclass Cog2DSymbolVerifyAIMResultClass
    // CoClass: Cog2DSymbolVerifyAIMResult
    
    	[System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)0x02)]
    	[System.Runtime.InteropServices.GuidAttribute("88D2D967-A943-4103-9B03-AF909D38FF5F")]
    	[System.Runtime.InteropServices.ComImport()]
    	// This wrapper implements Cog2DSymbolVerifyAIMResult
    	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    	[System.Security.SuppressUnmanagedCodeSecurity()]
    	public class Cog2DSymbolVerifyAIMResultClass : ICog2DSymbolVerifyAIMResult, Cog2DSymbolVerifyAIMResult, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    	{
    		/// <summary>
    		/// The marshaler copies the returned BSTR into a managed string and frees the BSTR, so
    		/// the caller is left holding no unmanaged memory.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    		public virtual extern System.String GetLocalComputerName();
    		
    		/// <summary>
    		/// The copy comes back typed only as ICogObject. Casting it to
    		/// ICog2DSymbolVerifyAIMResult runs a QueryInterface on the new object and throws
    		/// InvalidCastException if that interface is not supported.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    		public virtual extern ICogObject Clone();
    		
    		/// <summary>
    		/// The ProgID or the class ID is passed as one BSTR. The raw IUnknown comes back as
    		/// object, so the caller must cast it to the interface it expects.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
    		public virtual extern System.Object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProgIDOrClassID);
    		
    		/// <summary>
    		/// Tag travels as a VARIANT, so it can hold any value the marshaler can convert to or
    		/// from a VARIANT. let_Tag is COM's by-value put and set_Tag its by-reference put for
    		/// this same property.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    		[System.Runtime.CompilerServices.SpecialName]
    		public virtual extern System.Object get_Tag();
    		
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object pVal);
    		
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void set_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object pVal);
    		
    		/// <summary>
    		/// The C# compiler writes the cogPersistOptionAll default into each call site that
    		/// omits Options. Changing that default here only reaches callers that are recompiled.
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
    		/// fClearDirty is a COM BOOL carried as Int32, so any nonzero value counts as true and
    		/// only zero counts as false.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] System.Int32 fClearDirty);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
    		
    		/// <summary>
    		/// This explicit implementation fills the IPersist slot, while the public GetClassID
    		/// above serves IPersistStream. It is reached only through an IPersist reference, for
    		/// example `((IPersist)obj).GetClassID(out id)`.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		extern void IPersist.GetClassID(out System.Guid pClassID);
    		
    	}
      
}
