/*
 * Dialog window that edits a Page: when it loads it copies the page's position, size, title, mode,
 * startup flag and background color into its controls, and the OK handler writes them back before
 * closing with a true result, while Cancel closes with false. SelectedPage must be set before the
 * window loads, because the Loaded handler reads it. Page mode and combo box position are linked
 * by casting the enum to and from SelectedIndex, so the combo's item order has to follow the
 * PageMode values.
 */
using Cognex.Designer.HMI.Controls;
using Cognex.Designer.HMI.Controls.Internal;
using System;
using System.Windows.Media;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.HMI.Internal;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.HMI.IDE.Editors
{
    /// <summary>
    /// Interaction logic for PageProperties.xaml
    /// </summary>
    public partial class PageProperties : DesignerDialogWindow
    {
        private readonly ILogger logger;

        /// <summary>
        /// Contructor for the PageProperties class
        /// </summary>
        public PageProperties()
        {
            logger = LogManager.GetLogger<PageProperties>();

            InitializeComponent();

            // The OK and Cancel events come from the base dialog. Each handler sets DialogResult,
            // which closes a dialog opened with ShowDialog.
            base.OkButtonClicked += PropertyWindow_OkButtonClicked;
            base.CancelButtonClicked += PropertyWindow_CancelButtonClicked;
            this.Loaded += PagePropertyWindow_Loaded;
        }

        /// <summary>
        /// Gets or sets the page object that is being modified
        /// </summary>
        public Page SelectedPage { get; set; }

        void PropertyWindow_OkButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Position and size come from the pagePosition control, which the Loaded handler
            // pointed at this page.
            SelectedPage.X = pagePosition.PageX;
            SelectedPage.Y = pagePosition.PageY;
            SelectedPage.Width = pagePosition.PageWidth;
            SelectedPage.Height = pagePosition.PageHeight;
            // Convert.ToBoolean turns a null (indeterminate) check state into false.
            SelectedPage.IsDefault = Convert.ToBoolean(ChkIsStartup.IsChecked);

            Color? newColor = MyColorPicker.SelectedColor;
            // When no color is picked, the page keeps its current background.
            if (newColor != null)
            {
                SelectedPage.BackgroundColor = (Color)newColor;
            }
            SelectedPage.SetTitle(txtTitle.Text);
            // SelectedIndex is cast straight to PageMode, so index 0 becomes enum value 0, and so
            // on.
            SelectedPage.Mode = (PageMode)CboPageMode.SelectedIndex;
            this.DialogResult = true;
        }

        void PropertyWindow_CancelButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
        }


        /// <summary>
        /// When the box is checked, the mode is forced back to Standard.
        /// </summary>
        void ChkIsStartup_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            //If we are the default page then we have to be the startup page dingbat!
            if (ChkIsStartup.IsChecked == true)
            {
                CboPageMode.SelectedItem = PageMode.Standard;
            }

        }

        private void PagePropertyWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // AutoUpdate is switched off before the page is assigned. The page's X, Y, Width and
            // Height are written only in the OK handler.
            this.pagePosition.AutoUpdate = false;
            this.pagePosition.SelectedElement = this.SelectedPage;
            this.txtTitle.Text = SelectedPage.Title;
            CboPageMode.SelectedIndex = (int)SelectedPage.Mode;
            ChkIsStartup.IsChecked = SelectedPage.IsDefault;

            try
            {
                // If setting the picker's color throws, the error is logged at debug level and
                // ignored, so the dialog still opens with the other fields filled.
                MyColorPicker.SelectedColor = SelectedPage.BackgroundColor;
            }
            catch (Exception ex)
            {
                logger.DebugException("The background color is invalid", ex);
            }
        }
    }
}
