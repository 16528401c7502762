namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Creates and deletes the application's components.
    /// </summary>
    public interface IComponentFactory
    {
        void DeleteComponent(IApplicationComponent component);
    }
}
