/*
 * Carries a progress value and a message for a camera calibration progress event, plus a cancel
 * flag. A handler raises the flag with RequestCancel, and the code that raised the event reads it
 * back through CancelRequested. After Dispose every member throws ObjectDisposedException; because
 * mIsDisposed is not serialized, a deserialized copy starts out undisposed.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Cognex.VisionPro3D
{

	[Serializable]
	public class Cog3DCameraCalibrationProgressEventArgs : EventArgs, IDisposable
	{
		[NonSerialized]
		private bool mIsDisposed;

		private double mProgress;

		private bool mCancelRequested;

		private string mMessage;

		public Cog3DCameraCalibrationProgressEventArgs(double progress, string message)
		{
			this.mIsDisposed = false;
			this.mProgress = progress;
			this.mCancelRequested = false;
			this.mMessage = message;
		}

		public double Progress
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("Progress");
				}
				return this.mProgress;
			}
		}

		public string Message
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("Message");
				}
				return this.mMessage;
			}
		}

		public bool CancelRequested
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("CancelRequested");
				}
				return this.mCancelRequested;
			}
		}

		/// <summary>
		/// No member clears the flag again once it is set.
		/// </summary>
		public void RequestCancel()
		{
			if (this.mIsDisposed)
			{
				throw new ObjectDisposedException("RequestCancel");
			}
			this.mCancelRequested = true;
		}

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

		private void DisposeManaged()
		{
			this.ReleaseResources();
		}

		/// <summary>
		/// Drops the message only on the first call; later calls leave the object unchanged.
		/// </summary>
		private void ReleaseResources()
		{
			if (!this.mIsDisposed)
			{
				this.mMessage = null;
			}
			this.mIsDisposed = true;
		}
	}
}
