using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{

    /// <summary>
    /// Thrown when a FENVAVEL certificate error occurs.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorFenvavelCertificateException : SolmetorException
    {

        /// <summary>
        /// Construct a <see cref="SolmetorFenvavelCertificateException"/> instance.
        /// </summary>
        public SolmetorFenvavelCertificateException()
        {
        }
    }//end class SolmetorFenvavelCertificateException

}//end namespace Cognex.InSight
