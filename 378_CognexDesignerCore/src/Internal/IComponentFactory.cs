namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Creates and deletes the application's components.
    /// </summary>
    public interface IComponentFactory
    {
        IApplicationComponent CreateComponent(System.Type addin, string name = "", IApplicationComponent parent = null);

        T CreateComponent<T>(string name = "", IApplicationComponent parent = null)
            where T : IApplicationComponent;

        T CreateComponent<T>(System.Type addinType, string name = "", IApplicationComponent parent = null)
            where T : IApplicationComponent;

        void DeleteComponent(IApplicationComponent component);
    }
}
