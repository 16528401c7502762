/*
 * Queries every property of Win32_NetworkAdapter and Win32_NetworkAdapterConfiguration, then
 * reshapes the combined result into network_adapters.json. PostProcess expects an object keyed by
 * class name, each key holding an array. It emits one entry per adapter: a few headline fields
 * first, then the full adapter record and, when one is found, its matching configuration record.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.SupportUtility.Framework;
using Newtonsoft.Json.Linq;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Logs all of the different network adapters on the local computer system.
    /// </summary>
    internal sealed class LogNetworkAdaptersAction : ManagementObjectQueryWriterAction
    {
        public LogNetworkAdaptersAction() : base("network_adapters.json") { }
        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Log Network Adapters",
            Description = "Logs all network adapters installed on the local computer system"
        };

        protected override IEnumerable<Configuration> GetConfiguration() {
            yield return new Configuration {
                CategoryName = "Win32_NetworkAdapter",
                PropertiesToInclude = Configuration.AllProperties
            };
            yield return new Configuration {
                CategoryName = "Win32_NetworkAdapterConfiguration",
                PropertiesToInclude = Configuration.AllProperties
            };
        }

        protected override JToken PostProcess(JToken overall) {
            var jObject = (JObject) overall;

            var networkAdapters = (JArray) jObject["Win32_NetworkAdapter"];
            var networkAdapterConfigurations = (JArray) jObject["Win32_NetworkAdapterConfiguration"];

            JArray output = new JArray();
            // OfType ignores any non-object items in the adapter array.
            foreach (var adapter in networkAdapters.OfType<JObject>()) {
                var compoundAdapterAndConfiguration = CreateAdapterInformation(adapter, networkAdapterConfigurations);
                output.Add(compoundAdapterAndConfiguration);
            }
            return output;
        }

        private static JToken CreateAdapterInformation(JObject adapter, JArray configurations) {
            var target = new JObject();
            var quickInfo = new List<JProperty>();
            target["Adapter"] = adapter; // Legacy
            {
                void Add(JObject instance, string name) => quickInfo.Add(new JProperty(name, instance[name]));

                Add(adapter, "Name");
                // Adapter and configuration are paired by InterfaceIndex, compared as strings. The
                // first configuration with an equal value wins, and an adapter with no index pairs
                // with the first configuration that also lacks one.
                string strInterfaceIndex = adapter["InterfaceIndex"]?.Value<string>();
                JObject adapterConfiguration = configurations.OfType<JObject>()
                    .FirstOrDefault(it => strInterfaceIndex == it["InterfaceIndex"]?.Value<string>());

                // Without a matching configuration, the entry keeps only Name among its headline
                // fields and has no AdapterConfiguration property.
                if (adapterConfiguration != null)
                {
                    target["AdapterConfiguration"] = adapterConfiguration; // Legacy
                    Add(adapterConfiguration, "IPAddress");
                    Add(adapterConfiguration, "IPSubnet");
                    Add(adapterConfiguration, "DefaultIPGateway");
                    Add(adapterConfiguration, "DNSDomain");
                }
            }
            
            // AddFirst prepends, so the list is reversed first to keep the original order: Name,
            // IPAddress, IPSubnet, DefaultIPGateway and DNSDomain, followed by Adapter and
            // AdapterConfiguration.
            quickInfo.Reverse();
            foreach (var it in quickInfo) {
                target.AddFirst(it);
            }

            return target;
        }
    }
}
