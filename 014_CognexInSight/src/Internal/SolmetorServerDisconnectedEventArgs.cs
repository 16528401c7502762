#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Supplies context for a <see cref="SolmetorInSight.ServerDisconnected"/> event.
    /// </summary>
    [Serializable]
    [GuidAttribute("F5EE0C00-AE43-4708-A5B1-9970D540AB8F")]
    [ComVisible(false)]
    public class SolmetorServerDisconnectedEventArgs : EventArgs
    {
        private readonly bool mUnexpectedShutdown;


        /// <summary>
        /// Construct a new instance of a <see cref="SolmetorServerDisconnectedEventArgs"/>.
        /// </summary>
        /// <param name="unexpectedShutdown">
        /// A value indicating whether the loss of connection is due to an unexpected shutdown.
        /// </param>
        public SolmetorServerDisconnectedEventArgs(bool unexpectedShutdown)
        {
            // Set once at construction and read-only afterwards, so every handler of the same
            // event sees the same value.
            mUnexpectedShutdown = unexpectedShutdown;
        }//end constructor


        /// <summary>
        /// A value indicating whether the loss of connection is due to an unexpected shutdown.
        /// </summary>
        /// <remarks>
        /// A this value returns <c>true</c>, it indicates that the loss of connection is due to an unexpected 
        /// shutdown.  An unexpected shutdown is one that is not caused by a client initiated
        /// shutdown request or a user initiated shutdown from the sensor GUI.
        /// 
        /// If this value returns <c>false</c>, then the loss of connection is expected due to a client 
        /// initiated shutdown or restart request or a user initiated shutdown from the sensor GUI.
        /// </remarks>
        /// <value>
        /// Returns <c>true</c> if the loss of connection is due to an unexpected shutdown;
        /// otherwise <c>false</c> if the loss of connection is expected and normal.
        /// </value>
        public bool UnexpectedShutdown
        {
            get
            {
                // True only for disconnections not initiated by a client request or by the sensor
                // GUI; false for those, so callers reconnect only on true.
                return mUnexpectedShutdown;
            }
        }//end UnexpectedShutdown
    }//end SolmetorServerDisconnectedEventArgs
}//end namespace Cognex.InSight.Internal
