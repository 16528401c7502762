namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Core;

    /// <summary>
    /// Creates instances of recorders.
    /// </summary>
    public sealed class ImageRecorderFactory
    {
        #region Private Fields

        /// <summary>
        /// Shared, process-wide registry with no locking; registering while another thread creates
        /// recorders or walks the list is not synchronized.
        /// </summary>
        private static readonly List<DataSerializerType> Recorders = new List<DataSerializerType>();

        #endregion

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="ImageRecorderFactory"/> class from being created.
        /// </summary>
        private ImageRecorderFactory()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates an <see cref="IImageRecorder"/> object.
        /// </summary>
        /// <param name="dataType">A type of the data to record.</param>
        /// <returns>The <see cref="IImageRecorder"/> object.</returns>
        public static IImageRecorder CreateDefaultImageRecorder(Type dataType)
        {
            // Type match is exact, so a subclass of a registered data type finds nothing. Each
            // call builds a new instance through a parameterless constructor, and the first
            // registration wins when several share a data type.
            return Recorders.Where(recorder => recorder.ObjectType == dataType).Select(recorder => (IImageRecorder)Activator.CreateInstance(recorder.RecorderType)).FirstOrDefault();
        }

        /// <summary>
        /// Creates an <see cref="IImageRecorder"/> object.
        /// </summary>
        /// <param name="name">An <see cref="IImageRecorder"/> recorder name.</param>
        /// <returns>The <see cref="IImageRecorder"/> object.</returns>
        public static IImageRecorder CreateImageRecorder(string name)
        {
            // Name match ignores case. With no match the result is null, not an exception.
            return Recorders.Where(recorder => string.Compare(recorder.Name, name, true) == 0).Select(recorder => (IImageRecorder)Activator.CreateInstance(recorder.RecorderType)).FirstOrDefault();
        }

        /// <summary>
        /// List all recorders.
        /// </summary>
        /// <returns>The list of recorders.</returns>
        public static IEnumerable<DataSerializerType> GetRecorderList()
        {
            // Returns the live list, so later registrations show up in an enumeration already
            // handed out.
            return Recorders;
        }

        /// <summary>
        /// Registers a custom recorder implementing the <see cref="IImageRecorder"/> interface.
        /// </summary>
        /// <param name="name">A name of the <see cref="IImageRecorder"/> interface.</param>
        /// <param name="objectType">A data object type.</param>
        /// <param name="recorderType">A recorder type that implements the <see cref="IImageRecorder"/> interface.</param>
        /// <param name="remoteRecordSupported"><see cref="Boolean"/> that indicates that recorder supported remote recording. This is valid only when <see cref="IImageRecorder"/> has inheritance.</param>
        public static void RegisterRecorder(string name, Type objectType, Type recorderType, bool remoteRecordSupported = false)
        {
            var recorderDescription = new DataSerializerType
            {
                Name = name,
                ObjectType = objectType,
                RecorderType = recorderType,
                IsRemoteRecordSupported = remoteRecordSupported,
                IsDownscaleSupported = recorderType.GetInterfaces().Contains(typeof(IDownscaleImageRecorder)),
            };

            var attribute = recorderType.GetCustomAttributes(typeof(Cognex.Designer.Core.DisplayNameAttribute), false).FirstOrDefault();
            // The DisplayName attribute is looked for only on the type itself, not on base
            // classes; without it the registration name is shown.
            recorderDescription.DisplayName = attribute is Cognex.Designer.Core.DisplayNameAttribute displayNameAttribute ? displayNameAttribute.DisplayName : name;

            // No duplicate check; registering a name or data type twice leaves the earlier entry
            // as the one that is found.
            Recorders.Add(recorderDescription);
        }

        #endregion
    }
}
