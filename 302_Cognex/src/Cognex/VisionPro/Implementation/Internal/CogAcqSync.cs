/*
 * Holds an unmanaged pointer to the native ICogAcqSync interface in a serializable managed object.
 * _com and GetObjectData both throw ObjectDisposedException once __disposed is true. Dispose(true)
 * clears __owner and then calls internalFinalizerDispose, and Dispose(false) calls only the
 * latter.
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
	public partial class CogAcqSync : CogSerializableObjectBase, ICogAcqSync, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// Never serialized; the serialization constructor leaves this pointer unset.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqSync* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqSync(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqSync");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqSync* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqSync");
			return __ifc;
		}

		/// <summary>
		/// The non-disposing branch skips clearing __owner, since managed references may already be
		/// finalized at that point.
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
			// Suppressing finalization after the explicit release keeps the runtime from
			// finalizing this object too.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
