/*
 * Event arguments carrying a job ID that is set once in the constructor and exposed read-only.
 */
namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogIOStreamJobCanStopEventArgs : System.EventArgs
    {
        private int _jobID;

        public CogIOStreamJobCanStopEventArgs(int jobID)
        {
            _jobID = jobID;
        }

        public int JobID { get { return _jobID; } }
    }
}
