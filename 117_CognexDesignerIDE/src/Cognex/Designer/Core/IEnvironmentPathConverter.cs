namespace Cognex.Designer.Core
{
    /// <summary>
    /// Converts file paths between the stored form, which may begin with an environment variable
    /// such as the project folder, and the absolute path on this machine.
    /// </summary>
    public interface IEnvironmentPathConverter
    {
        /// <summary>The absolute path of a path that may hold environment variables.</summary>
        string ConvertToAbsoluteFilePath(string pathWithEnvironmentVariable);

        /// <summary>The path in its stored form, with the known folders replaced by their environment variables.</summary>
        string ConvertToFilePathWithEnviroment(string filePath);
    }
}
