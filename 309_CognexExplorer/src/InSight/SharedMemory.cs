using System;
using System.IO.MemoryMappedFiles;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// A named block of memory shared with another process (the firmware server reads the telnet parameters the
    /// explorer writes to it). The block is made, or opened where it is there already, with the size given.
    /// </summary>
    public sealed class SharedMemory : IDisposable
    {
        private readonly MemoryMappedFile mFile;
        private readonly MemoryMappedViewAccessor mView;
        private readonly int mSize;

        /// <summary>
        /// Makes (create) or opens the block of the name.
        /// </summary>
        public SharedMemory(string name, int size, bool create)
        {
            mFile = create ? MemoryMappedFile.CreateOrOpen(name, size) : MemoryMappedFile.OpenExisting(name);
            mView = mFile.CreateViewAccessor(0, size);
            mSize = size;
        }

        /// <summary>
        /// Writes the bytes to the start of the block.
        /// </summary>
        public void Write(byte[] data)
        {
            if (data.Length > mSize)
            {
                throw new ArgumentException("The data is larger than the shared memory.", "data");
            }
            mView.WriteArray(0, data, 0, data.Length);
            mView.Flush();
        }

        public void Dispose()
        {
            mView.Dispose();
            mFile.Dispose();
        }
    }
}
