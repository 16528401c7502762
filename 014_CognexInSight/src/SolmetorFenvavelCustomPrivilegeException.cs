using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when a FENVAVEL custom privilege error occurs.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorFenvavelCustomPrivilegeException : SolmetorException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorFenvavelCustomPrivilegeException"/> instance.
        /// </summary>
        public SolmetorFenvavelCustomPrivilegeException()
        {
        }
    }//end class SolmetorFenvavelCustomPrivilegeException
}//end namespace Cognex.InSight
