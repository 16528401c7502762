/*
 * A dialog screen for editing a table layout: an overall table scale, cell height and width
 * scales, and a table position. It keeps its own TelvarenTableConfiguration instance. The
 * TableConfiguration setter copies values into that instance, clamped to 20..1000. Every edit
 * (step buttons, number fields, position list) writes into that instance and then calls
 * SetupControls. SetupControls redraws the whole screen from it: button enable states, field
 * values, the sample cell's size and font, and the selected position. The OK and Cancel buttons
 * close the screen with a TelvarenDialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Intellect.Internal;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Intellect
{
  /// <summary>
  /// The configuration dialog for the table (Smart Link) of a <see cref="TelvarenIntellectSystem"/>.
  /// </summary>
  internal class TelvarenIntellectConfigScreen : TelvarenScreen
  {
    #region Private members - Constants

    /// <summary>
    /// Scales are percentages where 100 means unscaled, as the sample-cell math divides by 100 once
    /// per scale factor; these bounds drive the clamp, the number-field ranges and the step
    /// buttons' enable states.
    /// </summary>
    private static int __minScale = 20;
    private static int __maxScale = 1000;
    /// <summary>
    /// Step buttons snap values to multiples of this step rather than adding it blindly.
    /// </summary>
    private static int __scaleStep = 20;
    /// <summary>
    /// Sample cell size in pixels at 100% table and cell scale.
    /// </summary>
    private static int __sampleCellWidth = 130;
    private static int __sampleCellHeight = 30;
    /// <summary>
    /// Sample font size in points at 100% table scale; the Font constructor used below defaults to
    /// points.
    /// </summary>
    private static int __sampleFontSize = 10;

    #endregion

    #region Private members - Variables

    /// <summary>
    /// Used only in the constructor, to put the system's display name into the title.
    /// </summary>
    private TelvarenIntellectSystem _system;

    /// <summary>
    /// The dialog's working copy; the setter copies fields into it, while the getter returns this
    /// same instance rather than a copy.
    /// </summary>
    private TelvarenTableConfiguration _tableConfig = new TelvarenTableConfiguration();
    private TelvarenOKCancelPresenter _closePresenter;
    private TelvarenGroupAlignmentPresenter _alignmentPresenter;
    /// <summary>
    /// Owned by the screen: SetupControls replaces it and disposes the previous font, and Dispose
    /// releases the last one.
    /// </summary>
    private Font _sampleFont;

    #endregion

    #region Windows Designer - Members

    private System.ComponentModel.IContainer components = null;
    private TelvarenLabel lblTitle;
    private TelvarenButton btnOk;
    private TelvarenButton btnCancel;
    private TelvarenGroupBox grpSmartLink;
    private TelvarenGroupBox grpSmartLinkInner;
    private TelvarenButton btnReduceCellWidth;
    private TelvarenButton btnEnlargeCellWidth;
    private TelvarenLabel lblCellWidth;
    private TelvarenButton btnReduceCellHeight;
    private TelvarenButton btnEnlargeCellHeight;
    private TelvarenLabel lblCellHeight;
    private TelvarenButton btnShrinkTable;
    private TelvarenButton btnEnlargeTable;
    private TelvarenLabel lblTableScale;
    private TelvarenLabel lblSampleCell;
    private TelvarenEditNumberControl nedTableScale;
    private TelvarenEditNumberControl nedCellWidth;
    private TelvarenEditNumberControl nedCellHeight;
    private TelvarenLabel lblPosition;
    private TelvarenEditOptionListControl optPosition;
    #endregion

    #region Constructors

    public TelvarenIntellectConfigScreen(TelvarenIntellectSystem system)
    {
      _system = system;

      // Must run before anything below, since every later statement dereferences designer-created
      // controls.
      InitializeComponent();

      _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel);
      _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpSmartLink);

      // The title text loaded from resources serves as a format string, with the display name
      // filling its {0} slot.
      lblTitle.Text = string.Format(lblTitle.Text, system.DisplayName);
      
      // Set the number field range.
      this.nedTableScale.MinimumValue = __minScale;
      // These assignments replace the designer's minimum of 25 with 20, so the fields accept the
      // same range that the setter clamps to and the buttons stop at.
      this.nedTableScale.MaximumValue = __maxScale;

      this.nedCellWidth.MinimumValue = __minScale;
      this.nedCellWidth.MaximumValue = __maxScale;

      this.nedCellHeight.MinimumValue = __minScale;
      this.nedCellHeight.MaximumValue = __maxScale;

      // Set up the options to pick among.
      this.optPosition.Options = new string[]{TelvarenIntellectResources.Text("UpperLeft"), TelvarenIntellectResources.Text("UpperRight"), TelvarenIntellectResources.Text("LowerLeft"), TelvarenIntellectResources.Text("LowerRight"), TelvarenIntellectResources.Text("Centered"), TelvarenIntellectResources.Text("BelowImage"), TelvarenIntellectResources.Text("NextToImage"), TelvarenIntellectResources.Text("AboveImage"), TelvarenIntellectResources.Text("NextToImageRight")};

      // Now set up the controls.
      SetupControls();
    }

    #endregion

    #region Public members - Properties

    /// <summary>
    /// Gets / sets the <see cref="TelvarenTableConfiguration"/> values that will be displayed in the dialog.
    /// </summary>
    public TelvarenTableConfiguration TableConfiguration
    {
      // Returns the live working instance, so reading it after closing yields whatever edits were
      // made in the dialog.
      get
      {
        return this._tableConfig;
      }
      set
      {
        // Position is copied unchecked; a value that SetupControls does not map is shown as index
        // 0, but it stays stored until the user picks another.
        this._tableConfig.TablePosition = value.TablePosition;
        // Values are clamped but not snapped to the step: 1500 becomes 1000, 5 becomes 20, and 107
        // stays 107.
        this._tableConfig.TableScale = Math.Max(__minScale, Math.Min(__maxScale, value.TableScale));
        this._tableConfig.CellHeightScale = Math.Max(__minScale, Math.Min(__maxScale, value.CellHeightScale));
        this._tableConfig.CellWidthScale = Math.Max(__minScale, Math.Min(__maxScale, value.CellWidthScale));
        SetupControls();
      }
    }

    #endregion

    #region Private members - Event Handling

    /// <summary>
    /// An exception thrown while closing is logged as critical and not rethrown, so the click
    /// handler itself never throws.
    /// </summary>
    private void btnOk_Click(object sender, System.EventArgs e)
    {
      try
      {
        Close(TelvarenDialogResult.OK);
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnOk_Click", ex);
      }
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      Close(TelvarenDialogResult.Cancel);
    }

    /// <summary>
    /// Pushes every value in _tableConfig to the controls between BeginUpdate and EndUpdate. It is
    /// called after each edit, so the screen never shows stale state.
    /// </summary>
    private void SetupControls()
    {    
      this.BeginUpdate();

      //Update the buttons in the Table (Smart Link) Group.
      this.btnEnlargeTable.Enabled = this._tableConfig.TableScale < __maxScale;
      // Disabling each button at its bound is what keeps the step handlers inside 20..1000:
      // enlarging any value below 1000 reaches at most 1000, and shrinking any value above 20
      // reaches at least 20.
      this.btnShrinkTable.Enabled = this._tableConfig.TableScale > __minScale;

      // Update the value in the protions numbers field.
      this.nedTableScale.Value = this._tableConfig.TableScale;
      
      //Update the buttons in the Cell Height Group.
      this.btnEnlargeCellHeight.Enabled = this._tableConfig.CellHeightScale < __maxScale;
      this.btnReduceCellHeight.Enabled = this._tableConfig.CellHeightScale > __minScale;

      // Update the value in the protions numbers field.
      this.nedCellHeight.Value = this._tableConfig.CellHeightScale;

      //Update the buttons in the Cell Width Group.
      this.btnEnlargeCellWidth.Enabled = this._tableConfig.CellWidthScale < __maxScale;
      this.btnReduceCellWidth.Enabled = this._tableConfig.CellWidthScale > __minScale;

      // Update the value in the protions numbers field.
      this.nedCellWidth.Value = this._tableConfig.CellWidthScale;

      // Draw a sample cell.
      this.lblSampleCell.Width = (__sampleCellWidth*this._tableConfig.TableScale*this._tableConfig.CellWidthScale+5000)/10000;
      // Each size multiplies two percentages, so dividing by 10000 removes both; adding 5000 first
      // rounds to the nearest pixel instead of truncating. For example, table 150 and cell height
      // 110 give (30*150*110+5000)/10000 = 500000/10000 = 50 pixels, and width 110 gives 215.
      this.lblSampleCell.Height = (__sampleCellHeight*this._tableConfig.TableScale*this._tableConfig.CellHeightScale+5000)/10000;
      // The old font is disposed only after the label has been given the new one, so the label
      // never holds a disposed font.
      Font oldSampleFont = this._sampleFont;
      // The font scales with the table scale only; for example, 150 gives 10*150/100 = 15 points.
      this._sampleFont = new Font(FontFamily.GenericSansSerif,((__sampleFontSize*this._tableConfig.TableScale)/(float)100),FontStyle.Bold);
      this.lblSampleCell.Font = this._sampleFont;
      if (oldSampleFont != null)
      {
        oldSampleFont.Dispose();
      }
      // Places the sample just below the group box, aligned with its left edge; AlignSampleCell
      // repeats this on resize.
      this.lblSampleCell.Location = new Point(this.grpSmartLink.Left,this.grpSmartLink.Bottom);

      // The indices here must match the order of the Options array set in the constructor, and the
      // inverse mapping in optPosition_ValueEdited.
      switch (this._tableConfig.TablePosition)
      {
        case TelvarenRelativePosition.TopRight:
          this.optPosition.Value = 1;
          break;
        case TelvarenRelativePosition.BottomLeft:
          this.optPosition.Value = 2;
          break;
        case TelvarenRelativePosition.BottomRight:
          this.optPosition.Value = 3;
          break;
        case TelvarenRelativePosition.Center:
          this.optPosition.Value = 4;
          break;
        case TelvarenRelativePosition.Below:
          this.optPosition.Value = 5;
          break;
        case TelvarenRelativePosition.Right:
          this.optPosition.Value = 6;
          break;
        case TelvarenRelativePosition.Above:
          this.optPosition.Value = 7;
          break;
        case TelvarenRelativePosition.RightEdge:
          this.optPosition.Value = 8;
          break;
        case TelvarenRelativePosition.TopLeft:
          this.optPosition.Value = 0;
          break;
        default:
          this.optPosition.Value = 0;
          break;
      }

      this.EndUpdate();
    }

    /// <summary>
    /// Performs the same refresh as SetupControls, except that the sample font is assigned directly
    /// to the label and is not kept in _sampleFont.
    /// </summary>
    private void UpdateControls()
    {    
      this.BeginUpdate();

      //Update the buttons in the Table (Smart Link) Group.
      this.btnEnlargeTable.Enabled = this._tableConfig.TableScale < __maxScale;
      this.btnShrinkTable.Enabled = this._tableConfig.TableScale > __minScale;

      // Update the value in the protions numbers field.
      this.nedTableScale.Value = this._tableConfig.TableScale;
      
      //Update the buttons in the Cell Height Group.
      this.btnEnlargeCellHeight.Enabled = this._tableConfig.CellHeightScale < __maxScale;
      this.btnReduceCellHeight.Enabled = this._tableConfig.CellHeightScale > __minScale;

      // Update the value in the protions numbers field.
      this.nedCellHeight.Value = this._tableConfig.CellHeightScale;

      //Update the buttons in the Cell Width Group.
      this.btnEnlargeCellWidth.Enabled = this._tableConfig.CellWidthScale < __maxScale;
      this.btnReduceCellWidth.Enabled = this._tableConfig.CellWidthScale > __minScale;

      // Update the value in the protions numbers field.
      this.nedCellWidth.Value = this._tableConfig.CellWidthScale;

      // Draw a sample cell.
      this.lblSampleCell.Width = (__sampleCellWidth*this._tableConfig.TableScale*this._tableConfig.CellWidthScale+5000)/10000;
      this.lblSampleCell.Height = (__sampleCellHeight*this._tableConfig.TableScale*this._tableConfig.CellHeightScale+5000)/10000;
      this.lblSampleCell.Font = new Font(FontFamily.GenericSansSerif,((__sampleFontSize*this._tableConfig.TableScale)/(float)100),FontStyle.Bold);
      this.lblSampleCell.Location = new Point(this.grpSmartLink.Left,this.grpSmartLink.Bottom);

      switch (this._tableConfig.TablePosition)
      {
        case TelvarenRelativePosition.TopRight:
          this.optPosition.Value = 1;
          break;
        case TelvarenRelativePosition.BottomLeft:
          this.optPosition.Value = 2;
          break;
        case TelvarenRelativePosition.BottomRight:
          this.optPosition.Value = 3;
          break;
        case TelvarenRelativePosition.Center:
          this.optPosition.Value = 4;
          break;
        case TelvarenRelativePosition.Below:
          this.optPosition.Value = 5;
          break;
        case TelvarenRelativePosition.Right:
          this.optPosition.Value = 6;
          break;
        case TelvarenRelativePosition.Above:
          this.optPosition.Value = 7;
          break;
        case TelvarenRelativePosition.RightEdge:
          this.optPosition.Value = 8;
          break;
        case TelvarenRelativePosition.TopLeft:
          this.optPosition.Value = 0;
          break;
        default:
          this.optPosition.Value = 0;
          break;
      }

      this.EndUpdate();
    }

    private void btnShrinkTable_Click(object sender, System.EventArgs e)
    {
      // This steps down to the previous multiple of 20 strictly below. With r = value % 20, it
      // subtracts ((20 + r - 1) % 20) + 1: 100 has r = 0, subtracts 20 and gives 80; 107 has r =
      // 7, subtracts 7 and gives 100.
      this._tableConfig.TableScale = this._tableConfig.TableScale - ((__scaleStep + (this._tableConfig.TableScale%__scaleStep)-1)%__scaleStep+1);
      SetupControls();
    }

    private void btnEnlargeTable_Click(object sender, System.EventArgs e)
    {
      // This steps up to the next multiple of 20 strictly above by adding 20 - value % 20: 100
      // gives 120, and 107 gives 120.
      this._tableConfig.TableScale = this._tableConfig.TableScale + (__scaleStep - this._tableConfig.TableScale%__scaleStep);
      SetupControls();
    }

    private void btnReduceCellHeight_Click(object sender, System.EventArgs e)
    {
      // Same downward snap as the table scale, applied to cell height.
      this._tableConfig.CellHeightScale = this._tableConfig.CellHeightScale - ((__scaleStep + (this._tableConfig.CellHeightScale%__scaleStep)-1)%__scaleStep+1);
      SetupControls();
    }

    private void btnEnlargeCellHeight_Click(object sender, System.EventArgs e)
    {
      // Same upward snap as the table scale, applied to cell height.
      this._tableConfig.CellHeightScale = this._tableConfig.CellHeightScale + (__scaleStep - this._tableConfig.CellHeightScale%__scaleStep);
      SetupControls();
    }

    private void btnReduceCellWidth_Click(object sender, System.EventArgs e)
    {
      // Same downward snap as the table scale, applied to cell width.
      this._tableConfig.CellWidthScale = this._tableConfig.CellWidthScale - ((__scaleStep + (this._tableConfig.CellWidthScale%__scaleStep)-1)%__scaleStep+1);
      SetupControls();
    }

    private void btnEnlargeCellWidth_Click(object sender, System.EventArgs e)
    {
      // Same upward snap as the table scale, applied to cell width.
      this._tableConfig.CellWidthScale = this._tableConfig.CellWidthScale + (__scaleStep - this._tableConfig.CellWidthScale%__scaleStep);
      SetupControls();
    }

    /// <summary>
    /// All three number fields share this handler, so it rereads every field instead of the sender
    /// alone. Math.Round converts each value to the int the configuration stores, using the default
    /// midpoint-to-even rule.
    /// </summary>
    private void ned_ScaleEdited(object sender, System.EventArgs e)
    {
      this._tableConfig.TableScale = (int)Math.Round(this.nedTableScale.Value);
      this._tableConfig.CellHeightScale = (int)Math.Round(this.nedCellHeight.Value);
      this._tableConfig.CellWidthScale = (int)Math.Round(this.nedCellWidth.Value);
      SetupControls();
    }

    /// <summary>
    /// The inverse of the switch in SetupControls; any index outside 0..8 falls back to TopLeft.
    /// </summary>
    private void optPosition_ValueEdited(object sender, System.EventArgs e)
    {
      switch (this.optPosition.Value)
      {
        case 1:
          this._tableConfig.TablePosition = TelvarenRelativePosition.TopRight;
          break;
        case 2:
          this._tableConfig.TablePosition = TelvarenRelativePosition.BottomLeft;
          break;
        case 3:
          this._tableConfig.TablePosition = TelvarenRelativePosition.BottomRight;
          break;
        case 4:
          this._tableConfig.TablePosition = TelvarenRelativePosition.Center;
          break;
        case 5:
          this._tableConfig.TablePosition = TelvarenRelativePosition.Below;
          break;
        case 6:
          this._tableConfig.TablePosition = TelvarenRelativePosition.Right;
          break;
        case 7:
          this._tableConfig.TablePosition = TelvarenRelativePosition.Above;
          break;
        case 8:
          this._tableConfig.TablePosition = TelvarenRelativePosition.RightEdge;
          break;
        case 0:
          this._tableConfig.TablePosition = TelvarenRelativePosition.TopLeft;
          break;
        default:
          this._tableConfig.TablePosition = TelvarenRelativePosition.TopLeft;
          break;
      }
      SetupControls();
    }

    /// <summary>
    /// Wired to grpSmartLink.Resize, so the sample cell follows the group box's bottom edge when
    /// the layout changes.
    /// </summary>
    private void AlignSampleCell(object sender, System.EventArgs e)
    {
      if (null!=this.lblSampleCell)
      {
        this.lblSampleCell.Location = new Point(this.grpSmartLink.Left,this.grpSmartLink.Bottom);
      }
    }
    #endregion

    #region Windows Designer - Methods

    /// <summary>
    /// Designer components are disposed first, then the base screen. The sample font is released
    /// last and set to null, so a second Dispose(true) call skips it.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
      if(disposing && (_sampleFont != null))
      {
        _sampleFont.Dispose();
        _sampleFont = null;
      }
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenIntellectConfigScreen));
      lblTitle = new TelvarenLabel();
      btnOk = new TelvarenButton();
      btnCancel = new TelvarenButton();
      grpSmartLink = new TelvarenGroupBox();
      grpSmartLinkInner = new TelvarenGroupBox();
      optPosition = new TelvarenEditOptionListControl();
      nedCellWidth = new TelvarenEditNumberControl();
      lblPosition = new TelvarenLabel();
      nedCellHeight = new TelvarenEditNumberControl();
      nedTableScale = new TelvarenEditNumberControl();
      btnReduceCellWidth = new TelvarenButton();
      btnEnlargeCellWidth = new TelvarenButton();
      lblCellWidth = new TelvarenLabel();
      btnReduceCellHeight = new TelvarenButton();
      btnEnlargeCellHeight = new TelvarenButton();
      lblCellHeight = new TelvarenLabel();
      btnShrinkTable = new TelvarenButton();
      btnEnlargeTable = new TelvarenButton();
      lblTableScale = new TelvarenLabel();
      lblSampleCell = new TelvarenLabel();
      this.grpSmartLink.SuspendLayout();
      this.grpSmartLinkInner.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.BackColor = Color.Transparent;
      this.lblTitle.BackgroundImage = global::Cognex.Telvaren.Intellect.Resources.DiamondPlateDark;
      this.lblTitle.Border.Shape = TelvarenBorderShape.Bottom;
      this.lblTitle.Border.Size = 0;
      this.lblTitle.TelvarenImage = null;
      this.lblTitle.ForeColor = Color.LightGoldenrodYellow;
      this.lblTitle.Image = null;
      this.lblTitle.ImageAlign = TelvarenAlignment.BottomCenter;
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.TextAlign = TelvarenAlignment.BottomLeft;
      // 
      // btnOk
      // 
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.BackColor = Color.FromArgb(90, 98, 119);
      this.btnOk.TelvarenDisabledImage = null;
      this.btnOk.DisabledForeColor = Color.Gray;
      this.btnOk.DisabledImage = null;
      this.btnOk.ForeColor = Color.LightGoldenrodYellow;
      this.btnOk.Image = global::Cognex.Telvaren.Intellect.Resources.CheckMark;
      this.btnOk.ImageAlign = TelvarenAlignment.BottomCenter;
      this.btnOk.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnOk.Latched = false;
      this.btnOk.Name = "btnOk";
      this.btnOk.Pushed = false;
      this.btnOk.PushedBackgroundImage = null;
      this.btnOk.TextAlign = TelvarenAlignment.BottomRight;
      this.btnOk.TextDecoration.DropShadow = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackColor = Color.FromArgb(90, 98, 119);
      this.btnCancel.TelvarenDisabledImage = null;
      this.btnCancel.DisabledForeColor = Color.Gray;
      this.btnCancel.DisabledImage = null;
      this.btnCancel.ForeColor = Color.LightGoldenrodYellow;
      this.btnCancel.Image = global::Cognex.Telvaren.Intellect.Resources.XMark;
      this.btnCancel.ImageAlign = TelvarenAlignment.BottomCenter;
      this.btnCancel.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnCancel.Latched = false;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Pushed = false;
      this.btnCancel.PushedBackgroundImage = null;
      this.btnCancel.TextAlign = TelvarenAlignment.BottomRight;
      this.btnCancel.TextDecoration.DropShadow = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // grpSmartLink
      // 
      resources.ApplyResources(this.grpSmartLink, "grpSmartLink");
      this.grpSmartLink.BackColor = Color.Gray;
      this.grpSmartLink.Border.Margin = 0;
      this.grpSmartLink.Controls.Add(this.grpSmartLinkInner);
      this.grpSmartLink.ForeColor = Color.FromArgb(45, 49, 60);
      this.grpSmartLink.ImageAlign = TelvarenAlignment.BottomCenter;
      this.grpSmartLink.Name = "grpSmartLink";
      this.grpSmartLink.TextAlign = TelvarenAlignment.TopLeft;
      this.grpSmartLink.TextDecoration.GlowColor = Color.FromArgb(238, 232, 170);
      this.grpSmartLink.Resize += new System.EventHandler(this.AlignSampleCell);
      // 
      // grpSmartLinkInner
      // 
      resources.ApplyResources(this.grpSmartLinkInner, "grpSmartLinkInner");
      this.grpSmartLinkInner.BackColor = Color.FromArgb(64, 64, 64);
      this.grpSmartLinkInner.Border.IndentSize = 0;
      this.grpSmartLinkInner.Border.Margin = 0;
      this.grpSmartLinkInner.Controls.Add(this.optPosition);
      this.grpSmartLinkInner.Controls.Add(this.nedCellWidth);
      this.grpSmartLinkInner.Controls.Add(this.lblPosition);
      this.grpSmartLinkInner.Controls.Add(this.nedCellHeight);
      this.grpSmartLinkInner.Controls.Add(this.nedTableScale);
      this.grpSmartLinkInner.Controls.Add(this.btnReduceCellWidth);
      this.grpSmartLinkInner.Controls.Add(this.btnEnlargeCellWidth);
      this.grpSmartLinkInner.Controls.Add(this.lblCellWidth);
      this.grpSmartLinkInner.Controls.Add(this.btnReduceCellHeight);
      this.grpSmartLinkInner.Controls.Add(this.btnEnlargeCellHeight);
      this.grpSmartLinkInner.Controls.Add(this.lblCellHeight);
      this.grpSmartLinkInner.Controls.Add(this.btnShrinkTable);
      this.grpSmartLinkInner.Controls.Add(this.btnEnlargeTable);
      this.grpSmartLinkInner.Controls.Add(this.lblTableScale);
      this.grpSmartLinkInner.ForeColor = Color.LightGoldenrodYellow;
      this.grpSmartLinkInner.ImageAlign = TelvarenAlignment.BottomCenter;
      this.grpSmartLinkInner.Name = "grpSmartLinkInner";
      this.grpSmartLinkInner.TextAlign = TelvarenAlignment.TopLeft;
      // 
      // optPosition
      // 
      resources.ApplyResources(this.optPosition, "optPosition");
      this.optPosition.BackColor = Color.FromArgb(90, 98, 119);
      this.optPosition.ForeColor = Color.LightGoldenrodYellow;
      this.optPosition.Icon = null;
      this.optPosition.ImageAlign = TelvarenAlignment.BottomCenter;
      this.optPosition.Name = "optPosition";
      this.optPosition.Options = new string[] { "" };
      this.optPosition.TextAlign = TelvarenAlignment.BottomLeft;
      this.optPosition.TextDecoration.DropShadow = true;
      this.optPosition.Value = 0;
      this.optPosition.ValueEdited += new System.EventHandler(this.optPosition_ValueEdited);
      // 
      // nedCellWidth
      // 
      resources.ApplyResources(this.nedCellWidth, "nedCellWidth");
      this.nedCellWidth.BackColor = Color.LightGray;
      this.nedCellWidth.DecimalPlaces = 0;
      this.nedCellWidth.ForeColor = Color.Black;
      this.nedCellWidth.Icon = null;
      this.nedCellWidth.ImageAlign = TelvarenAlignment.BottomCenter;
      this.nedCellWidth.MaximumValue = 1000;
      this.nedCellWidth.MinimumValue = 25;
      this.nedCellWidth.Name = "nedCellWidth";
      this.nedCellWidth.StepSize = 1;
      this.nedCellWidth.TextAlign = TelvarenAlignment.BottomLeft;
      this.nedCellWidth.TextDecoration.DropShadow = true;
      this.nedCellWidth.Value = 100;
      this.nedCellWidth.ValueEdited += new System.EventHandler(this.ned_ScaleEdited);
      // 
      // lblPosition
      // 
      this.lblPosition.BackColor = Color.Transparent;
      this.lblPosition.Border.Effect = TelvarenBorderEffect.None;
      this.lblPosition.Border.IndentSize = 0;
      this.lblPosition.Border.Margin = 0;
      this.lblPosition.Border.Shape = TelvarenBorderShape.None;
      this.lblPosition.Border.Size = 0;
      this.lblPosition.TelvarenImage = null;
      resources.ApplyResources(this.lblPosition, "lblPosition");
      this.lblPosition.ForeColor = Color.FromArgb(253, 253, 207);
      this.lblPosition.Image = null;
      this.lblPosition.ImageAlign = TelvarenAlignment.BottomCenter;
      this.lblPosition.Name = "lblPosition";
      this.lblPosition.TextAlign = TelvarenAlignment.BottomRight;
      // 
      // nedCellHeight
      // 
      resources.ApplyResources(this.nedCellHeight, "nedCellHeight");
      this.nedCellHeight.BackColor = Color.LightGray;
      this.nedCellHeight.DecimalPlaces = 0;
      this.nedCellHeight.ForeColor = Color.Black;
      this.nedCellHeight.Icon = null;
      this.nedCellHeight.ImageAlign = TelvarenAlignment.BottomCenter;
      this.nedCellHeight.MaximumValue = 1000;
      this.nedCellHeight.MinimumValue = 25;
      this.nedCellHeight.Name = "nedCellHeight";
      this.nedCellHeight.StepSize = 1;
      this.nedCellHeight.TextAlign = TelvarenAlignment.BottomLeft;
      this.nedCellHeight.TextDecoration.DropShadow = true;
      this.nedCellHeight.Value = 100;
      this.nedCellHeight.ValueEdited += new System.EventHandler(this.ned_ScaleEdited);
      // 
      // nedTableScale
      // 
      resources.ApplyResources(this.nedTableScale, "nedTableScale");
      this.nedTableScale.BackColor = Color.LightGray;
      this.nedTableScale.DecimalPlaces = 0;
      this.nedTableScale.ForeColor = Color.Black;
      this.nedTableScale.Icon = null;
      this.nedTableScale.ImageAlign = TelvarenAlignment.BottomCenter;
      this.nedTableScale.MaximumValue = 1000;
      this.nedTableScale.MinimumValue = 25;
      this.nedTableScale.Name = "nedTableScale";
      this.nedTableScale.StepSize = 1;
      this.nedTableScale.TextAlign = TelvarenAlignment.BottomLeft;
      this.nedTableScale.TextDecoration.DropShadow = true;
      this.nedTableScale.Value = 100;
      this.nedTableScale.ValueEdited += new System.EventHandler(this.ned_ScaleEdited);
      // 
      // btnReduceCellWidth
      // 
      resources.ApplyResources(this.btnReduceCellWidth, "btnReduceCellWidth");
      this.btnReduceCellWidth.BackColor = Color.FromArgb(90, 98, 119);
      this.btnReduceCellWidth.TelvarenDisabledImage = null;
      this.btnReduceCellWidth.DisabledForeColor = Color.Gray;
      this.btnReduceCellWidth.DisabledImage = null;
      this.btnReduceCellWidth.Image = global::Cognex.Telvaren.Intellect.Resources.arrowDown;
      this.btnReduceCellWidth.ImageAlign = TelvarenAlignment.BottomLeft;
      this.btnReduceCellWidth.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnReduceCellWidth.Latched = false;
      this.btnReduceCellWidth.Name = "btnReduceCellWidth";
      this.btnReduceCellWidth.Pushed = false;
      this.btnReduceCellWidth.PushedBackgroundImage = null;
      this.btnReduceCellWidth.TextAlign = TelvarenAlignment.BottomLeft;
      this.btnReduceCellWidth.TextDecoration.DropShadow = true;
      this.btnReduceCellWidth.Click += new System.EventHandler(this.btnReduceCellWidth_Click);
      // 
      // btnEnlargeCellWidth
      // 
      resources.ApplyResources(this.btnEnlargeCellWidth, "btnEnlargeCellWidth");
      this.btnEnlargeCellWidth.BackColor = Color.FromArgb(90, 98, 119);
      this.btnEnlargeCellWidth.TelvarenDisabledImage = null;
      this.btnEnlargeCellWidth.DisabledForeColor = Color.Gray;
      this.btnEnlargeCellWidth.DisabledImage = null;
      this.btnEnlargeCellWidth.Image = global::Cognex.Telvaren.Intellect.Resources.arrowUp;
      this.btnEnlargeCellWidth.ImageAlign = TelvarenAlignment.BottomLeft;
      this.btnEnlargeCellWidth.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnEnlargeCellWidth.Latched = false;
      this.btnEnlargeCellWidth.Name = "btnEnlargeCellWidth";
      this.btnEnlargeCellWidth.Pushed = false;
      this.btnEnlargeCellWidth.PushedBackgroundImage = null;
      this.btnEnlargeCellWidth.TextAlign = TelvarenAlignment.BottomLeft;
      this.btnEnlargeCellWidth.TextDecoration.DropShadow = true;
      this.btnEnlargeCellWidth.Click += new System.EventHandler(this.btnEnlargeCellWidth_Click);
      // 
      // lblCellWidth
      // 
      this.lblCellWidth.BackColor = Color.Transparent;
      this.lblCellWidth.Border.Effect = TelvarenBorderEffect.None;
      this.lblCellWidth.Border.IndentSize = 0;
      this.lblCellWidth.Border.Margin = 0;
      this.lblCellWidth.Border.Shape = TelvarenBorderShape.None;
      this.lblCellWidth.Border.Size = 0;
      this.lblCellWidth.TelvarenImage = null;
      resources.ApplyResources(this.lblCellWidth, "lblCellWidth");
      this.lblCellWidth.ForeColor = Color.FromArgb(253, 253, 207);
      this.lblCellWidth.Image = null;
      this.lblCellWidth.ImageAlign = TelvarenAlignment.BottomCenter;
      this.lblCellWidth.Name = "lblCellWidth";
      this.lblCellWidth.TextAlign = TelvarenAlignment.BottomRight;
      // 
      // btnReduceCellHeight
      // 
      resources.ApplyResources(this.btnReduceCellHeight, "btnReduceCellHeight");
      this.btnReduceCellHeight.BackColor = Color.FromArgb(90, 98, 119);
      this.btnReduceCellHeight.TelvarenDisabledImage = null;
      this.btnReduceCellHeight.DisabledForeColor = Color.Gray;
      this.btnReduceCellHeight.DisabledImage = null;
      this.btnReduceCellHeight.Image = global::Cognex.Telvaren.Intellect.Resources.arrowDown;
      this.btnReduceCellHeight.ImageAlign = TelvarenAlignment.BottomLeft;
      this.btnReduceCellHeight.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnReduceCellHeight.Latched = false;
      this.btnReduceCellHeight.Name = "btnReduceCellHeight";
      this.btnReduceCellHeight.Pushed = false;
      this.btnReduceCellHeight.PushedBackgroundImage = null;
      this.btnReduceCellHeight.TextAlign = TelvarenAlignment.BottomLeft;
      this.btnReduceCellHeight.TextDecoration.DropShadow = true;
      this.btnReduceCellHeight.Click += new System.EventHandler(this.btnReduceCellHeight_Click);
      // 
      // btnEnlargeCellHeight
      // 
      resources.ApplyResources(this.btnEnlargeCellHeight, "btnEnlargeCellHeight");
      this.btnEnlargeCellHeight.BackColor = Color.FromArgb(90, 98, 119);
      this.btnEnlargeCellHeight.TelvarenDisabledImage = null;
      this.btnEnlargeCellHeight.DisabledForeColor = Color.Gray;
      this.btnEnlargeCellHeight.DisabledImage = null;
      this.btnEnlargeCellHeight.Image = global::Cognex.Telvaren.Intellect.Resources.arrowUp;
      this.btnEnlargeCellHeight.ImageAlign = TelvarenAlignment.BottomLeft;
      this.btnEnlargeCellHeight.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnEnlargeCellHeight.Latched = false;
      this.btnEnlargeCellHeight.Name = "btnEnlargeCellHeight";
      this.btnEnlargeCellHeight.Pushed = false;
      this.btnEnlargeCellHeight.PushedBackgroundImage = null;
      this.btnEnlargeCellHeight.TextAlign = TelvarenAlignment.BottomLeft;
      this.btnEnlargeCellHeight.TextDecoration.DropShadow = true;
      this.btnEnlargeCellHeight.Click += new System.EventHandler(this.btnEnlargeCellHeight_Click);
      // 
      // lblCellHeight
      // 
      this.lblCellHeight.BackColor = Color.Transparent;
      this.lblCellHeight.Border.Effect = TelvarenBorderEffect.None;
      this.lblCellHeight.Border.IndentSize = 0;
      this.lblCellHeight.Border.Margin = 0;
      this.lblCellHeight.Border.Shape = TelvarenBorderShape.None;
      this.lblCellHeight.Border.Size = 0;
      this.lblCellHeight.TelvarenImage = null;
      resources.ApplyResources(this.lblCellHeight, "lblCellHeight");
      this.lblCellHeight.ForeColor = Color.FromArgb(253, 253, 207);
      this.lblCellHeight.Image = null;
      this.lblCellHeight.ImageAlign = TelvarenAlignment.BottomCenter;
      this.lblCellHeight.Name = "lblCellHeight";
      this.lblCellHeight.TextAlign = TelvarenAlignment.BottomRight;
      // 
      // btnShrinkTable
      // 
      resources.ApplyResources(this.btnShrinkTable, "btnShrinkTable");
      this.btnShrinkTable.BackColor = Color.FromArgb(90, 98, 119);
      this.btnShrinkTable.TelvarenDisabledImage = null;
      this.btnShrinkTable.DisabledForeColor = Color.Gray;
      this.btnShrinkTable.DisabledImage = null;
      this.btnShrinkTable.Image = global::Cognex.Telvaren.Intellect.Resources.arrowDown;
      this.btnShrinkTable.ImageAlign = TelvarenAlignment.BottomLeft;
      this.btnShrinkTable.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnShrinkTable.Latched = false;
      this.btnShrinkTable.Name = "btnShrinkTable";
      this.btnShrinkTable.Pushed = false;
      this.btnShrinkTable.PushedBackgroundImage = null;
      this.btnShrinkTable.TextAlign = TelvarenAlignment.BottomLeft;
      this.btnShrinkTable.TextDecoration.DropShadow = true;
      this.btnShrinkTable.Click += new System.EventHandler(this.btnShrinkTable_Click);
      // 
      // btnEnlargeTable
      // 
      resources.ApplyResources(this.btnEnlargeTable, "btnEnlargeTable");
      this.btnEnlargeTable.BackColor = Color.FromArgb(90, 98, 119);
      this.btnEnlargeTable.TelvarenDisabledImage = null;
      this.btnEnlargeTable.DisabledForeColor = Color.Gray;
      this.btnEnlargeTable.DisabledImage = null;
      this.btnEnlargeTable.Image = global::Cognex.Telvaren.Intellect.Resources.arrowUp;
      this.btnEnlargeTable.ImageAlign = TelvarenAlignment.BottomLeft;
      this.btnEnlargeTable.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnEnlargeTable.Latched = false;
      this.btnEnlargeTable.Name = "btnEnlargeTable";
      this.btnEnlargeTable.Pushed = false;
      this.btnEnlargeTable.PushedBackgroundImage = null;
      this.btnEnlargeTable.TextAlign = TelvarenAlignment.BottomLeft;
      this.btnEnlargeTable.TextDecoration.DropShadow = true;
      this.btnEnlargeTable.Click += new System.EventHandler(this.btnEnlargeTable_Click);
      // 
      // lblTableScale
      // 
      this.lblTableScale.BackColor = Color.Transparent;
      this.lblTableScale.Border.Effect = TelvarenBorderEffect.None;
      this.lblTableScale.Border.IndentSize = 0;
      this.lblTableScale.Border.Margin = 0;
      this.lblTableScale.Border.Shape = TelvarenBorderShape.None;
      this.lblTableScale.Border.Size = 0;
      this.lblTableScale.TelvarenImage = null;
      resources.ApplyResources(this.lblTableScale, "lblTableScale");
      this.lblTableScale.ForeColor = Color.FromArgb(253, 253, 207);
      this.lblTableScale.Image = null;
      this.lblTableScale.ImageAlign = TelvarenAlignment.BottomCenter;
      this.lblTableScale.Name = "lblTableScale";
      this.lblTableScale.TextAlign = TelvarenAlignment.BottomRight;
      // 
      // lblSampleCell
      // 
      resources.ApplyResources(this.lblSampleCell, "lblSampleCell");
      this.lblSampleCell.BackColor = Color.PaleGoldenrod;
      this.lblSampleCell.Border.IndentSize = 0;
      this.lblSampleCell.Border.Inset = true;
      this.lblSampleCell.Border.Shape = TelvarenBorderShape.None;
      this.lblSampleCell.Border.Size = 2;
      this.lblSampleCell.TelvarenImage = null;
      this.lblSampleCell.Image = null;
      this.lblSampleCell.ImageAlign = TelvarenAlignment.BottomLeft;
      this.lblSampleCell.Name = "lblSampleCell";
      this.lblSampleCell.TextAlign = TelvarenAlignment.BottomLeft;
      // 
      // TelvarenIntellectConfigScreen
      // 
      this.BackColor = Color.Transparent;
      this.Border.Size = 1;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.grpSmartLink);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.lblSampleCell);
      this.ForeColor = Color.Red;
      this.Name = "TelvarenIntellectConfigScreen";
      resources.ApplyResources(this, "$this");
      this.grpSmartLink.ResumeLayout(false);
      this.grpSmartLinkInner.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		
    #endregion
  }
}
