/*
 * Holds an unmanaged calibration parameter block and reports progress through
 * CameraCalibrationProgress. Progress spans two phases: feature extraction fills 0 to 0.3 in
 * proportion to the image count, and calibration fractions are mapped into 0.3 to 1. GetNORBELOR
 * writes the telecentric Z values into the block before returning it, and serialization relies on
 * that. Disposal frees the block once and makes the members throw ObjectDisposedException.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{

	[Serializable]
	public partial class Cog3DCameraCalibrator : CogSerializableObjectBase, IDisposable
	{
		[NonSerialized]
		private bool mIsDisposed;

		/// <summary>
		/// Not serialized as a field; GetObjectData writes the block through Module1.duy instead.
		/// </summary>
		[NonSerialized]
		private unsafe cc3DCameraCalibParams* mNorbelorPtr;

		[NonSerialized]
		private Cog3DScalarCollection mTelecentricPhys3DFromCamera3DZs;

		/// <summary>
		/// Total and processed image counts, used only for progress; an mNumOfImages of zero
		/// switches both progress formulas to their no-image form.
		/// </summary>
		[NonSerialized]
		private int mNumOfImages;

		[NonSerialized]
		private int mNumOfProcessedImages;

		[field: NonSerialized]
		public event Cog3DCameraCalibrationProgressEventHandler CameraCalibrationProgress;

		protected virtual void OnCameraCalibrationProgress(Cog3DCameraCalibrationProgressEventArgs evntArgs)
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("OnCameraCalibrationProgress");
			}
			Cog3DCameraCalibrationProgressEventHandler handler = this.CameraCalibrationProgress;
			if (handler != null)
			{
				handler(this, evntArgs);
			}
		}

		/// <summary>
		/// Returns false when a handler asked to cancel. With images, a fraction f maps to 0.3 +
		/// 0.7f, so 0.5 gives 0.65 and calibration continues after the extraction phase; with no
		/// images f is reported unchanged.
		/// </summary>
		internal unsafe bool CameraCalibrationProgressReport(double dFraction)
		{
			double progress = dFraction;
			if (this.mNumOfImages > 0)
			{
				progress = dFraction * 0.7 + 0.3;
			}
			Cog3DCameraCalibrationProgressEventArgs cog3DCameraCalibrationProgressEventArgs = new Cog3DCameraCalibrationProgressEventArgs(progress, "Progress of camera calibration ");
			this.OnCameraCalibrationProgress(cog3DCameraCalibrationProgressEventArgs);
			return !cog3DCameraCalibrationProgressEventArgs.CancelRequested;
		}

		internal unsafe cc3DCameraCalibParams* GetNORBELOR()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			// A null pointer means the block was never set up or has been released, and is
			// reported as an internal error.
			if (this.mNorbelorPtr == null)
			{
				throw new Cog3DInternalErrorException("Internal error");
			}
			this.UpdateNORBELORZs();
			return this.mNorbelorPtr;
		}

		/// <summary>
		/// Does not check mIsDisposed; after release the pointer is null, so this throws the
		/// internal error. GC.KeepAlive keeps this instance reachable until Module1.gxv has
		/// returned.
		/// </summary>
		internal unsafe void UpdateNORBELORZs()
		{
			if (this.mNorbelorPtr == null)
			{
				throw new Cog3DInternalErrorException("Internal error");
			}
			NorbelorZBuffer* zBuffer = (NorbelorZBuffer*)this.mTelecentricPhys3DFromCamera3DZs.GetNORBELORByIntPtr().ToPointer();
			global::Module1.gxv(this.mNorbelorPtr, zBuffer);
			GC.KeepAlive(this);
		}

		private void DisposeManaged()
		{
			this.ReleaseResources();
		}

		/// <summary>
		/// Frees the block with Module1.esy and then Module1.delete, only on the first call, and
		/// clears both references so later calls cannot free it twice.
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if (!this.mIsDisposed)
			{
				cc3DCameraCalibParams* ptr = this.mNorbelorPtr;
				if (ptr != null)
				{
					global::Module1.esy(ptr);
					global::Module1.delete(ptr, 72UL);
				}
				this.mNorbelorPtr = null;
				this.mTelecentricPhys3DFromCamera3DZs = null;
			}
			this.mIsDisposed = true;
		}

		public Cog3DScalarCollection TelecentricPhys3DFromCamera3DZs
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("TelecentricPhys3DFromCamera3DZs");
				}
				return this.mTelecentricPhys3DFromCamera3DZs;
			}
		}

		/// <summary>
		/// Lists the distortion model and the Z count, then, when the collection is non-empty, each
		/// value on its own line as TelecentricPhys3DFromCamera3DZs[i]=value.
		/// </summary>
		public override string ToString()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("ToString");
			}
			
			string distortionModelNameString = "DistortionModel is " + Cog3DCameraCalibrationIntrinsics.GetDistortionModelNameString(this.DistortionModel);
			int zCount = this.TelecentricPhys3DFromCamera3DZs.Count;
			string sizeText = "\nTelecentricPhys3DFromCamera3DZs size is " + zCount.ToString();
			if (this.TelecentricPhys3DFromCamera3DZs.Count == 0)
			{
				return distortionModelNameString + sizeText;
			}
			string valuesText = Environment.NewLine;
			int index = 0;
			int count = this.TelecentricPhys3DFromCamera3DZs.Count;
			if (0 < count)
			{
				do
				{
					double value = this.TelecentricPhys3DFromCamera3DZs[index];
					int displayIndex = index;
					valuesText += "\nTelecentricPhys3DFromCamera3DZs[" + displayIndex.ToString() + "]=" + value.ToString();
					index++;
					count--;
				}
				while (count != 0);
			}
			return distortionModelNameString + sizeText + valuesText;
		}

		protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("GetObjectData");
			}
			base.GetObjectData(info, ctxt);
			// GetNORBELOR also syncs the Z values, so the serialized data matches the collection.
			global::Module1.duy("cc3DCameraCalibParams", this.GetNORBELOR(), info, ctxt);
			// Keeps this instance reachable until the call that uses its pointer has finished.
			GC.KeepAlive(this);
		}

		private void CheckDelegate(CogCameraCalibrationProgressDelegate pProgressDelegate)
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("CheckDelegate");
			}
			if (pProgressDelegate == null)
			{
				throw new InvalidOperationException("Progress callback delegate is NULL");
			}
		}

		/// <summary>
		/// Adds one to the processed count for each event, and progress is processed × 0.3 / total,
		/// so 4 of 8 images gives 0.15. A cancel from a progress handler is passed on through
		/// e.RequestCancel.
		/// </summary>
		private void FeaturesExtractionProgressReport(object sender, Cog3DFeaturesExtractedEventArgs e)
		{
			int cameraIndex = e.CameraIndex;
			int poseIndex = e.PoseIndex;
			string message = "Finish extracting features for image of pose " + poseIndex.ToString() + " camera " + cameraIndex.ToString();
			int processedCount = this.mNumOfProcessedImages + 1;
			this.mNumOfProcessedImages = processedCount;
			double progress = 0.0;
			int imageCount = this.mNumOfImages;
			if (imageCount > 0)
			{
				progress = (double)processedCount * 0.3 / (double)imageCount;
			}
			Cog3DCameraCalibrationProgressEventArgs cog3DCameraCalibrationProgressEventArgs = new Cog3DCameraCalibrationProgressEventArgs(progress, message);
			this.OnCameraCalibrationProgress(cog3DCameraCalibrationProgressEventArgs);
			if (cog3DCameraCalibrationProgressEventArgs.CancelRequested)
			{
				e.RequestCancel();
			}
		}

		/// <summary>
		/// Both paths end in ReleaseResources.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ReleaseResources();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
