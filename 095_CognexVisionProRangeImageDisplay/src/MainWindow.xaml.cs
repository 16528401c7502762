/*
 * Shows 16-bit range images from a VisionPro image database in a 3D display, one image at a time.
 * Opening a file through the dialog stores it in _currentFile, sizes the scroll bar to its image
 * count and shows image 0. Moving the scroll bar loads other indices through OpenImage. Each shown
 * image becomes a Cog3DRangeImageGraphic built from the stored color, opacity and range-with-grey
 * choice. The settings dialog writes new values back into those fields, and updateGraphicProps
 * then either edits the current graphic or rebuilds it. The open file is closed when another one
 * is opened and when the window closes.
 */
namespace Cognex.VisionPro.RangeImageDisplay
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Threading;

    using System.Windows.Media.Media3D;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.ImageFile;
    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro3D;
    using System.Diagnostics;
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        #region Private Members
        public MainWindow()
        {
            InitializeComponent();
            this.cog3DDisplayV2.DisplaySpaceName3D = ".";
            // Links the status bar to this display so it reports on it.
            this.cog3DDisplayV2StatusBar.Display = this.cog3DDisplayV2;
            try
            {
                // StartupPath comes from Windows Forms. If reading it throws, HELP_FILE stays
                // null; File.Exists(null) then returns false in miUsingViewer_Click, so help falls
                // back to the CHM page.
                this.HELP_FILE = System.Windows.Forms.Application.StartupPath + "\\" + HELP_FILE_NAME;
            }
            catch { }
            
        }
        /// <summary>
        /// The image database currently open, or null; this window closes it when it is replaced
        /// and when the window closes.
        /// </summary>
        private CogImageFile _currentFile = null;
        /// <summary>
        /// Owner window for the CHM help, reused until it is disposed.
        /// </summary>
        private System.Windows.Forms.Form _helpOwnerForm;
        private const string HELP_FILE_NAME = "3DViewer.html";
        private readonly string HELP_FILE;


        #endregion

        #region Private Methods
        /// <summary>
        /// Opens the Image File
        /// </summary>
        /// <param name="id"></param>
        private void OpenImage(CogImageFile imageFile, Int32 id)
        {
            try
            {
                // The wait cursor is reset in finally, so an exception while reading the image
                // does not leave it set.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Open the image:
                if (imageFile != null)
                {
                    // Entries that are not CogImage16Range, such as plain grey images, give null
                    // here.
                    CogImage16Range rangeImage = imageFile[id] as CogImage16Range;
                    if (rangeImage != null)
                    {
                        // Kept so updateGraphicProps can rebuild the graphic when the grey mode
                        // changes, without reading the file again.
                        gRangeImage = rangeImage;
                        displayRangeImage(gRangeImage);
                    }
                    else // It was not a valid 3D image
                    {
                        // Clearing stops the previous image from staying visible under the new
                        // index.
                        cog3DDisplayV2.Clear();
                        System.Windows.Forms.MessageBox.Show("Image[" + id.ToString() + "] does not contain 3D data...");
                    }
                }
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            // Runs only if no exception escaped above; the title is built from _currentFile rather
            // than imageFile, so the two must refer to the same file.
            UpdateOpenedFileName(id);
        }

        /// <summary>
        /// Replaces everything on the display with a new graphic for img, with drawing switched off
        /// so the clear and add are rendered together. If createRangeImageGraphics returns null
        /// after a failed grey split, the display is left empty.
        /// </summary>
        private void displayRangeImage(CogImage16Range img)
        {
            gRangeImageGraphic = this.createRangeImageGraphics(img);

            // clean display
            cog3DDisplayV2.EnableDrawing = false;
            cog3DDisplayV2.Clear();

            if (gRangeImageGraphic != null)
            {
                cog3DDisplayV2.Add(gRangeImageGraphic, "__default");
            }
            cog3DDisplayV2.EnableDrawing = true;
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Starts as white; it is later packed with ColorTranslator.ToOle into the integer that is
        /// cast to CogColorConstants.
        /// </summary>
        internal System.Drawing.Color gColor = System.Drawing.ColorTranslator.FromOle(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White));
        /// <summary>
        /// A fraction from 0 to 1; the settings dialog shows it as a whole percent.
        /// </summary>
        internal float gOpacity = 1.0f;
        internal bool gAutoResolution = true;
        internal double gResolution = 1.0;
        /// <summary>
        /// When true, each image is treated as a range half beside a grey half and is split before
        /// display.
        /// </summary>
        internal bool gRangeWithGrey = false;
        /// <summary>
        /// The graphic currently on the display, or null when none could be built.
        /// </summary>
        Cog3DRangeImageGraphic gRangeImageGraphic = null;
        CogImage16Range gRangeImage = null;
        #endregion
        #region Event Handlers
        private void miOpen_Click(object sender, RoutedEventArgs e)
        {
            CogImageFile imageFile = new CogImageFile();
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.FileName = "";
            openFileDialog.Filter = "Cognex Image Database File(*.idb;*.cdb)|*.idb;*.cdb";
            openFileDialog.Multiselect = false;
            
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filespec = openFileDialog.FileName;

                // Until the new file is open, the scroll bar is set to 0..0 and disabled; any
                // ValueChanged this raises reaches OpenImage with _currentFile null, which only
                // resets the title.
                try
                {
                    // If another file is open, close it:
                    if (_currentFile != null)
                    {
                        _currentFile.Close();
                        _currentFile = null;
                        // The title is reset at once, so it never names a closed file if the new
                        // open fails.
                        this.UpdateOpenedFileName();
                    }

                    // Reset the scroll bar so it will say with the view of the current file
                    this.imageScroll.Value = 0;
                    // disable using scrollbar if _currentFile is null
                    this.imageScroll.Maximum = 0;
                    this.imageScroll.IsEnabled = false;

                    // Open the file and start the image number at zero:
                    imageFile.Open(filespec, CogImageFileModeConstants.Read);

                    // Set the maximum value for the user interface scroll bar:
                    imageScroll.Maximum = imageFile.Count - 1;
                    // For an image count of 5, Maximum becomes 4 and Value stays 0, so no
                    // ValueChanged fires and image 0 is loaded explicitly below.
                    imageScroll.IsEnabled = true;
                    // Assigned before OpenImage so the title and later scroll events use the new
                    // file.
                    _currentFile = imageFile;

                    // Open the first image by default:
                    OpenImage(imageFile, 0);

                    // Enable Setting menu
                    this.mnuConfig.IsEnabled = true;

                    // Center & Fit
                    this.cog3DDisplayV2.ResetView();
                }
                catch (Exception ex)
                {
                    // Closes the new file whether Open or the first OpenImage failed; _currentFile
                    // is cleared only in the second case, where it already points at this file.
                    imageFile.Close();
                    if (_currentFile == imageFile)
                    {
                        _currentFile = null;
                        this.imageScroll.Maximum = 0;
                        this.imageScroll.IsEnabled = false;
                        this.UpdateOpenedFileName();
                    }
                    System.Windows.MessageBox.Show(ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        private void miClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void miModel_Click(object sender, RoutedEventArgs e)
        {
            ModelSettings modelSettings = new ModelSettings();
            
            // The dialog is seeded from the display's current resolution settings rather than the
            // last stored ones.
            gResolution = cog3DDisplayV2.Resolution;
            gAutoResolution = cog3DDisplayV2.AutoResolution;
            modelSettings.InitValues(gColor, gAutoResolution, gOpacity, gRangeWithGrey, gResolution);
            bool? result = modelSettings.ShowDialog();

            // ShowDialog gives true only when OK is pressed after an accepted change, so unchanged
            // settings skip the update.
            if (result.HasValue && result.Value == true)
            {
                gColor = modelSettings._color;
                gRangeWithGrey = modelSettings._rangeWithGrey;
                gOpacity = modelSettings._opacity;
                gAutoResolution = modelSettings._autoResolution;
                gResolution = modelSettings._resolution;

                this.updateGraphicProps();
            }
        }
        /// <summary>
        /// Applies the stored settings with drawing off. A new graphic is built when none exists or
        /// its grey mode differs from gRangeWithGrey, because splitting changes its source images;
        /// otherwise only opacity and color are set on the existing graphic. Resolution is pushed
        /// to the display even when no image is loaded.
        /// </summary>
        private void updateGraphicProps()
        {
            // close display
            cog3DDisplayV2.EnableDrawing = false;
            if(this.gRangeImage != null)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                if (gRangeImageGraphic == null || gRangeImageGraphic.RangeWithGrey != this.gRangeWithGrey)
                {
                    //redrawing
                    displayRangeImage(gRangeImage);
                }
                else
                {
                    // just update color and opacity
                    gRangeImageGraphic.Opacity = gOpacity;
                    gRangeImageGraphic.Color = (CogColorConstants)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(gColor.A,gColor.R,gColor.G,gColor.B));
                }
            }
            cog3DDisplayV2.AutoResolution = gAutoResolution;
            cog3DDisplayV2.Resolution = gResolution;

            // update display
            cog3DDisplayV2.EnableDrawing = true;
            // Reset on every path, including the one where no wait cursor was set.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void miUsingViewer_Click(object sender, RoutedEventArgs e)
        {
            // A local HTML help file next to the executable is preferred; without it the VisionPro
            // CHM documentation page is shown.
            if (File.Exists(HELP_FILE))
            {
                Process.Start(HELP_FILE);
            }
            else
            {
                if (_helpOwnerForm == null || _helpOwnerForm.IsDisposed)
                    _helpOwnerForm = new System.Windows.Forms.Form();
                CogBrowsigator.ShowHelpHelper(_helpOwnerForm, "VisionPro.Documentation.chm", "/html/5daca71c-9048-4fc0-882f-7b5a1aaa4671.htm");
            }            
        }
        private void imageScroll_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // The double scroll value is truncated to an image index; errors are shown in a
                // message box instead of leaving the event handler.
                OpenImage(_currentFile, (Int32)imageScroll.Value);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void MainWindow_OnClosing(object sender, CancelEventArgs e)
        {
            if (_currentFile != null)
            {
                // Releases the image database when the window shuts.
                _currentFile.Close();
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds the graphic for rngImage according to gRangeWithGrey and styles it with the
        /// stored opacity and color. In grey mode a failed split shows a message and returns null,
        /// which displayRangeImage treats as nothing to show.
        /// </summary>
        private Cog3DRangeImageGraphic createRangeImageGraphics(CogImage16Range rngImage)
        {
            Cog3DRangeImageGraphic result = null;

            if (this.gRangeWithGrey == true)
            {
                CogImage16Range outputRangeImage = null;
                CogImage16Grey outputGreyImage = null;

                SplitRangeWithGrey(rngImage, out outputRangeImage, out outputGreyImage);

                if (outputRangeImage != null && outputGreyImage != null)
                {
                    result = new Cog3DRangeImageGraphic(outputRangeImage, outputGreyImage);
                }
                else
                {
                    MessageBox.Show("Unable to split image into range and grey. Please make sure that the image is really a RangeWithGrey!");
                }
            }
            else
            {
                result = new Cog3DRangeImageGraphic(rngImage);
            }

            if (result != null)
            {
                result.Opacity = this.gOpacity;
                // ToOle packs red, green and blue into one integer and drops alpha; the cast
                // reuses that integer as a VisionPro color.
                result.Color = (CogColorConstants)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(this.gColor.A, this.gColor.R, this.gColor.G, this.gColor.B));
            }

            return result;
        }

        /// <summary>
        /// This function split a VP range with grey image into a VP range image and grey image
        /// </summary>
        /// <param name="inputRangeImage"></param>
        /// <param name="outputRangeImage"></param>
        /// <param name="outputGreyImage"></param>
        private void SplitRangeWithGrey(CogImage16Range inputRangeImage,
                                        out CogImage16Range outputRangeImage, out CogImage16Grey outputGreyImage)
        {
            // Both outputs stay null unless the input exists and has an even width.
            outputRangeImage = null;
            outputGreyImage = null;
            if (inputRangeImage != null)
            {
                int w = inputRangeImage.Width;
                // The two halves must be equal, so an odd width gives up. For width 1280, hW is
                // 640: columns 0 to 639 become the range image and 640 to 1279 become the grey
                // image, both at full height.
                if (w % 2 == 0)
                {
                    // divide the width by 2
                    int hW = w / 2;
                    int h = inputRangeImage.Height;
                    CogRectangle regionRange = new CogRectangle();
                    // "#" selects the pixel coordinate space, so the rectangles are measured in
                    // pixels.
                    regionRange.SelectedSpaceName = "#";
                    regionRange.SetXYWidthHeight(0, 0, hW, h);

                    CogRectangle regionGrey = new CogRectangle();
                    regionGrey.SelectedSpaceName = "#";
                    regionGrey.SetXYWidthHeight(hW, 0, hW, h);

                    // Split the RangeWithGrey image
                    CogImage16Grey imgGrey = (CogImage16Grey)inputRangeImage.GetPixelData();

                    CogCopyRegion _copyRegionTool = new CogCopyRegion();
                    // CopyInput keeps the input's coordinate space tree on each copied image.
                    _copyRegionTool.SpaceTreeMode = CogCopyRegionSpaceTreeModeConstants.CopyInput;
                    bool success, isPartial;
                    ICogRegion transformedRegion;

                    outputRangeImage = (CogImage16Range)_copyRegionTool.Execute(inputRangeImage, regionRange, null, out success,
                        out isPartial, out transformedRegion);
                    // Copied from the pixel-data image so that the result is a CogImage16Grey
                    // rather than a range image.
                    outputGreyImage = (CogImage16Grey)_copyRegionTool.Execute(imgGrey, regionGrey, null,out success,
                        out isPartial, out transformedRegion);
                }
            }
        }

        private void UpdateOpenedFileName(int id = 0)
        {
            string title = "3D Viewer";

            if (_currentFile != null)
            {
                // Shows a one-based position: id 0 in a file of 5 images gives "3D Viewer - name
                // [1/5]".
                Title = String.Format("{0} - {1} [{2}/{3}]", title, _currentFile.FileName, id + 1, _currentFile.Count);
            }
            else
            {
                Title = title;
            }
        }

        #endregion
    }
    /// <summary>
    /// Negates a bool for bindings; ConvertBack throws, so it suits one-way bindings only.
    /// </summary>
    public class BooleanInverter : System.Windows.Data.IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            return !((bool)value);
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
