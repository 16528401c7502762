using System.Runtime.InteropServices;
using Cognex.Telvaren.Serialization;
using Cognex.InSight.NativeMode;
using Newtonsoft.Json;
using System.Xml.Linq;

namespace Cognex.InSight.Extensions {
    /// <summary>Contains extension methods for the SolmetorNativeModeClient class.</summary>
    /// <threadsafety static="true" instance="false"/>
    [ComVisible(false)]
    public static class SolmetorNativeModeClientExtensions {

        /// <summary>Reads a resource an returns the resource.</summary>
        /// <typeparam name="T">The type of resource to read.</typeparam>
        /// <param name="client">The client objecct to extend.</param>
        /// <param name="resourcePath">The path to the resource to read.</param>
        /// <returns>The resource that has been read.</returns>
        public static T GetResource<T>(this SolmetorNativeModeClient client, string resourcePath) {
            // The reply is expected to be XML containing a Data element that holds JSON.
            var xml = client.SendCommand($"get {resourcePath}");
            var rspElement = XElement.Parse(xml);
            var resource = rspElement.Element("Data")?.Value;
            // When the Data element is missing or empty, default(T) is returned instead of an
            // error being raised.
            if (!string.IsNullOrEmpty(resource)) {
                return JsonConvert.DeserializeObject<T>(resource);
            }
            return default(T);
        }
    }
}
