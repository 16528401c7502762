/*
 * Carries the request name from the JSON "request" property; IsRequestFor compares it ordinally
 * and case-sensitively, and a null Request matches only a null id.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorGuiActionRequest
    {
        [JsonProperty(PropertyName = "request")]
        public string Request { get; set; }

        public bool IsRequestFor(string requestId)
        {
            return String.Equals(Request, requestId, StringComparison.Ordinal);
        }
    }
}
