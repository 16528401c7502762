using System.Text;

namespace Cognex.Designer.VisionPro.Devices.MQTT
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    // The check that InternalConnect calls before it builds the client, as the device's other copy
    // (MqttClientDevice.2.cs) has it.
    public partial class MqttClientDevice
    {
        /// <summary>
        /// Validates the parameters for the MQTT client.
        /// </summary>
        private bool ValidateParameters()
        {
            var sb = new StringBuilder(Resources.MqttErrorValidatingConnectionParameters);
            var validated = true;

            if (this.IpAddress == null || this.IpAddress.Length < 7)
            {
                sb.Append(Resources.IPAddressNotConfiguredCorrectly);
                validated = false;
            }

            if (this.Port <= 0)
            {
                sb.Append(Resources.PortMustBeGreaterThanZero);
                validated = false;
            }

            if (string.IsNullOrEmpty(this.ID))
            {
                sb.Append(Resources.IDMustBeEntered);
                validated = false;
            }

            if (string.IsNullOrEmpty(this.User))
            {
                sb.Append(Resources.UserMustBeEntered);
                validated = false;
            }

            // Only a null password fails; a SecureString that exists but is empty passes this
            // check.
            if (this.PasswordSecure == null)
            {
                sb.Append(Resources.PasswordMustBeEntered);
                validated = false;
            }

            if (!validated)
            {
                Log.Warn(sb.ToString());
            }

            return validated;
        }
    }
}
