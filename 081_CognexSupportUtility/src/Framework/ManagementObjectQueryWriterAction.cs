/*
 * Queries the WMI classes that subclasses describe and writes the chosen properties as JSON to the
 * file named at construction. PerformAction runs one "select *" query per Configuration and turns
 * each result into a JSON object or array. It combines them, lets PostProcess adjust the result
 * and passes it to the responder for serialisation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cognex.SupportUtility.Framework
{
    internal abstract class ManagementObjectQueryWriterAction : ActionToPerformBase
    {
        private readonly string _filename;
        protected ManagementObjectQueryWriterAction(string filename)
        {
            _filename = filename;
        }

        protected abstract IEnumerable<Configuration> GetConfiguration();

        public override Task<ActionResults> PerformAction(ActionsResponder responder)
        {
            var configurations = GetConfiguration().ToArray();
            JToken overall;

            // Exactly one configuration becomes the whole document. Zero or several are keyed by
            // class name, so zero gives an empty object and a repeated CategoryName keeps only the
            // last one's data.
            if (configurations.Length == 1)
            {
                var jsonData = GetJsonRepresentationOf(configurations[0]);
                overall = PostProcess(jsonData);
            }
            else
            {
                var _rootObject = new JObject();
                foreach (var config in configurations)
                {
                    _rootObject[config.CategoryName] = GetJsonRepresentationOf(config);
                }
                overall = PostProcess(_rootObject);
            }

            // The returned task is already complete, so the file has been written by the time this
            // line finishes.
            responder.WriteToJsonString(_filename, overall);
            return Task.FromResult(ActionResults.Empty);
        }

        /// <summary>
        /// Overridable hook that receives the combined JSON and by default returns it unchanged.
        /// </summary>
        protected virtual JToken PostProcess(JToken overall)
        {
            return overall;
        }

        private static JToken GetJsonRepresentationOf(Configuration configuration)
        {
            // ShouldBeSingleValue selects one merged object; otherwise the result is an array with
            // one object per instance.
            if (!configuration.ShouldBeSingleValue)
                return GetManyEntries(configuration.CategoryName, configuration.PropertiesToInclude);

            return GetSingleEntry(configuration.CategoryName, configuration.PropertiesToInclude);
        }

        /// <summary>
        /// All instances write into the same object, so when a class returns several, each property
        /// keeps the value of the instance enumerated last.
        /// </summary>
        private static JObject GetSingleEntry(string category, string[] desiredKeys)
        {
            var returnObject = new JObject();

            using (var _searcher = new ManagementObjectSearcher($"select * from {category}"))
            using (var _results = _searcher.Get())
            {
                foreach (var record in _results.OfType<ManagementObject>())
                    PopulateObject(returnObject, record, desiredKeys);
            }

            return returnObject;
        }

        private static JArray GetManyEntries(string category, string[] desiredKeys)
        {
            var arrayResult = new JArray();
            // Each instance gets its own object, which is added to the array before it is filled,
            // and no instances give an empty array.
            using (var _searcher = new ManagementObjectSearcher($"select * from {category}"))
            using (var _results = _searcher.Get())
            {
                foreach (var object_ in _results.OfType<ManagementObject>())
                {
                    var currentObject = new JObject();
                    arrayResult.Add(currentObject);

                    PopulateObject(currentObject, object_, desiredKeys);
                }
            }

            return arrayResult;
        }

        private static void PopulateObject(JObject data, ManagementObject managementObject, string[] desiredKeys)
        {
            foreach (var property in managementObject.Properties)
            {
                // AllProperties is compared by reference, so only that exact array includes every
                // property. Any other empty array matches no property and yields an empty object.
                if (desiredKeys != Configuration.AllProperties && !desiredKeys.Contains(property.Name)) continue;

                switch (property.Value)
                {
                    case Array rawValues:
                        // Array values become JSON arrays with null items dropped. Other values
                        // are stored as strings, and a null value stays null.
                        data[property.Name] = new JArray(rawValues.Cast<object>().Where(p => p != null));
                        break;

                    default:
                        data[property.Name] = property.Value?.ToString();
                        break;
                }
            }
        }

        protected class Configuration
        {
            /// <summary>
            /// Sentinel array that PopulateObject recognises by reference, not by content.
            /// </summary>
            public static readonly string[] AllProperties = Array.Empty<string>();
            public bool ShouldBeSingleValue { get; set; }
            public string CategoryName { get; set; }

            // When `PropertiesToInclude = Configuration.AllProperties`, all properties from the category are included
            public string[] PropertiesToInclude { get; set; }
        }
    }
}
