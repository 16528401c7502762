/*
 * Holds an unmanaged pointer to the native ICogAcqSample interface in a serializable managed
 * object. _com and GetObjectData both throw ObjectDisposedException when __disposed is true.
 * Dispose(true) clears __owner before internalFinalizerDispose, and Dispose(false) runs
 * internalFinalizerDispose alone.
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
	public partial class CogAcqSample : CogSerializableObjectBase, ICogAcqSample, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// Skipped by serialization, so a deserialized instance gets no pointer from the
		/// serialization constructor.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqSample* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqSample(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqSample");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqSample* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqSample");
			return __ifc;
		}

		/// <summary>
		/// __owner is cleared only when disposing, because managed references should not be touched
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
			// Suppresses finalization after the explicit release, so the runtime does not finalize
			// this object as well.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
