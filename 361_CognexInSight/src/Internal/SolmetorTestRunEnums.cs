using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// The error a test run command reports; the sensor sends it as a number.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorTestRunCommandError : short
    {
    }

    /// <summary>
    /// The test run command a state change answers; the sensor sends it as a number.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorTestRunCommand : short
    {
    }

    /// <summary>
    /// Who started or stopped a test run.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorTestRunInitiator
    {
        IspCommand = 0,
    }
}
