/*
 * Holds an unmanaged pointer to the native ICogAcqSettlingTime interface in a serializable managed
 * object. Pointer access through _com and serialization through GetObjectData both fail with
 * ObjectDisposedException once __disposed is true. Dispose(true) clears __owner and then runs the
 * native release that Dispose(false) runs alone.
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
	public partial class CogAcqSettlingTime : CogSerializableObjectBase, ICogAcqSettlingTime, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// NonSerialized, so the pointer is never written, and the serialization constructor leaves
		/// it unset.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqSettlingTime* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqSettlingTime(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqSettlingTime");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqSettlingTime* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqSettlingTime");
			return __ifc;
		}

		/// <summary>
		/// The non-disposing branch leaves __owner alone, since managed objects may already be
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
			// GC.SuppressFinalize after the explicit release stops the runtime from finalizing
			// this object.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
