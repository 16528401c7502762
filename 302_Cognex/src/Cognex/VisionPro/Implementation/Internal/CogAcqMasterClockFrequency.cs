/*
 * Holds an unmanaged pointer to the native ICogAcqMasterClockFrequency interface in a serializable
 * managed object and manages its release. _com and GetObjectData refuse with
 * ObjectDisposedException once __disposed is true. The disposing path clears __owner and then
 * calls internalFinalizerDispose, which is the only step the non-disposing path takes.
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
	public partial class CogAcqMasterClockFrequency : CogSerializableObjectBase, ICogAcqMasterClockFrequency, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// Excluded from serialization, so this pointer is never persisted, and the serialization
		/// constructor does not set it.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqMasterClockFrequency* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqMasterClockFrequency(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqMasterClockFrequency");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqMasterClockFrequency* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqMasterClockFrequency");
			return __ifc;
		}

		/// <summary>
		/// On the non-disposing path, only the native release runs; managed references are not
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
			// SuppressFinalize follows Dispose(true), so the runtime does not also finalize this
			// object.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
