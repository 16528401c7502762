/*
 * Holds an unmanaged pointer to the native ICogAcqGigEVisionTransport interface in a serializable
 * managed object. Pointer access through _com and serialization through GetObjectData both throw
 * ObjectDisposedException once __disposed is true. Dispose(true) clears __owner and then runs the
 * native release, while Dispose(false) runs only the release.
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
	public partial class CogAcqGigEVisionTransport : CogSerializableObjectBase, ICogAcqGigEVisionTransport, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// NonSerialized, so serialization never writes the pointer, and the serialization
		/// constructor leaves it unset.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqGigEVisionTransport* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqGigEVisionTransport(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqGigEVisionTransport");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqGigEVisionTransport* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqGigEVisionTransport");
			return __ifc;
		}

		/// <summary>
		/// With disposing false, __owner is left alone because other managed objects should not be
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

		public override sealed void Dispose()
		{
			// Suppressing finalization after the explicit release stops the runtime from queuing
			// this object's finalizer.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
