/*
 * View models for picking a plugin version to update to. PluginViewModel wraps a PluginConfig and
 * exposes its fields as display strings and flags. It keeps IsRequired locally until UpdateModel
 * copies it back to the config. UpdateablePluginViewModel adds a selection flag and a link to the
 * plugin it would replace. PluginUpdateViewModel's RefreshFromModel builds one option per entry of
 * the model's update list and preselects one. Its Apply and Cancel commands then raise Accepted or
 * Cancelled for whoever hosts the dialog.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Cognex.Designer.Plugin.ViewModel
{
	using Cognex.Diagnostics;
	using global::Cognex.Designer.Plugin.Properties;
	using System.Windows;

	public class PluginUpdateViewModel : ViewModelBase<PluginConfig>, IApplyCancelCommands
	{
		#region Public events

		/// <summary>
		/// Raised by ApplyCommand once an option is selected and either matches the current version
		/// or the user answers Yes to the compatibility warning.
		/// </summary>
		public event Action Accepted;
		public event Action Cancelled;
		#endregion
		#region Commands
		private RelayCommand _applyCommand;

		public ICommand ApplyCommand
		{
			get
			{
				// Created on first read and then reused, so every binding sees the same command
				// instance.
				return _applyCommand ?? (_applyCommand = new RelayCommand(ApplyCmdMethod, ApplyCanCmdMehtod));
			}
		}

		private RelayCommand _cancelCommand;

		public ICommand CancelCommand
		{
			get
			{
				return _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCmdMethod));
			}
		}

		#endregion


		UpdateablePluginViewModel _ThisPlugin;

		public UpdateablePluginViewModel ThisPlugin
		{
			get { return _ThisPlugin; }
			set
            {  _ThisPlugin = value;
			    OnPropertyChanged(nameof(ThisPlugin));
            }
		}

        private ObservableCollection<UpdateablePluginViewModel> _UpdateOptions;

        public ObservableCollection<UpdateablePluginViewModel> UpdateOptions
		{
			get { return _UpdateOptions; }
			private set { _UpdateOptions = value; }
		}

		public PluginUpdateViewModel()
		{
			UpdateOptions = new ObservableCollection<UpdateablePluginViewModel>();
		}

		public override void RefreshFromModel()
		{
			// The current model is wrapped anew on each refresh, so ThisPlugin is replaced rather
			// than updated in place.
			ThisPlugin = new UpdateablePluginViewModel(Model);
            UpdateOptions.Clear();
            // Sorted ascending by Version, so the last option is the newest.
            var items = ThisPlugin.Model.GetUpdateList().OrderBy((p) => p.Version);
            if (items.Any())
            {
                foreach (var n in items)
                {
                    UpdateOptions.Add(new UpdateablePluginViewModel (n) {Parent = ThisPlugin});
                }
                // Picks the newest option sharing the current major version, else the newest
                // overall. With current 2.1 and options 1.5, 2.0, 2.3, 3.0, option 2.3 is
                // selected. With options 1.5 and 3.0 only, 3.0 is selected.
                var item2 = UpdateOptions.LastOrDefault((vm) => vm.Model.Version.Major == ThisPlugin.Model.Version.Major) ?? UpdateOptions.Last();
                item2.IsSelected = true;
            }
	    }

		public override PluginConfig UpdateModel(bool updateOrCreate = true)
		{
			// Nothing is written back to the config from this view model.
			return null;
		}

		protected virtual void RaiseAccepted()
		{
			// The delegate is copied to a local so a handler removed after the null check cannot
			// cause a null invocation.
			var eve = Accepted;
			if (eve is null) 
				return;

            eve();
		}

		protected virtual void RaiseCancelled()
		{
			var eve = Cancelled;
			if (eve is null)
				return;

			eve();
		}

		protected override bool ValidateProperty(string propertyName, out string errorMessage)
		{
			errorMessage = null;
			// errorMessage is always null here, so every property passes validation.
			return string.IsNullOrWhiteSpace(errorMessage);
		}

		private void ApplyCmdMethod(object a)
		{
			// If several options have IsSelected set, only the first is used.
			var selected = UpdateOptions.FirstOrDefault(p => p.IsSelected);

			if (selected is null)
			{
				MessageBoxHelper.ShowInformation(Resources.PleaseSelectAVersionToUse, Resources.NoVersionSelected);
				return;
			}

			// The warning is shown only when the selected version differs from the model's. Any
			// answer but Yes raises nothing.
			if (Model.Version == selected.Model.Version ||
			    MessageBoxHelper.ShowWarningQuestion(Resources.TheVersionOfThePluginYouHaveSelectedMayNotBe, Resources.PluginMayNotBeCompatible) == MessageBoxResult.Yes)
			{
				RaiseAccepted();
			}
		}

		private void CancelCmdMethod(object a)
		{
			RaiseCancelled();
		}

		private bool ApplyCanCmdMehtod(object a)
		{
			return !this.HasError;
		}
	}

	public class PluginViewModel : ViewModelBase<PluginConfig>
    {
        private bool _isRequired;
		public PluginViewModel(PluginConfig pluginConfig ) : this()
		{
			SetModel(pluginConfig);
		}

		public PluginViewModel()
		{
		}

		public bool HasChanged()
		{
			// Also reports a change when no model is attached.
			return (this.Model == null || !(this.Model.IsRequired == this.IsRequired));
		}

		public string Architecture
		{
			get { return Model.Architecture.ToString(); }
		}

		public string Company
		{
			get { return (Model.CompanyName); }
		}

		public string DisplayVersion
		{
			// Falls back to Version when the model's DisplayVersion is null, empty or whitespace.
			get { return string.IsNullOrWhiteSpace(Model.DisplayVersion) ? Version : Model.DisplayVersion ; }
		}

		public bool HasOtherVersions
		{
			get { return Model.OtherVersions.Any(p => p.IsInstalled && p.IsCompatible); }
		}

		public bool IsCompatible
		{
			get { return Model.IsCompatible; }
		}

		public bool IsInstalled
		{
			get { return Model.IsInstalled; }
		}

		public bool IsRequired
		{
			get { return _isRequired; }
			set
			{
			    _isRequired = value;
                OnPropertyChanged(nameof(IsRequired));
			}
		}

		public string LastMessage
		{
			get
			{
				// Incompatibility takes precedence: an incompatible plugin shows the model's
				// message even if it is not installed.
				if (!IsCompatible)
				{
					return Model.LastMessage;
				}

				if (!IsInstalled)
				{
					return Resources.PluginIsNotInstalled;
				}

				return null;
			}
		}
		public string Name
		{
			get { return Model.Name; }
		}

		public string TargetApi
		{
			get { return Model.TargetApi == null ?"": Model.TargetApi.ToString(); }
		}

		public string Version
		{
			get { return Model.Version.ToString(); }
		}

		public sealed override void RefreshFromModel()
		{
            // IsRequired is copied from the model first, then every model-backed property is
            // announced so bindings re-read it.
            IsRequired = Model.IsRequired;
            OnPropertyChanged(nameof(Architecture));
			OnPropertyChanged(nameof(Name));
			OnPropertyChanged(nameof(Version));
			OnPropertyChanged(nameof(DisplayVersion));
			OnPropertyChanged(nameof(Company));
			OnPropertyChanged(nameof(TargetApi));
			OnPropertyChanged(nameof(IsCompatible));
			OnPropertyChanged(nameof(IsInstalled));
			OnPropertyChanged(nameof(LastMessage));
			OnPropertyChanged(nameof(IsRequired));
			OnPropertyChanged(nameof(HasOtherVersions));
		}

		public override PluginConfig UpdateModel(bool updateOrCreate = true)
		{
			if (Model == null)
			{
				// With updateOrCreate true, an empty PluginConfig is attached before IsRequired is
				// written. Otherwise a missing model throws.
				if (updateOrCreate)
				{
					SetModel(new PluginConfig());
				}
				else
					throw new NullReferenceException("The given plugin config was null");
			}

			Model.IsRequired = this.IsRequired;

			return Model;
		}

		protected override bool ValidateProperty(string propertyName, out string errorMessage)
		{
			errorMessage = string.Empty;
			return true;
		}
	}

    public class UpdateablePluginViewModel : PluginViewModel
    {
        /// <summary>
        /// Set on the preselected option by PluginUpdateViewModel.RefreshFromModel and read by its
        /// apply command.
        /// </summary>
        private bool _IsSelected;

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Set to the wrapper of the currently used plugin when the option is built.
        /// </summary>
        private PluginViewModel _Parent;

        public PluginViewModel Parent
        {
            get { return _Parent; }
            set { _Parent = value;
                OnPropertyChanged(nameof(Parent));
            }
        }

        public UpdateablePluginViewModel(PluginConfig pluginConfig) : base(pluginConfig)
        {
        }


    }
}
