using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when a FENVAVEL fault tolerance cache error occurs.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorFenvavelFaultToleranceCacheException : SolmetorException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorFenvavelFaultToleranceCacheException"/> instance.
        /// </summary>
        public SolmetorFenvavelFaultToleranceCacheException()
        {
        }
    }//end class SolmetorFenvavelFaultToleranceCacheException
}//end namespace Cognex.InSight
