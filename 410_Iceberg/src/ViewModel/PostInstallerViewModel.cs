/*
 * Tri-state selection for one post-installer and its child features. The children are parsed from
 * a delimited string. Ticking a child recomputes the parent's IsSelected and rebuilds
 * FeaturesToInstall, and setting the parent pushes its value down to every child.
 */
using Iceberg.Localization;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Iceberg.ViewModel
{
    public class PostInstallerViewModel : ViewModelBase, IDisposable
    {
        #region private members
        private bool? _isSelected;
        private string _displayName;
        private string _description;
        private string _id;
        private string[] _productCodes;
        private Version _version;
        private readonly char[] _separators;
        private readonly char _currentSeparator;
        private ObservableCollection<PostInstallerFeature> _allowedFeatures;
        #endregion

        /// <summary>
        /// IsSelected is assigned while AllowedFeatures is still null, so the setter's helpers
        /// return early; children are created only afterwards. A null feature string leaves the
        /// collection empty and subscribes to nothing.
        /// </summary>
        public PostInstallerViewModel(string id, string displayName, string description, bool isSelected, string[] productCodes, Version version, string featuresToInstall)
        {
            _separators = new char[] { ',', ';', '.' };

            Id = id;
            DisplayName = displayName;
            Description = description;
            IsSelected = isSelected;
            ProductCodes = productCodes;
            Version = version;
            FeaturesToInstall = featuresToInstall;
            AllowedFeatures = new ObservableCollection<PostInstallerFeature>();

            // Any of the three characters splits the string, so "A;B" gives children A and B.
            var features = FeaturesToInstall?.Split(_separators);

            if (features is null)
            {
                return;
            }

            // The first separator in array order that appears is kept and reused when
            // FeaturesToInstall is rebuilt. If none appears, the field keeps its default value.
            foreach (var separator in _separators)
            {
                if (FeaturesToInstall.Contains(separator))
                {
                    _currentSeparator = separator;
                    break;
                }
            }

            // Each child starts with the parent's initial selection, and its label is translated
            // from its raw name.
            foreach (var feature in features)
            {
                AllowedFeatures.Add(new PostInstallerFeature
                {
                    Name = feature,
                    DisplayName = LocalizationManager.Translate(feature),
                    IsSelected = isSelected
                });
            }

            SubscribeToFeatureChanges();
        }

        #region public members
        public bool? IsSelected
        {
            get => _isSelected;
            // Handlers are removed first so that pushing the value to children does not call
            // OnPropertyChanged partway through the loop, which would turn IsSelected back to
            // null. A null value leaves the children untouched.
            set
            {
                UnsubscribeFromFeatureChanges();

                var isChanged = Set(ref _isSelected, value);

                if(_isSelected.HasValue && isChanged)
                {
                    UpdateChildren(_isSelected.Value);
                }

                SubscribeToFeatureChanges();
            }
        }

        public string DisplayName
        {
            get => _displayName; 
            set => Set(ref _displayName, value);
        }

        public string Id
        {
            get => _id;
            set => Set(ref _id, value);
        }

        public string Description
        {
            get => _description;
            set => Set(ref _description, value);
        }

        public string[] ProductCodes
        {
            get => _productCodes;
            set => Set(ref _productCodes, value);
        }

        public Version Version
        {
            get => _version;
            set => Set(ref _version, value);
        }

        public string FeaturesToInstall { get; set; }

        public ObservableCollection<PostInstallerFeature> AllowedFeatures
        {
            get => _allowedFeatures;
            set => Set(ref _allowedFeatures, value);
        }
        #endregion

        private void SubscribeToFeatureChanges()
        {
            if (AllowedFeatures is null)
            {
                return;
            }

            foreach (var allowedFeature in AllowedFeatures)
            {
                allowedFeature.PropertyChanged += OnPropertyChanged;
            }
}

        private void UnsubscribeFromFeatureChanges()
        {
            if(AllowedFeatures is null)
            {
                return;
            }

            foreach(var allowedFeature in AllowedFeatures)
            {
                allowedFeature.PropertyChanged -= OnPropertyChanged;
            }
        }

        /// <summary>
        /// Rebuilds the string from the selected children. A and B with ';' give "A;B;", which
        /// TrimEnd turns into "A;B". When nothing is selected, the result is empty.
        /// </summary>
        private void UpdateChildren(bool isSelected)
        {
            if (AllowedFeatures is null)
            {
                return;
            }

            foreach (var allowedFeature in AllowedFeatures)
            {
                allowedFeature.IsSelected = isSelected;
            }

            FeaturesToInstall = AllowedFeatures.Where(f => f.IsSelected == true)
                                               .Aggregate("", (current, feature) => current + $"{feature.Name}{_currentSeparator}")
                                               .TrimEnd(_currentSeparator);
        }

        /// <summary>
        /// Runs for any property change on a child. All selected gives true, none selected gives
        /// false, and a mix gives null, which shows as the indeterminate state. Setting true or
        /// false here can call UpdateChildren, but the children already hold that value, so Set
        /// raises no further events.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (AllowedFeatures.All(f => f.IsSelected == true))
            {
                IsSelected = true;
            }
            else if (AllowedFeatures.All(f => f.IsSelected == false))
            {
                IsSelected = false;
            }
            else
            {
                IsSelected = null;
            }

            FeaturesToInstall = AllowedFeatures.Where(f => f.IsSelected == true)
                                               .Aggregate("", (current, feature) => current + $"{feature.Name}{_currentSeparator}")
                                               .TrimEnd(_currentSeparator);
        }

        /// <summary>
        /// Detaches only the handlers on the children.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromFeatureChanges();
        }
    }
}
