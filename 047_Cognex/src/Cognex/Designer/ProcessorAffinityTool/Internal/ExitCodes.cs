/*
 * Exit codes handed to Environment.Exit: zero for success, and each failure a distinct power of
 * two.
 */
namespace Cognex.Designer.ProcessorAffinityTool.Internal
{
    internal enum ExitCodes
    {
        Success = 0,
        Canceled = 1,
        InsuficientPrivileges = 2,
        ConfigNotFound = 4,
        InvalidConfig = 8
    }
}
