using System.Runtime.Serialization;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.Multicam.Device
{
    /// <summary>
    /// A camera's white balance as a project saves it: the region the balance is measured in and
    /// the red, green and blue gains.
    /// </summary>
    [DataContract(Name = "WhiteBalanceSettings")]
    public class WhiteBalanceSettings
    {
        public WhiteBalanceSettings()
        {
        }

        /// <summary>Takes the values the camera reports.</summary>
        public WhiteBalanceSettings(SolmetorCogWhiteBalanceSettings settings)
        {
            Region = settings.Region;
            Red = settings.Red;
            Green = settings.Green;
            Blue = settings.Blue;
        }

        [DataMember(Name = "region")]
        public SolmetorCogRegion Region { get; set; }

        [DataMember(Name = "red")]
        public double Red { get; set; }

        [DataMember(Name = "green")]
        public double Green { get; set; }

        [DataMember(Name = "blue")]
        public double Blue { get; set; }
    }
}
