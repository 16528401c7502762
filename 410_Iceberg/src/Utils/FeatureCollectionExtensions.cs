/*
 * Merges feature view models into an observable collection keyed by FeatureId and flattens a
 * feature tree into its leaf features. AddOrUpdate recurses into sub-feature collections, so
 * nested trees merge level by level. GetLeaves walks every node depth-first and keeps the nodes
 * without children.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Iceberg.ViewModel;

namespace Iceberg.Utils
{
    public static class FeatureCollectionExtensions
    {
        /// <summary>
        /// Matching uses only FeatureId at this level. An unmatched feature is added as the same
        /// instance. A matched entry keeps its own fields except sub-features and the installed
        /// flag.
        /// </summary>
        public static void AddOrUpdate(this ObservableCollection<FeatureViewModel> list, FeatureViewModel feature)
        {
            var element = list.FirstOrDefault(x => x.FeatureId == feature.FeatureId);

            if (element != null)
            {
                if (element.SubFeatures == null)
                {
                    // Takes over the incoming collection instance itself rather than building a
                    // new one.
                    element.SubFeatures = feature.SubFeatures;
                }
                else if (feature.SubFeatures != null)
                {
                    // Both entries have sub-features here, so they are merged one by one.
                    foreach (var subFeature in feature.SubFeatures)
                    {
                        element.SubFeatures.AddOrUpdate(subFeature);
                    }
                }

                // The flag is OR-ed, so once either entry reports installed, the merged entry
                // stays installed.
                element.AlreadyInstalled = feature.AlreadyInstalled || element.AlreadyInstalled;
            }
            else
            {
                list.Add(feature);
            }
        }

        public static List<FeatureViewModel> GetLeaves(this ObservableCollection<FeatureViewModel> tree)
        {
            if (tree == null)
            {
                return new List<FeatureViewModel>();
            }

            var leaves = new List<FeatureViewModel>();
            foreach (var node in tree)
            {
                leaves.AddRange(TraverseTree(node));
            }

            // A node is a leaf when SubFeatures is null or empty; leaves keep the
            // parent-before-child, depth-first order of the walk.
            return leaves.Where(x => x.SubFeatures == null || x.SubFeatures.Count == 0).ToList();
        }

        private static List<FeatureViewModel> TraverseTree(FeatureViewModel root)
        {
            var lst = new List<FeatureViewModel> { root };
            if (root.SubFeatures != null)
            {
                foreach (var node in root.SubFeatures)
                {
                    lst.AddRange(TraverseTree(node));
                }
            }

            return lst;
        }
    }
}
