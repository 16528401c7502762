/*
 * Holds an unmanaged pointer to the native ICogAcqTrigger interface in a serializable managed
 * object. Pointer access and serialization both throw ObjectDisposedException when __disposed is
 * true. Dispose(true) drops __owner and then runs the native release, which Dispose(false) runs by
 * itself.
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
	public partial class CogAcqTrigger : CogSerializableObjectBase, ICogAcqTrigger, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// NonSerialized, so the pointer is not persisted and the serialization constructor does
		/// not restore it.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqTrigger* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqTrigger(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqTrigger");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqTrigger* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqTrigger");
			return __ifc;
		}

		/// <summary>
		/// Only the disposing branch clears __owner; the non-disposing branch leaves managed
		/// references alone during finalization.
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
			// Called after Dispose(true), so the runtime no longer finalizes this object.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
