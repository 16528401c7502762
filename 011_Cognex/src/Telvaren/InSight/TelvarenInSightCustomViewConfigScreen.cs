/*
 * Lets the user edit a copy of an InSight system's custom-view table layout: table scale, cell
 * width and height scales (percent) and the table's position. The constructor copies and clamps
 * the system's settings into a private TelvarenTableConfiguration. Each button, number editor and
 * option-list handler changes that copy and then calls SetupControls, which rebuilds every control
 * and the preview cell from it. Only btnOk_Click writes the copy back to the system.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;

#endregion

namespace Cognex.Telvaren.InSight
{
    internal partial class TelvarenInSightCustomViewConfigScreen : TelvarenScreen
    {
        /// <summary>
        /// Scale limits and step, in percent, shared by all three scale settings; 1000 is a
        /// multiple of the step, so stepping up can land exactly on the maximum.
        /// </summary>
        private static int __minScale = 20;
        private static int __maxScale = 1000;
        private static int __scaleStep = 20;

        /// <summary>
        /// Size and font of the preview cell at 100% table and cell scale.
        /// </summary>
        private static int __sampleCellWidth = 120;
        private static int __sampleCellHeight = 25;
        private static int __sampleFontSize = 9;

        private readonly TelvarenInSightSystem _system;
        /// <summary>
        /// Working copy edited by the screen; the system's own configuration object is not modified
        /// until OK.
        /// </summary>
        private readonly TelvarenTableConfiguration _tableConfig = new TelvarenTableConfiguration();

        private Font _sampleFont;

        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;

        /// <summary>
        /// Event wiring order matters: InitializeComponent must run first so the controls exist
        /// before the presenters and the Move handler attach to them.
        /// </summary>
        public TelvarenInSightCustomViewConfigScreen(TelvarenInSightSystem system)
        {
            _system = system;

            InitializeComponent();

            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel);

            grpCustomView.Move += AlignSampleCell;

            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpCustomView, false);

            // The resource title text is a format string; the system's display name fills its
            // placeholder.
            lblTitle.Text = string.Format(lblTitle.Text, system.DisplayName);

            // These limits replace the designer's minimum of 25 so the editors agree with the
            // clamping and the button enabling below.
            nedTableScale.MinimumValue = __minScale;
            nedTableScale.MaximumValue = __maxScale;
            nedCellWidth.MinimumValue = __minScale;
            nedCellWidth.MaximumValue = __maxScale;
            nedCellHeight.MinimumValue = __minScale;
            nedCellHeight.MaximumValue = __maxScale;

            var c = _system.CustomViewTableConfiguration;
            _tableConfig.TablePosition = c.TablePosition;
            // Stored values outside the range are clamped, e.g. 10 becomes 20 and 1500 becomes
            // 1000.
            _tableConfig.TableScale = Math.Max(__minScale, Math.Min(__maxScale, c.TableScale));
            _tableConfig.CellHeightScale = Math.Max(__minScale, Math.Min(__maxScale, c.CellHeightScale));
            _tableConfig.CellWidthScale = Math.Max(__minScale, Math.Min(__maxScale, c.CellWidthScale));

            // The index of each entry here must match the index used by both switch statements in
            // SetupControls and optPosition_ValueEdited.
            optPosition.Options = new[]
                {
                    Strings.AsSpecifiedInJob,
                    Strings.UpperLeft,
                    Strings.UpperRight,
                    Strings.LowerLeft,
                    Strings.LowerRight,
                    Strings.Centered,
                    Strings.BelowImage,
                    Strings.NextToImage,
                    Strings.AboveImage,
                    Strings.NextToImageRight
                };

            SetupControls();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Failures while storing are logged rather than thrown out of the click handler.
            try
            {
                _system.CustomViewTableConfiguration = _tableConfig;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnOk_Click", ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close(TelvarenDialogResult.Cancel);
        }

        /// <summary>
        /// Single refresh path: recomputes button enabling, editor values, preview size, font and
        /// position from _tableConfig, so every handler can simply change the config and call this.
        /// </summary>
        private void SetupControls()
        {
            BeginUpdate();

            // Buttons disable at the limits, so stepping never leaves the 20..1000 range.
            btnEnlargeTable.Enabled = _tableConfig.TableScale < __maxScale;
            btnShrinkTable.Enabled = _tableConfig.TableScale > __minScale;
            nedTableScale.Value = _tableConfig.TableScale;

            btnEnlargeCellHeight.Enabled = _tableConfig.CellHeightScale < __maxScale;
            btnReduceCellHeight.Enabled = _tableConfig.CellHeightScale > __minScale;
            nedCellHeight.Value = _tableConfig.CellHeightScale;

            btnEnlargeCellWidth.Enabled = _tableConfig.CellWidthScale < __maxScale;
            btnReduceCellWidth.Enabled = _tableConfig.CellWidthScale > __minScale;
            nedCellWidth.Value = _tableConfig.CellWidthScale;

            // Both scales are percentages, so the product is divided by 10000, with +5000 rounding
            // to nearest; e.g. table 120 and width 80 give (120*120*80+5000)/10000 = 1157000/10000
            // = 115.
            lblSampleCell.Width = (__sampleCellWidth * _tableConfig.TableScale * _tableConfig.CellWidthScale + 5000) / 10000;
            lblSampleCell.Height = (__sampleCellHeight * _tableConfig.TableScale * _tableConfig.CellHeightScale + 5000) / 10000;
            var oldSampleFont = _sampleFont;
            // Font size follows only the table scale, e.g. 9*120/100 = 10.8.
            _sampleFont = new Font(FontFamily.GenericSansSerif, __sampleFontSize * _tableConfig.TableScale / 100.0f, FontStyle.Bold);
            lblSampleCell.Font = _sampleFont;
            // The old font is disposed only after the label holds the new one, so the label never
            // references a disposed font.
            if (oldSampleFont != null)
            {
                oldSampleFont.Dispose();
            }

            // Keeps the preview just below the group's lower-left corner, the same placement
            // AlignSampleCell applies.
            lblSampleCell.Location = new Point(grpCustomView.Left, grpCustomView.Bottom);

            switch (_tableConfig.TablePosition)
            {
                case TelvarenRelativePosition.Default:
                // Any position not listed shows as entry 0.
                default:
                    optPosition.Value = 0;
                    break;
                case TelvarenRelativePosition.OverlayUpperLeft:
                    optPosition.Value = 1;
                    break;
                case TelvarenRelativePosition.OverlayUpperRight:
                    optPosition.Value = 2;
                    break;
                case TelvarenRelativePosition.OverlayLowerLeft:
                    optPosition.Value = 3;
                    break;
                case TelvarenRelativePosition.OverlayLowerRight:
                    optPosition.Value = 4;
                    break;
                case TelvarenRelativePosition.OverlayCenter:
                    optPosition.Value = 5;
                    break;
                case TelvarenRelativePosition.Below:
                    optPosition.Value = 6;
                    break;
                case TelvarenRelativePosition.OnLeftSide:
                    optPosition.Value = 7;
                    break;
                case TelvarenRelativePosition.Above:
                    optPosition.Value = 8;
                    break;
                case TelvarenRelativePosition.OnRightSide:
                    optPosition.Value = 9;
                    break;
            }

            EndUpdate();
        }

        private void btnShrinkTable_Click(object sender, EventArgs e)
        {
            // Snaps down to the previous multiple of the step: 100 becomes 80, 95 becomes 80
            // (95+19=114, 114%20=14, minus 15), 21 becomes 20.
            _tableConfig.TableScale -= (1 + ((_tableConfig.TableScale + __scaleStep - 1) % __scaleStep));
            SetupControls();
        }

        private void btnEnlargeTable_Click(object sender, EventArgs e)
        {
            // Snaps up to the next multiple of the step: 100 becomes 120, 95 becomes 100, 990
            // becomes 1000.
            _tableConfig.TableScale += (__scaleStep - _tableConfig.TableScale % __scaleStep);
            SetupControls();
        }

        private void btnReduceCellHeight_Click(object sender, EventArgs e)
        {
            _tableConfig.CellHeightScale -= (1 + ((_tableConfig.CellHeightScale + __scaleStep - 1) % __scaleStep));
            SetupControls();
        }

        private void btnEnlargeCellHeight_Click(object sender, EventArgs e)
        {
            _tableConfig.CellHeightScale += (__scaleStep - _tableConfig.CellHeightScale % __scaleStep);
            SetupControls();
        }

        private void btnReduceCellWidth_Click(object sender, EventArgs e)
        {
            _tableConfig.CellWidthScale -= (1 + ((_tableConfig.CellWidthScale + __scaleStep - 1) % __scaleStep));
            SetupControls();
        }

        private void btnEnlargeCellWidth_Click(object sender, EventArgs e)
        {
            _tableConfig.CellWidthScale += (__scaleStep - _tableConfig.CellWidthScale % __scaleStep);
            SetupControls();
        }

        /// <summary>
        /// Shared by all three number editors; it reads all three values rather than only the
        /// sender's, rounding each to a whole percent, and relies on the editor limits set in the
        /// constructor instead of clamping here.
        /// </summary>
        private void ned_ScaleEdited(object sender, EventArgs e)
        {
            _tableConfig.TableScale = (int) Math.Round(nedTableScale.Value);
            _tableConfig.CellHeightScale = (int) Math.Round(nedCellHeight.Value);
            _tableConfig.CellWidthScale = (int) Math.Round(nedCellWidth.Value);

            SetupControls();
        }

        private void optPosition_ValueEdited(object sender, EventArgs e)
        {
            switch (optPosition.Value)
            {
                case 0:
                // Out-of-range indexes fall back to Default, mirroring the default case in
                // SetupControls.
                default:
                    _tableConfig.TablePosition = TelvarenRelativePosition.Default;
                    break;
                case 1:
                    _tableConfig.TablePosition = TelvarenRelativePosition.OverlayUpperLeft;
                    break;
                case 2:
                    _tableConfig.TablePosition = TelvarenRelativePosition.OverlayUpperRight;
                    break;
                case 3:
                    _tableConfig.TablePosition = TelvarenRelativePosition.OverlayLowerLeft;
                    break;
                case 4:
                    _tableConfig.TablePosition = TelvarenRelativePosition.OverlayLowerRight;
                    break;
                case 5:
                    _tableConfig.TablePosition = TelvarenRelativePosition.OverlayCenter;
                    break;
                case 6:
                    _tableConfig.TablePosition = TelvarenRelativePosition.Below;
                    break;
                case 7:
                    _tableConfig.TablePosition = TelvarenRelativePosition.OnLeftSide;
                    break;
                case 8:
                    _tableConfig.TablePosition = TelvarenRelativePosition.Above;
                    break;
                case 9:
                    _tableConfig.TablePosition = TelvarenRelativePosition.OnRightSide;
                    break;
            }

            SetupControls();
        }

        /// <summary>
        /// Handles both Move and Resize of grpCustomView; the null check skips repositioning if it
        /// runs before the preview label exists.
        /// </summary>
        private void AlignSampleCell(object sender, EventArgs e)
        {
            if (lblSampleCell != null)
            {
                lblSampleCell.Location = new Point(grpCustomView.Left, grpCustomView.Bottom);
            }
        }
    }
}
