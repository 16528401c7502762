namespace Cognex.Designer.Core
{
    /// <summary>
    /// A project component that wants to hear when a container adds or removes it.
    /// </summary>
    public interface INotifyProjectComponent
    {
        void Adding();

        void Added();

        void Removing();

        void Removed();
    }
}
