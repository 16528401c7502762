/*
 * Stores the VisionPro default image directory as a data-contract setting. The static
 * ImageDirectory property reads and writes it through the shared EnvironmentSettings store under
 * Key. Writing updates the stored instance first and then tries to persist it, so a failed save
 * leaves the new value in memory.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.Resources.IDE;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    [DataContract(Name = "VProEnivronmentSettings")]
    public class VProEnivronmentSettings
    {
        /// <summary>
        /// The same key is used both to fetch the setting instance and to save it.
        /// </summary>
        public const string Key = "VProEnivronmentSettings";

        private static readonly ILogger _logger = LogManager.GetLogger(typeof(VProEnivronmentSettings));
        private string _defaultImageDirectory;

        public VProEnivronmentSettings()
        {
            // Starts as an empty string rather than null.
            DefaultImageDirectory = string.Empty;
        }

        [Saved]
        public string DefaultImageDirectory
        {
            get { return _defaultImageDirectory; }
            set { _defaultImageDirectory = value; }
        }

        public static string ImageDirectory
        {
            get { return EnvironmentSettings.GetSetting<VProEnivronmentSettings>(Key).DefaultImageDirectory; }
            set
            {
                EnvironmentSettings.GetSetting<VProEnivronmentSettings>(Key).DefaultImageDirectory = value;
                // A save failure is logged at info level and not rethrown to the setter's caller.
                try
                {
                    EnvironmentSettings.SaveSetting(Key);
                }
                catch (Exception ex)
                {
                    _logger.InfoException(IDEIntlStr.CouldNotSaveDefaultImageDirectory, ex);
                }
            }
        }

    }
}
