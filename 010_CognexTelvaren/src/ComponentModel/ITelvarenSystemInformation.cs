namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenSystemInformation : ITelvarenNamedItem
    {
        string Address { get; }

        string Model { get; }

        string SerialNumber { get; }

        string SoftwareVersion { get; }

        string Comments { get; }

        /// <summary>
        /// Opaque object; ITelvarenSystemTypeInformation converts these settings to and from a
        /// display string.
        /// </summary>
        object ConnectionSettings { get; }

        string DeviceID { get; }

        ITelvarenSystemTypeInformation TypeInformation { get; }
    }
}
