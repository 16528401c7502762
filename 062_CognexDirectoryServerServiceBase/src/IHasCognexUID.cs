/*
 * Gives types a common read-write CognexUID string; User and UserLevel implement it.
 */
namespace Cognex.DirectoryServer.ServiceBase.Internal;

public interface IHasCognexUID
{
    string CognexUID { get; set; }
}
