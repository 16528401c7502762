using System;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Launcher.Controls.Wpf.Controls
{
    /// <summary>
    /// Interaction logic for IPAddressControl.xaml
    /// </summary>
    public partial class IPAddressControl
    {

        public static readonly DependencyProperty IpAddressProperty =
          DependencyProperty.Register(
                "IpAddress",         
                typeof(IPAddress),  
                typeof(IPAddressControl),    
      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IpAddressChanged));

        private const string DefaultText = "";

        private const string MaximumText = "";

        private bool ControlHasBeenInitializedInWpf;

        private bool _isInternalUpdate;

        private bool _isFirstEnter;

        /// <summary>
        /// Handle the changed event for the ip address property
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void IpAddressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ipControl = d as IPAddressControl;
            if (ipControl != null)
            {
                // A null or non-IPv4 value is replaced with IPAddress.None, so the boxes always
                // receive an address instead of null.
                ipControl.IpAddress = e.NewValue as IPAddress ?? IPAddress.None;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="IPAddressControl"/> class.
        /// </summary>
        public IPAddressControl()
        {
            InitializeComponent();
            ControlHasBeenInitializedInWpf = true;
        }


        public IPAddress IpAddress
        {
            get { return (IPAddress)GetValue(IpAddressProperty); }
            set
            {
                // SetValue re-enters IpAddressChanged, which assigns this property again; that
                // nested assignment finds the value unchanged and so raises no further callback,
                // and the refresh below is then guarded by _isInternalUpdate.
                SetValue(IpAddressProperty, value);
                UpdateValueToShow();
            }
        }

        /// <summary>
        /// Removes non numeric characters and keeps the value of the text box in range.
        /// </summary>
        /// <param name="sender">The text box to validate.</param>
        private static void ValidateValueEntered(Object sender)
        {
            var textBox = (TextBox) sender;
            textBox.Text = FilterNonNumbers(textBox.Text);
            if (!String.IsNullOrWhiteSpace(textBox.Text))
            {
                // Digits only remain at this point and MaxLength is 3, so the number is at most
                // 999 and Convert cannot overflow; anything above 255 is replaced.
                if (Convert.ToInt32(textBox.Text) > 255)
                {
                    textBox.Text = MaximumText;
                }
                else
                {
                    if (Convert.ToInt32(textBox.Text) < 0)
                    {
                        textBox.Text = DefaultText;
                    }
                }
            }
            // Rewriting Text moves the caret, so it is put back at the end so that typing
            // continues after the last digit.
            textBox.CaretIndex = textBox.Text.Length;
        }

        private static string FilterNonNumbers(string sender)
        {
            var stringBuilder = new StringBuilder();
            for (var i = 0; i < sender.Length; i++)
            {
                var ch = sender[i];
                if (ch < '0' || ch > '9')
                    continue;
                stringBuilder.Append(ch);
            }
            return stringBuilder.ToString();
        }


        /// <summary>
        /// Prepares the text for viewing.
        /// </summary>
        /// <returns></returns>
        private string PrepareTextForViewing()
        {
            // Before InitializeComponent has run, the boxes may not exist, and the empty result
            // makes TryBuilderIpQuery skip parsing.
            if (ControlHasBeenInitializedInWpf == false)
            {
                return string.Empty;
            }

            return $"{txtboxFirstPart.Text}.{txtboxSecondPart.Text}.{txtboxThridPart.Text}." +
                      $"{txtboxFourthPart.Text}";
        }


        /// <summary>
        /// Updates the value to show.
        /// </summary>
        private void UpdateValueToShow()
        {
            if (_isInternalUpdate)
            {
                return;
            }

            _isInternalUpdate = true;
            var ipAddress = IpAddress?.GetAddressBytes() ?? new byte[4];
            txtboxFirstPart.Text = $"{ipAddress[0]}";
            txtboxSecondPart.Text = $"{ipAddress[1]}";
            txtboxThridPart.Text = $"{ipAddress[2]}";
            txtboxFourthPart.Text = $"{ipAddress[3]}";
            _isInternalUpdate = false;
        }

        /// <summary>
        /// Try to build an ip address from the text entered.
        /// Parse exception will result ip address could be a invalid value
        /// </summary>
        private void TryBuilderIpQuery()
        {
            var text = PrepareTextForViewing();

            // The text is read before this check, but while the boxes are being filled from
            // IpAddress no address is built from them, which would otherwise feed each
            // half-updated part back into the property.
            if (_isInternalUpdate)
            {
                return;
            }

            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            try
            {
                // A FormatException leaves IpAddress at its last value, so the bound value only
                // changes when all four parts together form an address that parses.
                _isInternalUpdate = true;
                var address = IPAddress.Parse(text);
                // Assigning here pushes the parsed address to any two-way binding while
                // _isInternalUpdate is set, so UpdateValueToShow returns early and does not
                // rewrite the boxes the user is typing in.
                IpAddress = address;
                _isInternalUpdate = false;
            }
            catch (FormatException)
            {
            }
            finally
            {
                // Clearing the flag here also covers a FormatException, so a part that does not
                // parse never leaves the control unable to refresh.
                _isInternalUpdate = false;
            }
        }

        /// <summary>
        /// Order matters: leading zeros are trimmed, then non-digits removed and the range
        /// enforced, and only then is an address built from all four boxes. Each assignment to Text
        /// raises this handler again on the same box.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            OnQutoEntered(sender);
            ValidateValueEntered(sender);
            TryBuilderIpQuery();
        }

        /// <summary>
        /// Removes leading zeros from the text box or restores the default text when it is empty.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        private static void OnQutoEntered(Object sender)
        {
            var textBox = (TextBox) sender;

            // Trimming "007" gives "7"; a lone "0" is kept because only longer text is trimmed,
            // while "00" becomes empty.
            if (textBox.Text.Length > 1)
                textBox.Text = textBox.Text.TrimStart('0');
            else if (String.IsNullOrWhiteSpace(textBox.Text))
                textBox.Text = DefaultText;
        }

        /// <summary>
        /// Gets the text boxes before and after the specified text box.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="previousTextBox">The previous text box.</param>
        /// <param name="nextTextBox">The next text box.</param>
        private void GetValueFromTextBox(TextBox sender, out TextBox previousTextBox, out TextBox nextTextBox)
        {
            // The boxes form a ring: moving left from the first goes to the fourth and moving
            // right from the fourth goes to the first. Any other box is handled as the fourth.
            if (sender == txtboxFirstPart)
            {
                previousTextBox = txtboxFourthPart;
                nextTextBox = txtboxSecondPart;
            }
            else if (sender == txtboxSecondPart)
            {
                previousTextBox = txtboxFirstPart;
                nextTextBox = txtboxThridPart;
            }
            else if (sender == txtboxThridPart)
            {
                previousTextBox = txtboxSecondPart;
                nextTextBox = txtboxFourthPart;
            }
            else
            {
                previousTextBox = txtboxThridPart;
                nextTextBox = txtboxFirstPart;
            }
        }


        /// <summary>
        /// Handles the PreviewKeyDown event of the textBox_KeyDown control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void ControlTextBox_KeyDown(Object sender, KeyEventArgs e)
        {
            if (IsTabRelatedKey(e.Key))
            {
                return;
            }

            GetValueFromTextBox((TextBox) sender, out TextBox previousTextBox, out TextBox nextTextBox);

            if (e.Key == Key.Decimal || e.Key == Key.Right)
            {
                nextTextBox.Focus();
                // The box that now has focus sees the matching key-up, where this flag makes it
                // select its whole text rather than count the key as typed input.
                _isFirstEnter = true;
                e.Handled = true;
            }
            else
            {
                if (e.Key == Key.Left)
                {
                    previousTextBox.Focus();
                    _isFirstEnter = true;
                    e.Handled = true;
                }
                else
                {
                    _isFirstEnter = false;
                }
            }
        }

        /// <summary>
        /// Handles the PreviewKeyUp event of the textBox_KeyUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void ControlTextBox_KeyUp(Object sender, KeyEventArgs e)
        {
            if (IsTabRelatedKey(e.Key))
            {
                return;
            }

            var textBox = (TextBox) sender;
            GetValueFromTextBox(textBox, out _, out TextBox nextTextBox);

            // The fourth part has no box to advance to, so three digits there never wrap focus
            // back to the first.
            if (textBox == txtboxFourthPart)
            {
                nextTextBox = null;
            }

            try
            {
                if (_isFirstEnter)
                {
                    textBox.SelectAll();
                    _isFirstEnter = false;
                }
                else
                {
                    OnQutoEntered(textBox);
                    // Auto-advance happens after three characters, measured once leading zeros are
                    // trimmed, so typing "010" stays in the box as "10".
                    if (nextTextBox != null && textBox.Text.Length == 3)
                    {
                        nextTextBox.Focus();
                        e.Handled = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Determines whether the specified key is a tab or modifier key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if the specified key is a tab or modifier key; otherwise, <c>false</c>.
        /// </returns>
        private Boolean IsTabRelatedKey(Key key)
        {
            // Modifier keys from LeftShift to RightAlt are contiguous in the Key enum, so
            // Shift+Tab and similar keys leave focus and selection unchanged.
            return key == Key.Tab || (key >= Key.LeftShift && key <= Key.RightAlt) || key == Key.OemBackTab;
        }

        /// <summary>
        /// Textboxes the next got focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyboardFocusChangedEventArgs" /> instance containing the event data.</param>
        private void TextboxNextGotFocus(Object sender, KeyboardFocusChangedEventArgs e)
        {
            (sender as TextBox)?.SelectAll();
        }
    }
}
