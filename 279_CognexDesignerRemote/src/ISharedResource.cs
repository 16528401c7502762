namespace Cognex.Designer.Remote
{
    /// <summary>
    /// Marks a value type that the controller can share between components (a spreadsheet's configuration): the
    /// deployment stores a reference to it while it is shared (see ISharedResourceComponent).
    /// </summary>
    public interface ISharedResource
    {
    }
}
