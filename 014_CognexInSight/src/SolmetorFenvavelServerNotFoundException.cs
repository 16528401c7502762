using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when a FENVAVEL server cannot be found.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorFenvavelServerNotFoundException : SolmetorException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorFenvavelServerNotFoundException"/> instance.
        /// </summary>
        public SolmetorFenvavelServerNotFoundException()
        {
        }
    }//end class SolmetorFenvavelServerNotFoundException
}//end namespace Cognex.InSight
