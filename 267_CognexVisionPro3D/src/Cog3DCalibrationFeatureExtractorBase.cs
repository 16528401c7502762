/*
 * Runs a feature extractor over a grid of images indexed by pose, then camera. The work runs on
 * one thread-pool worker, or on several when the extractor reports itself thread safe and
 * multithreading is enabled. Each worker is a FeatureExtractThread that waits on its StartEvent_,
 * runs the single-image Execute and then sets DoneEvent_. The caller hands out jobs round robin
 * and collects them in the same order on its own thread, where a failed job becomes an exception
 * and each success raises FeaturesExtracted, which a handler can use to cancel. All workers are
 * stopped in a finally block, and each worker disposes itself on exit.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public abstract class Cog3DCalibrationFeatureExtractorBase : CogSerializableObjectBase, ICog3DCalibrationFeatureExtractor
	{
		/// <summary>
		/// The grid overload calls this from worker threads, so an override whose IsThreadSafe is
		/// true may run concurrently on the same instance.
		/// </summary>
		public abstract Cog3DCrspFeaturesCollection Execute(ICogImage image);

		/// <summary>
		/// When false, the grid overload uses a single worker even if multithreading is enabled.
		/// </summary>
		public abstract bool IsThreadSafe { get; }

		/// <summary>
		/// Runs on the calling thread after a worker has signalled done. A null Features marks a
		/// failure: pose and camera both -1 mean the worker caught a security violation, which is
		/// rethrown as that type; otherwise a Cog3DException names the pose and camera. A success
		/// raises FeaturesExtracted and throws a user-cancel exception if a handler asked to stop.
		/// </summary>
		private void ProcessExceptionAndEvent(Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread thread)
		{
			if (thread.Features == null)
			{
				// Used when the worker recorded no error message.
				string message = ".";
				if (thread.ErrorMessage != null)
				{
					message = thread.ErrorMessage;
				}
				if (thread.CameraIndex == -1 && thread.PoseIndex == -1)
				{
					throw new CogSecurityViolationException(message);
				}
				throw new Cog3DException(string.Concat(new string[]
				{
					"Feature extraction failed for camera ",
					thread.CameraIndex.ToString(),
					" pose ",
					thread.PoseIndex.ToString(),
					" ",
					message
				}));
			}
			else
			{
				bool continueRequested = this.OnFeaturesExtracted(thread.PoseIndex, thread.CameraIndex, thread.Features);
				if (!continueRequested)
				{
					throw new Cog3DOperationCancelledByUserException("Canceled by user.");
				}
			}
		}

		/// <summary>
		/// Raised on the thread that called the grid Execute, once per image, in the order the
		/// images were started: pose by pose, camera by camera.
		/// </summary>
		public event Cog3DFeaturesExtractedEventHandler FeaturesExtracted;

		protected Cog3DCalibrationFeatureExtractorBase(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		protected Cog3DCalibrationFeatureExtractorBase()
		{
		}

		/// <summary>
		/// Checks that the outer list and every row are non-null, that every row has as many images
		/// as the first row and that no image is null. It pre-fills result[pose][camera] with nulls
		/// so each collected job can be stored by its own indices.
		/// </summary>
		public virtual List<List<Cog3DCrspFeaturesCollection>> Execute(List<List<ICogImage>> images)
		{
			if (null == images)
			{
				throw new ArgumentNullException("images");
			}
			if (null == images[0])
			{
				throw new ArgumentNullException("images[0]");
			}
			int poseCount = images.Count;
			int cameraCount = images[0].Count;
			List<List<Cog3DCrspFeaturesCollection>> result = new List<List<Cog3DCrspFeaturesCollection>>();
			for (int i = 0; i < poseCount; i++)
			{
				if (null == images[i])
				{
					throw new ArgumentNullException("images[" + i.ToString() + "]");
				}
				if (images[i].Count != cameraCount)
				{
					throw new ArgumentException("images[" + i.ToString() + "]");
				}
				List<Cog3DCrspFeaturesCollection> row = new List<Cog3DCrspFeaturesCollection>();
				for (int j = 0; j < cameraCount; j++)
				{
					if (null == images[i][j])
					{
						throw new ArgumentNullException(string.Concat(new string[]
						{
							"image[",
							i.ToString(),
							"][",
							j.ToString(),
							"]"
						}));
					}
					row.Add(null);
				}
				result.Add(row);
			}
			// One worker unless the extractor is thread safe and multithreading is enabled.
			int threadCount = 1;
			bool enable = PellaRioToolMultiThreading.Enable;
			if (this.IsThreadSafe && enable)
			{
				threadCount = PellaRioToolMultiThreading.ThreadCount;
			}
			Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread[] threads = new Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread[threadCount];
			for (int k = 0; k < threadCount; k++)
			{
				// Start sets ThreadEnable before the worker is queued, so ThreadProc enters its
				// loop and blocks on StartEvent_.
				threads[k] = new Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread();
				threads[k].Extractor = this;
				threads[k].Start();
				Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread context = threads[k];
				ThreadPool.QueueUserWorkItem(new WaitCallback(context.ThreadProc), context);
			}
			// pending counts jobs handed out but not yet collected. nextToStart and nextToFinish
			// walk the worker array in the same round-robin order, so the oldest job is the next
			// one collected. With two workers and three images, (0,0) goes to worker 0 and (0,1)
			// to worker 1; pending is then 2, so worker 0 is awaited and collected before it takes
			// (0,2).
			int pending = 0;
			int nextToStart = 0;
			int nextToFinish = 0;
			try
			{
				for (int l = 0; l < poseCount; l++)
				{
					for (int m = 0; m < cameraCount; m++)
					{
						// All workers are busy, so the oldest job is awaited and its worker freed
						// before reuse; an exception from ProcessExceptionAndEvent here ends the
						// run.
						if (pending >= threadCount)
						{
							Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread finishedThread = threads[nextToFinish];
							finishedThread.DoneEvent_.WaitOne();
							this.ProcessExceptionAndEvent(finishedThread);
							result[finishedThread.PoseIndex][finishedThread.CameraIndex] = finishedThread.Features;
							nextToFinish++;
							nextToFinish %= threadCount;
							pending--;
						}
						Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread startingThread = threads[nextToStart];
						startingThread.PoseIndex = l;
						startingThread.CameraIndex = m;
						// The job's fields are set before StartEvent_.Set, so the woken worker
						// reads this job's values.
						startingThread.Image = images[l][m];
						startingThread.StartEvent_.Set();
						nextToStart++;
						nextToStart %= threadCount;
						pending++;
					}
				}
				// Drains the jobs still running, again oldest first.
				while (pending > 0)
				{
					Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread remainingThread = threads[nextToFinish];
					remainingThread.DoneEvent_.WaitOne();
					this.ProcessExceptionAndEvent(remainingThread);
					result[remainingThread.PoseIndex][remainingThread.CameraIndex] = remainingThread.Features;
					nextToFinish++;
					nextToFinish %= threadCount;
					pending--;
				}
			}
			finally
			{
				// Runs on success, failure and cancel alike. A worker busy in Execute finishes
				// that image and signals done, then sees ThreadEnable false and leaves its loop.
				for (int n = 0; n < threadCount; n++)
				{
					threads[n].Stop();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns false only when a handler set CancelRequested on the shared event args; with no
		/// handlers it returns true.
		/// </summary>
		protected bool OnFeaturesExtracted(int platePoseIndex, int camIndex, Cog3DCrspFeaturesCollection features)
		{
			Cog3DFeaturesExtractedEventArgs eventArgs = new Cog3DFeaturesExtractedEventArgs(platePoseIndex, camIndex, features);
			Cog3DFeaturesExtractedEventHandler handler = this.FeaturesExtracted;
			if (handler != null)
			{
				handler(this, eventArgs);
			}
			return !eventArgs.CancelRequested;
		}

		/// <summary>
		/// A reusable worker. The caller sets PoseIndex, CameraIndex and Image and then sets
		/// StartEvent_; the worker writes Features or ErrorMessage and then sets DoneEvent_. Every
		/// accessor throws ObjectDisposedException once the worker is disposed.
		/// </summary>
		private class FeatureExtractThread : IDisposable
		{
			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					this.ReleaseResources();
				}
				else
				{
					this.ReleaseResources();
				}
			}

			/// <summary>
			/// Closes both events and drops the references only on the first call; later calls only
			/// keep the flag set.
			/// </summary>
			private void ReleaseResources()
			{
				if (!this.mIsDisposed)
				{
					this.mImage = null;
					this.mFeatures = null;
					this.mExtractor = null;
					this.mErrorMessage = null;
					this.StartEvent_.Close();
					this.DoneEvent_.Close();
				}
				this.mIsDisposed = true;
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}

			public FeatureExtractThread()
			{
				this.mIsDisposed = false;
				this.StartEvent_ = new AutoResetEvent(false);
				this.DoneEvent_ = new AutoResetEvent(false);
				this.mThreadEnable = false;
				this.mErrorMessage = null;
			}

			public bool ThreadEnable
			{
				get
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("ThreadEnable");
					}
					return this.mThreadEnable;
				}
				set
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("ThreadEnable");
					}
					this.mThreadEnable = value;
				}
			}

			public ICogImage Image
			{
				get
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("Image");
					}
					return this.mImage;
				}
				set
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("Image");
					}
					this.mImage = value;
				}
			}

			public int CameraIndex
			{
				get
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("CameraIndex");
					}
					return this.mCamera;
				}
				set
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("CameraIndex");
					}
					this.mCamera = value;
				}
			}

			public string ErrorMessage
			{
				get
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("ErrorMessage");
					}
					return this.mErrorMessage;
				}
				set
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("ErrorMessage");
					}
					this.mErrorMessage = value;
				}
			}

			public int PoseIndex
			{
				get
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("PoseIndex");
					}
					return this.mPose;
				}
				set
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("PoseIndex");
					}
					this.mPose = value;
				}
			}

			public Cog3DCrspFeaturesCollection Features
			{
				get
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("Features");
					}
					return this.mFeatures;
				}
				set
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("Features");
					}
					this.mFeatures = value;
				}
			}

			public Cog3DCalibrationFeatureExtractorBase Extractor
			{
				get
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("Extractor");
					}
					return this.mExtractor;
				}
				set
				{
					if (this.mIsDisposed)
					{
						throw new ObjectDisposedException("Extractor");
					}
					this.mExtractor = value;
				}
			}

			public void Start()
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("Start");
				}
				this.ThreadEnable = true;
			}

			/// <summary>
			/// Clears ThreadEnable and wakes the worker, so its wait returns and the loop ends
			/// instead of running another job.
			/// </summary>
			public void Stop()
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("Stop");
				}
				lock (this)
				{
					this.ThreadEnable = false;
					this.StartEvent_.Set();
				}
			}

			public void ThreadProc(object param)
			{
				Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread worker = (Cog3DCalibrationFeatureExtractorBase.FeatureExtractThread)param;
				// ThreadEnable is set by Start before the worker is queued, so a Stop that lands
				// before this line ends the worker at once.
				while (worker.ThreadEnable)
				{
					worker.StartEvent_.WaitOne();
					// Checked again after waking, because Stop also sets StartEvent_.
					if (worker.ThreadEnable)
					{
						try
						{
							if (worker.Image != null && worker.Extractor != null)
							{
								worker.Features = worker.Extractor.Execute(worker.Image);
							}
							else
							{
								// A missing image or extractor yields an empty collection, which
								// counts as a success.
								worker.Features = new Cog3DCrspFeaturesCollection();
							}
						}
						catch (CogSecurityViolationException ex)
						{
							// Both indices set to -1 is the marker ProcessExceptionAndEvent uses
							// to rethrow a security violation.
							worker.CameraIndex = -1;
							worker.PoseIndex = -1;
							worker.Features = null;
							worker.ErrorMessage = ex.Message;
						}
						catch (Exception ex2)
						{
							// Any other failure keeps the job's indices, so the error message
							// names the pose and camera.
							worker.Features = null;
							worker.ErrorMessage = ex2.Message;
						}
						// Set on every path, so the collector's WaitOne returns.
						worker.DoneEvent_.Set();
					}
				}
				// Taken under the same lock that Stop holds while it clears the flag and sets the
				// event, so disposal does not overlap that step.
				lock (worker)
				{
					worker.Dispose();
				}
			}

			[NonSerialized]
			private bool mIsDisposed;

			private bool mThreadEnable;

			private ICogImage mImage;

			private int mCamera;

			private int mPose;

			private Cog3DCrspFeaturesCollection mFeatures;

			private Cog3DCalibrationFeatureExtractorBase mExtractor;

			private string mErrorMessage;

			/// <summary>
			/// AutoResetEvents: each Set releases one wait, so one start signal runs exactly one
			/// job.
			/// </summary>
			public AutoResetEvent StartEvent_;

			public AutoResetEvent DoneEvent_;
		}
	}
}
