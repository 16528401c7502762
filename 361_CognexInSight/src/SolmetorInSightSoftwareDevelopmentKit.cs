using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Helper class for intializing the InSight SDK.
    /// </summary>
    [ComVisible(false)]
    public abstract class SolmetorInSightSoftwareDevelopmentKit
    {
        #region Construction

        /// <summary>
        /// Initializes the InSight SDK.
        /// </summary>
        public static void Initialize()
        {
        }
        #endregion
    }
}
