/*
 * Wraps a native stopwatch object reached through a COM-style pointer. The pointer either comes
 * from an existing pointer passed to the constructor or is created on first use by the shared
 * static factory. Every access goes through GetComPointer, which throws once the object is marked
 * disposed. Both dispose paths end in Dispose_Unmanaged. CreatorClass lets other code build a
 * managed wrapper around an existing pointer and receive it as a GCHandle.
 */
namespace Cognex.VisionPro
{
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogStopwatch\"]/CONTENT' />") ]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class which provides a means for very high accuracy timing.") ]
	public partial class CogStopwatch : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable
	{
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		[System.NonSerialized ]
		protected unsafe global::ICogStopwatch_Disp* ComPointer;
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe global::ICogStopwatch_Disp* GetComPointer()
		{
			// This check runs before the lazy creation, so a disposed wrapper never creates a
			// fresh native object.
			if ( __disposed )
			{
				throw new System.ObjectDisposedException("CogStopwatch") ;
			}
			if ( ComPointer == null )
			{
				// Lazy creation: after the default constructor, the first call creates and
				// attaches the instance, and later calls reuse it.
				attachCom( (global::ICogStopwatch_Disp*) __factory.CreateInstance() ) ;
			}
			return ComPointer ;
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.") ]
		public CogStopwatch()
		{
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.") ]
		public CogStopwatch( System.IntPtr impl)
		{
			SetImpl(impl) ;
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			// Goes through GetComPointer, so asking for the implementation also applies the
			// disposed check and may trigger creation.
			return new System.IntPtr(GetComPointer());
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.") ]
		private void Dispose_AllManagedAndUnmanaged()
		{
			Dispose_Unmanaged();
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		void Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(System.IntPtr pviid, int dispID, int numArgs, System.IntPtr pvArgs)
		{
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// True when called from Dispose(); both branches currently reach Dispose_Unmanaged.
			if ( disposing )
			{
				Dispose_AllManagedAndUnmanaged();
			}
			else
			{
				Dispose_Unmanaged();
			}
		}
		public sealed override void Dispose()
		{
			Dispose(true) ;
			// Cleanup has already run, so the finalizer is skipped.
			System.GC.SuppressFinalize(this);
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			public virtual System.IntPtr CreateInstance( System.IntPtr impl)
			{
				// The GCHandle keeps the new wrapper alive until the receiver frees the handle.
				return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogStopwatch(impl));
			}
		}
	}
}
