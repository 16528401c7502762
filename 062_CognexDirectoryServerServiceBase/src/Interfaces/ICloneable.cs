/*
 * Generic contract for a type that returns a copy of itself typed as T.
 */
namespace Cognex.DirectoryServer.ServiceBase.Internal.Interfaces
{
    public interface ICloneable<T>
    {
        T Clone();
    }
}
