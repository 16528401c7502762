/*
 * Presents one Frame to the filmstrip UI, exposing its name, counter, path and tooltip and an
 * array of burst view models filtered to the parent's devices and sorted by camera index. Editing
 * FrameName or FrameCounter renames the model through Frame.FileName, which also renames the
 * images, then raises change notices and rebuilds the bursts. The burst array is also rebuilt
 * whenever the frame's burst collection or the parent's Devices property changes. Dispose detaches
 * both handlers and disposes the current burst view models.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Filmstrip.Helpers;
using Cognex.Filmstrip.Properties;

namespace Cognex.Filmstrip
{
    internal class FrameViewModel : IFrameViewModel, IDisposable, INotifyPropertyChanged
    {
        private readonly IAcquisitionCustomDataFactory _customDataFactory;
        private BurstViewModel[]? _bursts;
        private string? _frameName;

        internal FrameViewModel(Frame frame, FilmstripViewModel filmstrip, IAcquisitionCustomDataFactory customDataFactory)
        {
            Model = frame;
            ((INotifyCollectionChanged) Model.Bursts).CollectionChanged += FrameOnPropertyChanged;
            Parent = filmstrip;
            Parent.PropertyChanged += FilmstripOnPropertyChanged;
            _customDataFactory = customDataFactory;

            // Caches the current name so the FrameName setter can skip values equal to it.
            _frameName = this.FrameName;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public FilmstripViewModel Parent { get; }
        public Frame Model { get; }

        public string? FilePath => this.Model.FilePath;
        public string? FrameName
        {
            get => FrameNameGenerator.GetFrameNameFrom(this.Model.FileName!);
            set
            {
                // Case-insensitive, matching the check in Frame.FileName, so a case-only edit
                // changes nothing.
                if (String.Equals(this._frameName, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                this._frameName = value;
                this.Model.FileName = FrameNameGenerator.ReplaceFrameName(this.Model.FileName!, value);
                this.OnPropertyChanged(nameof(FrameName));
                this.OnPropertyChanged(nameof(FilePath));
                this.OnPropertyChanged(nameof(ToolTip));
                
                this.UpdateBursts();
            }
        }

        public uint? FrameCounter
        {
            get => FrameNameGenerator.GetFrameCounterFrom(this.Model.FileName!);
            set
            {
                // Compared with the counter parsed from the current file name, so setting the same
                // counter does not rename anything.
                if (value == this.FrameCounter)
                {
                    return;
                }
                
                this.Model.FileName = FrameNameGenerator.ReplaceCounter(this.Model.FileName!, value);
                this.OnPropertyChanged(nameof(FrameName));
                this.OnPropertyChanged(nameof(FilePath));
                this.OnPropertyChanged(nameof(ToolTip));
                
                this.UpdateBursts();
            }
        }

        public string ToolTip
        {
            get
            {
                // The path line is always present; the date and project lines are added only when
                // set.
                List<string> lines = new() {$"{Resources.FilePath}: {FilePath}"};
                if(this.Model.RecordingDate != null) lines.Add($"{Resources.RecordingDate}: {this.Model.RecordingDate}");
                if(this.Model.ProjectName != null) lines.Add($"{Resources.ProjectName}: {this.Model.ProjectName}");
                
                return string.Join(System.Environment.NewLine, lines);
            }
        }

        public bool IsWritable => this.Model.IsWritable;

        public IBurstViewModel[]? Bursts
        {
            get
            {
                // Built lazily on first read, and again after CleanUp has cleared the array.
                if (_bursts == null)
                {
                    UpdateBursts();
                }

                return _bursts;
            }
            private set
            {
                if (value == _bursts)
                {
                    return;
                }

                // Every array assigned here is built from BurstViewModel instances, so the cast
                // holds.
                _bursts = (BurstViewModel[]) value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Releases the burst view models but keeps the event subscriptions; the next read of
        /// Bursts rebuilds them.
        /// </summary>
        public void CleanUp()
        {
            this._bursts?.ForEach(vm => vm.CleanUp());
            this.Bursts = null;
        }

        public void Dispose()
        {
            this._bursts?.ForEach(vm => vm.Dispose());
            Parent.PropertyChanged -= FilmstripOnPropertyChanged;
            ((INotifyCollectionChanged) Model.Bursts).CollectionChanged -= FrameOnPropertyChanged;
        }

        private void UpdateBursts()
        {
            // The previous view models are disposed before being replaced.
            this._bursts?.ForEach(vm => vm.Dispose());

            // Bursts without a device on a matching Port are hidden; e.g. devices on ports 1 and 3
            // with bursts 3, 1 and 2 give view models for 1 then 3.
            IBurstViewModel[] bursts = this.Model.Bursts
                .Where(burst => this.Parent.Devices.Any(device => device.Port == burst.CameraIndex))
                .OrderBy(p => p.CameraIndex)
                .Select(burst => new BurstViewModel(burst, this, this._customDataFactory))
                .ToArray();

            this.Bursts = bursts;
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void FrameOnPropertyChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            UpdateBursts();
        }

        private void FilmstripOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a change of Devices affects which bursts are shown.
            if (propertyChangedEventArgs.PropertyName == nameof(FilmstripViewModel.Devices))
            {
                UpdateBursts();
            }
        }
    }
}
