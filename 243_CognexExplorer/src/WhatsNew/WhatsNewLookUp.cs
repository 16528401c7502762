/*
 * Builds, once per process, a table mapping function names to the firmware version that introduced
 * them, read from the single embedded resource whose name ends in "WhatsNew.xml", and uses it to
 * tell whether a function is new in a given version. The static constructor fills the table, and
 * IsNew only reads it; if loading fails, the error is logged and the table stays empty.
 */
namespace Cognex.Explorer.WhatsNew
{
    using Cognex.Common;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;

    public static class WhatsNewLookUp
    {
        private static readonly Dictionary<string, SolmetorHostVersion> sTable;

        static WhatsNewLookUp()
        {
            // Assigned before the try so any failure below leaves an empty table instead of null.
            sTable = new Dictionary<string, SolmetorHostVersion>();

            try
            {
                var thisAssembly = typeof(WhatsNewLookUp).Assembly;
                var resourceName = thisAssembly.GetManifestResourceNames().Single(s => s.EndsWith("WhatsNew.xml"));
                var stream = thisAssembly.GetManifestResourceStream(resourceName);
                stream.Seek(0, SeekOrigin.Begin);
                var doc = XDocument.Load(stream);
                // A duplicate Name or a Function with no Name attribute throws here, so the empty
                // table from above is kept.
                sTable = doc.Descendants("Function")
                    .Select(e => new KeyValuePair<string, SolmetorHostVersion>(e.Attribute("Name").Value, ReadVersion(e)))
                    .ToDictionary(k => k.Key, v => v.Value);
            }
            catch (Exception exception)
            {
                exception.LogAndDebug();
            }
        }

        private static SolmetorHostVersion ReadVersion(XElement element)
        {
            var attribute = element.Attribute("Version");
            if (attribute == null)
            {
                return null;
            }

            // Only three dot-separated integers parse: "5.2.1" gives 5, 2, 1 with the last two
            // fields zero, while "5.2" or "5.2.x" give null.
            var parts = attribute.Value.Split('.');
            if (parts.Length != 3)
            {
                return null;
            }

            int major, minor, revision;
            if (int.TryParse(parts[0], out major) &&
                int.TryParse(parts[1], out minor) &&
                int.TryParse(parts[2], out revision))
            {
                return new SolmetorHostVersion(major, minor, revision, 0, 0);
            }

            return null;
        }

        /// <summary>
        /// Returns true if the given function was added in the given firmware version, or if no version is recorded for it.
        /// </summary>
        public static bool IsNew(SolmetorFunction function, SolmetorHostVersion version)
        {
            SolmetorHostVersion function2Version;
            if (sTable.TryGetValue(function.EnglishName, out function2Version))
            {
                if (function2Version == null)
                {
                    return true;
                }

                // Only major, minor and revision are passed, so a function added in 5.2.1 is new
                // for 5.2.1 but not for 5.3.0.
                return (function2Version.CompareTo(version.Major, version.Minor, version.Revision) == 0);
            }
            // A function missing from the table, including every function after a failed load, is
            // never new.
            return false;
        }
    }
}
