namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>The sensor's illumination as the acquisition reports it: the intensity range of its current mode.</summary>
    public class SolmetorCogIlluminationObject
    {
        public double MinIntensity { get; set; }

        public double MaxIntensity { get; set; }
    }
}
