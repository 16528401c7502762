namespace Cognex.Designer.InSight.IDE
{
    /// <summary>
    /// Interface that defines an object that can determine whether project can be changed.
    /// </summary>
    public interface IProjectChangeAllowed
    {
        /// <summary>
        /// Gets a value that indicates the project can be changed.
        /// </summary>
        bool IsProjectChangeAllowed { get; }
    }
}
