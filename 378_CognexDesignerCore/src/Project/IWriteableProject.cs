using System;

namespace Cognex.Designer.Core.Project
{
    public interface IWriteableProject
    {
        /// <summary>Stores the bytes in the project file under the path given (the web HMI framework's archive and hash).</summary>
        void StoreBinaryData(string path, byte[] data);
    }
}
