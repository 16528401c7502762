/*
 * Wraps one native auto-tune result set pointer that this object owns. It is built by copying
 * another set's native data or from a supplied native reference. Disposal destructs and frees that
 * data once.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax;
using Cognex.VisionPro.OCRMax.Implementation;

namespace Cognex.VisionPro.OCRMax.Implementation.Internal
{
	[Serializable()]
	public partial class CogOCRMaxTuneResultImplSet : CogSerializableChangedEventBase, IDisposable
	{
		[NonSerialized()]
		private bool isDisposed_;

		[NonSerialized()]
		private unsafe coctn_autoTuneResultSet* pCvtRef;

		/// <summary>
		/// other is dereferenced directly, so null fails here.
		/// </summary>
		public unsafe CogOCRMaxTuneResultImplSet(CogOCRMaxTuneResultImplSet other)
		{
			this.CvtCopy(other.pCvtRef);
		}
		public unsafe CogOCRMaxTuneResultImplSet(coctn_autoTuneResultSet* cvtReference)
		{
			this.CvtConstruct(cvtReference);
		}
		private CogOCRMaxTuneResultImplSet()
		{
		}

		/// <summary>
		/// The pointer is nulled after freeing, so later calls skip the destruct and delete steps.
		/// </summary>
		private unsafe void CvtDestruct()
		{
			var pNativeObject = pCvtRef;
			if (pNativeObject != null)
			{
				// Free any COM references contained within the native structure.
				Module1.coctn_autoTuneResultSet_destruct(pNativeObject);
				Module1.delete(pCvtRef, (ulong)sizeof(coctn_autoTuneResultSet));
				pCvtRef = null;
			}

		}

		private void DisposeExplicit()
		{
			DisposeNative();
			isDisposed_ = true;
		}

		private void DisposeNative()
		{
			CvtDestruct();
		}
		[HandleProcessCorruptedStateExceptions()]protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool A_0)
		{
			if (A_0)
			{
				DisposeExplicit();
			}
			else
			{
				try
				{
					DisposeNative();
				}
				finally
				{
					base.Finalize();
				}
			}

		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

	}
}
