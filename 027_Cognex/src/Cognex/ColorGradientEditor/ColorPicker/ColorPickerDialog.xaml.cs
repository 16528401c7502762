using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.ColorGradientEditor.ColorPicker
{
    /// <summary>
    /// Interaction logic for ColorPickerDialog.xaml
    /// </summary>
    public partial class ColorPickerDialog : Window
    {
        public ColorPickerDialog(Color color)
        {
            InitializeComponent();

            // Set before the canvas so Color holds the preset even if the dialog is cancelled.
            this.Color = color;

            //add this for predefine color in dialog
            Canvas.SelectedColor = color;


        }

        private Color color;

        public Color Color
        {
            get
            {
                return  color ;
            }

            set
            {
                color = value;
            }
        }

        /// <summary>
        /// Color is left untouched here, so after Cancel it still holds the color passed to the
        /// constructor.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This function saves the color on Ok button click.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            //Save the selected color.
            this.Color = Canvas.SelectedColor.GetValueOrDefault();
            this.Close();
                      
        }



        
    }
}
