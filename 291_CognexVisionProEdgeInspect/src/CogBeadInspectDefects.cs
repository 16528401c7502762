/*
 * Wraps a native defect record in a managed object whose accessors check for disposal before
 * reading the native memory, and exposes a read-only collection of these wrappers. The
 * collection's copy constructor builds a fresh wrapper for every source element through the
 * wrapper's copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.EdgeInspect
{
	[Serializable]
	public partial class CogBeadInspectDefect : CogSerializableObjectBase, IDisposable
	{
		[NonSerialized]
		private unsafe ciet_defect* mDefectCVT;

		[NonSerialized]
		private bool mIsDisposed;

		public unsafe double StartPositionX
		{
			get
			{
				ThrowIfDisposed("StartPositionX");
				// Reads the first field of the native record as a float and widens it to double;
				// KeepAlive keeps this object reachable until that read finishes.
				double result = *(float*)GetCVT();
				GC.KeepAlive(this);
				return result;
			}
		}

		internal unsafe CogBeadInspectDefect(ciet_defect* defect)
		{
			mIsDisposed = false;
			CloneCVTObject(defect);
		}

		public unsafe CogBeadInspectDefect(CogBeadInspectDefect other)
		{
			if ((object)other == null) throw new ArgumentNullException("other");
			// A disposed source is rejected before its native pointer is touched.
			if (other.mIsDisposed) throw new ObjectDisposedException("CogBeadInspectDefect", "other");
			mIsDisposed = false;
			mDefectCVT = null;
			CloneCVTObject(other.mDefectCVT);
			GC.KeepAlive(other);
		}

		private void DisposeManaged()
		{
			bgz();
		}

		internal unsafe ciet_defect* GetCVT()
		{
			ThrowIfDisposed("GetCVT");
			return mDefectCVT;
		}

		private void ThrowIfDisposed(string methodName)
		{
			if (mIsDisposed) throw new ObjectDisposedException("CogBeadInspectDefect", methodName);
		}

		[HandleProcessCorruptedStateExceptions]
		protected new virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// The true path goes through DisposeManaged; both paths end in the same bgz call.
			if (A_0) DisposeManaged();
			else bgz();
		}

		public sealed override void Dispose()
		{
			Dispose(true);
			// Suppressing finalization after disposal stops the runtime from running this object's
			// finalizer afterwards.
			GC.SuppressFinalize(this);
		}
	}

	[Serializable]
	[DefaultMember("Item")]
	public class CogBeadInspectDefects : CogReadOnlyCollection<CogBeadInspectDefect>
	{
		protected CogBeadInspectDefects(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		public CogBeadInspectDefects(CogBeadInspectDefects other)
		{
			if ((object)other == null) throw new ArgumentNullException("other");
			List<CogBeadInspectDefect> list = new List<CogBeadInspectDefect>();
			using (IEnumerator<CogBeadInspectDefect> enumerator = other.mInnerList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CogBeadInspectDefect current = enumerator.Current;
					// Each element gets its own new wrapper, so the copy shares no wrapper objects
					// with the source; any disposed element makes this throw
					// ObjectDisposedException, and an empty source yields an empty collection.
					list.Add(new CogBeadInspectDefect(current));
				}
			}
			mInnerList = new ReadOnlyCollection<CogBeadInspectDefect>(list);
		}
	}
}
