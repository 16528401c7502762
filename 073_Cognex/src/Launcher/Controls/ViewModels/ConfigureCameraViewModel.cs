/*
 * Holds one camera's configuration choice for a view: the booted model, a requested model picked
 * by name from the camera's models, and whether the two differ. Setting Model swaps the requested
 * configuration, recomputes HasChanges by name, then calls the constructor's callback so the owner
 * can react.
 */
namespace Cognex.Launcher.Controls.ViewModels
{
    using Cognex.Launcher.Controls.ViewModels.Properties;
    using Cognex.Launcher.Sdk.InSightController;
    using Cognex.Mvvm;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ConfigureCameraViewModel : BaseViewModel
    {
        public ConfigureCameraViewModel(InSightControllerCamera cam, Action<ConfigureCameraViewModel> updateAction)
        {
            // Both start as the boot model, so HasChanges begins false and Model shows the booted
            // name.
            _currentModel = _requestedModel = cam.Info.ModelAtBoot;
            IsSalesModel = cam.Info.IsSalesModel;
            _availableModels = cam.Models;
            Port = cam.Info.CameraPort;
            _updateAction = updateAction;
        }

        public bool IsSalesModel { get; }

        public string Port { get; }

        public bool HasChanges
        {
            get;
            private set;
        }

        public string DisplayModel
        {
            // A null current model shows the Unknown text, and non-sales cameras get the
            // NotConfigurable text appended.
            get { return (_currentModel?.ModelName ?? Resources.Unknown) + (IsSalesModel ? string.Empty : Resources.NotConfigurable); }
        }

        public CameraConfiguration RequestedModel
        {
            get { return _requestedModel; }
        }


        public string Model
        {
            get { return _requestedModel?.ModelName; }
            set
            {
                if (_requestedModel?.ModelName != value)
                {
                    // First throws when no available model has that name, so only names from
                    // AvailableModels may be set.
                    _requestedModel = _availableModels.First(m => m.ModelName == value);
                }

                HasChanges = _currentModel?.ModelName != _requestedModel?.ModelName;

                // Runs on every set, even when the name was unchanged.
                _updateAction(this);
            }
        }

        public IEnumerable<string> AvailableModels
        {
            get { return _availableModels.Select(m => m.ModelName); }
        }

        private CameraConfiguration _currentModel;
        private CameraConfiguration _requestedModel;
        private Action<ConfigureCameraViewModel> _updateAction;
        private List<CameraConfiguration> _availableModels;
    }
}
