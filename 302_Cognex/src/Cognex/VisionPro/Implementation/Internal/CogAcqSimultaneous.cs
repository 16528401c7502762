/*
 * Holds an unmanaged pointer to the native ICogAcqSimultaneous interface in a serializable managed
 * object. Once __disposed is true, _com and GetObjectData throw ObjectDisposedException. The
 * disposing path clears __owner and then calls internalFinalizerDispose, which is all the
 * non-disposing path does.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
	#region Using directives

	using System;
	using System.Drawing.Design;
	using System.Runtime;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using XMPNET = Cognex.VisionPro.Implementation.Internal.SerializationUtils.XmlMangledPassthroughNamesExtensions;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;

	#endregion

	[Serializable]
	public partial class CogAcqSimultaneous : CogSerializableObjectBase, ICogAcqSimultaneous, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// Not serialized; the protected serialization constructor does not restore this pointer.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqSimultaneous* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqSimultaneous(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		private void internalDispose()
		{
			__owner = null;
			internalFinalizerDispose();
		}

		protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			if (__disposed) throw new ObjectDisposedException("AcqSimultaneous");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqSimultaneous* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqSimultaneous");
			return __ifc;
		}

		/// <summary>
		/// With disposing false, only the native release runs, so no managed reference is touched
		/// during finalization.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				internalDispose();
				return;
			}
			internalFinalizerDispose();
		}

		public override sealed void Dispose()
		{
			// Suppressing finalization after Dispose(true) keeps the runtime from queuing this
			// object's finalizer.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
