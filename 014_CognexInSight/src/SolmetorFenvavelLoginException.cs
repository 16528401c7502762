using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{

    /// <summary>
    /// Thrown when a FENVAVEL login error occurs.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorFenvavelLoginException : SolmetorException
    {

        /// <summary>
        /// Construct a <see cref="SolmetorFenvavelLoginException"/> instance.
        /// </summary>
        public SolmetorFenvavelLoginException()
        {
        }
    }//end class SolmetorFenvavelLoginException

}//end namespace Cognex.InSight
