/*
 * Holds the line scan maximum image height and syncs it with the device through EV commands. The
 * constructor reads the device value via GetSettings, the property changes only the local field,
 * and SetSettings writes that field back. With a null InSight both calls do nothing and the height
 * stays 2048.
 */
using System;
using System.Globalization;
using Cognex.InSight.Extensions;

namespace Cognex.InSight.Internal
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class SolmetorLineScanSettings
    {
        private readonly SolmetorInSight _inSight;
        private int _maxImageHeight = 2048;

        public SolmetorLineScanSettings(SolmetorInSight inSight)
        {
            _inSight = inSight;
            MaxImageHeight = _maxImageHeight;
            GetSettings();
        }

        public int MaxImageHeight
        {
            get { return _maxImageHeight; }
            set
            {
                // No range check here; the value reaches the device only when SetSettings is
                // called.
                _maxImageHeight = value;
            }
        }


        public void GetSettings()
        {
            if(_inSight != null)
            {
                try
                {
                    string res = _inSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse("GetSystemConfig(\"LineScanMaxImageHeight\")");
                    // A non-numeric reply makes Convert.ToInt32 throw, which is not caught here; a
                    // null reply yields 0.
                    _maxImageHeight = Convert.ToInt32(res);
                }
                catch(SolmetorNetworkException)
                {
                    throw;
                }
            }
        }

        public void SetSettings()
        {
            if (_inSight != null)
            {
                try
                {
                    // Invariant culture keeps the number free of locale separators, e.g. 4096
                    // gives SetSystemConfig("LineScanMaxImageHeight",4096,1).
                    string cmd = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"LineScanMaxImageHeight\",{0},1)", _maxImageHeight);
                    _inSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(cmd);
                }
                catch (SolmetorNetworkException)
                {
                    throw;
                }
            }
        }
    }
}
