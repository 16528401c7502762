/*
 * Opens a help viewer at a location in a help file, either at a default topic or at a topic looked
 * up from a caller's key. ShowHelpTopic maps the key through ContentMappings and re-attaches any
 * anchor. GetFullHelpPath then turns HelpFilePath into an absolute URI with the topic appended,
 * and Process.Start runs viewerPath with that URI as its argument. Failures to start the viewer
 * are logged as warnings and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Documentation;

namespace Cognex.Designer.VisionPro.IDE.Exports.Internal
{
    [Export(typeof(IHelpSystem))]
    public class HelpSystem : IHelpSystem
    {
        public static readonly ILogger Logger = LogManager.GetLogger<HelpSystem>();

        public static readonly Uri SamplesWebLink = new Uri("http://www.cognex.com/GetPage.aspx?id=SAMPLES_VP_DESIGNER");
        public static readonly Uri SupportWebLink = new Uri("http://www.cognex.com/support");

        /// <summary>
        /// Executable path passed as the program to Process.Start; the help URI is passed as its
        /// argument.
        /// </summary>
        private readonly StringBuilder viewerPath;
        /// <summary>
        /// Maps caller topic keys to topic names inside the help file; keys not found fall back to
        /// DefaultTopic.
        /// </summary>
        private readonly Dictionary<string, string> contentMappings;
        private string defaultTopic;
        private string helpFilePath;

        /// <summary>
        /// Searches the system registry for the application that is associated with a specified file type.
        /// </summary>
        /// <param name="forFile"></param>
        /// <param name="directory"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        [DllImport("shell32.dll", EntryPoint = "FindExecutable")]
        public static extern int FindExecutable(string forFile, string directory, StringBuilder result);

        #region IHelpSystem Implementations

        protected Dictionary<string, string> ContentMappings
        {
            get { return this.contentMappings; }
        }

        protected string DefaultTopic
        {
            get { return this.defaultTopic; }
            set { this.defaultTopic = value; }
        }

        protected string HelpFilePath
        {
            get { return this.helpFilePath; }
            set { this.helpFilePath = value; }
        }

        /// <summary>
        /// Any exception from building the URI or starting the viewer is logged here, so none
        /// reaches the caller.
        /// </summary>
        public void ShowHelp()
        {
            try
            {
                Process.Start(viewerPath.ToString(), GetFullHelpPath(DefaultTopic));
            }
            catch (Exception ex)
            {
                Logger.WarnException(Resources.ErrorDisplayingHelpFile, ex);
            }
        }

        public bool ShowHelpTopic(string helpTopic)
        {
            string anchor = string.Empty;

            // A null topic returns false without starting the viewer.
            if (helpTopic != null)
            {
                // Topics beginning with "help" skip mapping and are passed to the viewer
                // unchanged.
                if (!helpTopic.StartsWith("help"))
                {
                    // For example, "camera#setup" splits into key "camera" and anchor "setup"; any
                    // parts after a second '#' are dropped.
                    var components = helpTopic.Split('#');
                    helpTopic = components[0];

                    if (components.Length > 1)
                    {
                        anchor = components[1];
                    }

                    if (helpTopic.Length > 0 && helpTopic.IndexOf("#", StringComparison.Ordinal) == helpTopic.Length - 1)
                    {
                        helpTopic = helpTopic.Substring(0, helpTopic.Length - 1);
                    }

                    if (ContentMappings.ContainsKey(helpTopic))
                    {
                        helpTopic = ContentMappings[helpTopic];
                    }
                    else
                    {
                        // An unknown key opens DefaultTopic, but any anchor is still appended to
                        // it.
                        helpTopic = DefaultTopic;
                    }

                    if (!string.IsNullOrEmpty(anchor))
                    {
                        helpTopic = helpTopic + (Resources.HelpAnchorDelimiter + anchor);
                    }
                }

                try
                {
                    Process.Start(viewerPath.ToString(), GetFullHelpPath(helpTopic));
                    // True means only that the viewer process started, not that the topic exists.
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.WarnException(Resources.ErrorDisplayingHelpFile, ex);
                    return false;
                }
            }

            return false;
        }

        private string GetFullHelpPath(string topic)
        {
            // HelpFilePath must be a string that Uri accepts as absolute, such as a rooted path;
            // otherwise the constructor throws, and both callers catch and log that.
            return new Uri(this.HelpFilePath).AbsoluteUri + Resources.HelpAnchorDelimiter + topic;
        }

        #endregion
    }
}
