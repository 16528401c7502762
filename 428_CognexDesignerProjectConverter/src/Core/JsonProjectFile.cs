/*
 * Writes a project as a zip archive, deleting any file already at that path so the archive always
 * starts empty. CreateFile hands out a stream for one entry, and the stream collects its bytes in
 * memory. Only when that stream is disposed are the bytes added as an entry and the whole archive
 * saved. SaveObject builds on this by serializing an object as JSON into an entry under
 * "objects/". Entry streams must be disposed before this object, because disposing it disposes the
 * archive they write to.
 */
using Cognex.Designer.ProjectConverter.Json;
using Ionic.Zip;
using NLog;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.Core
{
    public class JsonProjectFile : IDisposable
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private static readonly Encoding FILE_ENCODING = Encoding.UTF8;

        private readonly ZipFile _archive;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JsonProjectFile(string fileName, string password)
        {
            // The archive is created fresh, never opened or appended to, so earlier contents at
            // the path are lost.
            if (File.Exists(fileName))
            {
                Log.Debug("Project file already exists: " + fileName);
                File.Delete(fileName);
            }

            // UTF-8 is used to encode the entry names and the archive comment.
            _archive = new ZipFile(fileName, FILE_ENCODING);

            _archive.Comment = "Lots of useful information is inside this archive";
            // A null password leaves the entries unencrypted; any other value is set before any
            // entry is added, so it applies to every entry.
            if (password != null)
            {
                _archive.Password = password;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveObject(object value, string name)
        {
            // For example, name "camera" becomes the entry "objects/camera.json". The using block
            // is what commits the entry, by disposing the stream after serialization.
            using (var stream = CreateFile("objects/" + name + ".json"))
            {
                DefaultJsonSerializer.Serialize(value, stream);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream CreateFile(string name)
        {
            // This check sees only entries already committed, which means those whose streams have
            // been disposed.
            if (_archive.ContainsEntry(name))
            {
                throw new ArgumentException("Can't create file: " + name);
            }
            return new ZipEntryStream(name, _archive);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _archive != null)
            {
                _archive.Dispose();
            }
        }

        /// <summary>
        /// Buffers one entry's bytes in memory and forwards every Stream member to that buffer, so
        /// reads and seeks act on the unsaved data. Nothing reaches the archive until disposal.
        /// </summary>
        private class ZipEntryStream : Stream
        {
            private readonly MemoryStream _buffer;

            private readonly ZipFile _archive;

            private readonly string _name;

            private bool _disposed;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ZipEntryStream(string name, ZipFile archive)
            {
                _buffer = new MemoryStream();
                _archive = archive;
                _name = name;
            }

            public override bool CanRead
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _buffer.CanRead; }
            }

            public override bool CanSeek
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _buffer.CanSeek; }
            }

            public override bool CanWrite
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _buffer.CanWrite; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Flush()
            {
                _buffer.Flush();
            }

            public override long Length
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _buffer.Length; }
            }

            public override long Position
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _buffer.Position; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { _buffer.Position = value; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int Read(byte[] buffer, int offset, int count)
            {
                return _buffer.Read(buffer, offset, count);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override long Seek(long offset, SeekOrigin origin)
            {
                return _buffer.Seek(offset, origin);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void SetLength(long value)
            {
                _buffer.SetLength(value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Write(byte[] buffer, int offset, int count)
            {
                _buffer.Write(buffer, offset, count);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void Dispose(bool disposing)
            {
                // The flag makes a second Dispose call a no-op, so an entry is added and saved at
                // most once.
                if (disposing && !_disposed)
                {
                    _disposed = true;
                    _buffer.Seek(0L, SeekOrigin.Begin);
                    // ToArray copies the whole buffer whatever the current position.
                    _archive.AddEntry(_name, _buffer.ToArray());
                    // The archive is saved after each entry, so a project with n entries is
                    // written n times.
                    _archive.Save();
                    _buffer.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
