/*
 * Holds an unmanaged pointer to the native ICogAcqStrobeDelay interface in a serializable managed
 * object. Pointer access through _com and serialization both throw ObjectDisposedException when
 * __disposed is true. Dispose(true) clears __owner and then runs internalFinalizerDispose, which
 * Dispose(false) runs alone.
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
	public partial class CogAcqStrobeDelay : CogSerializableObjectBase, ICogAcqStrobeDelay, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// Excluded from serialization, and not assigned by the serialization constructor.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqStrobeDelay* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqStrobeDelay(SerializationInfo info, StreamingContext ctxt)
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
			if (__disposed) throw new ObjectDisposedException("AcqStrobeDelay");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqStrobeDelay* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqStrobeDelay");
			return __ifc;
		}

		/// <summary>
		/// With disposing false, __owner is left untouched because managed objects should not be
		/// used during finalization.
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
			// Suppressing finalization here keeps the runtime from finalizing the object after its
			// explicit release.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
