using System;
using System.IO;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Provides verbs to save objects on the filesystem.
    /// </summary>
    public interface IObjectRecorder
    {
        /// <summary>
        /// Gets the default extension used to encode the type with.
        /// </summary>
        string Extension { get; }

        /// <summary>
        /// Gets the type of object supported by this recorder.
        /// </summary>
        Type RecordType { get; }

        /// <summary>
        /// Records the type using the given filename.
        /// </summary>
        /// <param name="value">The object instance to record.</param>
        /// <param name="filename">The filename to use for writing.</param>
        void Record(object value, string filename);

        /// <summary>
        /// Records the type using the given stream.
        /// </summary>
        /// <param name="value">The object instance to record.</param>
        /// <param name="stream">The stream to use for writing.</param>
        void Record(object value, Stream stream);
    }
}
