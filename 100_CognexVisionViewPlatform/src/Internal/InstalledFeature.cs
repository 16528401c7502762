/*
 * Tracks one feature together with where it is installed and whether its install is still pending.
 * NewPendingFeature swaps in a new feature and location but leaves PendingInstall unchanged.
 * Installed clears the failure and restart state and records the final path.
 * InstallFeatureComparer orders entries ordinally by ID followed by Version.
 */
using System;
using System.Collections.Generic;

namespace Cognex.VisionView.Platform.Internal
{
    internal class InstalledFeature
    {
        public string InstalledLocation { get; private set; }
        public bool PendingInstall { get; set; }
        public Feature TheFeature { get; private set; }
        
        public InstalledFeature(Feature f, string location, bool pending)
        {
            TheFeature = f;
            InstalledLocation = location;
            PendingInstall = pending;
        }
        /// <summary>
        /// PendingInstall is not changed here; callers set it separately if needed.
        /// </summary>
        public void NewPendingFeature(Feature f, string location)
        {
            TheFeature = f;
            InstalledLocation = location;
        }
        public void Installed(string path)
        {
            TheFeature.Failure = false;
            TheFeature.RestartRequired = false;
            TheFeature.FailureMessage = null;
            TheFeature.Location = path;
            PendingInstall = false;
            InstalledLocation = path;
        }
    }
    internal class InstallFeatureComparer : System.Collections.Generic.Comparer<InstalledFeature>
    {
        public override int Compare(InstalledFeature x, InstalledFeature y)
        {
            // ID and Version are joined without a separator, so ID "ab" with Version "1" and ID
            // "a" with Version "b1" both give "ab1" and compare equal.
            string xx = x.TheFeature.ID + x.TheFeature.Version;
            string yy = y.TheFeature.ID + y.TheFeature.Version;
            return string.CompareOrdinal(xx, yy);
        }
    }
}
