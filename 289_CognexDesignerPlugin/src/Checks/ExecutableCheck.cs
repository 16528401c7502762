/*
 * Runs an executable found relative to the plugin's folder and passes only if that process exits
 * with code zero. DeserializeData and GetSerializedData move the file name and parameters through
 * the ExecutablePath and ExecutableParameters XML elements. PathToPlugin must be set before
 * RunCheck, which combines it with the file name. RunCheck stores its outcome in LastMessage and
 * uses Condition to describe the check in its log and failure texts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;

using Cognex.Diagnostics.Logging;

using Cognex.Designer.Plugin.Properties;
using Cognex.Designer.Utils.Extensions;

namespace Cognex.Designer.Plugin.Checks
{
    public class ExecutableCheck : IPluginCompatibilityCheck
    {
        #region Static Fields
        private static readonly ILogger s_log = LogManager.GetLogger(typeof(ExecutableCheck));

        #endregion

        #region Constructors
        public ExecutableCheck()
        {
        }
        #endregion

        #region IPluginCompatiblityCheck implementation
        public String Condition
        {
            get
            {
                // Picks one of three texts: no file set, file alone, or file with parameters;
                // parameters that are only whitespace count as absent, matching how RunCheck skips
                // them.
                if (string.IsNullOrWhiteSpace(ExecutableFileName))
                {
                    return Resources.NoExecutableHasBeenSet;
                }
                else if (string.IsNullOrWhiteSpace(ExecutableParameters))
                {
                    return String.Format(Resources.CheckThat0Returns0, ExecutableFileName);
                }
                else
                {
                    return String.Format(Resources.CheckThat01Returns0, ExecutableFileName, ExecutableParameters ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the executable file name will be checked for.
        /// </summary>
        /// <value>
        /// The executable file name.
        /// </value>
        public String ExecutableFileName { get; set; }

        /// <summary>
        /// Gets or sets the executable parameters.
        /// </summary>
        /// <value>
        /// The executable parameters.
        /// </value>
        public String ExecutableParameters { get; set; }

        /// <summary>
        /// Gets the last message.
        /// </summary>
        /// <value>
        /// The last message.
        /// </value>
        public String LastMessage { get; private set; }

        public String Name
        {
            get
            {
                return Resources.ExecuteFile;
            }
        }

        public String PathToPlugin { get; set; }

        public IPluginCompatibilityCheck DeepCopy()
        {
            ExecutableCheck check = new ExecutableCheck();
            check.ExecutableFileName = this.ExecutableFileName;
            check.ExecutableParameters = this.ExecutableParameters;
            // LastMessage is copied too, so a copy reports the original's last result until its
            // own RunCheck runs.
            check.LastMessage = this.LastMessage;
            check.PathToPlugin = this.PathToPlugin;

            return check;
        }

        public void DeserializeData(XElement rootElement)
        {
            // The element names read here must stay the same as those written in
            // GetSerializedData, or a saved check will not load back its settings.
            this.ExecutableFileName = rootElement.GetSubElementValue("ExecutablePath");
            this.ExecutableParameters = rootElement.GetSubElementValue("ExecutableParameters");
        }

        
        public IEnumerable<XElement> GetSerializedData()
        {
            return new[] {
                new XElement("ExecutablePath", this.ExecutableFileName),
                new XElement("ExecutableParameters", this.ExecutableParameters),
            };
        }

        public bool RunCheck()
        {
            // Clear any output messages.
            this.LastMessage = null;

            String path = null;

            try
            {
                // Path.Combine returns the file name alone when it is rooted, so PathToPlugin
                // "C:\p" with "C:\tools\x.exe" gives "C:\tools\x.exe". If either part is null,
                // Path.Combine throws before path is assigned, and the catch reports that the path
                // could not be determined.
                path = Path.Combine(this.PathToPlugin, this.ExecutableFileName);

                if (!File.Exists(path))
                {
                    this.LastMessage = String.Format(Resources.FailedToFindFile0, path);
                    s_log.Debug(this.LastMessage);
                    return false;
                }

                ProcessStartInfo processStartInfo = null;

                // Use the shell
                processStartInfo = new ProcessStartInfo(path);

                // If the executable parameters are not null, then add the parameters.
                if (!string.IsNullOrWhiteSpace(this.ExecutableParameters))
                {
                    processStartInfo.Arguments = this.ExecutableParameters;
                }

                using (Process process = Process.Start(processStartInfo))
                {
                    // Waits with no timeout, so RunCheck blocks for as long as the executable
                    // runs.
                    process.WaitForExit();

                    // Success sets LastMessage to an empty string, which differs from the null it
                    // holds while a run is in progress or before any run.
                    if (process.ExitCode == 0)
                    {
                        this.LastMessage = "";
                        s_log.Debug("Compatiblity check '{0}' passed with condition '{1}'", Name, Condition);
                        return true;
                    }
                    else
                    {
                        this.LastMessage = String.Format(Resources.FailedToPassCheckWithCondition01, Condition, process.ExitCode);
                        s_log.Debug(this.LastMessage);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // path is still null only when Path.Combine threw. Any later failure, such as the
                // process failing to start, names the combined path and the exception text.
                this.LastMessage = path == null
                    ? Resources.FailedToDetermineThePathToTheExePleaseEnsureThat
                    : String.Format(Resources.FailedWhileRunning0WithErrorMessage1, path, ex.Message);
                s_log.WarnException(LastMessage, ex);
                return false;
            }
        }
        #endregion
    }
}
