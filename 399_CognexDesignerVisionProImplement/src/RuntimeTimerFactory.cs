using System.Composition;
using Cognex.Designer.Core.Internal.Process;

namespace Cognex.Designer.VisionPro.Implementation
{
    /// <summary>
    /// Provides method to create a high precision vision pro timer.
    /// </summary>
    [Export(typeof(IRuntimeTimerFactory))]
    public class RuntimeTimerFactory : IRuntimeTimerFactory
    {
        /// <summary>
        /// Creates this instance of high precision timer.
        /// </summary>
        /// <returns>
        /// The high precision timer.
        /// </returns>
        public ITimer Create()
        {
            // Each call returns a new timer, so no timer is shared between callers.
            return new HighPrecisionTimer();
        }
    }
}
