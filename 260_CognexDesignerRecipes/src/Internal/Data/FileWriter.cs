using System;
using System.IO;

namespace Cognex.Designer.Utils.IO
{
    /// <summary>
    /// Writes a file through a temporary file beside it: Begin opens the temporary file, Commit puts
    /// it in the file's place, so a write that fails before Commit leaves the old file whole.
    /// </summary>
    public sealed class FileWriter
    {
        private readonly string path;
        private readonly string temporaryPath;

        public FileWriter(string path)
        {
            this.path = path ?? throw new ArgumentNullException(nameof(path));
            this.temporaryPath = path + ".tmp";
        }

        public FileStream Begin()
        {
            return new FileStream(this.temporaryPath, FileMode.Create, FileAccess.Write, FileShare.None);
        }

        public void Commit()
        {
            if (File.Exists(this.path))
                File.Delete(this.path);
            File.Move(this.temporaryPath, this.path);
        }
    }
}
