namespace Cognex.Designer.Core
{
    /// <summary>
    /// Converts file paths between their stored form, which names folders by variables such as
    /// %PROJECT_PATH%, and the absolute paths of this machine.
    /// </summary>
    public interface IEnvironmentPathConverter
    {
        string ConvertToAbsoluteFilePath(string pathWithEnvironmentVariable);

        string ConvertToFilePathWithEnviroment(string absoluteFilePath);
    }
}
