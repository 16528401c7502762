using System;
using Cognex.InSight.FirmwareUpdate.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Represents a file/directory entry from the remote server list
    /// </summary>
    [Serializable]
    public sealed class FtpFile : IComparable
    {
        #region Fields

        readonly string _name;
        readonly int _size;
        readonly bool _isDirectory;

        #endregion

        #region Constructors

        internal FtpFile(string name, int size, bool isDirectory)
        {
            _name = name;
            _size = size;
            _isDirectory = isDirectory;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the a file or directory on the server
        /// </summary>
        public String Name { get { return _name; } }

        /// <summary>
        /// Gets the size of a file on the server
        /// </summary>
        public int Size { get { return _size; } }

        /// <summary>
        /// True if directory
        /// </summary>
        public bool IsDirectory { get { return _isDirectory; } }

        #endregion

        #region Methods

        public int CompareTo(object obj)
        {
            if (obj is FtpFile)
            {
                FtpFile o = (FtpFile)obj;
                return _name.CompareTo(o.Name);
            }

            return 0;
        }

        #endregion
    }

    internal sealed class FileNameItem
    {
        public FileNameItem(String name, bool isDirectory)
        {
            Name = name;
            IsDirectory = isDirectory;
        }

        public String Name { get; private set; }
        public bool IsDirectory { get; private set; }

        public bool Matches(String name, bool isDirectory)
        {
            return String.Equals(name, Name, StringComparison.CurrentCultureIgnoreCase) && (isDirectory == this.IsDirectory);
        }
    }
}
