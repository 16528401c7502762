using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

using Cognex.Common;
using Cognex.InSight.Controls.Resources;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Provides the location of the SOLMETOR help file.
    /// </summary>
    public class SolmetorHelpSource : IApplicationHelpSource
    {
        /// <summary>
        /// Locates the help file given the redirects.
        /// </summary>
        /// <param name="forceEnglish">
        /// If true, the location of the English help file is always returned.
        /// </param>
        /// <returns>
        /// A string with the path to the help file.
        /// </returns>
        public string GetHelpFilePath(bool forceEnglish)
        {
            string helpPath;

            if (forceEnglish)
            {
                // Forcing English uses a fixed relative path. Otherwise the path comes from the
                // localized resource. Both are resolved under the application folder.
                helpPath = Path.Combine("Documentation", "Help", "Help_ISE_EN.chm");
            }
            else
            {
                helpPath = EditControls.DocumentationHelpPath;
            }

            var helpFilePath = Path.Combine(System.Windows.Forms.Application.StartupPath, helpPath);
            return helpFilePath;
        }

        /// <summary>
        /// Resolves a topic name to a different general topic.
        /// </summary>
        /// <param name="topic">
        /// The topic to be resolved.
        /// </param>
        /// <returns>
        /// A string with the resolved topic.
        /// </returns>
        public string ResolveTopic(string topic)
        {
            string location;
            // Lookups ignore case, because the dictionary is built with OrdinalIgnoreCase.
            if (Redirects.TryGetValue(topic, out location))
            {
                return location;
            }
            else if (topic.StartsWith(HelpTopicsPrefix, StringComparison.OrdinalIgnoreCase))
            {
                // The topic was for the online help, so try removing that prefix.
                string offlineTopic = topic.Substring(HelpTopicsPrefix.Length);

                // The prefix check also ignores case. For example, "Reference/Foo" is tried again
                // as "Foo".
                if (Redirects.TryGetValue(offlineTopic, out location))
                {
                    return location;
                }
            }

            // A topic with no redirect is returned unchanged, including when it keeps the online
            // prefix.
            return topic;
        }

        /// <summary>
        /// Gets the map of topic to the topic that it should be directed to.
        /// </summary>
        internal IDictionary<string, string> Redirects
        {
            get
            {
                // The resource is loaded and parsed on first access, and only once for each
                // instance.
                return mRedirects.Value;
            }
        }

        /// <summary>
        /// Loads the mapping of topics that should be redirected.
        /// </summary>
        /// <returns>
        /// A map of the mappings for the help locations.
        /// The key is the help topic.
        /// The value is the location to line that address to.
        /// </returns>
        private static IDictionary<string, string> LoadRedirects()
        {
            try
            {
                Assembly thisAssembly = Assembly.GetExecutingAssembly();
                using (Stream resourceStream = thisAssembly.GetManifestResourceStream(ResourceName))
                {
                    using (StreamReader reader = new StreamReader(resourceStream))
                    {
                        var contents = reader.ReadToEnd();
                        var doc = XElement.Parse(contents);
                        // Redirect elements that lack either a Topic or a Value attribute are
                        // skipped rather than treated as errors.
                        var redirects = doc.Elements(XName.Get("Redirect"))
                            .Select((XElement element) => new { element, topic = element.Attribute(XName.Get("Topic")) }) 
                            .Select(a => new { a, value = a.element.Attribute(XName.Get("Value")) })
                            .Where(a => a.a.topic != null)
                            .Where(a => a.value != null)
                            .Select(a => new { Topic = a.a.topic.Value, Value = a.value.Value });

                        // Two entries with the same topic, differing only in case, make
                        // ToDictionary throw. The catch below then leaves the map empty.
                        var result = redirects.ToDictionary(redirect => redirect.Topic, redirect => redirect.Value, StringComparer.OrdinalIgnoreCase);
                        return result;
                    }
                }
            }
            catch (Exception e)
            {
                // A missing resource, bad XML or a duplicate topic all end up here. Help then
                // falls back to the unredirected topics.
                ExceptionHelper.LogAndDebug(e, null);

                // No redirects.
                return new Dictionary<string, string>();
            }           
        }

        /// <summary>
        /// Holds the map of topics that are redirected by this application.
        /// </summary>
        private readonly Lazy<IDictionary<string, string>> mRedirects = new Lazy<IDictionary<string, string>>(() => LoadRedirects());

        /// <summary>
        /// The name of the assembly resource that has the target locations.
        /// </summary>
        private const string ResourceName = "Cognex.InSight.Controls.HelpRedirects.xml";

        /// <summary>
        /// The prefix of topics meant for the online help.
        /// </summary>
        private const string HelpTopicsPrefix = "reference/";
    }
}
