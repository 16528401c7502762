using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// The one image viewer window of the calibrator, listing the calibration scans collected so far. Closing the
    /// window hides it, so it can be shown again from any screen.
    /// </summary>
    public sealed class SystemImageViewer
    {
        private static SystemImageViewer instance;
        private Window _imageViewer;

        private SystemImageViewer()
        {
            ImageViewerDialog_ViewModel = new ImageViewerDialogViewModel();
        }

        public static SystemImageViewer Instance
        {
            get { return instance ?? (instance = new SystemImageViewer()); }
        }

        public ImageViewerDialogViewModel ImageViewerDialog_ViewModel { get; private set; }

        public Window ImageViewer
        {
            get
            {
                if (_imageViewer == null)
                {
                    ListBox scans = new ListBox();
                    scans.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ScanNames"));
                    _imageViewer = new Window { Title = "Image Viewer", Width = 400, Height = 300, Content = scans, DataContext = ImageViewerDialog_ViewModel };
                    _imageViewer.Closing += (sender, e) => { e.Cancel = true; _imageViewer.Hide(); };
                    ImageViewerDialog_ViewModel.UpdateImageViewerListBoxes();
                }
                return _imageViewer;
            }
        }
    }

    /// <summary>The image viewer's list of calibration scans.</summary>
    public class ImageViewerDialogViewModel : ViewModelBase
    {
        public ObservableCollection<string> ScanNames { get; } = new ObservableCollection<string>();

        public int SelectedScanIndex { get; set; } = -1;

        /// <summary>Lists each calibration scan with its number of images.</summary>
        public void UpdateImageViewerListBoxes()
        {
            ScanNames.Clear();
            var scans = FieldCalibrationApi.Instance.CalibrationRangeScans;
            for (int i = 0; i < scans.Count; i++)
            {
                ScanNames.Add("Scan " + (i + 1) + " (" + scans[i].Count + " images)");
            }
            if (SelectedScanIndex >= ScanNames.Count)
            {
                SelectedScanIndex = ScanNames.Count - 1;
            }
        }

        /// <summary>Refreshes the selection after the scans changed.</summary>
        public void UpdateImageViewerDisplay()
        {
            RaisePropertyChangedEvent("SelectedScanIndex");
        }
    }
}
