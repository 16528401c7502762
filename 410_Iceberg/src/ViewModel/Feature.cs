/*
 * Holds one installer feature's MSI data, its install and upgrade state, and links to its parent
 * and sub-features. FeatureService fills it in and the view models show it.
 */
using System;
using System.Collections.Generic;
using Iceberg.Utils;

namespace Iceberg.ViewModel
{
    public class Feature
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public Version MsiVersion { get; set; }
        public string Description { get; set; }
        public string BlockedBy { get; set; }
        public Version VersionOfBlockerApp { get; set; }
        public bool CanBeInstalledAlone { get; set; }
        public bool CanUpgrade { get; set; }
        public bool Optional { get; set; }
        public bool AlreadyInstalled { get; set; }
        public List<RegistryEntry> ProductsToReplace { get; set; }
        public Feature Parent { get; set; }
        public List<Feature> SubFeatures { get; set; }
        public bool Visible { get; set; }

        /// <summary>
        /// String formatting and LINQ debugging show the Id of the feature.
        /// </summary>
        public override string ToString()
        {
            return Id;
        }
    }
}
