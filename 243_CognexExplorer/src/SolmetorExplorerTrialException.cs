using System;

namespace Cognex.Explorer
{
    /// <summary>
    /// Thrown while the explorer's main window is built when the trial period of an unlicensed install is over; the
    /// start catches it and ends without opening the window.
    /// </summary>
    public class SolmetorExplorerTrialException : Exception
    {
        public SolmetorExplorerTrialException(string message)
            : base(message)
        {
        }
    }
}
