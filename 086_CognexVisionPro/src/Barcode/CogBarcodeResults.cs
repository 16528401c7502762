/*
 * Wraps a native barcode-results object in a managed collection, and CopyTo fills arrays through
 * the indexer. GetComPointer creates the native pointer on first use through the shared static
 * factory, unless the IntPtr constructor supplies one. Both serialization directions pass that
 * pointer, with the SerializationInfo and context, to Module1.sv or Module1.sw. CreatorClass wraps
 * pointers it is given and returns the wrappers as GCHandle values. After disposal, any call that
 * reaches GetComPointer throws.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Barcode
{
	[Serializable]
	[CogDocSummary("Class containing the collection of individual symbol results.")]
	[CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
	[Obsolete("Please use CogIDTool instead.", false)]
	public partial class CogBarcodeResults : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICollection
	{
		[CogDocNone]
		private static ccComFactory __factory;

		/// <summary>
		/// Excluded from field serialization, because a raw pointer has no meaning outside this
		/// process; state travels through GetObjectData instead.
		/// </summary>
		[field: NonSerialized]
		[CogDocNone]
		private unsafe ICogBarcodeResults_Disp* __com;

		[CogDocNone]
		private bool __disposed;

		[CogDocNone]
		private static ICogComanagedCreator Creator;

		[CogDocNone]
		internal unsafe ICogBarcodeResults_Disp* GetComPointer()
		{
			// Checked first, so a disposed wrapper never creates a new native object.
			if (__disposed)
			{
				throw new ObjectDisposedException("CogBarcodeResults");
			}
			// Lazy creation: on the first call with no pointer, the factory is asked for one and
			// the result is handed to attachCom.
			if (__com == null)
			{
				attachCom((ICogBarcodeResults_Disp*)__factory.CreateInstance());
			}
			ICogBarcodeResults_Disp* result = __com;
			// Keeps this instance reachable until the pointer has been read, so the wrapper can't
			// be collected partway through the call.
			GC.KeepAlive(this);
			return result;
		}

		private unsafe CogBarcodeResults(SerializationInfo info, StreamingContext context)
		{
			// __com is still null here, so GetComPointer first creates a fresh native object, and
			// that object is then passed with info and context.
			Module1.sw((IUnknown*)GetComPointer(), info, context);
			GC.KeepAlive(this);
		}

		[CogDocSummary("Constructs a new instance of this class.")]
		public CogBarcodeResults()
		{
		}

		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogBarcodeResults(IntPtr impl)
		{
			((IDaltaVanInternal)this).SetImpl(impl);
		}

		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			return new IntPtr(GetComPointer());
		}

		void IDisposable.Dispose()
		{
			// Finalization is suppressed before the disposing path runs.
			GC.SuppressFinalize(this);
			Dispose(disposing: true);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Module1.sv((IUnknown*)GetComPointer(), info, context);
			GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogBarcodeResults(this);
		}

		[CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
		public override bool IsSynchronized => false;

		[CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
		public override object SyncRoot => this;

		[CogDocSummary("Copies the contents of this collection to an array.")]
		[CogDocParam("index", "The index from which to start copying.")]
		[CogDocParam("array", "The array into which to copy.")]
		public override void CopyTo(Array array, int index)
		{
			if (array == null)
			{
				throw new ArgumentNullException();
			}
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			int num = Count;
			// Only one-dimensional arrays with room for every item are accepted. For example,
			// Count 3 at index 2 needs a length of 5 or more and writes slots 2, 3 and 4, while a
			// length of 4 throws ArgumentException.
			if (array.Rank <= 1 && num + index <= array.GetLength(0))
			{
				for (int i = 0; i < num; i++)
				{
					array.SetValue(_getObjectItem(i), i + index);
				}
				return;
			}
			throw new ArgumentException();
		}

		private object _getObjectItem(int index)
		{
			return this[index];
		}

		[CogDocNone]
		void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
		{
		}

		private void DisposeAndFinalize()
		{
			GC.SuppressFinalize(this);
			// Unlike IDisposable.Dispose, this takes the path with disposing set to false.
			Dispose(disposing: false);
		}

		[CogDocNone]
		private class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				// The normal GCHandle keeps the new wrapper alive until the receiver of the IntPtr
				// frees the handle.
				return GCHandle.ToIntPtr(GCHandle.Alloc(new CogBarcodeResults(impl)));
			}

			public CreatorClass()
			{
			}
		}
	}
}
