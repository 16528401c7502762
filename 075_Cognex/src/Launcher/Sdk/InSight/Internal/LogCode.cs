namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// The result codes of the native firmware update library: 0 success, -1 a library that could not start, and
    /// the error codes that the firmware update part (066) maps to its messages.
    /// </summary>
    internal enum LogCode
    {
        ISFWU_SUCCESS = 0,
        ISFWU_ERR_STARTUP_FAIL = -1,
        ISFWU_ERR_INTERNAL = -16384,
        ISFWU_ERR_TIMEOUT = -16385,
        ISFWU_ERR_INVALIDARG = -16386,
        ISFWU_ERR_UNEXPECTED = -16387,
        ISFWU_ERR_COMM = -16388,
        ISFWU_ERR_NOMEMORY = -16390,
        ISFWU_ERR_RESTART_SENSOR = -16391,
        ISFWU_ERR_INVALID_OPERATION = -16393,
    }
}
