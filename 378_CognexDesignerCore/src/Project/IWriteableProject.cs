using System;

namespace Cognex.Designer.Core.Project
{
    public interface IWriteableProject
    {
        /// <summary>Stores the bytes in the project file under the path given (the web HMI framework's archive and hash).</summary>
        void StoreBinaryData(string path, byte[] data);

        /// <summary>Stores the object, serialized, as the project file's metadata under the name given ("General",
        /// "Profile").</summary>
        void StoreMetaData<T>(string path, T objectToSave);

        /// <summary>Writes the project file with the header given (the project's metadata); returns what the
        /// project file's writer returns.</summary>
        string Save(object headerInfo);
    }
}
