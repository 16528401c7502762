/*
 * Wraps a native Sobel edge result object in a managed class that can be serialized, cloned and
 * disposed. Every member that needs the native object goes through GetComHandle, which creates and
 * attaches one from the shared factory the first time it is needed. Serialization saves and
 * restores the native state through ComSerialization. Both Dispose routes end in FreeNative.
 * CreatorClass lets native code obtain a managed wrapper around an existing pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;



namespace Cognex.VisionPro.ImageProcessing
{
#region CogSobelEdgeResult class

	/// <include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogSobelEdgeResult"]/CONTENT' />
	[Serializable]
	[CogDocSummaryAttribute("Class containing a Sobel Edge result.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogSobelEdgeResult\"]/CONTENT' />")]
	public partial class CogSobelEdgeResult : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Native interface pointer, null until SetImpl attaches one or GetComHandle creates one.
		/// It is excluded from serialization because a raw pointer cannot be carried across;
		/// GetObjectData writes the native state instead.
		/// </summary>
		[NonSerialized]
		[CogDocNoneAttribute]
		protected unsafe global::ICogSobelEdgeResult_Disp* __com;
		[CogDocNoneAttribute]
		protected bool __disposed;
		[CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		[CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;


		[CogDocNoneAttribute]
		internal virtual unsafe global::ICogSobelEdgeResult_Disp* GetComHandle()
		{
			// Disposal is checked before the null test, so a disposed instance throws rather than
			// quietly creating a fresh native object.
			if (__disposed)
			{
				throw new global::System.ObjectDisposedException("CogSobelEdgeResult");
			}
			if (__com == null)
			{
				this.attachCom((global::ICogSobelEdgeResult_Disp*)(CogSobelEdgeResult.__factory.CreateInstance()) );
			}
			return __com;
		}



		unsafe CogSobelEdgeResult(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// No native object is attached during deserialization, so GetComHandle creates an
			// empty one here and Restore then loads the saved state into it.
			global::ComSerialization.Restore( (global::IUnknown*)(GetComHandle()), info, context );
			// Keeps this wrapper reachable until the native call returns, so finalization cannot
			// free the native object in the middle of the call.
			GC.KeepAlive(this);
		}



		[CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogSobelEdgeResult()
		{
		}

		[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogSobelEdgeResult(global::System.IntPtr impl)
		{
			// Attaches an existing native object, so GetComHandle will not create a new one later.
			this.SetImpl (impl);
		}

		[CogDocNoneAttribute]
		unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			// Hands out the raw pointer, creating the native object first if none is attached.
			IntPtr result = new global::System.IntPtr((void*)GetComHandle());
			return result;
		}




		[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged()
		{
			this.FreeNative();
		}
		
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		
		protected unsafe virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ComSerialization.Save( (global::IUnknown*)(GetComHandle()), info, context );
			GC.KeepAlive(this);
		}
		
		
		object global::System.ICloneable.Clone()
		{
			return this.Clone();
		}
		
		[CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			// The copy is made by the constructor overload that takes this instance.
			return new CogSobelEdgeResult(this);
		}
		
		/// <summary>
		/// Native events are accepted and ignored; nothing is raised to managed listeners.
		/// </summary>
		[CogDocNoneAttribute]
		void global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(global::System.IntPtr pviid, int dispID, int numArgs, global::System.IntPtr pvArgs)
		{
		}
		
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// An explicit Dispose goes through DisposeManaged, while the finalizer route calls
			// FreeNative directly; both end by freeing the native object.
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.FreeNative();
			}
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			// The native object has already been released, so the finalizer no longer needs to
			// run.
			GC.SuppressFinalize(this);
		}




		[CogDocNoneAttribute]
		protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
			{
				// The GCHandle keeps the new wrapper alive while native code holds only the
				// returned IntPtr, and it stays allocated until Free is called on it.
				return global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(new global::Cognex.VisionPro.ImageProcessing.CogSobelEdgeResult(impl)));
			}
		}
	}
#endregion





} // Cognex.VisionPro.ImageProcessing
