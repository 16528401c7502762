/*
 * A modal WPF dialog for editing a Cog3DLighting object. The caller sets Subject before the window
 * loads, and Grid_Loaded then copies its direction, position, range, cone angles, type and color
 * into the controls. Color and lighting type are written back to the subject as soon as they
 * change. The numeric and vector fields are written back only when OK is pressed and all five of
 * them pass validation. Each text box also re-checks its own value when it loses keyboard focus,
 * and shared state in _supressFocusLost stops those checks from firing again while an error is
 * being shown.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro3D;
using System.Text.RegularExpressions;
using System;
using System.Windows.Media;
using System.Windows.Input;
using Cognex.VisionPro.Internal;
namespace Cognex.VisionPro.RangeImageDisplay
{

    internal partial class LightingSettings : Window
    {
        /// <summary>
        /// Set while a failed field is re-focused and its message box is shown. Both actions move
        /// keyboard focus, which raises LostKeyboardFocus on the boxes again; this flag stops those
        /// nested calls from validating and opening more message boxes.
        /// </summary>
        private bool _supressFocusLost = false;
        /// <summary>
        /// The lighting being edited. It is edited in place, not copied, so changes apply to the
        /// caller's object.
        /// </summary>
        private Cog3DLighting _subject;
        internal LightingSettings()
        {
            InitializeComponent();
        }
        private void ShowInvalidData(string param, string value)
        {
            MessageBox.Show(string.Format("Invalid data! ({0}: {1})", param, value),
                "RangeImage Display", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Splits on commas, parentheses and spaces, so "(1.5, -2,3)" gives the tokens "1.5", "-2"
        /// and "3". It is only called after IsValidVector has passed, which guarantees three
        /// numeric tokens. The en-GB culture fixes '.' as the decimal separator, matching the
        /// regex.
        /// </summary>
        private Cog3DVect3 ToVector3D(string input)
        {
            // input format: (x,y,z) and can have spaces before and after comma
            string[] tokens = input.Split(new char[] { ',', '(', ')', ' ' },
                StringSplitOptions.RemoveEmptyEntries);
            double x = double.Parse(tokens[0],
                new System.Globalization.CultureInfo("en-GB"));
            double y = double.Parse(tokens[1],
                new System.Globalization.CultureInfo("en-GB"));
            double z = double.Parse(tokens[2],
                new System.Globalization.CultureInfo("en-GB"));

            return new Cog3DVect3(x, y, z);
        }
        /// <summary>
        /// Uses up to 17 fractional digits and drops trailing zeros, so (1.0, 0.25, -3) becomes
        /// "(1,0.25,-3)". That text uses no spaces and a '.' separator, so it passes IsValidVector
        /// unchanged.
        /// </summary>
        private string FromVector3D(Cog3DVect3 input)
        {
            return string.Format(new System.Globalization.CultureInfo("en-GB"),
                "({0:0.#################},{1:0.#################},{2:0.#################})",
                input.X, input.Y, input.Z);
        }
        /// <summary>
        /// Allows at most one space or tab on each side of a comma, and requires a digit before any
        /// decimal point. "(1, -2.5,3)" passes, while "(.5,1,1)", "1,2,3" and exponent forms fail.
        /// </summary>
        private bool IsValidVector(string input)
        {
            // This is general expression for recognizing vector in format (x,y,z) where 
            // x, y and z can be either positive or negative integer or floating point value
            string validation = @"^\(([+-]?[\d]+([\.][\d]+)?)[ \t]?,[ \t]?"
                + @"([+-]?[\d]+([\.][\d]+)?)[ \t]?,[ \t]?([+-]?[\d]+([\.][\d]+)?)\)$";
            Regex test = new Regex(validation, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match m = test.Match(input);
            return m.Success;
        }
        /// <summary>
        /// Reads _subject without a null check, so Subject must be assigned before the window is
        /// shown. The combo box index is taken to equal the integer value of the lighting type
        /// enum.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            txtDirection.Text = string.Format("{0}", FromVector3D(_subject.Direction));
            txtPosition.Text = string.Format("{0}", FromVector3D(_subject.Position));
            txtRange.Text = _subject.Range.ToString();
            txtInnerCone.Text = _subject.InnerCone.ToString();
            txtOuterCone.Text = _subject.OuterCone.ToString();
            cbType.SelectedIndex = (int)_subject.LightingType;
            rectColor.Fill = new SolidColorBrush(_subject.Color);
        }
        #region Button handlers
        /// <summary>
        /// The channels are copied one by one between the WPF Media color and the WinForms Drawing
        /// color, so alpha survives the round trip. The new color is stored right away and is not
        /// undone by Cancel.
        /// </summary>
        private void btnColor_Click(object sender, RoutedEventArgs e)
        {
            if (_subject != null)
            {
                System.Windows.Forms.ColorDialog colorDlg = new System.Windows.Forms.ColorDialog();
                colorDlg.Color = System.Drawing.Color.FromArgb(_subject.Color.A,
                    _subject.Color.R, _subject.Color.G, _subject.Color.B);
                if (colorDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _subject.Color = Color.FromArgb(colorDlg.Color.A,
                        colorDlg.Color.R, colorDlg.Color.G, colorDlg.Color.B);
                    rectColor.Fill = new SolidColorBrush(_subject.Color);
                }
            }
        }
        /// <summary>
        /// Applies immediately, like the color, so Cancel does not restore the previous type.
        /// </summary>
        private void cbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_subject != null)
            {
                _subject.LightingType = (Cog3DLightingTypeConstants)cbType.SelectedIndex;
            }
        }

        /// <summary>
        /// All five fields are checked before any are assigned. A single bad field therefore leaves
        /// position, direction, range and cones untouched. TryParse and the later Parse calls both
        /// use the current culture, so a value that passes the check parses the same way.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (_subject == null)
            {
                DialogResult = false;
                return;
            }
            double aDouble;
            if (double.TryParse(txtRange.Text, out aDouble) &&
                double.TryParse(txtInnerCone.Text, out aDouble) &&
                double.TryParse(txtOuterCone.Text, out aDouble) &&
                IsValidVector(txtPosition.Text) && IsValidVector(txtDirection.Text))
            {
                // Here IsValidVector has already succeeded for both vector strings, so ToVector3D
                // receives well-formed input.
                _subject.Direction = ToVector3D(txtDirection.Text);
                _subject.Position = ToVector3D(txtPosition.Text);
                _subject.LightingType = (Cog3DLightingTypeConstants)cbType.SelectedIndex;

                _subject.Range = double.Parse(txtRange.Text);
                _subject.InnerCone = double.Parse(txtInnerCone.Text);
                _subject.OuterCone = double.Parse(txtOuterCone.Text);
                DialogResult = true;
            }
            else ShowInvalidData("Model settings", "");
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        #endregion

        #region Focus lost handlers
        /// <summary>
        /// Focus moving to Cancel or to the main window is ignored, so the user can still leave the
        /// dialog while the field is invalid. On failure, focus is pulled back to the box before
        /// the error appears.
        /// </summary>
        private void txtPosition_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Check all other controls that we don't want to validate focus on:
            if (e.NewFocus == btnCancel || e.NewFocus is MainWindow || _supressFocusLost)
                return;
            // Check for correct values
            if (!IsValidVector(txtPosition.Text))
            {
                // Raised before Focus() and lowered only after the modal message box closes,
                // covering every focus change caused by the error display.
                _supressFocusLost = true;
                txtPosition.Focus();
                ShowInvalidData("Position", txtPosition.Text);
                _supressFocusLost = false;
            }
        }

        private void txtDirection_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Check all other controls that we don't want to validate focus on:
            if (e.NewFocus == btnCancel || e.NewFocus is MainWindow || _supressFocusLost)
                return;
            // Check for correct values
            if (!IsValidVector(txtDirection.Text))
            {
                _supressFocusLost = true;
                txtDirection.Focus();
                ShowInvalidData("Direction", txtDirection.Text);
                _supressFocusLost = false;
            }
        }
        /// <summary>
        /// Accepts any text that double.TryParse accepts in the current culture. No range is
        /// checked, so negative or reversed cone values still pass.
        /// </summary>
        private void txtInnerCone_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Check all other controls that we don't want to validate focus on:
            if (e.NewFocus == btnCancel || e.NewFocus is MainWindow || _supressFocusLost)
                return;
            // Check for correct values
            double value;
            if (!double.TryParse(txtInnerCone.Text, out value))
            {
                _supressFocusLost = true;
                txtInnerCone.Focus();
                ShowInvalidData("Inner cone", txtInnerCone.Text);
                _supressFocusLost = false;
            }
        }
        private void txtOuterCone_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Check all other controls that we don't want to validate focus on:
            if (e.NewFocus == btnCancel || e.NewFocus is MainWindow || _supressFocusLost)
                return;
            // Check for correct values
            double value;
            if (!double.TryParse(txtOuterCone.Text, out value))
            {
                _supressFocusLost = true;
                txtOuterCone.Focus();
                ShowInvalidData("Outer cone", txtOuterCone.Text);
                _supressFocusLost = false;
            }
        }
        private void txtRange_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Check all other controls that we don't want to validate focus on:
            if (e.NewFocus == btnCancel || e.NewFocus is MainWindow || _supressFocusLost)
                return;
            // Check for correct values
            double value;
            if (!double.TryParse(txtRange.Text, out value))
            {
                _supressFocusLost = true;
                txtRange.Focus();
                ShowInvalidData("Range", txtRange.Text);
                _supressFocusLost = false;
            }
        }
        #endregion

        /// <summary>
        /// Must be set before the window loads. btnOK_Click closes with DialogResult false while
        /// this is null.
        /// </summary>
        internal Cog3DLighting Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
    }

}
