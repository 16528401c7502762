/*
 * Holds one device's published feature list together with the requirements features are checked
 * against. The constructor copies the supplied requirements into its own list.
 */
namespace Cognex.VisionView.Platform.Internal {
    using System.Collections.Generic;

    internal sealed class FeatureState {

        // --- Properties

        public string DeviceId { get; private set; }

        public List<Feature> Features { get; private set; }

        public IEnumerable<FeatureRequirement> SupportRequirements { get; private set; }

        // --- Constructors

        public FeatureState(string deviceId, IEnumerable<FeatureRequirement> supported) {
            DeviceId = deviceId;
            Features = new List<Feature>();
            SupportRequirements = new List<FeatureRequirement>(supported);
        }
    }
}
