/*
 * Holds one immutable entry with a name, a size stored as an int and a flag for whether it is a
 * directory. All three are fixed by the internal constructor, so only code in this assembly
 * creates entries. CompareTo supplies the non-generic ordering that Array.Sort or ArrayList.Sort
 * use, sorting entries by name.
 */
using System;

namespace Cognex.Telvaren.Net.Ftp
{
    [Serializable]
    public sealed class TelvarenFile : IComparable
    {
        private readonly string _name;
        private readonly int _size;
        private readonly bool _isDirectory;

        internal TelvarenFile(string name, int size, bool isDirectory)
        {
            _name = name;
            _size = size;
            _isDirectory = isDirectory;
        }

        public string Name
        {
            get { return _name; }
        }

        public int Size
        {
            get { return _size; }
        }

        public bool IsDirectory
        {
            get { return _isDirectory; }
        }

        /// <summary>
        /// Orders files by name using culture-sensitive comparison. A non-TelvarenFile argument
        /// compares as equal, and a null name throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is TelvarenFile)
            {
                TelvarenFile comp = (TelvarenFile)obj;
                return _name.CompareTo(comp.Name);
            }
            return 0;
        }
    }
}
