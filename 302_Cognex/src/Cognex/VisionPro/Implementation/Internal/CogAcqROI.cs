/*
 * Holds an unmanaged pointer to the native ICogAcqROI interface in a serializable managed object.
 * _com hands out the pointer and GetObjectData serializes, and each throws ObjectDisposedException
 * once __disposed is true. Dispose(true) clears __owner and then calls internalFinalizerDispose;
 * Dispose(false) calls only the latter.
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
	public partial class CogAcqROI : CogSerializableObjectBase, ICogAcqROI, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// Never serialized, and the serialization constructor leaves it unset.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqROI* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqROI(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqROI");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqROI* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqROI");
			return __ifc;
		}

		/// <summary>
		/// The non-disposing branch skips clearing __owner, since managed objects should not be
		/// touched during finalization.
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

		/// <summary>
		/// Suppressing finalization after the explicit release prevents a second run from the
		/// finalizer queue.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
