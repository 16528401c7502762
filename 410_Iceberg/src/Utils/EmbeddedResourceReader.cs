/*
 * Reads a named manifest resource of the given assembly into a string, disposing the resource
 * stream once it has been read to the end.
 */
using System.IO;
using System.Reflection;

namespace Iceberg.Utils
{
    internal class EmbeddedResourceReader
    {
        public string GetContent(Assembly assembly, string resourceName)
        {
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                return new StreamReader(stream).ReadToEnd();
            }
        }
    }
}
