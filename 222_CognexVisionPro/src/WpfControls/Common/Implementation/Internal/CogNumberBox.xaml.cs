/*
 * Shows a decimal Value as read-only text in InnerTextBlock, with a fixed number of decimal
 * places. The text is rebuilt only when Value changes, so changing DecimalPlaces alone does not
 * reformat it.
 */
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
	/// <summary>
	/// Interaction logic for CogNumberBox.xaml
	/// </summary>
    [ToolboxItem(false)]
	internal partial class CogNumberBox : UserControl
	{
		public CogNumberBox():base()
		{
			InitializeComponent();
		}

		public decimal Value
		{
            get { return this.DispatchedGet<decimal>(ValueProperty); }
            set { this.DispatchedSet(ValueProperty, value); }
		}

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(decimal), typeof(CogNumberBox), new PropertyMetadata(ValuePropertyChanged));

        public int DecimalPlaces
        {
            get { return this.DispatchedGet<int>(DecimalPlacesProperty); }
            set { this.DispatchedSet(DecimalPlacesProperty, value); }
        }

        /// <summary>
        /// Defaults to two decimal places.
        /// </summary>
        public static readonly DependencyProperty DecimalPlacesProperty = DependencyProperty.Register("DecimalPlaces", typeof(int), typeof(CogNumberBox), new PropertyMetadata(2));

        private static void ValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CogNumberBox me = d as CogNumberBox;
            if (me == null)
            {
                return;
            }

            // Builds "0." followed by DecimalPlaces zeros, so 2 places gives "0.00" and 3.14159
            // shows as "3.14".
            StringBuilder formatter = new StringBuilder("0.");

            for (int i = 0; i < me.DecimalPlaces; i++)
            {
                formatter.Append('0');
            }
            // Invariant culture keeps '.' as the separator whatever the user's locale.
            me.InnerTextBlock.Text = ((decimal)e.NewValue).ToString(formatter.ToString(), CultureInfo.InvariantCulture);
        }
	}
}
