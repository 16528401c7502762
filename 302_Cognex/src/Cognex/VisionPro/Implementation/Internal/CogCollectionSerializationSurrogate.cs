/*
 * Wraps a native ICogObject pointer for .NET serialization and creates the native object lazily on
 * first use. The serialization constructor and GetObjectData both pass that pointer, along with
 * the SerializationInfo and context, to Module1 helpers, so loading and saving both run through
 * the native instance. CreatorClass lets a caller get a GCHandle to a new wrapper built from a
 * native pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
	[Serializable]	
	public partial class CogCollectionSerializationSurrogate
		 : CogObjectBase
		 , IDaltaVanInternal
		 , IDisposable
		 , ISerializable
		 , ICloneable
		 , IDaltaVanUpgradeOnLoad
	{
		[CogDocNone]
		protected static ccComFactory __factory;

		[NonSerialized]
		[CogDocNone]
		protected unsafe global::ICogObject* __com;

		[CogDocNone]
		protected bool __disposed;

		[CogDocNone]
		protected static ICogComanagedCreator Creator;

		[CogDocNone]
		internal virtual unsafe global::ICogObject* GetComInstance()
		{
			// This check comes first so that a disposed wrapper never gets a fresh native object.
			if (__disposed)
			{
				throw new ObjectDisposedException("CogCollectionSerializationSurrogate");
			}
			if (__com == null)
			{
				// Runs only while the pointer is null, so the static factory creates at most one
				// native object for each wrapper.
				attachCom((global::ICogObject*)__factory.CreateInstance());
			}
			return __com;
		}

		private unsafe CogCollectionSerializationSurrogate(SerializationInfo info, StreamingContext context)
		{
			global::Module1.bdq((global::IUnknown*)GetComInstance(), info, context);
			// Keeps this wrapper reachable until the native call returns, while the raw pointer is
			// still in use.
			GC.KeepAlive(this);
		}

		[CogDocSummary("Constructs a new instance of this class.")]
		public CogCollectionSerializationSurrogate()
		{
		}

		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogCollectionSerializationSurrogate(IntPtr impl)
		{
			SetImpl(impl);
		}

		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			IntPtr d = new IntPtr((void*)GetComInstance());
			return d;
		}

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged()
		{
			cyk();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::Module1.bdp((global::IUnknown*)GetComInstance(), info, context);
			GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogCollectionSerializationSurrogate(this);
		}

		[CogDocNone]
		void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				cyk();
			}
		}

		public sealed override void Dispose()
		{
			Dispose(true);
			// Dispose(true) has already cleaned up, so the runtime is told to skip finalizing this
			// object.
			GC.SuppressFinalize(this);
		}

		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				// The caller owns the returned GCHandle and must free it, or the wrapper stays
				// rooted.
				return (IntPtr)GCHandle.Alloc(new CogCollectionSerializationSurrogate(impl));
			}

			public CreatorClass()
			{
			}
		}
	}
}
