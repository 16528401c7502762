/*
 * Lets the user choose which kind of advanced brush a value holds, through a combo box with four
 * entries. Value and the combo stay in step in both directions. A new Value selects the matching
 * index, and a new selection replaces Value with a fresh brush of that kind. Each direction checks
 * the current state first, so a change made by one handler does not make the other replace the
 * brush again.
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
        /// Any change to Value, including one made through a binding, runs
        /// EditControl_PropertyChanged on that instance. The default value is null.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof (object), typeof (BrushEditControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                                          (c,e)=>((BrushEditControl)c).EditControl_PropertyChanged()));

        /// <summary>
        /// Ensures the SelectionChanged handler is attached only once.
        /// </summary>
        private bool _eventsWired;

        public BrushEditControl()
        {
            InitializeComponent();
            WireEvents();
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

       
        private void EditControl_PropertyChanged()
        {
            // Index order is solid 0, linear 1, radial 2 and image 3, matching
            // CboBrushes_SelectionChanged. Any other value, null included, leaves the selection as
            // it was.
            if (Value is AdvSolidColorBrush)
                cboBrushes.SelectedIndex = 0;
            else if (Value is AdvLinearGradientBrush)
                cboBrushes.SelectedIndex = 1;
            else if (Value is AdvRadialGradientBrush)
                cboBrushes.SelectedIndex = 2;
            else if (Value is AdvImageBrush)
                cboBrushes.SelectedIndex = 3;
        }

        private void CboBrushes_SelectionChanged(object c, SelectionChangedEventArgs e)
        {
            switch (cboBrushes.SelectedIndex)
            {
                case 0: 
                    // An existing brush of the chosen kind is kept with its settings. For example,
                    // selecting index 1 while Value is already a linear gradient changes nothing.
                    if (Value is AdvSolidColorBrush)
                        return;
                    Value = new AdvSolidColorBrush();
                    break;
                case 1: 
                    if (Value is AdvLinearGradientBrush)
                        return;
                    Value = new AdvLinearGradientBrush();
                    break;
                case 2: 
                    if (Value is AdvRadialGradientBrush)
                        return;
                    Value = new AdvRadialGradientBrush();
                    break;
                case 3:
                    if (Value is AdvImageBrush)
                        return;
                    Value = new AdvImageBrush();
                    break;
            }
        }

        private void WireEvents()
        {
            if (_eventsWired)
                return;
            _eventsWired = true;
            cboBrushes.SelectionChanged += CboBrushes_SelectionChanged;
        }
    }
}
