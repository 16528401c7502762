namespace Cognex.Designer.Components
{
    using Cognex.Designer.Core;

    /// <summary>
    /// A user component of the project: the component service initialises it and switches its scripts on and off.
    /// </summary>
    public interface IUserComponent : IProjectComponent
    {
        bool Enabled { get; set; }

        void Init();
    }
}
