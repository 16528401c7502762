/*
 * Declares file and directory operations as an interface, so code using it reaches the disk only
 * through whichever implementation it is given.
 */
using System.IO;

namespace Cognex.Dependency
{
    public interface IFileSystem
    {
        void CreateDirectory(string path);
        bool DirectoryExists(string path);
        bool FileExists(string path);
        /// <summary>
        /// SearchOption chooses between searching only the given directory and searching all of its
        /// subdirectories as well.
        /// </summary>
        string[] GetDirectories(string directoryPath, string searchPattern, SearchOption searchOption);
        string[] GetFiles(string directoryPath, string searchPattern, SearchOption searchOption);
        void DeleteFile(string filePath);
        Stream OpenRead(string path);
        Stream OpenWrite(string path);
        StreamReader OpenText(string path);
    }
}
