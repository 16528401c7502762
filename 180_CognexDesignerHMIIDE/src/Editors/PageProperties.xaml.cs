/*
 * Dialog for editing a page's title, startup flag, mode, background color, position and size. On
 * load, LoadProperties copies values from SelectedPage into the controls. OK writes them back and
 * sets DialogResult to true, while Cancel only sets it to false. SelectedPage must be assigned
 * before the window loads, because the load and OK handlers read it without a null check.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Editors.TypeEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.Themes.Controls;
using Cognex.Diagnostics.Logging;
using Page = Cognex.Designer.HMI.Controls.Internal.Page;

namespace Cognex.Designer.HMI.IDE.Editors
{
    /// <summary>
    /// Interaction logic for PageProperties.xaml
    /// </summary>
    public partial class PageProperties : DesignerDialogWindow
    {
        private readonly ILogger _log;
        /// <summary>
        /// Guards WireEvents so the handlers are attached at most once. A second attach would make
        /// each event run its handler twice.
        /// </summary>
        private bool _eventsWired;

        public PageProperties()
        {
            _log = LogManager.GetLogger<PageProperties>();
            InitializeComponent();
            WireEvents();
        }
        private Page _selectedPage;

        public Page SelectedPage
        {
            get { return _selectedPage; }
            set { _selectedPage = value; }
        }

        private void WireEvents()
        {
            if (_eventsWired)
            {
                return;
            }
            _eventsWired = true;
            Loaded += LoadProperties;
            OkButtonClicked += OnOkButtonClicked;
            CancelButtonClicked += OnCancelButtonClicked;
        }

        private void OnOkButtonClicked(object c, RoutedEventArgs e)
        {
            // pagePosition was pointed at the page on load with AutoUpdate off, so its position
            // and size values reach the page only here, on OK.
            SelectedPage.X = pagePosition.PageX;
            SelectedPage.Y = pagePosition.PageY;
            SelectedPage.Width = pagePosition.PageWidth;
            SelectedPage.Height = pagePosition.PageHeight;

                SelectedPage.SetTitle(txtTitle.Text);

                SelectedPage.IsDefault = Convert.ToBoolean(ChkIsStartup.IsChecked);

                // The mode is cast straight from the combo index, so the item order in the combo
                // must match the PageMode enum values. LoadProperties relies on the same mapping
                // in reverse.
                SelectedPage.Mode = (PageMode) CboPageMode.SelectedIndex;

                // A null SelectedColor (nothing picked) leaves the page's existing background
                // unchanged.
                if (MyColorPicker.SelectedColor != null)
                {
                    SelectedPage.BackgroundColor = (Color) MyColorPicker.SelectedColor;
                }

            DialogResult = true;
        }

        private void OnCancelButtonClicked(object c, RoutedEventArgs e)
        {
            DialogResult = false;
        }


        private void LoadProperties(object c, RoutedEventArgs e)
        {
            txtTitle.Text = SelectedPage.Title;
            ChkIsStartup.IsChecked = SelectedPage.IsDefault;
            CboPageMode.SelectedIndex = (int) SelectedPage.Mode;

            // A failure while applying the background color is logged at debug level and does not
            // stop the rest of the load.
            try
            {
                MyColorPicker.SelectedColor = SelectedPage.BackgroundColor;
            }
            catch (Exception ex)
            {
                _log.DebugException("Error loading background color", ex);
            }

            pagePosition.AutoUpdate = false;
            pagePosition.SelectedElement = SelectedPage;
        }

        private void ChkIsStartup_Checked(object c, RoutedEventArgs e)
        {
            // Only checking the box forces a mode; unchecking it leaves the mode as it is.
            if (ChkIsStartup.IsChecked != true)
                return;
            CboPageMode.SelectedItem = PageMode.FixedSize;
        }
    }
}
