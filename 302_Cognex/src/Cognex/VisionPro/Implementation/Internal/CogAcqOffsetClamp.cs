/*
 * Holds an unmanaged pointer to the native ICogAcqOffsetClamp interface in a serializable managed
 * object. Pointer access and serialization both throw ObjectDisposedException when __disposed is
 * true. Dispose(true) drops __owner and then shares the native release step with Dispose(false).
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
	public partial class CogAcqOffsetClamp : CogSerializableObjectBase, ICogAcqOffsetClamp, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// NonSerialized: the pointer is not written by serialization and is not restored by the
		/// protected serialization constructor.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqOffsetClamp* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqOffsetClamp(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqOffsetClamp");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqOffsetClamp* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqOffsetClamp");
			return __ifc;
		}

		/// <summary>
		/// Only the disposing branch clears __owner. The non-disposing branch avoids managed
		/// references, which may already be finalized.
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
		/// After the explicit release, GC.SuppressFinalize keeps the runtime from finalizing this
		/// object again.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
