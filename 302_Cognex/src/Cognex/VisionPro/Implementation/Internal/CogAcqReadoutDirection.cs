/*
 * Holds an unmanaged pointer to the native ICogAcqReadoutDirection interface in a serializable
 * managed object and controls its release. Once __disposed is true, both _com and GetObjectData
 * throw ObjectDisposedException. The disposing path drops __owner before the native release, and
 * the non-disposing path performs only that release.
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
	public partial class CogAcqReadoutDirection : CogSerializableObjectBase, ICogAcqReadoutDirection, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// NonSerialized, so the pointer is not persisted, and the serialization constructor below
		/// does not assign it.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqReadoutDirection* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqReadoutDirection(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqReadoutDirection");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqReadoutDirection* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqReadoutDirection");
			return __ifc;
		}

		/// <summary>
		/// With disposing false, __owner is left untouched; only the native release runs, since
		/// other managed objects may already be finalized.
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
			// Called after Dispose(true), so this object's finalizer is no longer queued.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
