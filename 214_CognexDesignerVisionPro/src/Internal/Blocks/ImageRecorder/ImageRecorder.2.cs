namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    using System;

    /// <summary>
    /// Base class for image recorders.
    /// </summary>
    public abstract class ImageRecorder : IImageRecorder
    {
        /// <summary>
        /// Gets the file extension supported by the <see cref="ImageRecorder"/>.
        /// </summary>
        /// <returns>File extension.</returns>
        protected abstract string GetExtension();

        /// <summary>
        /// Gets the data type.
        /// </summary>
        /// <returns>The type of the data.</returns>
        protected abstract Type GetRecordType();

        /// <summary>
        /// Records an image to the local storage.
        /// </summary>
        /// <param name="value">An <see cref="Object"/> to record.</param>
        /// <param name="filePath">A file path to record to.</param>
        protected abstract void RecordValue(object value, string filePath);

        /// <summary>
        /// Records an image to the remote storage.
        /// </summary>
        /// <param name="value">An <see cref="Object"/> to record.</param>
        /// <param name="remoteRecorder"><see cref="IRemoteRecorder"/> interface to writing to remote storage.</param>
        /// <param name="remoteFilePath">A file path to record.</param>
        protected abstract void RecordValueToRemote(object value, IRemoteRecorder remoteRecorder, string remoteFilePath);

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageRecorder"/> class.
        /// </summary>
        protected ImageRecorder()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the file extension supported by the <see cref="ImageRecorder"/>.
        /// </summary>
        /// <value>File extension</value>
        public string Extension
        {
            // Evaluated on every read; the derived class decides whether the value is fixed.
            get { return GetExtension(); }
        }

        /// <summary>
        /// Gets the data type.
        /// </summary>
        /// <value>Type of the data.</value>
        public Type RecordType
        {
            // Factory registration matches against the type given at registration, not against
            // this value, so the two should agree.
            get { return GetRecordType(); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Records an image to the local storage.
        /// </summary>
        /// <param name="value">An <see cref="Object"/> to record.</param>
        /// <param name="filePath">A file path to record to.</param>
        public void Record(object value, string filePath)
        {
            // Public entry point that forwards to the derived implementation, so callers can work
            // through IImageRecorder while derived classes supply only the abstract members.
            RecordValue(value, filePath);
        }

        /// <summary>
        /// Records an image to the remote storage.
        /// </summary>
        /// <param name="value">An <see cref="Object"/> to record.</param>
        /// <param name="remoteRecorder"><see cref="IRemoteRecorder"/> interface to writing to remote storage.</param>
        /// <param name="remoteFilePath">A file path to record.</param>
        public void RecordToRemote(object value, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            // The remote recorder and path are passed through unchecked; validating them is left
            // to the derived class.
            RecordValueToRemote(value, remoteRecorder, remoteFilePath);
        }

        #endregion
    }
}
