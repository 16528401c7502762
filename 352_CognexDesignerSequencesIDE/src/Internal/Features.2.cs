using System.ComponentModel;
namespace Cognex.Designer.Sequences.IDE.Internal
{
    /// <summary>
    /// Holds feature switch names as constants, so callers can refer to a switch without typing its
    /// string.
    /// </summary>
    public class Features
    {
        public const string PlaybackStatusMessage = "PlaybackStatusMessage";

        // the switch AssignPinHelper asks for, spelled as its constant name like the one above
        public const string Pins = "Pins";
    }
}
