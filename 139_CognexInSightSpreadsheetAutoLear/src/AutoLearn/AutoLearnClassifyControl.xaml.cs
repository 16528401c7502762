using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Common.Wpf;
using Cognex.InSight.Controls.Wpf;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;

namespace Cognex.InSight.Spreadsheet.AutoLearn.WPF.AutoLearn
{
    /// <summary>
    /// Interaction logic for AutoLearnClassifyControl.xaml
    /// </summary>
    public partial class AutoLearnClassifyControl : UserControl
    {
        private AutoLearnClassifier _context;

        /// <summary>
        /// The add class button automation id
        /// </summary>
        public static readonly string AddClassAid = "AutoLearnClassifyControl_AddClass";

        /// <summary>
        /// The edit classes button automation id
        /// </summary>
        public static readonly string EditClassesAid = "AutoLearnClassifyControl_EditClasses";

        /// <summary>
        /// The next image automation id
        /// </summary>
        public static readonly string NextImageAid = "AutoLearnClassifyControl_NextImage";

        /// <summary>
        /// The classify tab control automation id.
        /// </summary>
        public static readonly string TabControlAid = "AutoLearnClassifyDialog_TabControl";

        /// <summary>
        /// The property sheet control automation id
        /// </summary>
        public static readonly string PropertySheetControlAid = "AutoLearnClassifyDialog_PropertySheetControl";

        /// <summary>
        /// The Next Image button in the property sheet automation id
        /// </summary>
        public static readonly string PropertySheetUnlabeledImagesNextImageButtonAid = "AutoLearnClassifyUnlabeledImagesPanel_NextImageButton";

        /// <summary>
        /// The Refresh button in the property sheet automation id
        /// </summary>
        public static readonly string PropertySheetImagesRefreshButtonAid = "AutoLearnClassifyImagesPanel_RefreshButton";

        /// <summary>
        /// The classify dialog window automation id
        /// </summary>
        public static readonly string PropertySheetDialogWindowAid = "AutoLearnClassifyDialog_Window";

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoLearnClassifyControl"/> class.
        /// </summary>
        public AutoLearnClassifyControl()
        {
            this.InitializeComponent();
            this.DataContextChanged += AutoLearnClassifyControl_DataContextChanged;
        }

        private async void AutoLearnClassifyControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A direct cast; a null context skips initialization.
            _context = (AutoLearnClassifier)this.DataContext;
            if (_context != null)
            {
                // Async void handler: an exception from Initialize is not caught here and surfaces
                // on the dispatcher.
                await _context.Initialize();
            }
        }

        /// <summary>
        /// This makes the tooltips more readable when adding a new class and after switching dialogs with a new class added.
        /// We want the text blocks and images to be either together and normal, or separated and vertical when needed.
        /// Thus we change the size of the text blocks and images so that the layout is uniform no matter if everything is crammed
        /// together or separated.
        /// </summary>
        private void AutoLearnClassifyControl_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var allControls = new List<TextBlock>{AddClassText, EditClassesText, NextImageText};
            var allImages = new List<Image>();
            allImages.Add(AddClassImage);
            allImages.Add(EditClassesImage);
            allImages.Add(NextButtonImage);

            Visibility visibility;
            Thickness imageMargin;
            Thickness tbMargin;
            // A text block whose desired width is below its actual width counts as cramped, and
            // then all labels are hidden and images pushed down together so the three stay
            // uniform.
            if (allControls.Any(textBlock => textBlock.DesiredSize.Width < textBlock.ActualWidth))
            {
                // This section configures the tooltips to be all veritcal when cramped
                visibility = Visibility.Hidden;
                imageMargin = new Thickness(0.0, 18, 0.0, 0.0);
                tbMargin = new Thickness(0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                // This section configures the tooltips to be all horizontal when not cramped
                visibility = Visibility.Visible;
                imageMargin = new Thickness(0.0, 5, 0.0, 2);
                tbMargin = new Thickness(0.0, 0.0, 0.0, 2);
            }

            // These are for setting the toolips once the layout has been decided
            foreach (var tb in allControls)
            {
                tb.Visibility = visibility;
                tb.Margin = tbMargin;
            }

            foreach (var image in allImages)
            {
                image.Margin = imageMargin;
            }
        }

        /// <summary>
        /// Handles the Click event of the Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The new class dialog gets the classifier so a class added there lands in this
            // control's context; it is null if no data context was set.
            var windows = new NewClassName(_context);            
            // The owner is set before the helper calls so the dialog centres over and stays above
            // this window.
            windows.Owner = Window.GetWindow(this);

            // Move windows within ez builder bounds.            
            DialogHelper.SetOwner(windows);

            // This is the correct way of opening the dialog with touch screen support.
            DialogHelper.ShowDialog(windows);
        }
    }
}
