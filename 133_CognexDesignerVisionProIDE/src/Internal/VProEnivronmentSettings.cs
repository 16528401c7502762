/*
 * Keeps the default image folder as a saved environment setting under Key, and exposes it through
 * a static property that reads and writes that setting and saves it after each change.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Diagnostics.Logging;
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    [DataContract(Name = Key)]
    public class VProEnivronmentSettings
    {
        /// <summary>
        /// A new instance starts with an empty folder path rather than null.
        /// </summary>
        public VProEnivronmentSettings()
        {
            this.DefaultImageDirectory = string.Empty;
        }

        [Saved]
        public string DefaultImageDirectory { get; set; }

        public static string ImageDirectory
        {
            get
            {
                return EnvironmentSettings.GetSetting<VProEnivronmentSettings>(Key).DefaultImageDirectory;
            }
            set
            {
                EnvironmentSettings.GetSetting<VProEnivronmentSettings>(Key).DefaultImageDirectory = value;
                // A failed save is only logged and not rethrown, so the value already assigned
                // stays set.
                try
                {
                    EnvironmentSettings.SaveSetting(Key);
                }
                catch (Exception ex)
                {
                    log.InfoException("Unable to save the default image folder path", ex);
                }
            }
        }

        private static readonly ILogger log = LogManager.GetLogger(typeof(VProEnivronmentSettings));

        /// <summary>
        /// Serves as both the data contract name and the setting lookup key.
        /// </summary>
        public const string Key = "VProEnivronmentSettings";
    }
}
