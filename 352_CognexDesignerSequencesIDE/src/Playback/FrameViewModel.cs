using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// The view model of a frame of the filmstrip (no copy of part 352 holds it; written for
    /// FilmstripViewModel, which makes one a frame): a burst view model a burst of the frame,
    /// following the frame's bursts, and the command that deletes the frame from the filmstrip
    /// (asking whether its image files go too).
    /// </summary>
    internal class FrameViewModel : IFrameViewModel
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(FrameViewModel));

        private readonly IMessageBoxService messageBoxService;
        private readonly IAcquisitionCustomDataFactory customDataFactory;
        private IBurstViewModel[] bursts;

        internal FrameViewModel(Frame frame, IFilmstripViewModel parent, IMessageBoxService messageBoxService, IAcquisitionCustomDataFactory customDataFactory)
        {
            this.Model = frame;
            this.Parent = parent;
            this.messageBoxService = messageBoxService;
            this.customDataFactory = customDataFactory;
            this.bursts = this.CreateBursts();
            ((INotifyCollectionChanged)frame.Bursts).CollectionChanged += this.OnBurstsChanged;
            this.DeleteFrameCommand = new Cognex.Designer.UI.Utils.RelayCommand(this.OnDeleteFrame, arg => this.Model.IsWritable);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IFilmstripViewModel Parent { get; }

        public Frame Model { get; }

        public IBurstViewModel[] Bursts => this.bursts;

        public ICommand DeleteFrameCommand { get; }

        public void Dispose()
        {
            ((INotifyCollectionChanged)this.Model.Bursts).CollectionChanged -= this.OnBurstsChanged;
            foreach (var burst in this.bursts.OfType<IDisposable>())
            {
                burst.Dispose();
            }
        }

        private IBurstViewModel[] CreateBursts()
        {
            return this.Model.Bursts.Select(burst => (IBurstViewModel)new BurstViewModel(burst, this, this.messageBoxService, this.customDataFactory)).ToArray();
        }

        private void OnBurstsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var burst in this.bursts.OfType<IDisposable>())
            {
                burst.Dispose();
            }

            this.bursts = this.CreateBursts();
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Bursts)));
        }

        /// <summary>
        /// Cancel keeps the frame; No deletes the frame's file only; Yes also deletes the image
        /// files that no other frame uses (those that could not be deleted are logged).
        /// </summary>
        private void OnDeleteFrame(object arg)
        {
            var response = this.messageBoxService.ShowQuestion(
                global::Cognex.Designer.Sequences.IDE.Properties.Resources.DoYouWantToDeleteTheImageFilesAsWell,
                global::Cognex.Designer.Sequences.IDE.Properties.Resources.DeleteImageFiles,
                MessageBoxButton.YesNoCancel);
            if (response == MessageBoxResult.Cancel)
            {
                return;
            }

            foreach (var failure in this.Parent.Model.Delete(this.Model, response == MessageBoxResult.Yes))
            {
                Log.Error("The image file {0} could not be deleted.", failure);
            }
        }
    }
}
