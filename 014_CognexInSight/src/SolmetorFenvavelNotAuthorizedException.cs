using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when a FENVAVEL request is not authorized.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorFenvavelNotAuthorizedException : SolmetorException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorFenvavelNotAuthorizedException"/> instance.
        /// </summary>
        public SolmetorFenvavelNotAuthorizedException()
        {
        }
    }//end class SolmetorFenvavelNotAuthorizedException
}//end namespace Cognex.InSight
