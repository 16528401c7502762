namespace Cognex.Designer.Core
{
    /// <summary>
    /// Names the running application.
    /// </summary>
    public interface IApplicationNameProvider
    {
        string Name { get; }
    }
}
