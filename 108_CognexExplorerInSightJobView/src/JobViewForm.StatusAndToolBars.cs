/*
 * Backs the job view form's status bar and its format toolbar, and switches its toolbars and
 * panels on and off. Status setters write text into status labels and recolor each one through
 * UpdatePanelColor, and a flash timer makes the IO panel blink while it shows a warning. The font
 * name, font size and sheet zoom combo boxes are bound both ways to the display's editor and grid
 * scale. User input is written into mDisplay, while updates coming back from mDisplay either
 * detach the handlers or set mIgnoreSheetZoomChange so they do not loop back. The view toggles
 * show or hide toolbars, the filmstrip and the focus metric, and the filmstrip and focus metric
 * choices are saved in JobViewOptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.Explorer.InSight;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.JobView.Resources;
using Cognex.InSight.Net;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using RelativeSplitPosition = Telerik.WinControls.RelativeSplitPosition;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm : Cognex.InSight.Controls.UI.ViewForm, Cognex.Explorer.InSight.JobView.Internal.IJobView, Cognex.Explorer.InSight.JobView.Internal.IPaletteOwner, Cognex.Explorer.IToolWindowProvider, Cognex.Explorer.Demos.IDemoConfigurationViewForm, Cognex.InSight.Internal.ISolmetorEasyBuilderConnectionModeProvider {
    public void SettingsChanged() {
      // Only a sensor of type SolmetorInSightSensor is told to raise its file-list change; any
      // other sensor skips this step.
      if (this.Sensor is SolmetorInSightSensor sensor) {
        sensor.FireFileListChanged();
      }
      // The line-scan settings menu item is visible only when the processor reports line scan;
      // with no InSight the menu is left as it was.
      if (this.InSight != null) {
        this.mnuLineScanSettings.SetVisible(this.InSight.Sensor.ProcessorConstants.IsLineScan);
      }
    }

    public bool ShowingQueuedResults { set { this.lblShowingQueuedResults.Visible = value; } }

    public bool DisplayEnabled { set { this.mDisplay.Enabled = value; } }

    public Cognex.InSight.SolmetorCellLocation CurrentCell {
      set {
        // The label shows the location followed by " = "; for example, a location whose ToString
        // gives B3 becomes "B3 = ". The text is assigned only when it differs, so an unchanged
        // value leaves the label untouched.
        string nameSpecifier = value.ToString() + " = ";
        if ( this.lblCellName2.Text != nameSpecifier ) {
          this.lblCellName2.Text = nameSpecifier;
        }
      }
    }

    public string CellState {
      set {
        // Same compare-before-assign as CurrentCell, so repeated identical states do not reassign
        // the label.
        if ( this.lblCellState2.Text != value ) {
          this.lblCellState2.Text = value;
        }
      }
    }

    public bool FormulaTextEnabled { set {this.ftbFormula.Enabled = value;}}

    /// <summary>
    /// This setter and the two that follow color their panel from the mode's associated color
    /// before setting the text.
    /// </summary>
    public void SetStatusInformation(string value, Cognex.Explorer.InSight.JobView.Internal.StatusMode mode)
    {
      UpdatePanelColor(this.statStatusInformation, mode.GetAssociatedColor());
      this.statStatusInformation.Text = value;
    }

    public void SetStateInformation(string text, Cognex.Explorer.InSight.JobView.Internal.StatusMode mode)
    {
      UpdatePanelColor(staState, mode.GetAssociatedColor());
      staState.Text = text;
    }

    public void SetIPSecInformation(string text, Cognex.Explorer.InSight.JobView.Internal.StatusMode mode)
    {
      UpdatePanelColor(staIpSec, mode.GetAssociatedColor());
      staIpSec.Text = text;
    }

    void Cognex.Explorer.InSight.JobView.Internal.IJobView.SetVersionMismatch(string mismatchText, System.Drawing.Bitmap bmp)
    {
      this.staVersionMismatch.ToolTipText = mismatchText;
      this.staVersionMismatch.Image = bmp;
    }

    /// <summary>
    /// Warning mode starts the flash timer and sets Tag to true, meaning the warning color is
    /// showing now; any other mode stops the flashing and paints the mode's color steadily.
    /// ToggleIOStatusColor reads this Tag on each tick.
    /// </summary>
    void Cognex.Explorer.InSight.JobView.Internal.IJobView.SetIOInformation(string text, Cognex.Explorer.InSight.JobView.Internal.StatusMode mode)
    {
      this.staIoStatus.Text = text;
      if (mode != StatusMode.Warning)
      {
        this.mStatusFlashTimer.Enabled = false;
        this.staIoStatus.Tag = false;
        UpdatePanelColor(this.staIoStatus, mode.GetAssociatedColor());
      }
      else
      {
        this.mStatusFlashTimer.Enabled = true;
        this.staIoStatus.Tag = true;
        UpdatePanelColor(this.staIoStatus, StatusMode.Warning.GetAssociatedColor());
      }
    }

    /// <summary>
    /// The foreground is chosen to be readable against backColor, so each status panel stays
    /// legible whatever color its mode gives it.
    /// </summary>
    private void UpdatePanelColor(RadLabelElement label, Color backColor)
    {
      label.SetBackgroundColor(backColor);
      Color foreColor = Cognex.Common.ColorUtils.GetReadableForecolor(backColor, true);
      label.SetForegroundColor(foreColor);
    }

    /// <summary>
    /// Flash timer tick handler that alternates the IO panel between transparent and the theme's
    /// warning color. When Tag is true the warning color is showing, so this tick paints
    /// transparent and sets Tag to false; the next tick reverses it.
    /// </summary>
    private void ToggleIOStatusColor(object sender, EventArgs e)
    {
      // A tick that arrives after SetIOInformation disabled the timer is ignored, so the steady
      // color set there is not overwritten.
      if (!this.mStatusFlashTimer.Enabled)
        return;
      Color warningBackgroundColor = Cognex.InSight.Controls.UI.Theme.ThemeManager.GetColorFor(Cognex.Controls.Theming.ThemeColorId.StatusWarning);
      Color transparent = Color.Transparent;
      var warningColorGhost = true.Equals(this.staIoStatus.Tag);
      Color newColor = warningColorGhost ? transparent : warningBackgroundColor;
      UpdatePanelColor(this.staIoStatus, newColor);
      this.staIoStatus.Tag = !warningColorGhost;
    }

    public string Time { set {this.staTime.Text = value; }}

    public string TotalJobTime { set { this.staTotalJobTime.Text = value; } }

    public int AvailableCells {
      set {
        mAvailableCells = value;
        // The count is kept in mAvailableCells and shown before the localized suffix; for example,
        // 250 gives "250 " followed by that text.
        this.staCellAvailability.Text = $"{mAvailableCells} {Cognex.InSight.JobView.Resources.JobView.AvailableCells}";
      }
    }

    public int MaxAllocatedCells { set {  }}

    bool Cognex.Explorer.InSight.JobView.Internal.IJobView.WaitingForResponse
    {
      set
      {
        // The bar and the label both follow value; the bar's waiting animation starts when value
        // is true and stops when it is false.
        this.mWaitingProgressBar.SetVisible(value);
        this.mWaitingProgressLabel.SetVisible(value);
        if (value)
        {
          this.mWaitingProgressBar.StartWaiting();
          return;
        }
        this.mWaitingProgressBar.StopWaiting();
      }
    }

    public void ChangeToolPalette(bool reset)
    {
      // With reset, the cached tool and control node lists are cleared before OnPaletteChanged is
      // raised; without reset the caches are kept.
      if ( reset ) {
        mToolNodes = null;
        mControlNodes = null;
      }
      OnPaletteChanged();
    }

    public void ChangeSensorIcon(string sensorID, bool connected) {
      // Does nothing when no sensor is attached; otherwise it passes the current sensor's ID, the
      // new ID and the connection flag to the explorer's network tree.
      if ( this.Sensor != null ) {
        this.mExplorer.UpdateNetworkTree(this.Sensor.SensorID, sensorID, connected);
      }
    }

    ToolWindowInfo[] Cognex.Explorer.IToolWindowProvider.AvailableToolWindows {
      get {
        // The palette is always listed first; the navigator, expression tree and console are added
        // after it, in that order, only when they exist, and each panel is wrapped in a
        // ToolWindowInfo.
        var port = new List<ToolWindowPanel>{this.mPalette};
        if (mSpreadsheetNavigator != null)
        {
          port.Add(mSpreadsheetNavigator);
        }

        if(mExpressionTree != null)
        {
          port.Add(mExpressionTree);
        }

        if(mConsolePanel != null)
        {
          port.Add(mConsolePanel);
        }

        return (from p in port select new ToolWindowInfo(p)).ToArray();
      }
    }

    /// <summary>
    /// Copies the editor's selected font name and size into the two combo boxes. The text,
    /// selection and key-press handlers are detached around each assignment, so setting the text
    /// from code does not run FontName_TextChanged or FontSize_SelectedIndexChanged and write the
    /// value back into the editor.
    /// </summary>
    private void Edit_SelectedFontChanged(object sender, EventArgs e) {
      string selectedFontName = this.mDisplay.Edit.SelectedFontName;
      float selectedFontSize = this.mDisplay.Edit.SelectedFontSize;
      this.cboFont.TextChanged -= new System.EventHandler(this.FontName_TextChanged);
      this.cboFont.DropDownListElement.TextBox.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.FontName_KeyPress);
      this.cboFont.Text = selectedFontName;
      this.cboFont.TextChanged += new System.EventHandler(this.FontName_TextChanged);
      this.cboFont.DropDownListElement.TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FontName_KeyPress);
      this.cboFontSize.SelectedIndexChanged -= new PositionChangedEventHandler(this.FontSize_SelectedIndexChanged);
      this.cboFontSize.DropDownListElement.TextBox.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.FontSize_KeyPress);
      // The size is formatted with the current culture, matching the culture used by
      // FontSize_SelectedIndexChanged and UpdateFontSize when they parse it.
      this.cboFontSize.Text = selectedFontSize.ToString((IFormatProvider) System.Globalization.CultureInfo.CurrentCulture);
      this.cboFontSize.SelectedIndexChanged += new PositionChangedEventHandler(this.FontSize_SelectedIndexChanged);
      this.cboFontSize.DropDownListElement.TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FontSize_KeyPress);
    }

    /// <summary>
    /// A typed name is applied only when it matches a list item, ignoring case. The item's own
    /// spelling is then written to the editor, and only if it differs from the current font.
    /// Partial or unknown names leave the editor unchanged.
    /// </summary>
    private void FontName_TextChanged(object sender, EventArgs e) {
      for ( int index = 0; index < this.cboFont.Items.Count; ++index )
      {
        object obj = this.cboFont.Items[index];
        string str = obj.ToString();
        if ( string.Compare(str, this.cboFont.DropDownListElement.Text, true, System.Globalization.CultureInfo.CurrentCulture) == 0 )
        {
          if ( string.Compare(str, this.mDisplay.Edit.SelectedFontName, true, System.Globalization.CultureInfo.CurrentCulture) != 0 )
          {
            this.mDisplay.Edit.SelectedFontName = obj.ToString();
            break;
          }
          break;
        }
      }
    }

    private void FontName_LostFocus(object sender, EventArgs e) {
      // When focus leaves the box, text that does not match the editor's font is set back to that
      // font, so an unfinished entry is dropped.
      if ( string.Compare(this.mDisplay.Edit.SelectedFontName, this.cboFont.DropDownListElement.Text, true, System.Globalization.CultureInfo.CurrentCulture) == 0 )
        return;
      this.cboFont.DropDownListElement.Text = this.mDisplay.Edit.SelectedFontName;
    }

    private void FontName_KeyPress(object sender, KeyPressEventArgs e) {
      // Enter and Escape both set the box text back to the editor's font when the two differ, then
      // move focus to the display; the key is marked handled so the box does not process it. A
      // valid name was already applied by FontName_TextChanged, so after Enter it matches and
      // stays.
      switch (e.KeyChar) {
        case '\n':
        case '\r':
          e.Handled = true;
          if ( string.Compare(this.mDisplay.Edit.SelectedFontName, this.cboFont.DropDownListElement.Text, true, System.Globalization.CultureInfo.CurrentCulture) != 0 )
          {
            this.cboFont.DropDownListElement.Text = this.mDisplay.Edit.SelectedFontName;
          }
          this.mDisplay.Focus();
          break;
        case '\x001B':
          e.Handled = true;
          if ( string.Compare(this.mDisplay.Edit.SelectedFontName, this.cboFont.DropDownListElement.Text, true, System.Globalization.CultureInfo.CurrentCulture) != 0 )
          {
            this.cboFont.DropDownListElement.Text = this.mDisplay.Edit.SelectedFontName;
          }
          this.mDisplay.Focus();
          break;
      }
    }

    private void FontSize_SelectedIndexChanged(object sender, EventArgs e) {
      // Parses with the current culture and writes the size only when the text parses and differs
      // from the current size; text that does not parse is ignored.
      if ( float.TryParse(this.cboFontSize.Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out var result) && !result.Equals(this.mDisplay.Edit.SelectedFontSize) )
      {
        this.mDisplay.Edit.SelectedFontSize = result;
      }
    }

    private void FontSize_KeyPress(object sender, KeyPressEventArgs e) {
      // Enter commits the text through UpdateFontSize. Escape restores the editor's size and
      // returns focus to the display. Every other key is blocked unless it is a digit, a control
      // character or '.'.
      switch (e.KeyChar) {
        case '\n':
        case '\r':
          e.Handled = true;
          this.UpdateFontSize();
          break;
        case '\x001B':
          e.Handled = true;
          this.SetFontSizeFromSelection();
          this.mDisplay.Focus();
          break;
        default:
          if ( !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && ( e.KeyChar != '.' ) )
          {
            e.Handled = true;
            break;
          }
          break;
      }
    }

    /// <summary>
    /// Clamps the typed size to the range 1 to 409 and rewrites the box when it clamps; for
    /// example, 500 becomes 409 and 0.5 becomes 1. Text that float.Parse rejects throws into the
    /// empty catch, which leaves the box, the editor and the focus unchanged.
    /// </summary>
    private void UpdateFontSize() {
      string s = this.cboFontSize.DropDownListElement.Text;
      try {
        float size = float.Parse(s, System.Globalization.CultureInfo.CurrentCulture);
        if ( size < 1.0f ) {
          size = 1f;
          this.cboFontSize.DropDownListElement.Text = size.ToString((IFormatProvider) System.Globalization.CultureInfo.CurrentCulture);
        }
        else if ( size > 409f ) {
          size = 409f;
          this.cboFontSize.DropDownListElement.Text = size.ToString((IFormatProvider) System.Globalization.CultureInfo.CurrentCulture);
        }
        if ( !size.Equals(this.mDisplay.Edit.SelectedFontSize) )
        {
          this.mDisplay.Edit.SelectedFontSize = size;
        }
        this.mDisplay.Focus();
      }
      catch ( Exception ) {
      }
    }

    private void FontSize_LostFocus(object sender, EventArgs e) {
      try {
        // Restores the box to the editor's size when focus leaves, discarding typing that was not
        // committed; exceptions are swallowed.
        this.SetFontSizeFromSelection();
      }
      catch ( Exception ) {
      }
    }

    public void SetFontSizeFromSelection() => this.cboFontSize.DropDownListElement.Text = this.mDisplay.Edit.SelectedFontSize.ToString((IFormatProvider)System.Globalization.CultureInfo.CurrentCulture);

    /// <summary>
    /// Clears the image-list index so the explicit Image is the one shown. The old bitmap is
    /// detached from the button before it is disposed, so the button never holds a disposed image,
    /// and then the new image from getImage is installed.
    /// </summary>
    private void UpdateImage(ColorDropDownButton dropDown, Color color, Func<Color, Image> getImage) {
      if ( dropDown.ImageIndex > -1 ) {
        dropDown.ImageIndex = -1;
      }
      if ( dropDown.Image != null ) {
        Image image = dropDown.Image;
        dropDown.Image = (Image) null;
        image.Dispose();
        image = (Image) null;
      }
      dropDown.Image = getImage(color);
    }

    private void UpdateForegroundImage() => this.UpdateImage(this.tbbForegroundColor, this.mLastForeColor, new Func<Color, Image>(this.GetForegroundImage));

    private void UpdateBackgroundImage() => this.UpdateImage(this.tbbBackground, this.mLastBackColor, new Func<Color, Image>(this.GetBackgroundImage));

    private void tbbForegroundColor_EnabledChanged(object sender, EventArgs e) => this.UpdateForegroundImage();

    /// <summary>
    /// Activating the button applies the stored last color, not a new pick.
    /// </summary>
    private void tbbForegroundColor_Activate(object sender, EventArgs e) => this.mDisplay.Edit.SetForeColor(this.mLastForeColor);

    /// <summary>
    /// Stores the pick for later activation, applies it to the editor, redraws the swatch and
    /// returns focus to the form.
    /// </summary>
    private void tbbForegroundColor_SelectedColorChanged(object sender, SelectedColorChangedEventArgs e) {
      Color color = e.Color;
      this.mLastForeColor = color;
      this.mDisplay.Edit.SetForeColor(color);
      this.UpdateForegroundImage();
      this.Select();
    }

    /// <summary>
    /// Draws a solid swatch along the bottom of the icon: a 28 by 7 strip at (2,24) for large
    /// icons, or 16 by 4 at (0,12) for small ones. When alpha is not allowed, the icon's magenta
    /// pixels are made transparent. A disabled button gets the disabled icon with no swatch, which
    /// is why EnabledChanged redraws the image.
    /// </summary>
    private Image GetForegroundImage(Color color) {
      Bitmap image;
      if ( this.tbbForegroundColor.Enabled ) {
        image = Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.ForegroundColor, LargeIcons, true);
        if ( !Cognex.Explorer.ExplorerImageList.IsAlphaAllowed ) {
          image.MakeTransparent(Color.Magenta);
        }

        Brush brush = (Brush) new SolidBrush(color);
        Graphics graphics = Graphics.FromImage((Image) image);
        try {
          if ( LargeIcons ) {
            graphics.FillRectangle(brush, 2, 24, 28, 7);
          }
          else {
            graphics.FillRectangle(brush, 0, 12, 16, 4);
          }
        }
        finally {
          brush.Dispose();
          graphics.Dispose();
        }
      }
      else {
        image = Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.ForegroundColorDisabled, LargeIcons, true);
        if ( !Cognex.Explorer.ExplorerImageList.IsAlphaAllowed ) {
          image.MakeTransparent(Color.Magenta);
        }
      }
      return (Image) image;
    }

    private void tbbBackground_EnabledChanged(object sender, EventArgs e) {
      this.UpdateBackgroundImage();
    }

    private void tbbBackground_Activate(object sender, EventArgs e) {
      this.mDisplay.Edit.SetBackColor(this.mLastBackColor);
    }

    private void tbbBackground_SelectedColorChanged(object sender, SelectedColorChangedEventArgs e) {
      Color color = e.Color;
      this.mLastBackColor = color;
      this.mDisplay.Edit.SetBackColor(color);
      this.UpdateBackgroundImage();
      this.Select();
    }

    /// <summary>
    /// Works like GetForegroundImage, except that a transparent color is drawn as a white swatch
    /// with a black outline. The outline is 27 by 6 or 15 by 3, because DrawRectangle covers width
    /// plus one pixel, so the outline lies exactly on the edges of the filled strip.
    /// </summary>
    private Image GetBackgroundImage(Color color) {
      Bitmap image;
      if ( this.tbbBackground.Enabled ) {
        image = Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.BackgroundColor, LargeIcons, true);
        if ( !Cognex.Explorer.ExplorerImageList.IsAlphaAllowed ) {
          image.MakeTransparent(Color.Magenta);
        }
        bool flag = false;
        if ( color.Equals(Color.Transparent) ) {
          color = Color.White;
          flag = true;
        }
        Brush brush = (Brush) new SolidBrush(color);
        Graphics graphics = Graphics.FromImage((Image) image);
        try {
          if ( LargeIcons ) {
            graphics.FillRectangle(brush, 2, 24, 28, 7);
            if ( flag ) {
              graphics.DrawRectangle(Pens.Black, 2, 24, 27, 6);
            }
          }
          else {
            graphics.FillRectangle(brush, 0, 12, 16, 4);
            if ( flag ) {
              graphics.DrawRectangle(Pens.Black, 0, 12, 15, 3);
            }
          }
        }
        finally {
          brush.Dispose();
          graphics.Dispose();
        }
      }
      else {
        image = Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.BackgroundColorDisabled, LargeIcons, true);
        if ( !Cognex.Explorer.ExplorerImageList.IsAlphaAllowed ) {
          image.MakeTransparent(Color.Magenta);
        }
      }
      return (Image) image;
    }

    /// <summary>
    /// Empty text resets the box from the current GridScale. Otherwise '%' and apostrophe
    /// characters are removed and the rest is parsed as a percentage and divided by 100; for
    /// example, "150%" gives 1.5. The last selected cell and then the current cell are scrolled
    /// into view. Each listed exception, whether thrown by parsing or by setting the scale, resets
    /// the text to the actual zoom.
    /// </summary>
    private void WriteNewGridScale(string text) {
      if ( text.Equals("") ) {
        this.UpdateSheetZoomText();
      }
      else {
        string str1 = "";
        foreach ( char c in text.ToCharArray() ) {
          if ( !c.Equals('%') && !c.Equals('\'') ) {
            str1 += c.ToString();
          }
        }
        try {
          this.mDisplay.GridScale = double.Parse(str1, System.Globalization.CultureInfo.CurrentCulture) / 100.0;
          this.mDisplay.EnsureCellIsVisible(this.mDisplay.SelectedRange.LastRow, this.mDisplay.SelectedRange.LastColumn);
          this.mDisplay.EnsureCellIsVisible(this.mDisplay.CurrentCell);
        }
        catch ( ArgumentNullException ) {
          this.UpdateSheetZoomText();
        }
        catch ( FormatException ) {
          this.UpdateSheetZoomText();
        }
        catch ( ArgumentException ) {
          this.UpdateSheetZoomText();
        }
        catch ( OverflowException ) {
          this.UpdateSheetZoomText();
        }
      }
    }

    private void cboSheetZoom_SelectedIndexChanged(object sender, EventArgs e) {
      // Skipped while UpdateSheetZoomText writes the box; otherwise that write would be parsed and
      // written back into GridScale.
      if ( this.mIgnoreSheetZoomChange )
        return;
      string text = this.cboSheetZoom.DropDownListElement.Text;
      this.WriteNewGridScale(text);
    }

    private void cboSheetZoom_LostFocus(object sender, EventArgs e) {
      string text = this.cboSheetZoom.DropDownListElement.Text;
      this.WriteNewGridScale(text);
    }

    /// <summary>
    /// Only digits, backspace, '%', apostrophe, '.' and Enter get through; every other key is
    /// swallowed. Enter applies the text box contents and is then marked handled.
    /// </summary>
    private void cboSheetZoom_KeyPress(object sender, KeyPressEventArgs e) {
      if (!char.IsDigit(e.KeyChar))
      {
        if (!e.KeyChar.Equals('\b'))
        {
          if (!e.KeyChar.Equals('%'))
          {
            if (!e.KeyChar.Equals('\''))
            {
              if (!e.KeyChar.Equals('.'))
              {
                if (!e.KeyChar.Equals('\r'))
                {
                  e.Handled = true;
                  return;
                }
              }
            }
          }
        }
      }
      if ( !e.KeyChar.Equals('\r') )
        return;
      this.WriteNewGridScale(this.cboSheetZoom.DropDownListElement.TextBox.Text);
      e.Handled = true;
    }

    private void mDisplay_GridScaleChanged(object sender, EventArgs e) => this.UpdateSheetZoomText();

    /// <summary>
    /// Rounds the scale to a whole percent, with halves rounding up; for example, 0.124 gives 12.4
    /// and shows "12%", while 0.125 gives 12.5 and shows "13%". The flag is set around the
    /// assignment so cboSheetZoom_SelectedIndexChanged ignores the event it raises.
    /// </summary>
    private void UpdateSheetZoomText() {
      double num1 = this.mDisplay.GridScale * 100.0;
      int num2 = (int) num1;
      double num3 = (double) num2;
      if ( num1 >= num3 + 0.5 ) {
        ++num2;
      }
      this.mIgnoreSheetZoomChange = true;
      this.cboSheetZoom.DropDownListElement.Text = num2.ToString((IFormatProvider) System.Globalization.CultureInfo.CurrentCulture) + "%";
      this.mIgnoreSheetZoomChange = false;
    }

    // tool bar

    [SolmetorShortcut(Keys.Control | Keys.Shift | Keys.V, null)]
    public SolmetorAction ShowEasyBuilder { get { return _ShowEasyBuilder; } }

    public SolmetorActionToggle ViewToolBarFormat { get { return _ViewToolBarFormat; } }
    public SolmetorActionToggle ViewToolBarImage { get { return _ViewToolBarImage; } }
    public SolmetorActionToggle ViewToolBarJobEdit { get { return _ViewToolBarJobEdit; } }
    public SolmetorActionToggle ViewToolBarJobAudit { get { return _ViewToolBarJobAudit; } }
    public SolmetorActionToggle ViewToolBarRecordPlayback { get { return _ViewToolBarRecordPlayback; } }
    public SolmetorActionToggle ViewFilmstrip { get { return _ViewFilmstrip; } }
    public SolmetorActionToggle ViewFocusMetric { get { return _ViewFocusMetric; } }

    public SolmetorAction ResultsQueueSettings { get { return _ResultsQueueSettings; } }
    public bool ResultsQueueSettingsEnabled { set { if ( ResultsQueueSettings != null ) SolmetorAction.SetEnabled(ResultsQueueSettings, value); } }
    /// <summary>
    /// Disabling first deactivates the toggle, so a disabled filmstrip action is never left
    /// activated; enabling leaves the activation state unchanged.
    /// </summary>
    public bool ViewFilmstripEnabled { set {
      if (ViewFilmstrip != null) {
        if (!value)
          SolmetorActionToggle.SetActivated(ViewFilmstrip, false);
        SolmetorAction.SetEnabled(ViewFilmstrip, value);
      }
    } }
    /// <summary>
    /// Same rule as ViewFilmstripEnabled: disabling also deactivates the focus metric toggle.
    /// </summary>
    public bool ViewFocusMetricEnabled { set {
      if (ViewFocusMetric != null) {
        if (!value)
          SolmetorActionToggle.SetActivated(ViewFocusMetric,false);
        SolmetorAction.SetEnabled(ViewFocusMetric, value);
      }
    } }


    private void DoShowEasyBuilder() {
      // change to spreadsheet view select A1 before going to EZBuilder
      SolmetorCellLocation topLocation = new SolmetorCellLocation(0, 0);
      mDisplay.CurrentCell = topLocation;
      mDisplay.SelectedRange = new SolmetorCellRange(topLocation, topLocation);

      // The online state is read before Disconnect and passed inverted as InspectPart.
      bool inspect = InSight.State == SolmetorInSightState.Online;

      int startIndex = -1;
      int selIndex = -1;
      // The -1 defaults stay when the filmstrip is missing, hidden or disabled, and then no
      // filmstrip index keys are added.
      if ( (mFilmstrip != null) && mFilmstrip.Visible && mFilmstrip.Enabled ) {
        startIndex = mFilmstrip.Filmstrip.FirstThumbnailIndex;
        selIndex = mFilmstrip.Filmstrip.SelectedIndex;
      }

      // The state and the filmstrip indexes are read before disconnecting, and the new view is
      // shown before this form closes.
      InSight.Disconnect();
      Hashtable hashtable = new Hashtable();
      hashtable.Add("InspectPart", !inspect);
      if (startIndex >= 0) {
        hashtable.Add("FilmstripStartIndex", startIndex);
      }
      if (selIndex >= 0) {
        hashtable.Add("FilmstripSelectedIndex", selIndex);
      }
      mExplorer.ShowView(Sensor, "Cognex.InSight.EZBuilderView.EasyBuilderViewForm", hashtable);
      Close();
    }


    /// <summary>
    /// Each Do/Dont pair shows or hides one command bar toolbar by passing true or false to
    /// ViewToolBar.
    /// </summary>
    private void DoViewToolBarFormat() => radCommandBar1.ViewToolBar(tbFormat, true);

    private void DontViewToolBarFormat() => radCommandBar1.ViewToolBar(tbFormat, false);

    private void DoViewToolBarImage() => radCommandBar1.ViewToolBar(tbImage, true);

    private void DontViewToolBarImage() => radCommandBar1.ViewToolBar(tbImage, false);

    private void DoViewToolBarJobEdit() => radCommandBar1.ViewToolBar(tbJobEdit, true);

    private void DontViewToolBarJobEdit() => radCommandBar1.ViewToolBar(tbJobEdit, false);

    private void DoViewToolBarJobAudit() => radCommandBar1.ViewToolBar(tbJobAudit, true);

    private void DontViewToolBarJobAudit() => radCommandBar1.ViewToolBar(tbJobAudit, false);

    private void DoViewToolBarRecordPlayback() => radCommandBar1.ViewToolBar(tbRecordPlayback, true);

    private void DontViewToolBarRecordPlayback() => radCommandBar1.ViewToolBar(tbRecordPlayback, false);

    /// <summary>
    /// Showing and hiding set the filmstrip and the split container's second panel together, so the
    /// panel collapses with the filmstrip; the choice is then saved in the sensor's options.
    /// </summary>
    private void DoViewFilmstrip() {
      this.mFilmstrip.Visible = true;
      this.mSplitContainer.Panel2Collapsed = false;
      this.UpdateFilmstripVisibleOption();
    }

    private void DontViewFilmstrip() {
      this.mFilmstrip.Visible = false;
      this.mSplitContainer.Panel2Collapsed = true;
      this.UpdateFilmstripVisibleOption();
    }

    /// <summary>
    /// Updates the options entry for this sensor ID if one exists. Otherwise it builds one from the
    /// display's grid opacity, the recorder options and the filmstrip options (null when those are
    /// null), with the playback queue off, and adds it to the list.
    /// </summary>
    private void UpdateFilmstripVisibleOption() {
      JobViewSensorOptions joptions = JobViewOptions.Options.FindSensorOptions(this.Sensor.SensorID);
      if (joptions != null) {
        joptions.Filmstrip.ShowFilmstrip = this.mFilmstrip.Visible;
      }
      else {
        if (this.mFilmstrip.Options != null) {
          joptions = new JobViewSensorOptions(this.Sensor.SensorID, this.mDisplay.GridOpacity, this.mDisplay.Recorder.Options, this.mFilmstrip.Options, false);
        }
        else {
          joptions = new JobViewSensorOptions(this.Sensor.SensorID, this.mDisplay.GridOpacity, this.mDisplay.Recorder.Options, null, false);
        }
        JobViewOptions.Options.SensorOptions.Add(joptions);
      }
    }

    /// <summary>
    /// Same find-or-create pattern as UpdateFilmstripVisibleOption, storing whether the filmstrip
    /// is in Playback mode.
    /// </summary>
    private void UpdateFilmstripModeOption() {
      JobViewSensorOptions joptions = JobViewOptions.Options.FindSensorOptions(this.Sensor.SensorID);
      if (joptions != null) {
        joptions.ShowPlaybackQueue = (this.mFilmstrip.Mode == Cognex.InSight.Controls.Display.Internal.SolmetorFilmstripMode.Playback);
      }
      else {
        joptions = new JobViewSensorOptions(this.Sensor.SensorID, this.mDisplay.GridOpacity, this.mDisplay.Recorder.Options, mFilmstrip.Options, mFilmstrip.Mode == Cognex.InSight.Controls.Display.Internal.SolmetorFilmstripMode.Playback);
        JobViewOptions.Options.SensorOptions.Add(joptions);
      }
    }

    /// <summary>
    /// Showing only turns on auto-show in live mode and does not make the control visible at once,
    /// while hiding also clears Visible. Either way the auto-show flag is saved as the global
    /// FocusMetricVisible option.
    /// </summary>
    private void DoViewFocusMetric() {
      this.mFocusMetricControl.AutoShowOnLiveMode = true;
      this.UpdateFocusMetricVisibleOption();
    }

    private void DontViewFocusMetric() {
      this.mFocusMetricControl.AutoShowOnLiveMode = false;
      this.mFocusMetricControl.Visible = false;
      this.UpdateFocusMetricVisibleOption();
    }

    private void UpdateFocusMetricVisibleOption() {
      JobViewOptions.Options.FocusMetricVisible = this.mFocusMetricControl.AutoShowOnLiveMode;
    }
  }
}
