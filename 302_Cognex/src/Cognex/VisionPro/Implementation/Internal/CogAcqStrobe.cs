/*
 * Holds an unmanaged pointer to the native ICogAcqStrobe interface in a serializable managed
 * object and manages its release. _com and GetObjectData throw ObjectDisposedException once
 * __disposed is true. Dispose(true) drops __owner before the native release, and Dispose(false)
 * performs only the release.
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
	public partial class CogAcqStrobe : CogSerializableObjectBase, ICogAcqStrobe, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// NonSerialized, so serialization skips it and the serialization constructor leaves it
		/// unset.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqStrobe* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqStrobe(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqStrobe");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqStrobe* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqStrobe");
			return __ifc;
		}

		/// <summary>
		/// Only the disposing branch clears __owner; the other branch avoids managed references
		/// that may already be finalized.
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
			// After the explicit release, finalization is suppressed so the runtime does not
			// finalize this object again.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
