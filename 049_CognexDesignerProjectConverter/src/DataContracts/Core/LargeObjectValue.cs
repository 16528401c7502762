/*
 * Holds a binary payload either in a byte array or, when it is longer than MaxBytesInMemory, in a
 * temporary file, and exposes it to data-contract serialization as a base64 string. The
 * constructors and the Data setter choose where the payload is stored, while Serialize and the
 * Data getter read from whichever store is set. DiscardTemporaryFiles clears both stores and
 * deletes the file, so Dispose must come after the last read.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.Designer.ProjectConverter.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core
{
    [DataContract(Name = "LargeObjectValue")]
    public class LargeObjectValue : IDisposable
    {
        /// <summary>
        /// A payload exactly 2097152 bytes long stays in memory, while one byte more sends it to a
        /// temporary file.
        /// </summary>
        private const long MaxBytesInMemory = 2097152;

        private byte[] _content;

        private string _temporaryFile;

        public LargeObjectValue(string dataType, byte[] content)
        {
            // Path is a fresh GUID string that LargeObjectReference copies; it carries no
            // DataMember attribute.
            Path = Guid.NewGuid().ToString();
            DataType = dataType;

            Data = content;
        }

        public LargeObjectValue(string dataType, Stream source)
        {
            Path = Guid.NewGuid().ToString();

            DataType = dataType;

            // Only a stream that reports its length can be buffered in memory, because the array
            // is sized before any reading starts.
            if (source.TryGetLength(out var length))
            {
                if (length <= MaxBytesInMemory)
                {
                    _content = new byte[length];

                    // Read is repeated until the whole buffer is filled or the stream ends.
                    var offset = 0;
                    int read;
                    while (offset < _content.Length &&
                           (read = source.Read(_content, offset, _content.Length - offset)) > 0)
                        offset += read;

                    return;
                }
            }

            // if we cannot seek and/or the source is too long, create a temporary file
            // - this also applies to streams we don't have access to the length before the stream has ended

            _temporaryFile = System.IO.Path.GetTempFileName();

            // GetTempFileName has already created the empty file, and the rest of the stream is
            // copied into it whatever its size.
            using (var destination = File.OpenWrite(_temporaryFile))
                source.CopyTo(destination);
        }

        public string Path { get; private set; }

        [DataMember]
        public string DataType { get; private set; }

        [DataMember]
        public string Data64
        {
            get => Convert.ToBase64String(Data);
            set => Data = Convert.FromBase64String(value);
        }

        private byte[] Data
        {
            get => _content ?? File.ReadAllBytes(_temporaryFile);

            set
            {
                // Clears any earlier array and deletes any earlier file before the new storage is
                // chosen.
                DiscardTemporaryFiles();

                if (value.Length <= MaxBytesInMemory)
                {
                    _content = new byte[value.Length];

                    // Copies rather than keeping the caller's array, so later changes to that
                    // array do not alter this value.
                    Buffer.BlockCopy(value, 0, _content, 0, value.Length);
                }
                else
                {
                    _temporaryFile = System.IO.Path.GetTempFileName();

                    File.WriteAllBytes(_temporaryFile, value);
                }
            }
        }

        public void Serialize(Stream destination)
        {
            if (_content == null)
            {
                // Both fields are null only after DiscardTemporaryFiles has run, as Dispose does,
                // so this reports use after disposal.
                if (_temporaryFile == null) throw new ObjectDisposedException(GetType().FullName);

                var source = File.OpenRead(_temporaryFile);

                using (source) source.CopyTo(destination);
            }
            else
            {
                destination.Write(_content, 0, _content.Length);
            }
        }

        #region IDisposable implementation

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            DiscardTemporaryFiles();
        }

        private void DiscardTemporaryFiles()
        {
            _content = null;

            // Interlocked.Exchange takes the path and nulls the field in one step, so repeated or
            // concurrent calls delete the file at most once.
            if (Interlocked.Exchange(ref _temporaryFile, null) is { } temporaryFile)
                try
                {
                    File.Delete(temporaryFile);
                }
                catch
                {
                    // ignored
                }
        }

        #endregion
    }
}
