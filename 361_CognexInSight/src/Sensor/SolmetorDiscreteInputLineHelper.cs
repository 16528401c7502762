/*
 * Answers which discrete input lines can take encoder or serial duties for a given IO module, with
 * each answer gated first by a setting. It also answers which input types accept a signal setting.
 */
using System.Runtime.InteropServices;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Provides IO line availability information based on the attached IO module.
    /// </summary>
    [ComVisible(false)]
    public static class SolmetorDiscreteInputLineHelper
    {
        internal static bool SupportsEncoder(SolmetorSettings settings, SolmetorIOModule module, int line)
        {
            if (settings.EncoderSupportOnIO_2and3)
            {
                switch (module)
                {
                    case SolmetorIOModule.WAGO_750_341:
                    case SolmetorIOModule.CIO_Micro:
                    case SolmetorIOModule.CIO_Micro_CC:
                        return ((line == 10) || (line == 11));
                    case SolmetorIOModule.CIO_Standard:
                        return ((line == 2) || (line == 3));
                    default:
                        return false;
                }
            }
            return false;
        }

        internal static bool SupportsSerial(SolmetorSettings settings, SolmetorIOModule module, int line)
        {
            if (settings.SerialSupportOnIO_1)
            {
                switch (module)
                {
                    case SolmetorIOModule.WAGO_750_341:
                    case SolmetorIOModule.CIO_Micro:
                    case SolmetorIOModule.CIO_Micro_CC:
                        return (line == 9);

                    case SolmetorIOModule.CIO_Standard:
                        return (line == 1);

                    default:
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether a specified <see cref="SolmetorInputType"/> can be applied to a line without changing its <see cref="SolmetorInputType"/>
        /// </summary>
        public static bool SupportsSignalSetting(SolmetorInputType type)
        {
            switch (type)
            {
                // Only these five types return true; every other input type returns false.
                case SolmetorInputType.EventTrigger:
                case SolmetorInputType.AcquisitionTrigger:
                case SolmetorInputType.JobLoadSwitch:
                case SolmetorInputType.TrackingPulse:
                case SolmetorInputType.PulseCountBasedJobChange:
                    return true;
                default:
                    return false;
            }
        }
    }
}
