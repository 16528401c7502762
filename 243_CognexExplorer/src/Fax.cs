/*
 * Wraps Telephone.Call and Telephone.Pickup so that an empty value is passed as the fixed
 * Coversheet string. Call substitutes it for null or empty input, and Pickup turns a matching
 * result back into an empty string.
 */
using Cognex.Telvaren.Net;
using Telephone = Cognex.InSight.FirmwareUpdate.Internal.Telephone;

namespace Cognex.Explorer
{
    internal class Fax
    {
        public static string Call(string call)
        {
            if (string.IsNullOrEmpty(call))
            { return Telephone.Call(Coversheet); }
            return Telephone.Call(call);
        }

        public static string Pickup(string call)
        {
            string p = Telephone.Pickup(call);
            return (p == Coversheet) ? string.Empty : p;
        }

        private static readonly string Coversheet = "\\u004\\u00B\\u0010\\u0018\\u0002\\u001B\\u0019";
    }
}
