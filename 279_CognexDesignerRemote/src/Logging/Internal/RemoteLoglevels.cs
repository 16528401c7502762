/*
 * Internal remote log levels with explicit values zero to five; Debug and Meta come numerically
 * after Error.
 */
namespace Cognex.Designer.Remote.Logging.Internal
{
    enum RemoteLoglevels
    {
        Verbose = 0,
        Info = 1,
        Warning = 2,
        Error = 3,
        Debug = 4,
        Meta = 5
    }
}
