/*
 * Reads feature definitions out of installer MSI files and turns them into trees of Feature
 * objects for the UI and for building msiexec arguments. ResolveFeatures does the work for every
 * public method. It extracts the installer, reads the Feature table, drops hidden rows, links
 * parents to children, marks installed or blocked features, and attaches older products found
 * through the Upgrade table. The public methods then reshape that result: leaves only, a flat list
 * across installers, an independence check, or an ADDLOCAL string that includes each chosen
 * feature's ancestors.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
using Iceberg.ViewModel;
using Iceberg.InstallSource;
using Iceberg.Utils;
using Iceberg.Utils.Log;
using Iceberg.Utils.Resources;

namespace Iceberg.Services
{
    [Export(typeof(IFeatureService))]
    public class FeatureService : IFeatureService
    {
        private readonly IFileLogger _logger;
        private readonly IResourceExtractor _resourceExtractor;
        private IProgramUtils _programUtils;

        /// <summary>
        /// Used for composition; there is no IProgramUtils parameter, so it always creates its own
        /// ProgramUtils.
        /// </summary>
        [ImportingConstructor]
        public FeatureService(IFileLogger logger, IResourceExtractor resourceExtractor)
        {
            _logger = logger;
            _resourceExtractor = resourceExtractor;
            _programUtils = new ProgramUtils();
        }

        /// <summary>
        /// Lets IProgramUtils be supplied directly; _logger stays null here, which is why
        /// ParseFeature logs through a null-conditional call.
        /// </summary>
        public FeatureService(IResourceExtractor resourceExtractor, IProgramUtils programUtils)
        {
            _resourceExtractor = resourceExtractor;
            _programUtils = programUtils;
        }

        /// <summary>
        /// Each requested feature is matched by Id against allFeatures, and its whole chain from
        /// root to feature is added, so a parent is never left out. With parent A and child B,
        /// selecting B gives " ADDLOCAL=A,B". An empty selection returns an empty string with no
        /// property at all.
        /// </summary>
        public string CreateFeatureArguments(IEnumerable<Feature> featuresToInstall, IEnumerable<Feature> allFeatures)
        {
            if (!featuresToInstall.Any())
            {
                return string.Empty;
            }

            var featureIds = allFeatures.Where(f => featuresToInstall.Any(x => x.Id == f.Id))
                                        .SelectMany(f => GetFullPath(f))
                                        .Select(f => f.Id)
                                        .Distinct()
                                        .ToList();

            var addlocal = $"{string.Join(",", featureIds).Trim(',')}";

            // The leading space lets callers append the result straight onto an existing argument
            // string.
            return $" ADDLOCAL={addlocal}";
        }

        public async Task<bool> ContainsIndependentFeatureAsync(InstallationDetails details, bool allowInstallComponentsSeparately, IEnumerable<string> selectedFeatures)
        {
            var featuresFromInstaller = await GetFeaturesFromInstallerAsync(details, allowInstallComponentsSeparately);
            return ContainsIndependentFeature(featuresFromInstaller, selectedFeatures);
        }

        /// <summary>
        /// Returns only the features that have no sub-features; parents are used for traversal but
        /// are not returned.
        /// </summary>
        public async Task<IEnumerable<Feature>> GetFeaturesFromInstallerAsync(InstallationDetails installationDetails, bool allowComponentsToInstallSeparately)
        {
            var features = await ResolveFeatures(installationDetails, allowComponentsToInstallSeparately);
            return GetLeavesInFeatureTree(features);
        }

        /// <summary>
        /// Installers are resolved one after another, with separate installation switched off, so
        /// every returned feature has Optional false. Features from all trees, parents included,
        /// come back in one flat list.
        /// </summary>
        public async Task<IEnumerable<Feature>> GetAllFeatures(IEnumerable<InstallationDetails> installers)
        {
            var result = new List<Feature>();

            foreach (var installer in installers)
            {
                result.AddRange(await ResolveFeatures(installer, false));
            }

            return result;
        }

        #region private functions

        private Feature ParseFeature(InstallationDetails details, string msiPath, string id, bool allowComponentsToInstallSeparately)
        {
            if (!Version.TryParse(MsiTableHelper.GetPropertyValue(msiPath, "ProductVersion"), out var msiVersion))
            {
                _logger?.Error($"Unable to collect ProductVersion from {msiPath}.\n");
                msiVersion = new Version(0, 0, 0, 0);
            }

            // Optional needs the caller's flag and a clear 16 bit in this value. Visible is true
            // when Display is nonzero.
            var attribute = MsiTableHelper.GetFeatureIntegerAttribute(msiPath, id, "Attributes");

            return new Feature
            {
                Id = id,
                Description = MsiTableHelper.GetFeatureAttribute(msiPath, id, "Description"),
                Text = MsiTableHelper.GetFeatureAttribute(msiPath, id, "Title"),
                MsiVersion = msiVersion,
                Visible = MsiTableHelper.GetFeatureIntegerAttribute(msiPath, id, "Display") != 0,
                Optional = allowComponentsToInstallSeparately && (attribute & 16) == 0,
                CanBeInstalledAlone = !details.DependentComponents.Contains(id),
                CanUpgrade = details.UpgradeableComponents.Contains(id),
                SubFeatures = new List<Feature>(),
                ProductsToReplace = new List<RegistryEntry>()
            };
        }

        private async Task<IEnumerable<Feature>> ResolveFeatures(InstallationDetails installationDetails, bool allowComponentsToInstallSeparately)
        {
            var path = await _resourceExtractor.ExtractResourceAsync(installationDetails, 20, default);

            // Installers with Id "Shell", an empty extraction path, or a path without "msi" in any
            // letter case give no features.
            if (installationDetails.Id == "Shell" || string.IsNullOrWhiteSpace(path) || !path.ToLower().Contains("msi"))
            {
                return new Feature[0];
            }
            // Hidden features are removed before linking, so a visible child of a hidden parent
            // fails the ContainsKey check below and remains a root.
            var features = MsiTableHelper.GetTable(path, "Feature", "Feature").Select(x => ParseFeature(installationDetails, path, x, allowComponentsToInstallSeparately))
                                         .Where(x => x.Visible)
                                         .ToArray();

            var idToFeautre = features.ToDictionary(x => x.Id, x => x);

            // The parent of each visible feature is read from the Feature_Parent column. Both
            // directions are linked, Parent and SubFeatures, because GetFullPath walks up the tree
            // and the traversals walk down.
            foreach (var featureToParent in features.ToDictionary(x => x.Id, x => MsiTableHelper.GetFeatureAttribute(path, x.Id, "Feature_Parent")))
            {
                var featureId = featureToParent.Key;
                var featureParentId = featureToParent.Value;

                if (!string.IsNullOrWhiteSpace(featureParentId) && idToFeautre.ContainsKey(featureParentId))
                {
                    idToFeautre[featureId].Parent = idToFeautre[featureParentId];
                    idToFeautre[featureParentId].SubFeatures.Add(idToFeautre[featureId]);
                }
            }

            foreach (var feature in features)
            {
                // Only features without sub-features can be marked installed, and the check uses
                // the installer's product codes, so every leaf of one installer gets the same
                // result.
                feature.AlreadyInstalled = !feature.SubFeatures.Any() && _programUtils.IsInstalledBasedOn(installationDetails.ProductCodes);

                // A blocker name and version are recorded only when there is exactly one product
                // code, the feature is not in the upgradeable list, and a registry entry is found.
                if (feature.AlreadyInstalled && installationDetails.ProductCodes.Length == 1 && !installationDetails.UpgradeableComponents.Contains(feature.Id))
                {
                    var registry = _programUtils.GetRegistryEntryToThe(installationDetails.ProductCodes.Single());
                    if (registry != null)
                    {
                        feature.BlockedBy = registry.DisplayName;
                        feature.VersionOfBlockerApp = registry.DisplayVersion;
                    }
                }
            }

            var selectedMsiColumnNames = new[] { "UpgradeCode", "VersionMin", "VersionMax" };
            var rows = MsiTableHelper.GetColumnsFromTable(path, "Upgrade", selectedMsiColumnNames);

            // The Upgrade columns come back as one flat array, three values per row in the
            // requested column order, so i points at each VersionMax. With 6 values, i is 2 and
            // then 5. A trailing incomplete row is skipped.
            for (var i = 2; i < rows.Length; i += 3)
            {
                var upgradeCode = rows[i - 2];

                // A missing or unreadable VersionMin becomes 0.0, but a row whose VersionMax does
                // not parse is skipped entirely.
                if (!Version.TryParse(rows[i - 1], out var minimumVersion))
                {
                    minimumVersion = new Version(0, 0);
                }

                var isMaxVersionDefined = Version.TryParse(rows[i], out var maximumVersion);
                var oldApplicationToRemove = _programUtils.GetOlderVersionsInstalled(upgradeCode);

                if (oldApplicationToRemove is object && isMaxVersionDefined)
                {
                    foreach (var registryEntry in oldApplicationToRemove)
                    {
                        // Both bounds are exclusive. A match is added to every feature of this
                        // installer, not to a single one.
                        if (registryEntry.DisplayVersion < maximumVersion && registryEntry.DisplayVersion > minimumVersion)
                        {
                            foreach (var feature in features)
                            {
                                feature.ProductsToReplace.Add(registryEntry);
                            }
                        }
                    }
                }
            }

            return features;
        }

        /// <summary>
        /// Builds the chain recursively from the root down to this feature. Union removes
        /// duplicates by reference, since Feature does not override Equals.
        /// </summary>
        private List<Feature> GetFullPath(Feature feature)
        {
            if (feature.Parent == null)
            {
                return new List<Feature> { feature };
            }

            return GetFullPath(feature.Parent).Union(new List<Feature> { feature }).ToList();
        }

        /// <summary>
        /// Does a pre-order walk that returns the root and all of its descendants, not just the
        /// leaves; filtering is left to the caller.
        /// </summary>
        private List<Feature> TraverseFeatureTree(Feature root)
        {
            List<Feature> leaves = new List<Feature>();
            leaves.Add(root);

            if (root.SubFeatures is object)
            {
                foreach (var child in root.SubFeatures)
                {
                    leaves.AddRange(TraverseFeatureTree(child));
                }
            }

            return leaves;
        }

        /// <summary>
        /// Starts from the features that have no Parent, so each tree is walked once, and then
        /// keeps the nodes that have no children.
        /// </summary>
        private IEnumerable<Feature> GetLeavesInFeatureTree(IEnumerable<Feature> features)
        {
            List<Feature> leaves = new List<Feature>();

            foreach (var feature in features.Where(x => x.Parent == null))
            {
                leaves.AddRange(TraverseFeatureTree(feature));
            }

            return leaves.Where(x => x.SubFeatures is null || x.SubFeatures.Count == 0).ToList();
        }

        /// <summary>
        /// A leaf counts only if it can be installed alone and its Id is among the selected ones. A
        /// parent counts if any descendant leaf does.
        /// </summary>
        private bool IsIndependent(Feature feature, IEnumerable<string> selectedFeatures)
        {
            if (feature.SubFeatures is null || !feature.SubFeatures.Any())
            {
                return feature.CanBeInstalledAlone && selectedFeatures.Any(x => x == feature.Id);
            }

            return ContainsIndependentFeature(feature.SubFeatures, selectedFeatures);
        }

        private bool ContainsIndependentFeature(IEnumerable<Feature> featuresInInstaller, IEnumerable<string> selectedFeatures)
        {
            return featuresInInstaller.Any(f => IsIndependent(f, selectedFeatures));
        }
        #endregion
    }
}
