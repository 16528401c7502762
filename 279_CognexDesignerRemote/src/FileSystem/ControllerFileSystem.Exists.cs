// The existence checks and the file download by path that part 050's file views call on the controller's file system,
// on the FTP listing that Resolve reads.
using System.Threading.Tasks;

namespace Cognex.Designer.Remote.FileSystem
{
    public partial class ControllerFileSystem
    {
        public bool DirectoryExists(ControllerFile directory) => Wait(DirectoryExistsAsync(directory));

        /// <summary>True when the controller lists the path as a folder (the root always is one).</summary>
        public async Task<bool> DirectoryExistsAsync(ControllerFile directory)
        {
            return await ResolveAsync(directory, true).ConfigureAwait(false) && directory.Exists && directory.IsDirectory;
        }

        public bool FileExists(ControllerFile file) => Wait(FileExistsAsync(file));

        /// <summary>True when the controller lists the path as a file (not a folder).</summary>
        public async Task<bool> FileExistsAsync(ControllerFile file)
        {
            return await ResolveAsync(file, true).ConfigureAwait(false) && file.Exists && !file.IsDirectory;
        }

        /// <summary>Downloads the controller's file at the path to the local destination, overwriting it.</summary>
        public bool DownloadFile(string path, string destination) => Download(new ControllerFile(conInfo, path), destination);
    }
}
