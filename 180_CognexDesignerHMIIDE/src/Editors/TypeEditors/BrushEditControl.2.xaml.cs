/*
 * User control that picks the kind of brush held in its Value dependency property through a combo
 * box, and keeps the two in step in both directions. Choosing a combo entry replaces Value with a
 * new brush of that kind, and a change to Value moves the combo to the matching entry through
 * UpdateGui. Type checks on both sides stop the updates from echoing back and forth. Combo indexes
 * 0 to 3 must stay in the order solid, linear gradient, radial gradient, image.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.HMI.AdvBrushes;
using Cognex.Designer.HMI.AdvBrushes.Internal;

namespace Cognex.Designer.HMI.IDE.Editors.TypeEditors
{
    /// <summary>
    /// Interaction logic for BrushEditControl.xaml
    /// </summary>
    internal partial class BrushEditControl : UserControl
    {
        /// <summary>
        /// The property is typed object with a null default. A value that is none of the four brush
        /// types leaves the combo unchanged.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
            typeof(object),
            typeof(BrushEditControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                ValueProperty_PropertyChanged));

        /// <summary>
        /// Makes sure the selection handler is attached only once.
        /// </summary>
        private bool _isInitialized;

        public BrushEditControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because cboBrushes exists only after that call.
            BrushEditControl_Initialized();
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        private void BrushEditControl_Initialized()
        {
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;

            // Let's hook the brush editor up.
            cboBrushes.SelectionChanged += CboBrushes_SelectionChanged;
        }

        /// <summary>
        /// Switching kind drops the old brush and its settings. For example, going from a linear
        /// gradient to index 2 stores a new AdvRadialGradientBrush with default settings. That
        /// assignment triggers UpdateGui, which finds the index already matches.
        /// </summary>
        private void CboBrushes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (cboBrushes.SelectedIndex)
            {
                case 0: // Solid Color Brush
                    // Returning early keeps the existing brush when UpdateGui itself changed the
                    // selection to match Value.
                    if (Value is AdvSolidColorBrush) { return; }
                    Value = new AdvSolidColorBrush();
                    break;

                case 1: // Linear
                    if (Value is AdvLinearGradientBrush) { return; }
                    Value = new AdvLinearGradientBrush();
                    break;

                case 2: // Radial
                    if (Value is AdvRadialGradientBrush) { return; }
                    Value = new AdvRadialGradientBrush();
                    break;

                case 3: // Texture
                    if (Value is AdvImageBrush) { return; }
                    Value = new AdvImageBrush();
                    break;
            }
        }

        /// <summary>
        /// The index is set only when it differs, so no extra SelectionChanged is raised. A null
        /// Value leaves the combo as it is.
        /// </summary>
        private void UpdateGui()
        {
            if (Value is AdvSolidColorBrush)
            {
                if (cboBrushes.SelectedIndex != 0)
                {
                    cboBrushes.SelectedIndex = 0;
                }
            }
            else if (Value is AdvLinearGradientBrush)
            {
                if (cboBrushes.SelectedIndex != 1)
                {
                    cboBrushes.SelectedIndex = 1;
                }
            }
            else if (Value is AdvRadialGradientBrush)
            {
                if (cboBrushes.SelectedIndex != 2)
                {
                    cboBrushes.SelectedIndex = 2;
                }
            }
            else if (Value is AdvImageBrush)
            {
                if (cboBrushes.SelectedIndex != 3)
                {
                    cboBrushes.SelectedIndex = 3;
                }
            }
        }

        /// <summary>
        /// Dependency property callbacks are static, so the DependencyObject is cast back to the
        /// control to reach the instance.
        /// </summary>
        private static void ValueProperty_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BrushEditControl)d).UpdateGui();
        }
    }
}
