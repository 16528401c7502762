/*
 * Dialog for the 3D graphic settings. InitValues must be called before ShowDialog to fill the
 * working fields and controls. The handlers then update those fields as the user edits, and the
 * text boxes are checked when they lose focus, reverting invalid entries. Only an accepted edit
 * sets _hasChanged, OK returns true only in that case, and the caller then reads the internal
 * fields.
 */
namespace Cognex.VisionPro.RangeImageDisplay
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for ModelSettings.xaml
    /// </summary>
    internal partial class ModelSettings : System.Windows.Window
    {
        /// <summary>
        /// Set only by accepted edits; it decides whether OK reports true.
        /// </summary>
        private bool _hasChanged = false;
        /// <summary>
        /// Stops the focus-lost handlers from running again while they refocus the text box and
        /// show a message box.
        /// </summary>
        private bool _supressFocusLost = false;

        internal System.Drawing.Color _color;
        internal bool _autoResolution;
        internal bool _rangeWithGrey;
        internal float _opacity;
        internal double _resolution;
        #region Constructor
        internal ModelSettings()
        {   
            InitializeComponent();

            
        }
        #endregion

        #region Events Handler
        private void btnSelectColor_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDlg = new System.Windows.Forms.ColorDialog();
            colorDlg.Color = _color;
            if (colorDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _color = colorDlg.Color;
                // The preview shows the chosen color fully opaque.
                rectColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, _color.R, _color.G, _color.B));
                _hasChanged = true;
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // OK with no accepted change closes with false, so the caller does not reapply the
            // settings.
            if (!_hasChanged)
            {
                DialogResult = false;
                return;
            }
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        private void chkAutoResolution_Click(object sender, RoutedEventArgs e)
        {
            _autoResolution = (bool)chkAutoResolution.IsChecked;
            _hasChanged = true;
        }
        private void chkRangeWithGrey_Click(object sender, RoutedEventArgs e)
        {
            _rangeWithGrey = (bool)chkRangeWithGrey.IsChecked;
            _hasChanged = true;
        }


        private void txtOpacity_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // No check runs when focus moves to Cancel or to the main window, so the dialog can be
            // cancelled or left without an error.
            if (e.NewFocus == this.btnCancel || e.NewFocus is MainWindow || this._supressFocusLost)
                return;

            // Accepts numbers from 0 to 100 inclusive.
            if (!IsValidPercent(txtOpacity.Text))
            {
                this._supressFocusLost = true;
                txtOpacity.Focus();
                ShowInvalidData("Opacity", txtOpacity.Text);
                // Invalid text reverts to the last accepted value, rounded to a whole percent.
                txtOpacity.Text = ((int)Math.Round(_opacity * 100)).ToString();
                this._supressFocusLost = false;
                return;
            }

            // only mark as changed if the data is valid
            _hasChanged = true;
            // Stored as a fraction, so "75" becomes 0.75.
            _opacity = float.Parse(txtOpacity.Text) / 100;
        }

        private void txtResolution_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus == this.btnCancel || e.NewFocus is MainWindow || this._supressFocusLost)
                return;

            double res;
            if (!Double.TryParse(txtResolution.Text, out res))
            {
                this._supressFocusLost = true;
                txtResolution.Focus();
                ShowInvalidData("Resolution", txtResolution.Text);
                txtResolution.Text = _resolution.ToString();
                this._supressFocusLost = false;
                return;
            }

            // Zero and negative resolutions are rejected and the last accepted value is put back.
            if (res <= 0)
            {
                this._supressFocusLost = true;
                txtResolution.Focus();
                ShowInvalidData("Resolution", res.ToString());
                txtResolution.Text = _resolution.ToString();
                this._supressFocusLost = false;
                return;
            }


            // only mark as changed if the data is valid
            _hasChanged = true;
            _resolution = res;
        }
        #endregion

        #region Helper Function
        private void ShowInvalidData(string param, string value)
        {
            MessageBox.Show("Invalid data! (" + param + ": " + value + ")", "RangeImage Display", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        private bool IsValidPercent(string input)
        {
            double d;
            return (double.TryParse(input, out d) && d <= 100 && d >= 0);
        }
        private bool IsValidNatNum(string input)
        {
            int d;
            return (int.TryParse(input, out d) && d >= 0);
        }
        #endregion

        #region External Interface
        // used in mainWindow.cs
        internal void InitValues(System.Drawing.Color color, bool autoResolution, float opacity, bool hasGreyData, double resolution)
        { 
            _color = color;
            // Unlike the color picker preview, this keeps the color's alpha.
            rectColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));

            this._resolution = resolution;
            txtResolution.Text = _resolution.ToString();
            
            _autoResolution = autoResolution;
            chkAutoResolution.IsChecked = autoResolution;

            _opacity = opacity;
            // Shown as a rounded percent, so 0.756 becomes 76.
            txtOpacity.Text = ((int)Math.Round(opacity * 100)).ToString();

            
            _rangeWithGrey = hasGreyData;
            chkRangeWithGrey.IsChecked = hasGreyData;
        }
        #endregion
    }
}
