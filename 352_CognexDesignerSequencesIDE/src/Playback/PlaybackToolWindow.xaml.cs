/*
 * Hosts a WPF tool window that shows a filmstrip of frames, each holding bursts of acquisitions,
 * and lets the user drag images and files between them. The constructor builds a PlaybackViewModel
 * from the injected services and makes it the DataContext. It then listens to that view model so a
 * newly added frame can be scrolled into view. Mouse handlers on tile borders start dragging a
 * single acquisition. Drop handlers on device borders and on burst item lists turn the dropped
 * files into acquisitions, choosing the action from the Ctrl and Alt keys. Drag starts and drops
 * are gated by the last development-environment mode and the configuration's AllowDrop flag, and
 * hiding the window stops both playing and recording.
 */
namespace Cognex.Designer.Sequences.IDE.Playback
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.ToolWindows.Internal;
    using Cognex.Designer.Sequences.IDE.Internal.Debugging;
    using Cognex.Designer.Utils;
    using Cognex.ServiceLocator;

    [System.Composition.Shared]
    [Export(typeof(PlaybackToolWindow))]
    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class PlaybackToolWindow : ToolViewModelBase,
        IDisposable
    {
        /// <summary>
        /// This is the export name for the tool window. The constructor sets ContentId to the same
        /// text through a separate literal, so the two must be changed together.
        /// </summary>
        public const string ToolName = "playback";

        /// <summary>
        /// This may be null, because the import allows a default. It is handed to the view model
        /// and to each Acquisition created in MoveToPosition.
        /// </summary>
        private readonly IAcquisitionCustomDataFactory customDataFactory;

        /// <summary>
        /// Never null once the constructor has run, because a missing import is replaced by
        /// DefaultFilmstripConfiguration.
        /// </summary>
        private readonly IFilmstripConfiguration filmstripConfiguration;

        private readonly PlaybackViewModel playbackViewModel;

        /// <summary>
        /// Holds the mode from the most recent OnDevEnvModeChanged call. Before the first
        /// notification it holds the enum's default value. AllowDrop reads it.
        /// </summary>
        private DevEnvMode devEnvMode;

        /// <summary>
        /// Holds the pointer position captured on left-button down, relative to the root.
        /// PreviewMouseMove measures against it to decide whether the move counts as a drag.
        /// </summary>
        private Point dragPoint;

        /// <summary>
        /// MoveToPosition sets this when any insert throws. ItemsControl_Drop then reads it to
        /// decide whether the source of a move may be removed.
        /// </summary>
        private bool insertFailed;

        [System.Composition.ImportingConstructor]
        public PlaybackToolWindow(
            IRegister register,
            IRecordService recordService,
            IDeviceService deviceService,
            IDevEnvModeProvider devEnvModeProvider,
            IDocumentManager documentManager,
            [Import(AllowDefault = true)] IFilmstripConfiguration filmstripConfiguration,
            ISequenceReplayerFactory sequenceRunnerFactory,
            IFilmstripExporter filmstripExporter,
            IProjectSource projectSource,
            [Import(AllowDefault = true)] IAcquisitionCustomDataFactory customDataFactory,
            [ImportMany] IEnumerable<IPlaybackToolBarExtensionProvider> toolBarExtensionProviders)
            : base(devEnvModeProvider)
        {
            this.customDataFactory = customDataFactory;
            this.filmstripConfiguration = filmstripConfiguration ?? new DefaultFilmstripConfiguration();
            // The application folders come from the service locator rather than from constructor
            // injection, and are only passed on to the view model.
            var applicationFolders = Locator.Current.GetInstance<IApplicationFolders>(null);

            // Must run before ctlFilmstrip and ToolBarTray are used below, because those elements
            // are created by the XAML.
            this.InitializeComponent();
            this.playbackViewModel = new PlaybackViewModel(
                this.Dispatcher,
                register,
                documentManager,
                devEnvModeProvider,
                sequenceRunnerFactory,
                deviceService,
                recordService,
                filmstripExporter,
                this.filmstripConfiguration,
                projectSource,
                this.customDataFactory,
                applicationFolders);
            // Dispose removes this handler before it disposes the view model.
            this.playbackViewModel.PropertyChanged += this.PlaybackViewModelPropertyChanged;
            this.DataContext = this.playbackViewModel;

            this.Title = this.filmstripConfiguration.FilmstripTitle;
            this.Name = "playbackToolPane";
            this.ContentId = "playback";

            this.PropertyChanged += this.ThisPropertyChanged;
            this.ctlFilmstrip.SelectionMode = SelectionMode.Extended;

            // Each provider builds its toolbar against the shared view model. The position
            // argument is one less than the current toolbar count.
            this.ToolBarTray.ToolBars.AddRange(
                this.ToolBarTray.ToolBars.Count - 1,
                toolBarExtensionProviders.Select(item => item.GetToolBar(this.playbackViewModel)));
        }

        public IFilmstripConfiguration FilmstripConfiguration
        {
            get
            {
                return this.filmstripConfiguration;
            }
        }

        /// <summary>
        /// Every drag handler checks this again, because the mode can change while a drag is still
        /// in progress.
        /// </summary>
        private bool AllowDrop
        {
            get
            {
                // Only the Running mode blocks drops here, even though OnDevEnvModeChanged
                // disables the window in every mode other than Stopped and Configuring.
                return this.filmstripConfiguration.AllowDrop && this.devEnvMode != DevEnvMode.Running;
            }
        }

        void IDisposable.Dispose()
        {
            // The handler is detached first so the view model cannot call back into this window
            // while it is being disposed.
            this.playbackViewModel.PropertyChanged -= this.PlaybackViewModelPropertyChanged;
            this.playbackViewModel.Dispose();
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Input is enabled only in the Stopped and Configuring modes.
            this.IsEnabled = args.Mode == DevEnvMode.Stopped || args.Mode == DevEnvMode.Configuring;
            this.devEnvMode = args.Mode;
        }

        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();
            // After the base class handles the editor change, the view model re-evaluates its
            // target.
            this.playbackViewModel.UpdateTarget();
        }

        private void ThisPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to IsLayoutVisible matter here, and only the change to hidden triggers
            // any action.
            if (e.PropertyName != nameof(this.IsLayoutVisible))
            {
                return;
            }

            if (this.IsLayoutVisible)
            {
                return;
            }

            // Hiding the window stops playback and then recording. Both commands are run with a
            // null parameter.
            this.playbackViewModel.StopPlaying.Execute(null);
            this.playbackViewModel.StopRecording.Execute(null);
        }

        private void PlaybackViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(this.playbackViewModel.Filmstrip))
            {
                return;
            }

            // Finds the frame view model that wraps the view model's NewFrame. SingleOrDefault
            // throws if more than one wraps the same model. When none matches it yields null,
            // which OnFrameChanged ignores.
            var newFrame = this.playbackViewModel.FilmstripViewModel.Frames.SingleOrDefault(frame => frame.Model == this.playbackViewModel.NewFrame);
            this.OnFrameChanged(newFrame as FrameViewModel);
        }

        private void FilmstripItemsControl_OnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Maps the clicked element to the ListViewItem that contains it. A double-click
            // outside any item yields null and is ignored.
            var listViewItem = this.ctlFilmstrip.ContainerFromElement(e.OriginalSource as DependencyObject) as ListViewItem;
            if (listViewItem == null)
            {
                return;
            }

            // Assumes the item's DataContext is a FrameViewModel and passes on its model.
            this.playbackViewModel.OnFrameSelected((listViewItem.DataContext as FrameViewModel).Model);
        }

        private void FilmstripItemsControl_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var key = e.Key;

            // Ctrl+A selects all only when Control is the only modifier held. A alone still
            // returns here, and the event is never marked handled, so the key still reaches the
            // list.
            if (key == Key.A)
            {
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    this.ctlFilmstrip.SelectAll();
                }

                return;
            }

            if (key != Key.Escape)
            {
                return;
            }

            // Escape clears the whole selection.
            this.ctlFilmstrip.UnselectAll();
        }

        private void frameBorder_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!this.AllowDrop)
            {
                return;
            }

            // The start point is recorded even for borders that cannot be dragged, but it is only
            // used once the move handler has been attached.
            this.dragPoint = e.GetPosition(null);

            var border = sender as Border;
            if (border == null || border.DataContext is EmptyAcquisitionViewModel)
            {
                return;
            }

            // Removing the handler before adding it keeps repeated presses from attaching it
            // twice. Empty-slot tiles never get the handler.
            border.PreviewMouseMove -= this.frameBorder_PreviewMouseMove;
            border.PreviewMouseMove += this.frameBorder_PreviewMouseMove;
        }

        private void frameBorder_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var border = sender as Border;
            if (border == null)
            {
                return;
            }

            // Detaching on release means a later move with the button up cannot start a drag from
            // this border.
            border.PreviewMouseMove -= this.frameBorder_PreviewMouseMove;
        }

        private void frameBorder_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.AllowDrop)
            {
                return;
            }

            var position = e.GetPosition(null);
            var difference = this.dragPoint - position;

            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            // A drag starts only when the movement passes the system threshold on at least one
            // axis. For example, with both thresholds at 4, moving 3 across and 2 down does
            // nothing, while moving 5 across starts a drag.
            if (Math.Abs(difference.X) <= SystemParameters.MinimumHorizontalDragDistance
                && Math.Abs(difference.Y) <= SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            var border = sender as Border;
            var acquisition = border?.DataContext as AcquisitionViewModel;
            if (acquisition == null)
            {
                return;
            }

            var data = PlaybackDragDropHelper.CreatePlaybackImageData(acquisition);
            // DoDragDrop blocks until the drop ends. The data is built from the acquisition view
            // model, so burst targets can recognise it as an internal image.
            DragDrop.DoDragDrop(border, data, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void Border_DragOver(object sender, DragEventArgs e)
        {
            if (!this.AllowDrop)
            {
                return;
            }

            var border = sender as Border;
            if (border == null)
            {
                return;
            }

            // The event is marked handled even when the drop is rejected, so outer handlers cannot
            // override the effect chosen here.
            e.Handled = true;

            // A device border accepts a drop only when it represents a device, the data holds at
            // least one valid file name, and the playback directory is valid.
            if (!(border.DataContext is IAcquisitionDevice) || !PlaybackDragDropHelper.GetValidFileNames(e.Data).Any())
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            if (!this.playbackViewModel.IsPlaybackDirectoryValid)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            // These effects mirror the three actions in Border_Drop: Ctrl copies into a new frame
            // with a burst, Alt overwrites from the last empty slot, and no key overwrites from
            // the beginning. Ctrl is checked first, so it wins when both keys are held.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                e.Effects = DragDropEffects.Copy;
            }
            else if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
            {
                e.Effects = DragDropEffects.Link;
            }
            else
            {
                e.Effects = DragDropEffects.Move;
            }
        }

        private void Border_Drop(object sender, DragEventArgs e)
        {
            if (!this.AllowDrop)
            {
                return;
            }

            if (!(sender is Border))
            {
                return;
            }

            e.Handled = true;

            // The files go to the device's port, using whichever action matches the keys held at
            // the moment of the drop.
            var device = ((Border)sender).DataContext as IAcquisitionDevice;
            if (device == null)
            {
                return;
            }

            var files = PlaybackDragDropHelper.GetValidFileNames(e.Data);

            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                this.playbackViewModel.CreateFrameWithBurst(device.Port, files);
            }
            else if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
            {
                this.playbackViewModel.OverwriteFromLastEmpty(device.Port, files);
            }
            else
            {
                this.playbackViewModel.OverwriteFromBeginning(device.Port, files);
            }
        }

        private void ItemsControl_DragOver(object sender, DragEventArgs e)
        {
            if (!this.AllowDrop)
            {
                return;
            }

            var itemsControl = sender as ItemsControl;
            if (itemsControl == null)
            {
                return;
            }

            e.Handled = true;

            var burstControl = itemsControl.DataContext as BurstViewModel;
            var burst = burstControl?.Model;
            // The burst is treated as read-only when there is no burst view model, or when the
            // parent frame's model is null or not writable. GetValueOrDefault turns a null model
            // into false, which counts as read-only.
            var isReadonly = burstControl == null
                || !(((IFrameViewModel)burstControl.Parent).Model?.IsWritable).GetValueOrDefault();
            // When isReadonly is false, burstControl is known to be non-null, so burst is also
            // non-null here.
            if (isReadonly
                || !burst.HasRoom
                || !PlaybackDragDropHelper.GetValidFileNames(e.Data).Any())
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            // Dragging an internal tile without Ctrl shows Move, while external files or a Ctrl
            // drag show Copy. ItemsControl_Drop removes the source under the same condition.
            if (PlaybackDragDropHelper.HasPlaybackImage(e.Data) && (e.KeyStates & DragDropKeyStates.ControlKey) == 0)
            {
                e.Effects = DragDropEffects.Move;
            }
            else
            {
                e.Effects = DragDropEffects.Copy;
            }

            DragPosition dragPosition;
            // Dropping onto the middle third of an existing image is refused. The left and right
            // thirds insert before or after that image.
            if (FindCurrentDraggedItem(itemsControl, e, out dragPosition) is AcquisitionViewModel
                && dragPosition == DragPosition.Center)
            {
                e.Effects = DragDropEffects.None;
            }
        }

        private void ItemsControl_Drop(object sender, DragEventArgs e)
        {
            if (!this.AllowDrop)
            {
                return;
            }

            var itemsControl = sender as ItemsControl;
            var burstControl = itemsControl?.DataContext as BurstViewModel;
            if (burstControl == null)
            {
                return;
            }

            // A negative index means the list has no tiles to anchor the drop, so nothing is
            // inserted.
            var index = ConvertIndex(e, itemsControl, burstControl);
            if (index < 0)
            {
                return;
            }

            // The files are inserted and the target frame is written first. The source is removed
            // only after that.
            this.MoveToPosition(burstControl.Model, index, PlaybackDragDropHelper.GetFiles(e.Data));
            ((IFrameViewModel)burstControl.Parent).Model.Write();

            // The source acquisition is removed only when every insert succeeded, Ctrl was not
            // held, and the data came from a playback tile. If the source frame is not writable,
            // the source stays in place, so the move acts as a copy.
            if (!this.insertFailed && (e.KeyStates & DragDropKeyStates.ControlKey) == 0 && PlaybackDragDropHelper.HasPlaybackImage(e.Data))
            {
                var source = PlaybackDragDropHelper.GetPlaybackImage(e.Data);
                var sourceAcquisition = source.Model;
                var sourceBurstViewModel = source.Parent;
                var sourceBurst = sourceBurstViewModel.Model;
                var sourceFrame = sourceBurstViewModel.Parent.Model;
                if (sourceFrame.IsWritable)
                {
                    sourceBurst.Remove(sourceAcquisition);
                    sourceFrame.Write();
                }
            }

            // Handled is set only on this path. The early returns leave the event unhandled.
            e.Handled = true;
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }

            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            // Pressing Enter pushes the typed text to the bound source at once, instead of waiting
            // for the binding's own update trigger.
            var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            bindingExpression?.UpdateSource();
        }

        private void OnFrameChanged(FrameViewModel frame)
        {
            if (frame == null)
            {
                return;
            }

            // Invoke runs the scroll synchronously on the UI thread, because the property change
            // may be raised on another thread.
            this.Dispatcher.Invoke(() => this.ScrollFrameIntoView(frame));
        }

        private void ScrollFrameIntoView(FrameViewModel frame)
        {
            // The container is null when the frame has no generated container, for example when it
            // is virtualized off screen. In that case nothing scrolls.
            var containerFromItem = this.ctlFilmstrip.ItemContainerGenerator.ContainerFromItem(frame) as FrameworkElement;
            if (containerFromItem == null)
            {
                return;
            }

            containerFromItem.BringIntoView();
        }

        // ReSharper disable once SuggestBaseTypeForParameter
        private static IAcquisitionViewModel FindCurrentDraggedItem(ItemsControl itemsControl, DragEventArgs e, out DragPosition dragPosition)
        {
            // Walks the tiles in order and compares only X, so it assumes one horizontal row. The
            // first tile whose right edge lies past the pointer wins, split into thirds. With a
            // 64-wide tile at 0, X < 21.3 is Left, X < 42.7 is Center, and X < 64 is Right. Past
            // the last tile it returns the last item with Right. With no tiles it returns null.
            dragPosition = DragPosition.Center;
            IAcquisitionViewModel current = null;
            foreach (var item in itemsControl.Items)
            {
                var container = itemsControl.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
                if (container == null)
                {
                    continue;
                }

                var containerData = itemsControl.ItemTemplate.FindName("tile", container) as FrameworkElement;
                if (containerData == null)
                {
                    continue;
                }

                var itemPosition = containerData.TranslatePoint(new Point(0, 0), itemsControl);
                var rect = new Rect(itemPosition, new Size(containerData.ActualWidth, containerData.ActualHeight));
                var dragPoint = e.GetPosition(itemsControl);
                current = item as IAcquisitionViewModel;

                if (dragPoint.X < rect.Left + rect.Width / 3)
                {
                    dragPosition = DragPosition.Left;
                    return current;
                }

                if (dragPoint.X < rect.Left + rect.Width * 2 / 3)
                {
                    dragPosition = DragPosition.Center;
                    return current;
                }

                if (dragPoint.X < rect.Right)
                {
                    dragPosition = DragPosition.Right;
                    return current;
                }
            }

            if (current != null)
            {
                dragPosition = DragPosition.Right;
            }

            return current;
        }

        private void MoveToPosition(Burst target, int index, string[] stringToMove)
        {
            // Reset on each call so that a failure from an earlier drop cannot block removal of
            // the source in this one.
            this.insertFailed = false;
            for (int i = 0; i < stringToMove.Length; i++)
            {
                // Stops at the first file that finds the burst full, and the remaining files are
                // not inserted. The index advances only on success, so the files keep their order.
                // For example, with index 2 and files a, b, c where b fails, a lands at 2 and c at
                // 3.
                if (target.HasRoom)
                {
                    var filePath = stringToMove[i];
                    try
                    {
                        target.InsertAt(index, new Acquisition(filePath, this.customDataFactory));
                        index++;
                    }
                    catch (Exception)
                    {
                        // The file is skipped, and the source of a move is kept in place.
                        this.insertFailed = true;
                    }

                    continue;
                }

                break;
            }
        }

        // ReSharper disable once SuggestBaseTypeForParameter
        private static int ConvertIndex(DragEventArgs e, ItemsControl itemsControl, BurstViewModel burstControl)
        {
            // For example, with three images and the pointer over the right third of the second,
            // the index is 1 + 1 = 2, which is after it. Over the left third the index is 1.
            var file = FindCurrentDraggedItem(itemsControl, e, out DragPosition dragPosition);
            if (file == null)
            {
                return -1;
            }

            if (file is EmptyAcquisitionViewModel)
            {
                // An empty-slot tile always maps to the start of the burst.
                return 0;
            }

            int offset = dragPosition != DragPosition.Left ? 1 : 0;
            return burstControl.Images.IndexOf(file) + offset;
        }

        /// <summary>
        /// Marks which third of a tile's width the pointer is over, as worked out by
        /// FindCurrentDraggedItem.
        /// </summary>
        private enum DragPosition
        {
            Left = 0,
            Center = 1,
            Right = 2,
        }
    }
}
