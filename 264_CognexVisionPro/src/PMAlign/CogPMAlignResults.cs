/*
 * Wraps a native PMAlign results collection in a managed object that can be serialized, cloned,
 * copied to an array and disposed. The native interface pointer is reached only through _com,
 * which creates it from the shared static factory on first use unless one was supplied through
 * SetImpl. Serialization passes that pointer to the Module1 helpers together with the
 * SerializationInfo. The ICollection members read items through the class indexer and Count.
 * Disposal releases native resources through bwa.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.PMAlign
{
	[CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//interface[@name=\"ICogPMAlignResults\"]/CONTENT' />")]
	[Serializable]
	[CogDocSummary("Class which holds a collection of PMAlign results.  An instance of this class will be created and filled with individual results in order of decreasing score.")]
	public partial class CogPMAlignResults : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, System.Collections.ICollection
	{
		/// <summary>
		/// Returns the cached native pointer, or creates and attaches one through __factory on the
		/// first call; once __disposed is set it throws ObjectDisposedException, so every member
		/// routed through here fails after disposal.
		/// </summary>
		[CogDocNone]
		internal virtual unsafe global::ICogPMAlignResults_Disp* _com()
		{
			if (this.__disposed)
			{
				throw new ObjectDisposedException("CogPMAlignResults");
			}
			if (this.__com == null)
			{
				this.attachCom((global::ICogPMAlignResults_Disp*)__factory.CreateInstance());
			}
			return this.__com;
		}

		/// <summary>
		/// Calling _com first gives the object a fresh native instance, which Module1.att then
		/// fills from info; GC.KeepAlive keeps this instance reachable until that native call
		/// returns.
		/// </summary>
		private unsafe CogPMAlignResults(SerializationInfo info, StreamingContext context)
		{
			global::Module1.att((global::IUnknown*)this._com(), info, context);
			GC.KeepAlive(this);
		}

		[CogDocSummary("Constructs a new instance of this class.")]
		public CogPMAlignResults()
		{
		}

		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogPMAlignResults(IntPtr impl)
		{
			this.SetImpl(impl);
		}

		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			IntPtr impl = new IntPtr((void*)this._com());
			return impl;
		}

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void ReleaseResources()
		{
			this.bwa();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Writes the native state into info through Module1.ats, with the same KeepAlive reason as
		/// the deserialization constructor.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::Module1.ats((global::IUnknown*)this._com(), info, context);
			GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogPMAlignResults(this);
		}

		[CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
		public virtual bool IsSynchronized
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		[CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
		public virtual object SyncRoot
		{
			get
			{
				// Callers synchronize by locking the instance itself.
				return this;
			}
		}

		[CogDocSummary("Copies the contents of this collection to an array.")]
		[CogDocParam("array", "The array into which to copy.")]
		[CogDocParam("index", "The index from which to start copying.")]
		public virtual void CopyTo(Array array, int index)
		{
			if (array == null)
			{
				throw new ArgumentNullException();
			}
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			int count = this.Count;
			int length = array.GetLength(0);
			// For example, with Count 3 and index 2, an array of length 4 is rejected because 3 +
			// 2 > 4, while length 5 receives items in slots 2 to 4; multi-dimensional arrays are
			// always rejected.
			if (array.Rank > 1 || count + index > length)
			{
				throw new ArgumentException();
			}
			for (int i = 0; i < count; i++)
			{
				array.SetValue(this._getObjectItem(i), i + index);
			}
		}

		private object _getObjectItem(int index)
		{
			return this[index];
		}

		[CogDocNone]
		void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// A value of true is the explicit Dispose path; false is the finalizer path, where
			// base.Finalize is still reached in finally even if bwa throws.
			if (A_0)
			{
				this.ReleaseResources();
			}
			else
			{
				try
				{
					this.bwa();
				}
				finally
				{
					base.Finalize();
				}
			}
		}

		public sealed override void Dispose()
		{
			this.Dispose(true);
			// Stops the finalizer from running the release path again after an explicit release.
			GC.SuppressFinalize(this);
		}

		[CogDocNone]
		protected static ccComFactory __factory;

		[CogDocNone]
		[NonSerialized]
		protected unsafe global::ICogPMAlignResults_Disp* __com;

		[CogDocNone]
		protected bool __disposed;

		[CogDocNone]
		protected static ICogComanagedCreator Creator;

		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				// Wraps the given native pointer in a new managed instance and returns a GCHandle
				// to it, which keeps that instance from being collected until the handle is freed.
				return (IntPtr)GCHandle.Alloc(new CogPMAlignResults(impl));
			}
		}
	}
}
