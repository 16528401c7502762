/*
 * Holds an unmanaged pointer to the native ICogAcqStrobePulseDuration interface in a serializable
 * managed object and controls its release. _com and GetObjectData throw ObjectDisposedException
 * once __disposed is true. The disposing path clears __owner before the native release, while the
 * non-disposing path performs only that release.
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
	public partial class CogAcqStrobePulseDuration : CogSerializableObjectBase, ICogAcqStrobePulseDuration, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// NonSerialized, so the pointer is never persisted, and the serialization constructor does
		/// not set it.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqStrobePulseDuration* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqStrobePulseDuration(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqStrobePulseDuration");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqStrobePulseDuration* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqStrobePulseDuration");
			return __ifc;
		}

		/// <summary>
		/// When disposing is false, only the native release runs, and __owner is not touched during
		/// finalization.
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
			// SuppressFinalize after Dispose(true) stops this object's finalizer from being
			// queued.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
