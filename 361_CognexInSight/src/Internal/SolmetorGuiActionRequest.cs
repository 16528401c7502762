/*
 * Holds the request name read from a GUI action JSON message. IsRequestFor compares it to an id
 * with an exact, case-sensitive ordinal match, where two nulls count as equal.
 */
using System;
using System.Runtime.InteropServices;

using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorGuiActionRequest
    {
        [JsonProperty(PropertyName = "request")]
        public string Request
        {
            get;
            set;
        }

        public bool IsRequestFor(string requestId)
        {
            return string.Equals(Request, requestId, StringComparison.Ordinal);
        }
    }
}
