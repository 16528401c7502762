using Cognex.Common.Wpf;
using Cognex.Designer.UI.Utils;
using Cognex.Foundations.Wpf.Controls;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.InSight.Spreadsheet.AutoLearn.WPF.AutoLearn
{
    /// <summary>
    /// The UserControl for the AutoLearn classify and edit classes page
    /// </summary>
    public partial class AutoLearnClassesEditControl : UserControl
    {
        /// <summary>
        /// The unlabel images button automation id
        /// </summary>
        public static string UnlabelImagesButtonAid = "AutoLearnClassifyEditControl_UnlabelImagesButton";

        /// <summary>
        /// The remove images button automation id
        /// </summary>
        public static string RemoveImagesButtonAid = "AutoLearnClassifyEditControl_RemoveImagesButton";

        /// <summary>
        /// The selected label combo box automation id
        /// </summary>
        public static string SelectedLabelAid = "AutoLearnClassifyEditControl_SelectedLabelComboBox";

        /// <summary>
        /// The apply label button automation id
        /// </summary>
        public static string ApplyLabelButtonAid = "AutoLearnClassifyEditControl_ApplyLabelButton";

        /// <summary>
        /// The delete class button automation id
        /// </summary>
        public static string DeleteClassButtonAid = "AutoLearnClassifyEditControl_DeleteClassButton";

        /// <summary>
        /// The displayed image automation id
        /// </summary>
        public static string DisplayedTrainingImageAid = "AutoLearnClassifyEditControl_DisplayedTrainingImage";

        /// <summary>
        /// The classify panel automation id
        /// </summary>
        public static string ClassifyPanelAid = "AutoLearnClassifyEditControl_ClassifyPanel";

        /// <summary>
        /// The not trained alert automation id.
        /// </summary>
        public static string NotTrainedAlertTextBlock = "AutoLearnClassifyEditControl_NotTrainedAlertTextBlock";

        /// <summary>
        /// The edit classes control automation id
        /// </summary>
        public static string EditClassesControlAid = "AutoLearnClassifyEditControl_EditClassesControl";

        /// <summary>
        /// The import button automation id
        /// </summary>
        public static string ImportButtonAid = "AutoLearnClassifyEditControl_ImportButton";

        /// <summary>
        /// The labeled below threshold image automation id
        /// </summary>
        public static string LabeledBelowThresholdImageAid = "AutoLearnClassifyEditControl_LabeledBelowThresholdImage";

        /// <summary>
        /// The remove unlabeled images automation id
        /// </summary>
        public static string RemoveUnlabeledImagesButtonAid = "AutoLearnClassifyEditControl_RemoveUnlabeledImagesButton";

        /// <summary>
        /// The allow images batch import dependency property
        /// </summary>
        public static readonly DependencyProperty AllowImageBatchImportProperty = DependencyProperty.Register(nameof(AllowImageBatchImport),
            typeof(bool), typeof(AutoLearnClassesEditControl), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Gets the list of alerts for untrained images
        /// </summary>
        /// <returns>The alert array</returns>
        public static string[] UntrainedImagesAlerts => new string[2] { Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.UntrainedImagesAlertEzb, Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.UntrainedImagesAlertSs };

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoLearnClassesEditControl"/> class.
        /// </summary>
        public AutoLearnClassesEditControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the image batch import option should be shown or not.
        /// </summary>
        /// <value>
        ///     <c>true</c> to enable import button; otherwise, <c>false</c>.
        /// </value>
        public bool AllowImageBatchImport
        {
            get { return (bool)this.GetValue(AllowImageBatchImportProperty); }
            set { this.SetValue(AllowImageBatchImportProperty, value); }
        }

        private void Import_OnClick(object sender, RoutedEventArgs e)
        {
            // Assumes the data context is an AutoLearnClassifier; any other type throws on the
            // cast.
            var classifier = (AutoLearnClassifier)this.DataContext;

            using (var dialog = new CommonOpenFileDialog())
            {
                // Common select file configuration. Note this prevents uninitialized network drives being shown.
                dialog.Title = Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties.Resources.SelectImagesToImport;
                dialog.IsFolderPicker = false;
                dialog.AddToMostRecentlyUsedList = false;
                dialog.AllowNonFileSystemItems = false;
                dialog.EnsureFileExists = true;
                dialog.EnsurePathExists = true;
                dialog.EnsureReadOnly = false;
                dialog.Multiselect = true;
                dialog.ShowPlacesList = true;
                // The dialog reopens in the folder of the previous import, which is updated below
                // only after a successful pick.
                dialog.InitialDirectory = classifier.LastImportDirectory;
                dialog.Filters.Add(new CommonFileDialogFilter(Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.ImageFiles, Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.ImageFileExtensions));
                dialog.Filters.Add(new CommonFileDialogFilter(Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.BitmapFiles, Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.BitmapFileExtensions));
                dialog.Filters.Add(new CommonFileDialogFilter(Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.JpegFiles, Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.JpegFileExtensions));
                // Inside the shell the dialog is parented to the shell's main window handle;
                // otherwise to the application's main WPF window, so the dialog stays modal to the
                // right window.
                IntPtr handle = Cognex.Common.Wpf.DialogHelper.IsInsideShell
                    ? Cognex.Common.Wpf.DialogHelper.MainWindowHandle
                    : new WindowInteropHelper(Application.Current.MainWindow).Handle;
                if (dialog.ShowDialog(handle) == CommonFileDialogResult.Ok)
                {
                    // Import is skipped silently when the command refuses the chosen files.
                    if (classifier.ImportImages.CanExecute(dialog.FileNames))
                    {
                        try
                        {
                            // With multiselect all files share one folder, so the first file's
                            // directory is remembered for next time, before the import runs so it
                            // is kept even if the import throws.
                            var directory = System.IO.Path.GetDirectoryName(dialog.FileNames.First());
                            classifier.LastImportDirectory = directory;
                            classifier.ImportImages.Execute(dialog.FileNames);
                        }
                        catch (Exception)
                        {
                            // Any import failure is reported to the user as one generic error; the
                            // exception itself is not shown.
                            MessageBoxHelper.ShowError(Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.ImportFailedMessage, Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources.ImportFailedCaption);
                        }
                    }
                }
            }
        }
    }
}
