/*
 * Reads and writes the device's line-scan maximum image height through text commands sent to the
 * event message handler. The constructor keeps the 2048 default and then calls GetSettings, so
 * building the object with a non-null SolmetorInSight already queries the device. With a null
 * SolmetorInSight the default stays and both methods do nothing. SetSettings sends the current
 * value back.
 */
using System.Runtime.InteropServices;
using System;
using System.Globalization;
using Cognex.Telvaren.Core;
using Cognex.InSight.Sensor;


namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorLineScanSettings
    {
        private readonly SolmetorInSight _inSight;
        private int _maxImageHeight = 2048;

        public SolmetorLineScanSettings(SolmetorInSight inSight)
        {
            this._inSight = inSight;
            this.MaxImageHeight = this._maxImageHeight;
            this.GetSettings();
        }

        public int MaxImageHeight
        {
            get
            {
                return this._maxImageHeight;
            }
            set
            {
                this._maxImageHeight = value;
            }
        }

        public void GetSettings()
        {
            if (this._inSight != null)
            {
                try
                {
                    string str = this._inSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse("GetSystemConfig(\"LineScanMaxImageHeight\")");
                    // Convert.ToInt32 throws FormatException on non-numeric text, which leaves the
                    // old value in place; a null reply yields 0.
                    this._maxImageHeight = Convert.ToInt32(str);
                }
                catch (SolmetorNetworkException)
                {
                    throw;
                }
            }
        }


        public void SetSettings()
        {
            if (this._inSight != null)
            {
                try
                {
                    // The invariant culture keeps the number free of culture-specific formatting;
                    // for example, 4096 produces SetSystemConfig("LineScanMaxImageHeight",4096,1).
                    string str = string.Format((IFormatProvider)CultureInfo.InvariantCulture, "SetSystemConfig(\"LineScanMaxImageHeight\",{0},1)", new object[] { (object)this._maxImageHeight });
                    string str1 = this._inSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(str);
                }
                catch (SolmetorNetworkException)
                {
                    throw;
                }
            }
        }
    }
}
