using System;
using System.IO;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    using Cognex.Designer.Core.Internal;

    /// <summary>
    /// Base class for recorders that save objects to files or streams.
    /// </summary>
    public abstract class ObjectRecorder : IObjectRecorder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectRecorder"/> class.
        /// </summary>
        protected ObjectRecorder()
        {
        }
        /// <summary>
        /// Gets the extension that the files recorded by this recorder should have.
        /// </summary>
        /// <returns>The extension that the recorded files should have.</returns>
        protected abstract string GetExtension();

        /// <summary>
        /// Gets the type of the object that this recorder can store.
        /// </summary>
        /// <returns>The type of the records that this recorder can save.</returns>
        protected abstract Type GetRecordType();

        /// <summary>
        /// Saves the given object to the specified file.
        /// </summary>
        /// <param name="value">The value to be recorded.</param>
        /// <param name="filename">The file name under which to save the value.</param>
        protected abstract void RecordValue(object value, string filename);

        /// <summary>
        /// Saves the given object to the specified stream.
        /// </summary>
        /// <param name="value">The value to be recorded.</param>
        /// <param name="stream">The stream to save the given value.</param>
        protected abstract void RecordValue(object value, Stream stream);

        /// <summary>
        /// Gets the extension that the files recorded by this recorder should have.
        /// </summary>
        public string Extension => GetExtension();

        /// <summary>
        /// Gets the type of the object that this recorder can store.
        /// </summary>
        public Type RecordType => GetRecordType();

        /// <summary>
        /// Saves the given object under a file with the specified name.
        /// </summary>
        /// <param name="value">The object to be recorded.</param>
        /// <param name="filename">The file name under which to save the object.</param>
        public void Record(object value, string filename)
        {
            // The public Record methods only forward to the abstract RecordValue overloads.
            // Derived classes decide how the value is written and how null or wrong-typed values
            // are handled.
            RecordValue(value, filename);
        }

        /// <summary>
        /// Saves the given object to the specified stream.
        /// </summary>
        /// <param name="value">The object to be recorded.</param>
        /// <param name="stream">The stream to save the given value.</param>
        public void Record(object value, Stream stream)
        {
            // Stream version of Record. The base class does not open, position or close the
            // stream; any handling of the stream is left to the derived RecordValue.
            RecordValue(value, stream);
        }
    }
}
