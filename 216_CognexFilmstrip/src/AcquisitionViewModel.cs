/*
 * Wraps one Acquisition for the filmstrip view, mirroring its path only while the file exists and
 * building a tooltip from the acquisition, its burst and the burst's frame. It follows the model's
 * PropertyChanged, so renames and copies update Path and ToolTip. Dispose releases that
 * subscription and any custom-data view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Cognex.Filmstrip.Helpers;
using Cognex.Filmstrip.Properties;

namespace Cognex.Filmstrip
{
    internal class AcquisitionViewModel : IDisposable, IAcquisitionViewModel
    {
        private string _path;

        public AcquisitionViewModel(Acquisition acquisition, BurstViewModel burstViewModel, IAcquisitionCustomDataFactory customDataFactory = null)
        {
            Model = acquisition;
            Model.PropertyChanged += ModelOnPropertyChanged;
            Parent = burstViewModel;

            CustomDataViewModel = customDataFactory?.CreateViewModel(this);
            Path = Model.Path;
        }

        public IAcquisitionCustomDataViewModel CustomDataViewModel { get; }
        public IBurstViewModel Parent { get; }

        public string Path {
            get { return _path; }
            // A path whose file doesn't exist is stored as null; notification fires only on a real
            // change, so setting a missing path while Path is already null raises nothing.
            set {
                if (!File.Exists(value))
                    value = null;

                if (value == _path)
                    return;

                _path = value;
                OnPropertyChanged(nameof(Path));
            }
        }

        public Acquisition Model { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void CleanUp()
        {
            // Without a custom-data view model the image cache entry for Path is evicted here;
            // otherwise clearing is left to the custom-data view model.
            CustomDataViewModel?.CleanUp();
            if (CustomDataViewModel == null)
                BitmapHelper.RemoveFromImageCache(Path);
        }

        public void Dispose()
        {
            CleanUp();
            // File.Exists(null) is false, so this stores null and notifies bound views if a path
            // was set.
            Path = null;
            Model.PropertyChanged -= ModelOnPropertyChanged;
            (CustomDataViewModel as IDisposable)?.Dispose();
        }

        public string ToolTip
        {
            get
            {
                // Each line is added only when its value is non-null, walking from burst to frame;
                // lines are joined with Environment.NewLine.
                var items = new List<string>();
                items.Add(Resources.FilePath + ": " + Model.Path);
                if (Parent?.Model?.CameraModel != null)
                    items.Add(Resources.CameraModel + ": " + Parent.Model.CameraModel);
                if (Parent?.Parent?.Model?.RecordingDate != null)
                    items.Add(Resources.RecordingDate + ": " + Parent.Parent.Model.RecordingDate);
                if (Parent?.Parent?.Model?.ProjectName != null)
                    items.Add(Resources.ProjectName + ": " + Parent.Parent.Model.ProjectName);
                return string.Join(Environment.NewLine, items);
            }
        }

        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // nameof(Path) is the same string as the model's Path property name, so this reacts to
            // the model's path changes.
            if (args.PropertyName == nameof(Path))
            {
                Path = Model.Path;
                OnPropertyChanged(nameof(ToolTip));
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
