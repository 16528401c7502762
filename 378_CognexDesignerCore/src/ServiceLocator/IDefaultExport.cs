namespace Cognex.ServiceLocator
{
    /// <summary>
    /// Marks a class that the service locator exports as itself, by convention, without an Export attribute.
    /// </summary>
    public interface IDefaultExport
    {
    }
}
