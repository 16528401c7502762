/*
 * Carries one outgoing TCP/IP message, together with the ID of the job that produced it and its
 * target device. The constructor fixes all three values, and read-only properties expose them.
 */
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogIOTCPIPOutputData : CogIOOutputData
    {
        public string Message
        {
            get
            {
                return _message;
            }
        }

        public int JobID
        {
            get
            {
                return _jobId;
            }
        }

        /// <summary>
        /// The constructor always replaces this empty default with the given message, without
        /// checking it.
        /// </summary>
        string _message = "";
        private int _jobId;

        public CogIOTCPIPOutputData(Cognex.VisionPro.QuickBuild.IO.CogIODevice channel, int jobId, string message)
        {
            // Device is not declared here, so it comes from the CogIOOutputData base.
            Device = channel;
            _jobId = jobId;
            _message = message;
        }
    }
}
