/*
 * Tool window view model that shows the first selected filmstrip frame and can replay it through
 * the target's replayer. When the control loads, it subscribes to the filmstrip state's
 * PropertyChanged event and refreshes Frame. After that, only CurrentIndex changes trigger a
 * refresh, and unloading the control unsubscribes. Whether the window is enabled depends on the
 * development environment mode, and becoming active moves keyboard focus to the window. The replay
 * command plays whatever Frame holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Filmstrip;
using Cognex.Filmstrip.Preview;

namespace Cognex.Designer.Filmstrip.IDE
{
    [ExportToolWindow(ToolWindowName = ToolName)]
    [Shared]
    public partial class PlaybackPreviewToolWindow : ToolViewModelBase
    {
        public const string ToolName = "playbackpreview";
        private readonly FilmstripContext filmstripContext;
        private readonly IAcquisitionCustomDataFactory acquisitionCustomDataFactory;
        private readonly IDictionary<Type, DataTemplate> previewTemplates;
        private Frame frame = null;
        private readonly ICommand replayImage;

        [ImportingConstructor]
        public PlaybackPreviewToolWindow(FilmstripContext filmstripContext, IDevEnvModeProvider devEnvModeProvider, [Import(AllowDefault = true)] IAcquisitionCustomDataFactory customDataFactory, [Import(AllowDefault = true)] IAcquisitionPreviewTemplateProvider acquisitionPreviewTemplateProvider) : base(devEnvModeProvider)
        {
            this.filmstripContext = filmstripContext;
            this.acquisitionCustomDataFactory = customDataFactory;
            // Null when no template provider is imported, since AllowDefault lets that import be
            // absent, so consumers must handle a null dictionary.
            this.previewTemplates = acquisitionPreviewTemplateProvider?.PreviewTemplates;
            this.replayImage = new RelayCommand(ReplayImageImpl);
            this.InitializeComponent();
            this.ContentId = "playbackpreview";
            this.Name = "playbackpreview";
            // Listens to its own property changes so that an IsActive change can pull focus.
            this.PropertyChanged += this.OnViewModelPropertyChanged;
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsActive))
            {
                this.FocusWhenActive();
            }
        }

        public IAcquisitionCustomDataFactory AcquisitionCustomDataFactory => acquisitionCustomDataFactory;

        public IDictionary<Type, DataTemplate> PreviewTemplates => previewTemplates;

        public Frame Frame
        {
            get { return this.frame; }
            set { this.frame = value; }
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Enabled only in these three modes; any other mode disables the window.
            if (args.Mode == DevEnvMode.EditMode || args.Mode == DevEnvMode.EmulatorResultsMode ||
                args.Mode == DevEnvMode.DesignerEditMode)
            {
                this.IsEnabled = true;
            }
            else
            {
                this.IsEnabled = false;
            }
        }

        private void OnFilmstripControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matched by name string, so any State property named CurrentIndex triggers a refresh.
            if (e.PropertyName != nameof(IFilmstripControl.CurrentIndex))
                return;

            this.UpdateFrame();
        }

        private void FocusWhenActive()
        {
            if (!this.IsActive)
            {
                return;
            }

            // Sets both logical and keyboard focus so that key input reaches this window.
            this.Focus();
            Keyboard.Focus(this);
        }

        private void UpdateFrame()
        {
            // Takes the Model of the first selected frame; a null or empty selection leaves Frame
            // null.
            this.Frame = this.filmstripContext.Context.State.SelectedFrames?.FirstOrDefault()?.Model;
            // The Frame setter raises no notification, so the change is announced here explicitly.
            this.RaisePropertyChanged(nameof(Frame));
        }

        public ICommand ReplayImage => replayImage;

        private void ReplayImageImpl(object commandParameter)
        {
            PlayInAcquisitionPreview();
        }

        private void PlayInAcquisitionPreview()
        {
            IReplayer replayerService = this.filmstripContext.Context.Target.Replayer;
            // Without a replayer the command does nothing.
            if (replayerService == null)
                return;

            replayerService.Play(this.Frame);
        }

        private void PlaybackPreviewControlLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Removing before adding keeps a single subscription if Loaded fires more than once.
            this.filmstripContext.Context.State.PropertyChanged -= OnFilmstripControlPropertyChanged;
            this.filmstripContext.Context.State.PropertyChanged += OnFilmstripControlPropertyChanged;
            // Refreshes at once because the selection may have changed while the control was
            // unloaded.
            this.UpdateFrame();
        }

        private void PlaybackPreviewControlUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Detaching stops frame updates while the control is not loaded.
            this.filmstripContext.Context.State.PropertyChanged -= OnFilmstripControlPropertyChanged;
        }
    }
}
