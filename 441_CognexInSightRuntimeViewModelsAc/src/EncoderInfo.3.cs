/*
 * Supplies the base class's hooks for encoder information: errors go to an optional logger, the
 * encoder count comes from the 3D line-scan acquisition when one is set, and disposal releases
 * four signal settings after the base cleanup.
 */
using Cognex.InSight;
using Cognex.InSight.Runtime.ViewModels.Tuna;
using Cognex.Tuna.Common;
using System.Threading.Tasks;

namespace Cognex.InSight.Runtime.ViewModels.Acq
{
    public partial class EncoderInfo : EncoderInfoBase
    {
        protected override void LogErrorException(string message, System.Exception e)
        {
            ErrorExceptionLogger?.ErrorException(message, e);
        }

        protected override async Task<uint?> GetEncoderCount()
        {
            uint? count = null;
            // Reading the property once keeps the null check and the awaited call on the same
            // instance.
            SolmetorCogSocketAcq3DLineScan lineScanner = ISLineScanner3DAcquisition;
            if (lineScanner != null)
            {
                count = await lineScanner.GetEncoderCount();
            }
            // Stays null when no line scanner is set.
            return count;

        }

        public override void Dispose()
        {
            base.Dispose();
            if (Signal1Setting != null)
            {
                Signal1Setting.Dispose();
                // Nulling each reference lets a second Dispose call skip settings already
                // released.
                Signal1Setting = null;
            }
            if (Signal2Setting != null)
            {
                Signal2Setting.Dispose();
                Signal2Setting = null;
            }
            if (Signal3Setting != null)
            {
                Signal3Setting.Dispose();
                Signal3Setting = null;
            }
            if (Signal4Setting != null)
            {
                Signal4Setting.Dispose();
                Signal4Setting = null;
            }
        }
    }
}
