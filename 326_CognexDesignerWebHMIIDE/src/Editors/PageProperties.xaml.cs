/*
 * Edits one WebPage in a modal dialog. The Loaded handler copies SelectedPage's size, colors,
 * border, title, mode and flags into the controls. The OK handler writes them back only when the
 * width, height and border-size boxes all parse as integers. SelectedPage must be set before the
 * window loads, since both handlers dereference it. Setting DialogResult ends the dialog.
 */
using System.Windows.Controls;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.WebHMI.Controls;
using System;
using Cognex.Designer.WebHMI.Controls.Internal;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace Cognex.Designer.WebHMI.IDE.Editors
{
    /// <summary>
    /// PageProperties.xaml 的交互逻辑
    /// </summary>
    public partial class PageProperties : DesignerDialogWindow
    {
        /// <summary>
        /// Guards InitializeEvents so a second call cannot attach the handlers again, which would
        /// make each run twice per event.
        /// </summary>
        private bool eventsInitialized;

        public PageProperties()
        {
            InitializeComponent();
            InitializeEvents();
        }

        public WebPage SelectedPage { get; set; }

        /// <summary>
        /// Initialize event handlers for UI elements on this window
        /// </summary>
        void InitializeEvents()
        {
            if (eventsInitialized)
            {
                return;
            }
            eventsInitialized = true;

            Loaded += PageProperties_Loaded;
            OkButtonClicked += OkButton_Click;
            CancelButtonClicked += CancelButton_Click;
        }

        private void PageProperties_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            WidthTB.Text = SelectedPage.Width.ToString();
            HeightTB.Text = SelectedPage.Height.ToString();
            try
            {
                // If a color conversion throws, the exception is discarded and the remaining
                // fields still load; a failure on the background color also skips the border
                // color.
                MyColorPicker.SelectedColor = SelectedPage.BackgroundColor.ToColor();
                BorderColorPicker.SelectedColor = SelectedPage.BorderColor.ToColor();
            }
            catch (Exception ex)
            {
            }
            txtTitle.Text = SelectedPage.Title;
            // The combo box index is taken as the PageMode numeric value, so item order must match
            // enum order; OK casts it back the same way.
            CboPageMode.SelectedIndex = (int)SelectedPage.Mode;
            ChkIsFitToScreen.IsChecked = SelectedPage.FitToScreen;
            ChkIsStartup.IsChecked = SelectedPage.IsDefault;
            BorderSizeTextBox.Text = SelectedPage.BorderSize.ToString();
        }

        /// <summary>
        /// Returns true on failure, painting the box white when it parses and light coral when it
        /// does not, e.g. for "12a".
        /// </summary>
        private bool IsNotInteger(TextBox tb, out int val)
        {
            if (int.TryParse(tb.Text, out val))
            {
                tb.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                return false;
            }

            tb.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightCoral);
            return true;
        }

        private void OkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            var fixyBtn = false;
            // The non-short-circuit |= validates and colors all three boxes, so every bad entry is
            // highlighted at once.
            fixyBtn |= IsNotInteger(WidthTB, out int width);
            fixyBtn |= IsNotInteger(HeightTB, out int height);
            fixyBtn |= IsNotInteger(BorderSizeTextBox, out int size);
            if (fixyBtn)
            {
                return;
            }

            SelectedPage.Width = width;
            SelectedPage.Height = height;
            // An unset picker sets the page color to null.
            SelectedPage.BackgroundColor = MyColorPicker.SelectedColor.HasValue ? (CjsColor)MyColorPicker.SelectedColor.Value : null;
            SelectedPage.BorderColor = BorderColorPicker.SelectedColor.HasValue ? (CjsColor)BorderColorPicker.SelectedColor.Value : null;
            SelectedPage.BorderSize = size;
            SelectedPage.SetTitle(txtTitle.Text);
            SelectedPage.Mode = (PageMode)CboPageMode.SelectedIndex;
            SelectedPage.FitToScreen = ChkIsFitToScreen.IsChecked ?? false;
            var isStartup = ChkIsStartup.IsChecked ?? false;
            // The service is called only when the startup state changes: checking makes this page
            // the default, and unchecking a current default passes it to FindAndSetNewDefaultPage.
            if (isStartup)
            {
                if (!SelectedPage.IsDefault)
                {
                    WebUIService.SetNewDefaultPage(SelectedPage);
                }
            }
            else
            {
                if (SelectedPage.IsDefault)
                {
                    WebUIService.FindAndSetNewDefaultPage(SelectedPage);
                }
            }

            this.DialogResult = true;
        }


        private void evPreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs args)
        {
            // Rejects typed text containing any non-digit, such as "-" or ".", so only unsigned
            // digits are typed into the integer boxes.
            Regex regex = new Regex("[^0-9]+");
            args.Handled = regex.IsMatch(args.Text);
        }

        private void CboEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            var mode = (PageMode)CboPageMode.SelectedItem;
            // Fixed and FullScreen clear and disable fit-to-screen; other modes re-enable it but
            // keep its current value.
            if (mode == PageMode.Fixed || mode == PageMode.FullScreen)
            {
                ChkIsFitToScreen.IsChecked = false;
                ChkIsFitToScreen.IsEnabled = false;
            }
            else
            {
                ChkIsFitToScreen.IsEnabled = true;
            }
        }

        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void ChkIsStartup_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ChkIsStartup.IsChecked ?? false)
            {
                // Checking startup resets the mode to PageMode's zero value.
                CboPageMode.SelectedItem = default(PageMode);
            }
        }
    }
}
