using System;
using System.Collections;
using System.Globalization;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
    /// <summary>
    /// Represents a file or directory on an In-Sight that was returned by <see cref="SolmetorInSight.GetFileList"/> and <see cref="SolmetorFileManager.GetFileList"/>.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("5AE8947D-1E72-46e0-825B-B455E0B21AEB")]
    public sealed class SolmetorFile : IComparable {
        readonly string mName;
        readonly int mSize;
        readonly bool mIsDirectory;
        readonly int mEntrySize;
        internal SolmetorFile(string name, int size, bool isDirectory) {
            mName = name;
            mSize = size;
            mIsDirectory = isDirectory;
        }
        internal SolmetorFile(IspReader br) {
            // some In-Sight firmware versions have a bug in the GetFileList implementation
            // this code checks the contents of the buffer to figure our what is present
            // older versions send 12 byte entries, even when they contain a long file name

            uint len = 0;
            // The entry size starts at the fixed 12 bytes plus a 60-byte name buffer; only a
            // well-formed entry with a plausible length prefix replaces it, so a caller can step
            // past legacy entries whose real name length is unknown.
            mEntrySize = 12 + 60; // long file entries always add a 60 byte buffer
            // Fewer than 4 bytes left means no further entry; the name stays empty so the caller
            // can drop it, while the entry size still counts down the caller's remaining length.
            if (br.BaseStream.Length - br.BaseStream.Position >= 4) {
                len = br.ReadUInt32();
            }
            else {
                // there is not enough data to read another file entry
                mName = "";
                return;
            }

            // A length of 256 or more is read as text rather than a length, so the layout is taken
            // to be the legacy one where the name starts at the entry's first byte.
            if (len >= 256) {
                // it's likely a bug in the system.  the first 4 bytes should be name length, but
                // the first 3 bytes of the string are the only thing defined

                // rewind to undo our read
                br.BaseStream.Position -= 4;

                // read the name (likely longer than 256)
                mName = br.ReadString(64);
                // An empty legacy name ends parsing of this entry with size 0 and no directory
                // flag.
                if (mName == "") {
                    // there is no name, give up on reading more
                    return;
                }

                // continue reading the remaining entry
                if (br.BaseStream.Length - br.BaseStream.Position >= 8) {
                    // Size and attributes are read only if all 8 trailing bytes remain; otherwise
                    // they keep their defaults of 0 and false.
                    mSize = br.ReadInt32();
                    SolmetorFileAttributes flags = (SolmetorFileAttributes) br.ReadInt16();
                    br.ReadInt16(); // reserved
                    mIsDirectory = (flags & SolmetorFileAttributes.Directory) != 0;
                }
            }
            else {
                // in-sight is behaving as expected.
                mName = br.ReadString((int) len);
                // In the well-formed layout the name is followed by a 4-byte size, a 2-byte
                // attribute word and 2 reserved bytes, which makes the 12 bytes added below.
                mSize = br.ReadInt32();
                SolmetorFileAttributes flags = (SolmetorFileAttributes) br.ReadInt16();
                br.ReadInt16(); // reserved

                // override the entry size to be correct -- valid responses contain a complete file entry length
                mEntrySize = (int) len + 12;
                // Example: a name length of 20 gives an entry size of 32.
                mIsDirectory = (flags & SolmetorFileAttributes.Directory) != 0;
            }
        }

        internal int EntrySize {
            get { return mEntrySize; }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        public string Name {
            get { return mName; }
        }

        /// <summary>
        /// Gets the size in bytes of the file.
        /// </summary>
        public int Size {
            get { return mSize; }
        }

        /// <summary>
        /// Gets whether the file is a directory or a normal file.
        /// </summary>
        public bool IsDirectory {
            get { return mIsDirectory; }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj) {
            // Anything that is not a SolmetorFile compares as equal, so mixed content keeps no defined
            // order when sorted.
            SolmetorFile file = obj as SolmetorFile;
            if (file != null) {
                // The ordering is the culture-sensitive default string comparison of names, not an
                // ordinal one.
                return mName.CompareTo(file.Name);
            }
            return 0;
        }
    }

    /// <summary>
    /// Represents a collection of <see cref="SolmetorFile">SolmetorFiles</see>.
    /// </summary>
    /// <remarks>
    ///	Examples:
    ///		This example demonstrates filtering the collection for job files:
    ///		SolmetorFileCollection files = insight.GetFileList();
    ///		files = files.GetFilteredCollection(".job");
    ///		foreach (SolmetorFile file in files)
    ///		{
    ///			if (file.IsDirectory)
    ///				Console.WriteLine("Directory: "+file.Name);
    ///			else
    ///				Console.WriteLine("File: "+file.Name);
    ///		}
    /// </remarks>
    [Serializable]
    [System.Runtime.InteropServices.Guid("64FB3FA4-83BF-4580-95E9-C6CBBB241908")]
    public sealed class SolmetorFileCollection : IEnumerable {
        readonly ArrayList mFiles;
        internal SolmetorFileCollection() {
            mFiles = new ArrayList();
        }

        internal void Add(SolmetorFile file) {
            mFiles.Add(file);
        }

        /// <summary>
        /// Gets the number of <see cref="SolmetorFile">SolmetorFiles</see> in the collection.
        /// </summary>
        public int Count {
            get { return mFiles.Count; }
        }

        /// <summary>
        /// Gets the <see cref="SolmetorFile"/> at the specified index.
        /// </summary>
        public SolmetorFile this[int index] {
            get { return (SolmetorFile) mFiles[index]; }
        }

        /// <summary>
        /// Gets the enumerator for the collection.
        /// </summary>
        /// <returns>The <see cref="System.Collections.IEnumerator"/> for the collection.</returns>
        public IEnumerator GetEnumerator() {
            return mFiles.GetEnumerator();
        }

        /// <summary>
        /// Returns a new SolmetorFileCollection containing only <see cref="SolmetorFile">SolmetorFiles</see>
        /// in this collection that have the specified extension.
        /// </summary>
        /// <param name="extension">The extension to filter names with.</param>
        /// <returns></returns>
        public SolmetorFileCollection GetFilteredCollection(string extension) {
            // A null extension becomes ".", which only keeps names ending in a dot.
            extension = extension == null ? "" : extension.ToLower(CultureInfo.InvariantCulture);
            // Both "job" and ".job" end up as ".job"; the match ignores case using the invariant
            // culture.
            if (!extension.StartsWith(".")) {
                extension = "." + extension;
            }
            SolmetorFileCollection collection = new SolmetorFileCollection();
            foreach (SolmetorFile file in this) {
                if (file.Name.ToLower(CultureInfo.InvariantCulture).EndsWith(extension)) {
                    collection.Add(file);
                }
            }
            // The filtered result is sorted by name through SolmetorFile.CompareTo; the source
            // collection keeps its received order.
            collection.mFiles.Sort();
            return collection;
        }


        /// <summary>
        /// The len argument covers the header and all entries; the loop consumes entries until that
        /// byte count runs out.
        /// </summary>
        internal void ReadBinary(IspReader br, int len) {
            // this reads an array of SolmetorFile structures
            // the format is:
            // int16 Format
            // char[8] Drive
            // char[256] FileName
            // size of following data
            // SolmetorFile[] FileEntries

            // NOTE: it is expected some implementations of the protocol will generate more bytes in the 'Drive' field than stated above
            // we will always assume 8 is the length of the 'Drive' field

            int format = br.ReadInt16();
            string drive = br.ReadString(8);
            string path = br.ReadString(256);
            br.BaseStream.Position += 6; // remainder of the 272-byte header

            // 0x110 is 272 bytes, which covers the 2-byte format, the 8-byte drive, the 256-byte
            // path and a 6-byte remainder.
            int length = len - 0x110;

            // Reading replaces any earlier contents rather than appending.
            mFiles.Clear();
            while (length > 0) {
                // Each entry reads its own length and reports the bytes it took, so the loop needs
                // no fixed stride.
                SolmetorFile file = new SolmetorFile(br);

                // In-Sight sends an entry with an empty name on older firmware bug versions (3.0.x),
                // we ignore it if we receive it

                if (file.Name != "") {
                    mFiles.Add(file);
                }

                // as each file entry is of variable length, we need to keep track of the position
                // relative to our length

                length -= file.EntrySize;
            }
        }
    }
}
