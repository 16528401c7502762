/*
 * A user control whose Host element binds to an internal PlaybackPreviewViewModel. The Frame and
 * AcquisitionCustomDataFactory dependency properties forward each new value to that view model;
 * Templates is stored on the control with no callback. With Control held, Left and Right cycle
 * through the acquisitions and Up and Down through the bursts, wrapping at both ends. Dispose
 * passes disposal on to the element shown inside ContentControl.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Filmstrip.Preview
{
    /// <summary>
    /// Interaction logic for PlaybackPreviewControl.xaml
    /// </summary>
    public sealed partial class PlaybackPreviewControl : UserControl, IDisposable
    {
        /// <summary>
        /// Assigned in the constructor after InitializeComponent. The change callbacks skip a null
        /// view model, so any value that arrives before this assignment is not forwarded.
        /// </summary>
        private readonly PlaybackPreviewViewModel _viewModel;

        public static readonly DependencyProperty FrameProperty = DependencyProperty.Register(
            nameof(Frame), typeof(Frame), typeof(PlaybackPreviewControl), new PropertyMetadata(default, FrameChanged));

        private static void FrameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PlaybackPreviewControl control && control._viewModel != null)
            {
                // `as Frame` gives null when the property is cleared, which clears the view
                // model's frame.
                control._viewModel.Frame = e.NewValue as Frame;
            }
        }

        public Frame Frame
        {
            get => (Frame)GetValue(FrameProperty);
            set => SetValue(FrameProperty, value);
        }

        public static readonly DependencyProperty AcquisitionCustomDataFactoryProperty = DependencyProperty.Register(
            nameof(AcquisitionCustomDataFactory), typeof(IAcquisitionCustomDataFactory), typeof(PlaybackPreviewControl), new PropertyMetadata(default, AcquisitionCustomDataFactoryChanged));

        private static void AcquisitionCustomDataFactoryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PlaybackPreviewControl control && control._viewModel != null)
            {
                // Same forwarding as FrameChanged: a value that is cleared or of another type
                // becomes null in the view model.
                control._viewModel.AcquisitionCustomDataFactory = e.NewValue as IAcquisitionCustomDataFactory;
            }
        }

        public IAcquisitionCustomDataFactory AcquisitionCustomDataFactory
        {
            get => (IAcquisitionCustomDataFactory)GetValue(AcquisitionCustomDataFactoryProperty);
            set => SetValue(AcquisitionCustomDataFactoryProperty, value);
        }

        /// <summary>
        /// Registered without metadata, so the default is null and nothing reacts when the value
        /// changes.
        /// </summary>
        public static readonly DependencyProperty TemplatesProperty = DependencyProperty.Register(
            nameof(Templates), typeof(IDictionary<Type, DataTemplate>), typeof(PlaybackPreviewControl));

        public IDictionary<Type, DataTemplate> Templates
        {
            get => (IDictionary<Type, DataTemplate>)GetValue(TemplatesProperty);
            set => SetValue(TemplatesProperty, value);
        }

        public PlaybackPreviewControl()
        {
            InitializeComponent();

            Host.DataContext = _viewModel = new PlaybackPreviewViewModel();
        }

        public void Dispose()
        {
            // Walks from ContentControl to its ContentPresenter and then to the presenter's first
            // child. It disposes that child only if it implements IDisposable; otherwise nothing
            // happens.
            if (VisualTreeHelper.GetChildrenCount(ContentControl) > 0)
            {
                if (VisualTreeHelper.GetChild(ContentControl, 0) is ContentPresenter presenter)
                {
                    (VisualTreeHelper.GetChild(presenter, 0) as IDisposable)?.Dispose();
                }
            }
        }

        private void PlaybackPreviewToolWindow_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!(_viewModel is PlaybackPreviewViewModel vm))
                return;
            // Requires exactly Control, so combinations such as Control+Shift+Left are ignored.
            if (Keyboard.Modifiers != ModifierKeys.Control)
                return;
            switch (e.Key)
            {
                case Key.Left:
                case Key.Right:
                    if (vm.Acquisitions == null || vm.Acquisitions.Length == 0)
                        break;
                    var ai = Array.IndexOf(vm.Acquisitions, vm.SelectedAcquisition);
                    var ad = e.Key == Key.Left ? -1 : 1;
                    // Wraps around. With 4 items at index 0, Left gives (0-1+4)%4 = 3. With no
                    // selection, IndexOf gives -1 and Right gives 0. A null or empty array is
                    // ignored.
                    ai = (ai + ad + vm.Acquisitions.Length) % vm.Acquisitions.Length;
                    vm.SelectedAcquisition = vm.Acquisitions[ai];
                    // Marking the tunnelling preview event as handled keeps the focused element
                    // from also acting on the arrow key.
                    e.Handled = true;
                    break;
                case Key.Up:
                case Key.Down:
                    if (vm.Bursts == null || vm.Bursts.Length == 0)
                        break;
                    var bi = Array.IndexOf(vm.Bursts, vm.SelectedBurst);
                    // Up selects the previous burst and Down the next, with the same wrap as
                    // above. A null or empty array is ignored.
                    var bd = e.Key == Key.Up ? -1 : 1;
                    bi = (bi + bd + vm.Bursts.Length) % vm.Bursts.Length;
                    vm.SelectedBurst = vm.Bursts[bi];
                    e.Handled = true;
                    break;
            }
        }
    }
}
