using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
/// <summary>Virtual (noncreatable) class for accessing the interface that provides direct pointer access to 8-bit image pixels.</summary>
/// <remarks>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage8PixelMemory"]/CONTENT' />
/// </remarks>
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/CONTENT' />")]
[CogDocSummary("Virtual (noncreatable) class for accessing the interface that provides direct pointer access to 8-bit image pixels.")]
public partial class CogImage8PixelMemory : CogObjectBase,
	IDaltaVanInternal, ICogImage8PixelMemory
{
    /// <exclude/>
	[CogDocNone()] protected static ccComFactory __factory;
    /// <exclude/>
	[NonSerialized()] [CogDocNone()] protected unsafe global::ICogImage8PixelMemory_Disp *__com; 
   /// <exclude/>
	[CogDocNone()] protected bool __disposed = false;
    /// <exclude/>
	[CogDocNone()] protected static ICogComanagedCreator Creator = new CreatorClass();

    /// <exclude/>
	[CogDocNone()] internal virtual unsafe global::ICogImage8PixelMemory_Disp *_com()
	{
		// Every access goes through this check, so any use after Dispose throws rather than
		// touching a released native pointer.
		if(__disposed) throw new ObjectDisposedException("CogImage8PixelMemory");
    // The native object is created lazily on first use; a wrapper built with an existing pointer
    // via SetImpl skips this creation.
    if(__com == null) attachCom((global::ICogImage8PixelMemory_Disp*)__factory.CreateInstance());
		return(__com);
	}

	/// <summary>Constructs a new instance of this class.</summary>
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogImage8PixelMemory()
	{
	}
	/// <summary>Constructs a new instance of this class using com pointer.</summary>
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogImage8PixelMemory(IntPtr impl)
	{SetImpl(impl);}

    /// <exclude/>
    [CogDocNone()] unsafe IntPtr IDaltaVanInternal.GetImpl()  {IntPtr impl = (IntPtr) _com(); return impl;}

        
    /// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
    [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    void Dispose1()
    {
		Dispose2();
  }

    /// <exclude/>
	[CogDocNone()] void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
	{

	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		// A true argument comes from an explicit Dispose call; both paths end in Dispose2, so
		// disposal does the same work either way.
		if(A_0) Dispose1();
		else Dispose2();
	}

	public sealed override void Dispose()
	{
		Dispose(true);
		// Suppressed only after disposal completes, so the finalizer never runs a second release
		// on an already disposed object.
		GC.SuppressFinalize(this);
	}

   /// <exclude/>
	[CogDocNone()] protected class CreatorClass : ICogComanagedCreator
	{
	  public virtual IntPtr CreateInstance(IntPtr impl) 
	  {
	    // The wrapper is pinned in a GCHandle and returned as an IntPtr so native code can hold
	    // it; the GC cannot collect the wrapper until that handle is freed.
	    return (IntPtr)(GCHandle.Alloc(new CogImage8PixelMemory(impl)));
		}
	}
}

}
