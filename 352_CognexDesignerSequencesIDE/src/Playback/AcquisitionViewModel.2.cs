/*
 * Wraps an Acquisition for display by mirroring its Path and building a tooltip on demand. The
 * tooltip shows the path, the camera model from the parent burst, and the recording date and
 * project name from the burst's parent. The view model subscribes to the model's PropertyChanged
 * in the constructor and unsubscribes in Dispose. Until then, the model's event keeps this object
 * reachable. An optional custom-data view model comes from a factory and is disposed along with
 * this one.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal class AcquisitionViewModel : INotifyPropertyChanged, System.IDisposable, IAcquisitionViewModel
    {
        public AcquisitionViewModel(Acquisition acquisition, BurstViewModel burstViewModel, IAcquisitionCustomDataFactory customDataFactory = null)
        {
            Model = acquisition;
            Model.PropertyChanged += ModelOnPropertyChanged;

            Parent = burstViewModel;

            // This runs before Path is copied, so while CreateViewModel runs, this object's Path
            // is still null.
            CustomDataViewModel = customDataFactory?.CreateViewModel(this);

            // Path is copied here and again in ModelOnPropertyChanged whenever the model's path
            // changes.
            Path = Model.Path;
        }

        public object CustomDataViewModel { get; }

        public IBurstViewModel Parent { get; }

        public string Path
        {
            get => _path;
            set
            {
                // The static Equals handles null on either side.
                if (Equals(value, _path))
                    return;

                _path = value;

                OnPropertyChanged(nameof(Path));
            }
        }

        public Acquisition Model { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
            // Clearing Path raises a Path change, unless it was already null, while the model
            // subscription is still attached.
            Path = null;

            Model.PropertyChanged -= ModelOnPropertyChanged;

            if (CustomDataViewModel is System.IDisposable disposable)
                disposable.Dispose();
        }

        #region IAcquisitionViewModel

        #region ToolTip
        public string ToolTip
        {
            get
            {
                var toolTip = $"{Resources.FilePath} : {Path}";

                // Each extra line is added only when its value is non-null; with only a camera
                // model, the tooltip has two lines.
                if (Parent?.Model?.CameraModel != null)
                    toolTip = $"{toolTip}\n{Resources.CameraModel} : {Parent.Model.CameraModel}";

                if (Parent?.Parent?.Model?.RecordingDate != null)
                    toolTip = $"{toolTip}\n{Resources.RecordingDate} : {Parent.Parent.Model.RecordingDate}";

                if (Parent?.Parent?.Model?.ProjectName != null)
                    toolTip = $"{toolTip}\n{Resources.ProjectName} : {Parent.Parent.Model.ProjectName}";

                return toolTip;
            }
        }
        #endregion

        #region Implementation
        private string _path;

        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other model properties do not affect this view model.
            if (e.PropertyName != nameof(Acquisition.Path))
                return;

            Path = Model.Path;
            // ToolTip is computed on each read and has no setter, so its change must be announced
            // here.
            OnPropertyChanged(nameof(ToolTip));
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #endregion
    }
}
