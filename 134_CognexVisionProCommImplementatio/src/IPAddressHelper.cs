using System;
using Cognex.VisionPro.Exceptions;


namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    internal static class IPAddressHelper
    {
        public static bool IsValidIPAddress(string ipString)
        {
            // ipString must not be null, because Split is called on it directly.
            string[] tokens = ipString.Split('.');

            if (tokens.Length != 4)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < tokens.Length; i++)
                {
                    byte segment;
                    // An empty part, as in "10..0.1", fails to parse and rejects the string.
                    if (!byte.TryParse(
                        tokens[i],
                        out segment))
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
