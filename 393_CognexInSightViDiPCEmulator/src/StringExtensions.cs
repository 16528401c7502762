using System.Linq;

namespace Cognex.InSight.ViDi.PC.Emulator
{
    /// <summary>
    /// String helpers of the emulator's view models.
    /// </summary>
    internal static class StringExtensions
    {
        /// <summary>
        /// The digits of the text, in order, without anything around them ("640 px" gives "640").
        /// </summary>
        public static string JustTheNumber(this string text)
        {
            return new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
        }
    }
}
