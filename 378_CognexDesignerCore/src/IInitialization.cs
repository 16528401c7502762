namespace Cognex.Designer.Core
{
    /// <summary>
    /// Work a module does once when the application starts; false reports that it failed.
    /// </summary>
    public interface IInitialization
    {
        bool Initialize();
    }
}
