/*
 * View model for one installable feature in a tree, built recursively from a Feature and its
 * sub-features. A change to IsChecked is pushed down to children that are not marked already
 * installed. Checking a node also checks its parent, and every change raises the static
 * CheckedChanged event. CanSelectInstallation, MarkAsAlreadyInstalled and MarkAsRequired are
 * computed from Optional, AlreadyInstalled, CanUpgrade and whether SubFeatures has items, and the
 * setters raise notifications for them. The constructor does not set Parent, so upward checking
 * works only after a caller assigns it.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Iceberg.Utils;

namespace Iceberg.ViewModel
{
	public class FeatureViewModel : ViewModelBase
	{
		private string _id;

		private string _text;

		private string _description;

		private string _blockedBy;

		private Version _msiVersion;

		private Version _versionOfBlockerApp;

		private bool _optional;

		private bool _alreadyInstalled;

		private ObservableCollection<FeatureViewModel> _subFeatures;

		/// <summary>
		/// Starts true, so the constructor's IsChecked = true assignment is not a change and does
		/// not propagate.
		/// </summary>
		private bool _isChecked = true;

		private bool _canUpgrade;

		private bool _canBeInstalledAlone;

		public string FeatureId
		{
			get
			{
				return _id;
			}
			set
			{
				Set(ref _id, value, "FeatureId");
			}
		}

		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				Set(ref _text, value, "Text");
			}
		}

		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				Set(ref _description, value, "Description");
			}
		}

		public Version MsiVersion
		{
			get
			{
				return _msiVersion;
			}
			set
			{
				Set(ref _msiVersion, value, "MsiVersion");
			}
		}

		public string BlockedBy
		{
			get
			{
				return _blockedBy;
			}
			set
			{
				Set(ref _blockedBy, value, "BlockedBy");
			}
		}

		public Version VersionOfBlockerApp
		{
			get
			{
				return _versionOfBlockerApp;
			}
			set
			{
				Set(ref _versionOfBlockerApp, value, "VersionOfBlockerApp");
			}
		}

		public bool CanBeInstalledAlone
		{
			get
			{
				return _canBeInstalledAlone;
			}
			set
			{
				Set(ref _canBeInstalledAlone, value, "CanBeInstalledAlone");
			}
		}

		public bool CanUpgrade
		{
			get
			{
				return _canUpgrade;
			}
			set
			{
				if (Set(ref _canUpgrade, value, "CanUpgrade"))
				{
					// A feature that has just become marked already installed is unchecked, so it
					// is not selected for installation.
					if (IsChecked && MarkAsAlreadyInstalled)
					{
						IsChecked = false;
					}
					OnPropertyChanged("MarkAsAlreadyInstalled");
					OnPropertyChanged("CanSelectInstallation");
					OnPropertyChanged("MarkAsRequired");
				}
			}
		}

		public bool Optional
		{
			get
			{
				return _optional;
			}
			set
			{
				if (Set(ref _optional, value, "Optional"))
				{
					OnPropertyChanged("CanSelectInstallation");
					OnPropertyChanged("MarkAsRequired");
				}
			}
		}

		public bool AlreadyInstalled
		{
			get
			{
				return _alreadyInstalled;
			}
			set
			{
				// Example: for a leaf whose CanUpgrade is false, setting AlreadyInstalled to true
				// makes MarkAsAlreadyInstalled true, which unchecks the leaf.
				if (Set(ref _alreadyInstalled, value, "AlreadyInstalled"))
				{
					if (IsChecked && MarkAsAlreadyInstalled)
					{
						IsChecked = false;
					}
					OnPropertyChanged("MarkAsAlreadyInstalled");
					OnPropertyChanged("CanSelectInstallation");
					OnPropertyChanged("MarkAsRequired");
				}
			}
		}

		public bool CanSelectInstallation
		{
			// Only optional features are selectable. A feature with sub-features is always
			// selectable, and a leaf is selectable unless it is installed and cannot be upgraded.
			get
			{
				if (Optional)
				{
					if (SubFeatures?.Any() != true)
					{
						if (!AlreadyInstalled)
						{
							return true;
						}
						if (CanUpgrade)
						{
							return true;
						}
						return false;
					}
					return true;
				}
				return false;
			}
		}

		public bool MarkAsAlreadyInstalled
		{
			// Only a leaf can be marked installed, and only when it is installed and cannot be
			// upgraded.
			get
			{
				if (AlreadyInstalled && !CanUpgrade)
				{
					return SubFeatures?.Any() != true;
				}
				return false;
			}
		}

		public bool MarkAsRequired
		{
			// A non-optional leaf is required when it still needs installing or can be upgraded.
			get
			{
				if (!Optional)
				{
					if (!AlreadyInstalled || CanUpgrade)
					{
						return SubFeatures?.Any() != true;
					}
					return false;
				}
				return false;
			}
		}

		public bool IsChecked
		{
			get
			{
				return _isChecked;
			}
			set
			{
				// Children are updated first, then the parent (only when checking), then the event
				// fires. When the parent's setter pushes true back down, this node is already
				// true, so the recursion stops.
				if (Set(ref _isChecked, value, "IsChecked"))
				{
					ChangeAllSubfeatures(_isChecked);
					if (_isChecked)
					{
						CheckParent();
					}
					OnCheckedChanged(this);
				}
			}
		}

		public ObservableCollection<FeatureViewModel> SubFeatures
		{
			get
			{
				return _subFeatures;
			}
			set
			{
				// The old collection is kept so its handler can be detached, which stops a
				// replaced collection from raising flag updates here.
				ObservableCollection<FeatureViewModel> subFeatures = _subFeatures;
				if (!Set(ref _subFeatures, value, "SubFeatures"))
				{
					return;
				}
				if (subFeatures != null)
				{
					subFeatures.CollectionChanged -= HandledSubFeaturesCollectionChanged;
				}
				if (_subFeatures != null)
				{
					_subFeatures.CollectionChanged += HandledSubFeaturesCollectionChanged;
				}
				OnPropertyChanged("MarkAsAlreadyInstalled");
				OnPropertyChanged("MarkAsRequired");
			}
		}

		public FeatureViewModel Parent { get; set; }

		public static event EventHandler<FeatureViewModel> CheckedChanged;

		public FeatureViewModel(Feature feature)
		{
			Text = feature.Text;
			Description = feature.Description;
			IsChecked = true;
			FeatureId = feature.Id;
			MsiVersion = feature.MsiVersion;
			BlockedBy = feature.BlockedBy;
			VersionOfBlockerApp = feature.VersionOfBlockerApp;
			// Children are built before the flags are set, so the flag setters see the final
			// SubFeatures. AlreadyInstalled is assigned last, so its uncheck test uses the final
			// CanUpgrade and Optional values.
			if (feature.SubFeatures != null && feature.SubFeatures.Any())
			{
				SubFeatures = new ObservableCollection<FeatureViewModel>();
				foreach (Feature current in feature.SubFeatures)
				{
					SubFeatures.AddOrUpdate(new FeatureViewModel(current));
				}
			}
			CanBeInstalledAlone = feature.CanBeInstalledAlone;
			CanUpgrade = feature.CanUpgrade;
			Optional = feature.Optional;
			AlreadyInstalled = feature.AlreadyInstalled;
		}

		/// <summary>
		/// Adding or removing children can change whether a node counts as a leaf, which both flags
		/// depend on.
		/// </summary>
		private void HandledSubFeaturesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnPropertyChanged("MarkAsAlreadyInstalled");
			OnPropertyChanged("MarkAsRequired");
		}

		private void CheckParent()
		{
			if (Parent != null && !Parent.IsChecked)
			{
				Parent.IsChecked = true;
			}
		}

		private void ChangeAllSubfeatures(bool isChecked)
		{
			if (SubFeatures != null)
			{
				foreach (FeatureViewModel subFeature in SubFeatures)
				{
					// Children marked already installed keep their current state whichever way the
					// parent changes.
					if (!subFeature.MarkAsAlreadyInstalled)
					{
						subFeature.IsChecked = isChecked;
					}
				}
			}
		}

		protected virtual void OnCheckedChanged(FeatureViewModel featureViewModel)
		{
			// The event is static, so every subscriber receives changes from all instances, with
			// the changed node passed as both sender and argument.
			CheckedChanged?.Invoke(this, featureViewModel);
		}
	}
}
