namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// A class to encapsulate a specific requirement for a given feature to be compatible with an application
    /// </summary>
    public class FeatureRequirement
    {
        #region { Properties }

        /// <summary>
        /// A string that identifies the feature (must match exactly).
        /// </summary>
        public string FeatureName { get; set; }

        /// <summary>
        /// A string indicating a "good" value of the applicationt to be trimmed (exact match or better).
        /// </summary>
        public string FeatureValue { get; set; }

        #endregion
        #region { Constructors }

        public FeatureRequirement() { }
        public FeatureRequirement(FeatureRequirement copy)
        {
            FeatureName = copy.FeatureName;
            FeatureValue = copy.FeatureValue;
        }
        public FeatureRequirement(string name, string value)
        {
            FeatureName = name;
            FeatureValue = value;
        }

        #endregion
    }
}
