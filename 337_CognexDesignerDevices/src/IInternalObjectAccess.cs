namespace Cognex.Designer.Core
{
    /// <summary>
    /// A component that hands out the object it wraps (a device's client, a server), which scripts reach by the
    /// component's path.
    /// </summary>
    public interface IInternalObjectAccess
    {
        object GetInternalObject();
    }
}
