/*
 * Shows a value through a visualizer that the located visualization service creates for the
 * value's runtime type. Setting Value runs ValueChanged, which hides the items element when the
 * value is null; otherwise it picks a visualizer with CreateVisualizer and passes the value to it
 * with Update. Simple visualizers appear inline in myContent, sized by icon or default size
 * depending on IconMode. Complex or action visualizers appear only on demand, through ShowButton,
 * in a centered dialog. The cached visualizer and its type are shared by these methods and cleared
 * once the dialog returns.
 */
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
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

        // Fields
        public bool IconMode
        {
            get
            {
                return _iconMode;
            }
            set
            {
                _iconMode = value;
            }
        }

        /// <summary>
        /// True while a visualizer is cached. It becomes false after the dialog returns and stays
        /// false until the next value change or button click creates a new one.
        /// </summary>
        public bool SupportsVisualization => _visualizer != null;

        public object Value
        {
            get
            {
                return GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// Registered in the static constructor with ValueChanged as its change callback, so every
        /// new value goes through visualizer selection and Update.
        /// </summary>
        public static readonly DependencyProperty ValueProperty;

        private bool _initialized;
        private bool _iconMode;
        /// <summary>
        /// Cache key: the service is asked for a new visualizer only when a value's type differs
        /// from this one.
        /// </summary>
        private Type _typeVisualized;
        private IVisualizer _visualizer;

        // Constructors
        public VisualizerControl()
        {
            InitializeComponent();
            Initialize();
        }

        static VisualizerControl()
        {
            ValueProperty = DependencyProperty.Register(nameof(Value), typeof(object), typeof(VisualizerControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, ValueChanged));
        }




        // Methods
        internal void CreateVisualizer(Type typeToVisualize)
        {
            // Successive values of the same type reuse the cached instance; for example, two int
            // values in a row keep one visualizer.
            if (typeToVisualize != _typeVisualized)
            {
                _visualizer = Locator.Current.GetInstance<IVisualizationService>(null).CreateVisualizer(typeToVisualize);
                _typeVisualized = typeToVisualize;
            }

            // If the service returns no visualizer, only the inline area is collapsed; ShowButton
            // keeps whatever visibility it had before.
            if (_visualizer == null)
            {
                myContent.Visibility = Visibility.Collapsed;
                return;
            }

            // Complex or action visualizers are never shown inline; they are reached only through
            // the button and the dialog.
            if (_visualizer.IsComplex || _visualizer.IsActionVisualizer)
            {
                myContent.Visibility = Visibility.Collapsed;
                ShowButton.Visibility = Visibility.Visible;
                return;
            }

            myContent.Visibility = Visibility.Visible;
            ShowButton.Visibility = Visibility.Collapsed;
        }



        private void HandleShowButtonClick(object sender, RoutedEventArgs e)
        {
            // After a previous dialog has cleared the cache, a click rebuilds the visualizer from
            // the current Value and gives it that value through Update before it is shown.
            if (_visualizer == null && Value != null)
            {
                CreateVisualizer(Value.GetType());
                Update();
            }

            if (_visualizer == null)
            {
                return;
            }

            var dialog = new Cognex.Designer.IDE.Visualization.VisualizerWindow();
            object obj2 = _visualizer.VisualizerContent;

            if (obj2 is FrameworkElement element)
            {
                // NaN makes the element size itself to the dialog instead of keeping a fixed size
                // set earlier for inline display.
                element.Width = double.NaN;
                element.Height = double.NaN;
            }

            dialog.Content = _visualizer.VisualizerContent;
            dialog.Width = _visualizer.DefaultSize.Width;
            dialog.Height = _visualizer.DefaultSize.Height;
            WindowManager.ShowCenteredDialog(dialog);

            // The content is disposed and the visualizer dropped after the dialog call returns, so
            // the next click asks CreateVisualizer for a new one.
            if (_visualizer.VisualizerContent is IDisposable disposable)
            {
                disposable.Dispose();
            }

            _visualizer = null;
            _typeVisualized = null;
            dialog.Content = null;
        }

        private void Initialize()
        {
            // The guard ensures the click handler is attached only once.
            if (_initialized)
            {
                return;
            }

            _initialized = true;
            ShowButton.Click += HandleShowButtonClick;
        }

        private void Update()
        {
            if (_visualizer == null)
            {
                items.Visibility = Visibility.Hidden;
                return;
            }

            // Any exception thrown while assigning the subject or applying sizes is swallowed,
            // leaving whatever content and sizes were already applied.
            try
            {
                // Subject is set before the complex check, so visualizers shown only in the dialog
                // still receive the current value.
                this._visualizer.Subject = this.Value;
                if (this._visualizer.IsComplex || this._visualizer.IsActionVisualizer)
                {
                    return;
                }

                myContent.Content = _visualizer.VisualizerContent;

                // This applies only when the visualizer object is itself a FrameworkElement.
                // Sizing needs a non-empty DefaultSize even in icon mode, where IconSize is the
                // size applied.
                if (_visualizer is FrameworkElement element)
                {
                    if (IconMode)
                    {
                        if (_visualizer.DefaultSize != Size.Empty)
                        {
                            element.Width = _visualizer.IconSize.Width;
                            element.Height = _visualizer.IconSize.Height;
                        }
                    }
                    else if (_visualizer.DefaultSize != Size.Empty)
                    {
                        element.Width = _visualizer.DefaultSize.Width;
                        element.Height = _visualizer.DefaultSize.Height;
                    }
                }

                if (IconMode)
                {
                    if (_visualizer.DefaultSize != Size.Empty)
                    {
                        myContent.Width = _visualizer.IconSize.Width;
                        myContent.Height = _visualizer.IconSize.Height;
                    }
                }
                else if (_visualizer.DefaultSize != Size.Empty)
                {
                    myContent.Width = _visualizer.DefaultSize.Width;
                    myContent.Height = _visualizer.DefaultSize.Height;
                }
            }
            catch (Exception)
            {
            }
        }

        private static void ValueChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            VisualizerControl control = dp as VisualizerControl;
            if (control == null)
            {
                return;
            }

            // A null value hides the items element and leaves the cached visualizer untouched.
            if (e.NewValue == null)
            {
                control.items.Visibility = Visibility.Hidden;
                return;
            }

            // Visibility is restored before the visualizer is built, so a non-null value that
            // follows a null shows again.
            control.items.Visibility = Visibility.Visible;
            control.CreateVisualizer(e.NewValue.GetType());
            control.Update();
        }
    }
}
