using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote.FileSystem
{
    /// <summary>
    /// A file or folder of the controller with what its listing tells: whether it is there, whether it is a
    /// folder, when it was last written and its size in bytes (0 for a folder). Written from its callers
    /// (the project and file pages of part 050, the workspace synchronizers of part 055).
    /// </summary>
    public class ControllerFileDetails
    {
        public ControllerFileDetails(ControllerFile file, long size)
        {
            File = file;
            Size = size;
        }

        public ControllerFile File { get; }

        public bool Exists => File.Exists;

        public bool IsDirectory => File.IsDirectory;

        public DateTime LastWriteTime => File.LastWriteTime;

        public long Size { get; }
    }

    public partial class ControllerFileSystem
    {
        // The size column of the two listing forms: unix "-rw-r--r-- 1 user group SIZE Mon d hh:mm NAME",
        // DOS "MM-dd-yy hh:mmAM SIZE NAME" (folders show <DIR> there).
        private static readonly Regex UnixSize = new Regex(@"^[-dl]\S*\s+\d+\s+(?:\S+\s+){1,2}(\d+)\s+\w{3}\s+\d{1,2}\s+(?:\d{1,2}:\d{2}|\d{4})\s+(.+)$");
        private static readonly Regex DosSize = new Regex(@"^\d{2}-\d{2}-\d{2,4}\s+\d{1,2}:\d{2}\s*(?:AM|PM)?\s+(\d+)\s+(.+)$", RegexOptions.IgnoreCase);

        /// <summary>The file or folder as the controller lists it (Exists false where it is not there).</summary>
        public ControllerFileDetails GetDetails(ControllerFile file) => Wait(GetDetailsAsync(file));

        public async Task<ControllerFileDetails> GetDetailsAsync(ControllerFile file)
        {
            await ResolveAsync(file, true).ConfigureAwait(false);
            long size = 0;
            if (file.Exists && !file.IsDirectory)
            {
                string path = file.Path.Replace('\\', '/').TrimEnd('/');
                int cut = path.LastIndexOf('/');
                foreach (var sibling in await GetFilesWithDetailsAsync(cut < 0 ? string.Empty : path.Substring(0, cut)).ConfigureAwait(false))
                    if (string.Equals(sibling.File.Filename, file.Filename, StringComparison.OrdinalIgnoreCase))
                        size = sibling.Size;
            }
            return new ControllerFileDetails(file, size);
        }

        /// <summary>The files and folders in the folder with their sizes.</summary>
        public List<ControllerFileDetails> GetFilesWithDetails(string path) => Wait(GetFilesWithDetailsAsync(path));

        public async Task<List<ControllerFileDetails>> GetFilesWithDetailsAsync(string path)
        {
            var sizes = new Dictionary<string, long>(StringComparer.Ordinal);
            string folder = (path ?? string.Empty).Replace('\\', '/').TrimEnd('/');
            foreach (string line in await ListAsync(folder.Length == 0 ? "/" : folder + "/", null).ConfigureAwait(false))
            {
                Match match = UnixSize.Match(line);
                if (!match.Success)
                    match = DosSize.Match(line);
                if (match.Success && long.TryParse(match.Groups[1].Value, NumberStyles.None, CultureInfo.InvariantCulture, out long size))
                    sizes[match.Groups[2].Value] = size;
            }
            var details = new List<ControllerFileDetails>();
            foreach (var file in await GetFilesAsync(path).ConfigureAwait(false))
                details.Add(new ControllerFileDetails(file, file.IsDirectory || !sizes.TryGetValue(file.Filename, out long size) ? 0 : size));
            return details;
        }
    }
}
