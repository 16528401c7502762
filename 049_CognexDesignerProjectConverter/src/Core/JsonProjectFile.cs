using System;
using System.IO;
using System.Text;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Persistence.Internal;
using Cognex.Designer.ProjectConverter.Json;
using Ionic.Zip;
using NLog;

namespace Cognex.Designer.ProjectConverter.Core
{
    /// <summary>
    ///     Represents the writer for project file.
    /// </summary>
    public class JsonProjectFile : IDisposable
    {
        #region Static

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region Member Variables

        private static readonly Encoding TextEncodingDoNotLocalize = Encoding.UTF8;
        private readonly ZipFile m_file;

        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="JsonProjectFile" /> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="password">The password.</param>
        public JsonProjectFile(string fileName, string password)
        {
            // An existing file is deleted first, so the archive always starts empty instead of
            // being appended to. Entries left over from an old project would otherwise trip the
            // duplicate check in CreateFile.
            if (File.Exists(fileName))
            {
                Logger.Debug($"Creating ZIP file from existing file {fileName}");
                File.Delete(fileName);
            }
            m_file = new ZipFile(fileName, TextEncodingDoNotLocalize);
            // A null password leaves entries unencrypted. An empty string is still assigned as
            // given.
            if (password != null)
            {
                m_file.Password = password;
            }

            // This archive comment is written into every file this class produces.
            m_file.Comment = "Converted V2.4+";
        }

        /// <summary>
        ///     Saves the object as JSON file into zip archive.
        /// </summary>
        /// <param name="value">Value to serialize.</param>
        /// <param name="name">JSON file name.</param>
        public void SaveObject(object value, string name)
        {
            // Every object lands under the "Application/" folder with a ".json" suffix. For
            // example, name "Alarms" becomes "Application/Alarms.json".
            using (var outputStream = CreateFile($"Application/{name}.json"))
            {
                DefaultJsonSerializer.Serialize(value, outputStream);
            }
        }

        /// <summary>
        ///     Creates the file and returns stream for writing there.
        /// </summary>
        /// <param name="name">File name.</param>
        /// <returns>Opened stream.</returns>
        public Stream CreateFile(string name)
        {
            // The check only sees entries added by streams that have already been disposed. Two
            // streams opened for the same name before either one is disposed both pass this check.
            if (m_file.ContainsEntry(name))
            {
                throw new ArgumentException("Duplicate entry name: " + name);
            }

            // Nothing reaches the archive until the returned stream is disposed. A caller that
            // never disposes it loses that content.
            return new OutputStreamAdapter(name, m_file);
        }

        #region IDisposable Members

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged
        ///     resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            // m_file is assigned in the constructor, so this guard only matters if construction
            // failed part way.
            if (m_file == null)
            {
                return;
            }

            m_file.Dispose();
        }

        #endregion

        /// <summary>
        ///     Output stream adapter to map the content to the zip file.
        /// </summary>
        private class OutputStreamAdapter : Stream
        {
            private readonly MemoryStream m_cache;
            private readonly ZipFile m_file;
            private readonly string m_name;
            /// <summary>
            /// This flag makes Dispose idempotent, so a second Dispose call does not add the entry
            /// twice or save the archive again.
            /// </summary>
            private bool m_saved;

            /// <summary>
            ///     Initializes a new instance of the <see cref="OutputStreamAdapter" /> class.
            /// </summary>
            /// <param name="name">The name.</param>
            /// <param name="file">The file.</param>
            public OutputStreamAdapter(string name, ZipFile file)
            {
                m_cache = new MemoryStream();
                m_file = file;
                m_name = name;
            }

            /// <inheritdoc/>
            public override bool CanRead => m_cache.CanRead;

            /// <inheritdoc/>
            public override bool CanSeek => m_cache.CanSeek;

            /// <inheritdoc/>
            public override bool CanWrite => m_cache.CanWrite;

            /// <inheritdoc/>
            public override void Flush()
            {
                m_cache.Flush();
            }

            /// <inheritdoc/>
            public override long Length => m_cache.Length;

            /// <inheritdoc/>
            public override long Position
            {
                get { return m_cache.Position; }
                set { m_cache.Position = value; }
            }

            /// <inheritdoc/>
            public override int Read(byte[] buffer, int offset, int count)
            {
                return m_cache.Read(buffer, offset, count);
            }

            /// <inheritdoc/>
            public override long Seek(long offset, SeekOrigin origin)
            {
                return m_cache.Seek(offset, origin);
            }

            /// <inheritdoc/>
            public override void SetLength(long value)
            {
                m_cache.SetLength(value);
            }

            /// <inheritdoc/>
            public override void Write(byte[] buffer, int offset, int count)
            {
                m_cache.Write(buffer, offset, count);
            }

            /// <summary>
            /// Disposing this stream commits the cached bytes as one entry and saves the whole
            /// archive. Each file therefore costs one full archive save.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (!m_saved)
                    {
                        m_saved = true;
                        // ToArray copies the entire buffer whatever the position, so this seek
                        // does not affect what gets written.
                        m_cache.Seek(0, SeekOrigin.Begin);
                        m_file.AddEntry(m_name, m_cache.ToArray());
                        // If AddEntry or Save throws, m_saved is already true, so a later Dispose
                        // will not retry. The cache is also left undisposed.
                        m_file.Save();
                        m_cache.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
        }
    }
}
