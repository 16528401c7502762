namespace Cognex.Designer.Remote.FileSystem
{
    /// <summary>
    /// The file system manager factory of one device, made by part 050's FileSystemManagerFactoryFactory from the
    /// device's type: the flag is false for GigE and Micro devices and true for every other type.
    /// </summary>
    public class FileSystemManagerFactory : IFileSystemManagerFactory
    {
        // The caller's flag; no file says what it selects, so it is only kept.
        private readonly bool notGigeOrMicroDevice;

        public FileSystemManagerFactory(bool notGigeOrMicroDevice)
        {
            this.notGigeOrMicroDevice = notGigeOrMicroDevice;
        }
    }
}
