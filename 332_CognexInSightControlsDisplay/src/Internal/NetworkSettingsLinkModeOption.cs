using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A link mode that the network settings view offers (SetLinkModeOptions) and reports as chosen
    /// (LinkMode): the sensor's link mode and the text the view shows for it.
    /// </summary>
    public class NetworkSettingsLinkModeOption
    {
        public NetworkSettingsLinkModeOption(SolmetorNetworkLinkModes mode, string text)
        {
            Mode = mode;
            Text = text;
        }

        public SolmetorNetworkLinkModes Mode { get; private set; }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
