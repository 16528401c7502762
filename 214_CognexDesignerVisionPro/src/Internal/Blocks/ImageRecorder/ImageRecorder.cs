/*
 * Base class for recorders. Each public member forwards its arguments directly to a protected
 * abstract hook. A subclass therefore supplies the file extension, the recorded type, and both the
 * local write and the remote write.
 */
using System;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
	public abstract class ImageRecorder : IImageRecorder
	{
		public string Extension
		{
			get
			{
				return this.GetExtension();
			}
		}

		public Type RecordType
		{
			get
			{
				return this.GetRecordType();
			}
		}

		protected abstract string GetExtension();

		protected abstract Type GetRecordType();

		public void Record(object value, string filePath)
		{
			this.RecordValue(value, filePath);
		}

		/// <summary>
		/// The value and path reach this hook unchanged and unchecked, so any validation belongs to
		/// the subclass.
		/// </summary>
		protected abstract void RecordValue(object value, string filePath);

		public void RecordToRemote(object value, IRemoteRecorder remoteRecorder, string remoteFilePath)
		{
			this.RecordValueToRemote(value, remoteRecorder, remoteFilePath);
		}

		protected abstract void RecordValueToRemote(object value, IRemoteRecorder remoteRecorder, string remoteFilePath);
	}
}
