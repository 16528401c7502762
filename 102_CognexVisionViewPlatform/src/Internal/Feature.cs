/*
 * Serializable description of one feature, read from and written to its FeatureDef.cxs by the
 * feature service, holding its install flags and the requirements it needs from the platform.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Cognex.VisionView.Platform.Internal
{
    public sealed class Feature
    {
        public TransferFile File;
        public string Name;
        public string ID;
        public string Location;
        public string Version;
        public bool   RestartRequired;
        public bool   RemoveOnNextRestart;
        public bool   NotSupported;
        public bool   Failure;
        public string FailureMessage;
        public List<FeatureRequirement> SupportRequirements;

        /// <summary>
        /// Starts with an empty requirement list and a fresh TransferFile, so code using a new
        /// Feature needs no null check on them.
        /// </summary>
        public Feature()
        {
            SupportRequirements = new List<FeatureRequirement>();
            File = new TransferFile();
        }
        /// <summary>
        /// Copies field by field and rebuilds each requirement from its name and value; Failure and
        /// FailureMessage are not copied, so the copy starts unflagged.
        /// </summary>
        public Feature(Feature lhs)
        {
            Name = lhs.Name;
            ID = lhs.ID;
            Location = lhs.Location;
            Version = lhs.Version;
            RestartRequired = lhs.RestartRequired;
            NotSupported = lhs.NotSupported;
            RemoveOnNextRestart = lhs.RemoveOnNextRestart;
            File = new TransferFile(lhs.File);
            SupportRequirements = new List<FeatureRequirement>();
            foreach(FeatureRequirement fr in lhs.SupportRequirements)
            {
                SupportRequirements.Add(new FeatureRequirement(fr.FeatureName, fr.FeatureValue));
            }
        }
    }
}
