using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk.InSight.Internal;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// The web HMI settings of a device as the HMI settings window edits them: the image
    /// resolution, what a remote user may do, and the inactivity timeout (0 to 60 minutes, the
    /// range the device's HMI settings give). Accepting completes it with the edited values.
    /// </summary>
    public class HmiSettingsViewModel : StandaloneViewModel
    {
        public const int MinimumInactivityTimeout = 0;
        public const int MaximumInactivityTimeout = 60;

        private SolmetorImageResolution _imageResolution = SolmetorImageResolution.Full;
        private bool _allowOnline, _allowLiveMode, _allowTrigger, _allowJobLoad, _allowJobSave, _allowAdjustImage;
        private bool _allowSwitchView, _allowLocalStorage, _allowFilmstrip, _allowFilmstripSaveImage;
        private bool _isInactivityTimeoutEnabled;
        private int _inactivityTimeout;
        private bool _hasChanges;

        public HmiSettingsViewModel()
        {
            AcceptCommand = new DelegateCommand(() => Complete(true), () => IsInactivityTimeoutValid);
        }

        public IEnumerable<SolmetorImageResolution> ImageResolutions =>
            Enum.GetValues(typeof(SolmetorImageResolution)).Cast<SolmetorImageResolution>()
                .Where(r => r != SolmetorImageResolution.Default);

        public SolmetorImageResolution ImageResolution { get => _imageResolution; set => Set(ref _imageResolution, value); }
        public bool AllowOnline { get => _allowOnline; set => Set(ref _allowOnline, value); }
        public bool AllowLiveMode { get => _allowLiveMode; set => Set(ref _allowLiveMode, value); }
        public bool AllowTrigger { get => _allowTrigger; set => Set(ref _allowTrigger, value); }
        public bool AllowJobLoad { get => _allowJobLoad; set => Set(ref _allowJobLoad, value); }
        public bool AllowJobSave { get => _allowJobSave; set => Set(ref _allowJobSave, value); }
        public bool AllowAdjustImage { get => _allowAdjustImage; set => Set(ref _allowAdjustImage, value); }
        public bool AllowSwitchView { get => _allowSwitchView; set => Set(ref _allowSwitchView, value); }
        public bool AllowLocalStorage { get => _allowLocalStorage; set => Set(ref _allowLocalStorage, value); }

        /// <summary>Turning the filmstrip off also takes away saving its images.</summary>
        public bool AllowFilmstrip
        {
            get => _allowFilmstrip;
            set
            {
                if (Set(ref _allowFilmstrip, value) && !value)
                    AllowFilmstripSaveImage = false;
            }
        }

        public bool AllowFilmstripSaveImage
        {
            get => _allowFilmstripSaveImage;
            set => Set(ref _allowFilmstripSaveImage, value && AllowFilmstrip);
        }

        public bool IsInactivityTimeoutEnabled { get => _isInactivityTimeoutEnabled; set => Set(ref _isInactivityTimeoutEnabled, value); }

        public int InactivityTimeout { get => _inactivityTimeout; set => Set(ref _inactivityTimeout, value); }

        public bool IsInactivityTimeoutValid =>
            !IsInactivityTimeoutEnabled ||
            (InactivityTimeout >= MinimumInactivityTimeout && InactivityTimeout <= MaximumInactivityTimeout);

        /// <summary>True once the user changed any setting.</summary>
        public bool HasChanges { get => _hasChanges; private set => SetField(ref _hasChanges, value); }

        public DelegateCommand AcceptCommand { get; }

        private bool Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string name = "")
        {
            if (!SetField(ref field, value, name))
                return false;
            HasChanges = true;
            FirePropertyChanged(nameof(IsInactivityTimeoutValid));
            AcceptCommand?.RaiseCanExecuteChanged();
            return true;
        }

        protected override Task DoReject()
        {
            Complete(false);
            return Task.CompletedTask;
        }
    }
}
