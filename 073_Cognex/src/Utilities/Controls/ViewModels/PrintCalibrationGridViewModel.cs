using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>The pattern a printed calibration grid shows.</summary>
    public enum CalibrationGridType
    {
        Checkerboard,
        Dots
    }

    /// <summary>The unit the grid spacing is given in.</summary>
    public enum CalibrationGridUnit
    {
        Millimeters,
        Inches
    }

    /// <summary>
    /// Prints a calibration grid: a checkerboard or a dot grid with the chosen spacing over the
    /// page's printable area. The window previews <see cref="PrintDocument"/>; every change of type,
    /// spacing, unit or page setup makes a new document, so the preview redraws.
    /// </summary>
    public class PrintCalibrationGridViewModel : StandaloneViewModel, IDisposable
    {
        private CalibrationGridType _gridType;
        private CalibrationGridUnit _gridUnit = CalibrationGridUnit.Millimeters;
        private double _gridSpacing = 10.0;
        private PrintDocument _printDocument;
        private PageSettings _pageSettings = new PageSettings();

        public PrintCalibrationGridViewModel()
        {
            PrintCommand = new DelegateCommand(() => _printDocument?.Print(), () => _printDocument != null);
            RebuildDocument();
        }

        public Array GridTypes => Enum.GetValues(typeof(CalibrationGridType));
        public Array GridUnits => Enum.GetValues(typeof(CalibrationGridUnit));

        public CalibrationGridType GridType
        {
            get => _gridType;
            set { if (SetField(ref _gridType, value)) RebuildDocument(); }
        }

        public CalibrationGridUnit GridUnit
        {
            get => _gridUnit;
            set { if (SetField(ref _gridUnit, value)) RebuildDocument(); }
        }

        /// <summary>The distance between grid points in <see cref="GridUnit"/>; must be positive.</summary>
        public double GridSpacing
        {
            get => _gridSpacing;
            set
            {
                if (value <= 0 || double.IsNaN(value) || double.IsInfinity(value))
                    throw new ArgumentOutOfRangeException(nameof(value));
                if (SetField(ref _gridSpacing, value)) RebuildDocument();
            }
        }

        public PrintDocument PrintDocument
        {
            get => _printDocument;
            private set => SetField(ref _printDocument, value);
        }

        public DelegateCommand PrintCommand { get; }

        /// <summary>Spacing in the printer's unit, hundredths of an inch.</summary>
        private float SpacingInHundredths =>
            (float)(GridUnit == CalibrationGridUnit.Inches ? GridSpacing * 100.0 : GridSpacing / 25.4 * 100.0);

        public void ShowPageSetupDialog()
        {
            using (var dialog = new PageSetupDialog { PageSettings = (PageSettings)_pageSettings.Clone() })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _pageSettings = dialog.PageSettings;
                    RebuildDocument();
                }
            }
        }

        private void RebuildDocument()
        {
            var old = _printDocument;
            var document = new PrintDocument { DocumentName = "Calibration grid", DefaultPageSettings = (PageSettings)_pageSettings.Clone() };
            document.PrintPage += DrawPage;
            PrintDocument = document;
            PrintCommand?.RaiseCanExecuteChanged();
            if (old != null)
            {
                old.PrintPage -= DrawPage;
                old.Dispose();
            }
        }

        private void DrawPage(object sender, PrintPageEventArgs e)
        {
            RectangleF area = e.MarginBounds;
            float step = SpacingInHundredths;
            int columns = (int)Math.Floor(area.Width / step), rows = (int)Math.Floor(area.Height / step);
            // The grid is centred in the printable area.
            float left = area.Left + (area.Width - columns * step) / 2, top = area.Top + (area.Height - rows * step) / 2;
            for (int r = 0; r < rows + (GridType == CalibrationGridType.Dots ? 1 : 0); r++)
            {
                for (int c = 0; c < columns + (GridType == CalibrationGridType.Dots ? 1 : 0); c++)
                {
                    float x = left + c * step, y = top + r * step;
                    if (GridType == CalibrationGridType.Checkerboard)
                    {
                        if ((r + c) % 2 == 0)
                            e.Graphics.FillRectangle(Brushes.Black, x, y, step, step);
                    }
                    else
                    {
                        float d = step / 4;
                        e.Graphics.FillEllipse(Brushes.Black, x - d / 2, y - d / 2, d, d);
                    }
                }
            }
            e.HasMorePages = false;
        }

        protected override Task DoReject()
        {
            Complete(false);
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            if (_printDocument != null)
            {
                _printDocument.PrintPage -= DrawPage;
                _printDocument.Dispose();
                _printDocument = null;
            }
            Complete(false);
        }
    }
}
