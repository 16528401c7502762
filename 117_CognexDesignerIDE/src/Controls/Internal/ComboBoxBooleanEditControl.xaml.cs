/*
 * Backs a XAML-defined control whose only state is a bool Value held in a dependency property, so
 * markup can bind to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public partial class ComboBoxBooleanEditControl
    {
        /// <summary>
        /// Default metadata makes Value read false until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof (bool), typeof (ComboBoxBooleanEditControl),new PropertyMetadata(false));

        public ComboBoxBooleanEditControl()
        {
            InitializeComponent();
        }

        public bool Value
        {
            get { return (bool) GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value);}
        }

    }
}
