using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Serialization;
using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Extensions {

    /// <summary>Contains extension methods for the ITelvarenResource interface.</summary>
    /// <threadsafety static="true" instance="false"/>
    [ComVisible(false)]
    public static class TelvarenResourceExtensions {

        /// <overloads>Attempts to read a resource from the sensor.</overloads>
        /// <summary>Attempts to read a resource from the sensor but uses a fallback function to get a default value if an exception occurs.</summary>
        /// <typeparam name="T">The type of resource to read.</typeparam>
        /// <param name="resource">The resource to extend.</param>
        /// <param name="path">The path from which to read the resource.</param>
        /// <param name="fallback">A function to invoke if an exception occurs while reading the resource from the sensor.</param>
        /// <returns>The resource that has been read, or the default value as returned by the fallback function.</returns>
        /// <seealso cref="TelvarenResourceExtensions.ReadResource"/>
        public static T TryReadResource<T>(this ITelvarenResource resource, string path, Func<T> fallback) {
            // Any exception from the read is caught here, parse failures included, and the
            // fallback runs instead of rethrowing.
            try {
                return resource.ReadResource<T>(path);
            }
            catch {
                return fallback();
            }
        }

        /// <summary>Reads a resource from the sensor.</summary>
        /// <typeparam name="T">The type of resource to read.</typeparam>
        /// <param name="resource">The resource to extend.</param>
        /// <param name="path">The path from which to read the resource.</param>
        /// <returns>The resource that has been read.</returns>
        /// <seealso cref="TelvarenResourceExtensions.TryReadResource"/>
        public static T ReadResource<T>(this ITelvarenResource resource, string path) {
            // The value is turned back into text and parsed as JSON, so it has to ToString into
            // valid JSON or into bare text.
            var value = resource.Get(path);
            return TelvarenResourceExtensions.Parse<T>(value.ToString());
        }

        /// <summary>Parses the given string for the given object.</summary>
        /// <typeparam name="T">The type of resource to read.</typeparam>
        /// <param name="value">A string to parse as an object</param>
        /// <returns>The string parsed as an object.</returns>
        public static T Parse<T>(string value) {
            return Parse<T>(value, 0);
        }

        /// <summary>Parses the given string for the given object.</summary>
        /// <typeparam name="T">The type of resource to read.</typeparam>
        /// <param name="value">A string to parse as an object</param>
        /// <param name="depth">describes recursion depth</param>
        /// <returns>The string parsed as an object.</returns>
        static T Parse<T>(string value, int depth) {
            try {
                // Text that is valid JSON, such as a number or a quoted string, is deserialized
                // directly.
                return JsonConvert.DeserializeObject<T>(value);
            }
            catch (JsonReaderException e) {
                // In the case of returning a text only result such as in the "get admin.fileName" 
                // a check is needed to add the ""s around the text result to be parsed as a proper string, as opposed to code.
                if (depth == 0) {
                    // Only one retry is made: at depth 1 a second reader error is rethrown rather
                    // than quoting again. For example, abc becomes "abc".
                    return Parse<T>(JsonConvert.ToString(value), depth + 1);
                }
                // Reader and serialization errors are both wrapped in SolmetorNetworkException, so
                // callers only need to catch that one type.
                throw new SolmetorNetworkException(e);
            }
            catch (JsonSerializationException e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>Writes a resource to the sensor.</summary>
        /// <typeparam name="T">The type of resource to write.</typeparam>
        /// <param name="resource">The resource to extend.</param>
        /// <param name="path">The path to which to write the resource.</param>
        /// <param name="value">The value to write.</param>
        /// <seealso cref="TelvarenResourceExtensions.ReadResource"/>
        public static void WriteResource<T>(this ITelvarenResource resource, string path, T value) {
            // The value is serialized to JSON before it is sent, which keeps it symmetric with the
            // JSON parsing done in ReadResource.
            resource.Put(path, new TelvarenJSONString(JsonConvert.SerializeObject(value)));
        }
    }
}
