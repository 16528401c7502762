using System;
using System.ComponentModel;

namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// Delegate used to handle the CogVerifier.RunCompleted event.
    /// </summary>
    public delegate void CogVerifierRunCompletedEventHandler(object sender, CogVerifierRunCompletedEventArgs e);

    /// <summary>
    /// EventArgs used to report the CogVerifier.RunCompleted event.
    /// </summary>
    public class CogVerifierRunCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Construct a new instance using the specified parameters.
        /// </summary>
        public CogVerifierRunCompletedEventArgs(Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
        }
    }
}
