/*
 * Holds an unmanaged pointer to the native ICogAcqTriggerFilter interface in a serializable
 * managed object and manages its release. Once __disposed is true, _com and GetObjectData throw
 * ObjectDisposedException. The disposing path clears __owner before internalFinalizerDispose, and
 * the non-disposing path runs internalFinalizerDispose alone.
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
	public partial class CogAcqTriggerFilter : CogSerializableObjectBase, ICogAcqTriggerFilter, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// Marked NonSerialized, so serialization never writes it and the serialization constructor
		/// leaves it unset.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqTriggerFilter* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqTriggerFilter(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqTriggerFilter");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqTriggerFilter* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqTriggerFilter");
			return __ifc;
		}

		/// <summary>
		/// With disposing false, __owner is not cleared, because other managed objects may already
		/// be finalized.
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
			// finalizing this object again.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
