/*
 * Shows a value through a visualizer that the visualization service creates for the value's
 * runtime type. When Value changes, ValueChanged calls CreateVisualizer to pick the visualizer and
 * decide between inline content and a button, then UpdateDisplay to feed it the value and size it.
 * Complex and action visualizers open in a separate window from ShowButton_Click, which then
 * disposes the content and clears the cached visualizer and type.
 */
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.UI.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Interaction logic for VisualizerControl.xaml
    /// </summary>
    public partial class VisualizerControl : UserControl
    {
        private bool _eventHandlersAttached;
        /// <summary>
        /// Type that _visualizer was created for, so a new value of the same type reuses the
        /// existing visualizer instead of asking the service again.
        /// </summary>
        private Type _visualizingType;
        private IVisualizer _visualizer;

        public static readonly DependencyProperty ValueProperty
            = DependencyProperty.Register(nameof(Value), typeof(object), typeof(VisualizerControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, ValueChanged));

        /// <summary>
        /// Read only inside UpdateDisplay, so a change takes effect on the next Value change and
        /// not immediately.
        /// </summary>
        public bool IconMode { get; set; }

        public bool SupportsVisualization => _visualizer != null;

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public VisualizerControl()
        {
            InitializeComponent();
            AttachEventHandlers();
        }

        /// <summary>
        /// Asks the service only when the type differs from the cached one; a null result from the
        /// service collapses the inline content.
        /// </summary>
        internal void CreateVisualizer(Type typeToVisualize)
        {
            if (typeToVisualize != _visualizingType)
            {
                _visualizer = Cognex.ServiceLocator.Locator.Current.GetInstance<IVisualizationService>().CreateVisualizer(typeToVisualize);
                _visualizingType = typeToVisualize;
            }

            if (_visualizer == null)
            {
                myContent.Visibility = Visibility.Collapsed;
                return;
            }

            // Complex and action visualizers are never shown inline; the user opens them through
            // ShowButton.
            if (_visualizer.IsComplex)
            {
                myContent.Visibility = Visibility.Collapsed;
                ShowButton.Visibility = Visibility.Visible;
                return;
            }

            if (_visualizer.IsActionVisualizer)
            {
                myContent.Visibility = Visibility.Collapsed;
                ShowButton.Visibility = Visibility.Visible;
                return;
            }

            myContent.Visibility = Visibility.Visible;
            ShowButton.Visibility = Visibility.Collapsed;
        }

        private static void ValueChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            var visualizerControl = dp as VisualizerControl;

            if (visualizerControl == null)
                return;

            // A null value only hides the items; the cached visualizer and type are kept.
            if (e.NewValue != null)
            {
                visualizerControl.items.Visibility = Visibility.Visible;
                visualizerControl.CreateVisualizer(e.NewValue.GetType());
                visualizerControl.UpdateDisplay();
            }
            else
            {
                visualizerControl.items.Visibility = Visibility.Hidden;
            }
        }

        private void ShowButton_Click(object sender, RoutedEventArgs e)
        {
            // After a dialog closes the visualizer has been cleared, so a second click rebuilds it
            // from the current Value.
            if (_visualizer == null && Value != null)
            {
                CreateVisualizer(Value.GetType());
                UpdateDisplay();
            }

            if (_visualizer == null)
                return;

            var window = new VisualizerWindow();

            var content = _visualizer.VisualizerContent as FrameworkElement;
            if (content != null)
            {
                // NaN is WPF's Auto size, so content that was sized inline stretches to the window
                // instead.
                content.Width = Double.NaN;
                content.Height = Double.NaN;
            }

            window.Content = _visualizer.VisualizerContent;
            window.Width = _visualizer.DefaultSize.Width;
            window.Height = _visualizer.DefaultSize.Height;

            Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(window);

            (_visualizer.VisualizerContent as IDisposable)?.Dispose();

            // Clearing both fields makes the next CreateVisualizer call ask the service for a
            // fresh visualizer, because the old content may have been disposed.
            _visualizer = null;
            _visualizingType = null;
            window.Content = null;
        }

        private void UpdateDisplay()
        {
            if (_visualizer == null)
            {
                items.Visibility = Visibility.Hidden;
                return;
            }

            try
            {
                // Subject is set for every kind of visualizer, but only simple ones get their
                // content placed inline.
                _visualizer.Subject = Value;

                if (!_visualizer.IsComplex && !_visualizer.IsActionVisualizer)
                {
                    myContent.Content = _visualizer.VisualizerContent;
                    var frameworkElement = _visualizer as FrameworkElement;
                    // Sizes are applied only when DefaultSize is not Size.Empty; for example, with
                    // IconMode true and an IconSize of 16 by 16, both the visualizer and myContent
                    // become 16 by 16.
                    if (frameworkElement != null && _visualizer.DefaultSize != Size.Empty)
                    {
                        frameworkElement.Width = IconMode ? _visualizer.IconSize.Width : _visualizer.DefaultSize.Width;
                        frameworkElement.Height = IconMode ? _visualizer.IconSize.Height : _visualizer.DefaultSize.Height;
                    }

                    if (_visualizer.DefaultSize != Size.Empty)
                    {
                        myContent.Width = IconMode ? _visualizer.IconSize.Width : _visualizer.DefaultSize.Width;
                        myContent.Height = IconMode ? _visualizer.IconSize.Height : _visualizer.DefaultSize.Height;
                    }
                }
            }
            catch (Exception) { }
        }

        private void AttachEventHandlers()
        {
            // Stops ShowButton_Click from being subscribed twice, which would open the window
            // twice per click.
            if (_eventHandlersAttached)
                return;
            _eventHandlersAttached = true;
            ShowButton.Click += ShowButton_Click;
        }
    }
}
