/*
 * Drives the format-cells view for a selected cell range: it loads one format per cell tag, shows
 * the values they share, writes each user edit back into every format, and hands the tags back on
 * OK. The constructor fills the font, size and colour lists. Init must run next, since it creates
 * the default font (Arial 9 Regular) that the handlers fall back to. mCellFormats[0] is the
 * representative format: it supplies the shown picture, its URI and its scale. The FontFamily,
 * FontStyle and FontSize properties keep the preview font current, and FontStyle is checked
 * against the current family, so the family has to be set first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
namespace Cognex.InSight.Controls.Display.Internal
{
  internal class FormatCellsController
  {
    /// <summary>
    /// Trace output for every view update is written only when this switch's level includes Info.
    /// </summary>
    private static readonly TraceSwitch mSwitch = new TraceSwitch("FormatCells", "Trace Level");
    /// <summary>
    /// Static, so the last tab chosen is kept across instances and restored by the constructor.
    /// </summary>
    private static int sCurrentTab;
    /// <summary>
    /// Every list, selection, preview and message box goes through this view interface.
    /// </summary>
    private readonly IFormatCellsView mView;
    /// <summary>
    /// Kept after PopulateFontList so an index into mFontItems can be turned back into the matching
    /// FontFamily.
    /// </summary>
    private InstalledFontCollection mInstalledFontCollection;
    /// <summary>
    /// Colours equal to these defaults are stored in the formats as Color.Empty, and Empty is shown
    /// as these defaults again.
    /// </summary>
    private readonly Color mDefaultForeColor = DisplayColors.DefaultForeColor;
    private readonly Color mDefaultBackColor = Color.Transparent;
    /// <summary>
    /// Created only in Init; the handlers use its family, style and size when the view reports
    /// index -1.
    /// </summary>
    private Font mDefaultFont;
    private SolmetorCellRange mSelectedRange;
    private SolmetorCellTagCollection mCellTags;
    /// <summary>
    /// Holds one SolmetorCellFormat per format built from the tags; index 0 is read as the
    /// representative format.
    /// </summary>
    private ArrayList mCellFormats;
    private FontFamily mFontFamily;
    private FontStyle mFontStyle;
    /// <summary>
    /// Starts at 10 points and changes only through the FontSize setter, which also refreshes the
    /// preview.
    /// </summary>
    private float mFontSize = 10f;
    /// <summary>
    /// Same order as mInstalledFontCollection.Families, so an index in one is the same font in the
    /// other.
    /// </summary>
    private string[] mFontItems;
    private string[] mFontStyleItems;
    /// <summary>
    /// Boxed FontStyle values in step with mFontStyleItems: entry i of each is the same style.
    /// </summary>
    private readonly ArrayList mFontStyles = new ArrayList();
    /// <summary>
    /// Fixed point sizes offered in the size list; Init and OnDefaultFontChecked match their text
    /// case-insensitively against these entries.
    /// </summary>
    private readonly string[] mFontSizeItems = new string[16]
    {
      "8",
      "9",
      "10",
      "11",
      "12",
      "14",
      "16",
      "18",
      "20",
      "22",
      "24",
      "26",
      "28",
      "36",
      "48",
      "72"
    };
    /// <summary>
    /// The three NotValid flags are set when typed font, style or size text matches nothing; OnOk
    /// refuses to finish while any is set.
    /// </summary>
    private bool mFontNotValid;
    private bool mFontStyleNotValid;
    private bool mFontSizeNotValid;
    /// <summary>
    /// Becomes true on the first licensing-key edit; only then does OnOk pass the key to
    /// ApplyFormats.
    /// </summary>
    private bool mPasswordModified;
    /// <summary>
    /// The picture URI or file name last shown for the first format; used to tell whether the
    /// view's URI text has been edited.
    /// </summary>
    private string mPictureUri;
    private float mGridScale;
    private Size mCellSize;

    public FormatCellsController(IFormatCellsView view)
    {
      // Restores the tab that OnTabChanged last stored in any instance.
      this.mView = view;
      this.mView.CurrentTab = FormatCellsController.sCurrentTab;
      this.PopulateFontList();
      this.PopulateFontSizeList();
      this.PopulateColorLists();
      // A placeholder format is added so that code reading mCellFormats[0] works before Init
      // replaces the list.
      this.mCellFormats = new ArrayList();
      this.mCellFormats.Add((object) new SolmetorCellFormat(new SolmetorCellRange(0, 0, 0, 0)));
    }

    /// <summary>
    /// Lists the installed font family names in collection order and sends them to the view.
    /// </summary>
    private void PopulateFontList()
    {
      this.mInstalledFontCollection = new InstalledFontCollection();
      this.mFontItems = new string[this.mInstalledFontCollection.Families.Length];
      for (int index = 0; index < this.mInstalledFontCollection.Families.Length; ++index)
      {
        FontFamily family = this.mInstalledFontCollection.Families[index];
        this.mFontItems[index] = family.Name;
      }
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontItems");
      this.mView.FontItems = this.mFontItems;
    }

    /// <summary>
    /// Rebuilds the style list for the current family, testing Regular, Italic, Bold and Bold
    /// Italic in that order and keeping only those the family offers. If the current style is not
    /// offered, the first offered one is used and written into every format. For example, a family
    /// with only Bold and Bold Italic lists those two, and a Regular selection becomes Bold. The
    /// matching entry is then selected in the view and the style-invalid flag is cleared.
    /// </summary>
    private void PopulateFontStyleList()
    {
      this.mFontStyles.Clear();
      ArrayList arrayList = new ArrayList();
      FontStyle style = FontStyle.Regular;
      if (this.mFontFamily.IsStyleAvailable(style))
      {
        this.mFontStyles.Add((object) style);
        arrayList.Add((object) this.GetFontStyleText(style));
      }
      FontStyle fontStyle1 = FontStyle.Italic;
      if (this.mFontFamily.IsStyleAvailable(fontStyle1))
      {
        this.mFontStyles.Add((object) fontStyle1);
        arrayList.Add((object) this.GetFontStyleText(fontStyle1));
      }
      FontStyle fontStyle2 = FontStyle.Bold;
      if (this.mFontFamily.IsStyleAvailable(fontStyle2))
      {
        this.mFontStyles.Add((object) fontStyle2);
        arrayList.Add((object) this.GetFontStyleText(fontStyle2));
      }
      FontStyle style1 = FontStyle.Bold | FontStyle.Italic;
      if (this.mFontFamily.IsStyleAvailable(style1))
      {
        this.mFontStyles.Add((object) style1);
        arrayList.Add((object) this.GetFontStyleText(style1));
      }
      this.mFontStyleItems = (string[]) arrayList.ToArray(typeof (string));
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleItems");
      this.mView.FontStyleItems = this.mFontStyleItems;
      // IndexOf on the ArrayList compares the boxed enum values, so this finds the position of the
      // current style, or -1.
      int num = this.mFontStyles.IndexOf((object) this.FontStyle);
      if (num == -1)
      {
        num = 0;
        this.FontStyle = (FontStyle) this.mFontStyles[0];
        for (int index = 0; index < this.mCellFormats.Count; ++index)
        {
          SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index];
          mCellFormat.FontStyle = this.FontStyle;
        }
      }
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleText");
      this.mView.FontStyleText = this.mFontStyleItems[num];
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleSelectedIndex");
      this.mView.FontStyleSelectedIndex = num;
      this.mFontStyleNotValid = false;
    }

    /// <summary>
    /// Maps only the four listed style combinations to localized text; any other combination, such
    /// as Underline, yields an empty string.
    /// </summary>
    private string GetFontStyleText(FontStyle style)
    {
      string fontStyleText = "";
      switch (style)
      {
        case FontStyle.Regular:
          fontStyleText = InSightDisplay.FomratCellsFontStyleRegular;
          break;
        case FontStyle.Bold:
          fontStyleText = InSightDisplay.FomratCellsFontStyleBold;
          break;
        case FontStyle.Italic:
          fontStyleText = InSightDisplay.FomratCellsFontStyleItalic;
          break;
        case FontStyle.Italic | FontStyle.Bold:
          fontStyleText = InSightDisplay.FomratCellsFontStyleBoldItalic;
          break;
      }
      return fontStyleText;
    }

    /// <summary>
    /// Setting a family whose name equals the current one does nothing, so the style list is not
    /// rebuilt needlessly. Null is ignored as well. A new family first rebuilds the style list,
    /// which may change the style, and then refreshes the preview.
    /// </summary>
    private FontFamily FontFamily
    {
      get
      {
        return this.mFontFamily;
      }
      set
      {
        if (value == null || this.mFontFamily != null && value.Name.Equals(this.mFontFamily.Name))
          return;
        this.mFontFamily = value;
        this.PopulateFontStyleList();
        this.UpdatePreviewFont();
      }
    }

    /// <summary>
    /// A style the current family does not offer is ignored, so mFontFamily must already be set
    /// when this setter runs.
    /// </summary>
    private FontStyle FontStyle
    {
      get
      {
        return this.mFontStyle;
      }
      set
      {
        if (this.mFontStyle == value || !this.mFontFamily.IsStyleAvailable(value))
          return;
        this.mFontStyle = value;
        this.UpdatePreviewFont();
      }
    }

    private float FontSize
    {
      get
      {
        return this.mFontSize;
      }
      set
      {
        if ((double) this.mFontSize == (double) value)
          return;
        this.mFontSize = value;
        this.UpdatePreviewFont();
      }
    }

    /// <summary>
    /// Builds a new preview font from the current family, size and style each time one of them
    /// changes.
    /// </summary>
    private void UpdatePreviewFont()
    {
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.PreviewFont");
      this.mView.PreviewFont = new Font(this.FontFamily, this.FontSize, this.FontStyle);
    }

    private void PopulateFontSizeList()
    {
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSizeItems");
      this.mView.FontSizeItems = this.mFontSizeItems;
    }

    private void PopulateColorLists()
    {
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.ForeColorItems");
      this.mView.ForeColorItems = ColorEnumerator.ForeColorNames;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.BackColorItems");
      this.mView.BackColorItems = ColorEnumerator.BackColorNames;
    }

    /// <summary>
    /// Same as the overload below without a cell collection, so the scan for protected cells is
    /// skipped.
    /// </summary>
    public void Init(SolmetorCellRange selectedRange, SolmetorCellTagCollection initialCellTags, float gridScale, Size cellSize, bool passwordEnabled)
    {
      this.Init(selectedRange, initialCellTags, gridScale, cellSize, passwordEnabled, (SolmetorCellCollection) null);
    }

    /// <summary>
    /// Loads the formats for the selected tags and shows in the view only the values every format
    /// shares. Each of the other formats is compared against the first. Any difference blanks the
    /// font, style or size text, sets a colour to Empty and an alignment or text scale mode to -1,
    /// shows 3 decimal places or a line width of 1, or leaves the lock box indeterminate. Any font
    /// difference also clears the default-font box. For example, sizes 10 and 12 leave the size
    /// text blank and its list selection at -1.
    /// </summary>
    public void Init(SolmetorCellRange selectedRange, SolmetorCellTagCollection initialCellTags, float gridScale, Size cellSize, bool passwordEnabled, SolmetorCellCollection cells)
    {
      this.mSelectedRange = selectedRange;
      this.mDefaultFont = new Font("Arial", 9f, FontStyle.Regular);
      this.mCellTags = initialCellTags;
      this.mGridScale = gridScale;
      this.mCellSize = cellSize;
      // Replaces the constructor's placeholder list with the formats built from the tags.
      this.mCellFormats = SolmetorCellFormat.FromTags(initialCellTags);
      // When FromTags returns no formats, or fewer formats than there are tags, one format covering
      // the whole selection is added, so mCellFormats[0] always exists below.
      if (this.mCellFormats.Count == 0 || this.mCellFormats.Count < initialCellTags.Count)
        this.mCellFormats.Add((object) new SolmetorCellFormat(selectedRange));
      SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[0];
      bool flag = mCellFormat.IsDefaultFont;
      string fontText = mCellFormat.FontName;
      string fontStyleText = this.GetFontStyleText(mCellFormat.FontStyle);
      // Formatted in the current culture so it can be matched against mFontSizeItems and parsed
      // back below with that same culture, for example 10 becomes "10".
      string fontSizeText = mCellFormat.FontSize.ToString((IFormatProvider) CultureInfo.CurrentCulture);
      Color previewForeColor;
      // An Empty colour in a format means the default, so the preview shows the default colour in
      // its place.
      if (mCellFormat.ForeColor.IsEmpty)
        previewForeColor = this.mDefaultForeColor;
      else
        previewForeColor = mCellFormat.ForeColor;
      Color previewBackColor;
      if (mCellFormat.BackColor.IsEmpty)
        previewBackColor = this.mDefaultBackColor;
      else
        previewBackColor = mCellFormat.BackColor;
      int alignmentIndex1 = this.GetAlignmentIndex(mCellFormat.HorizontalAlignment);
      int alignmentIndex2 = this.GetAlignmentIndex(mCellFormat.VerticalAlignment);
      int decimalPlaces = mCellFormat.DecimalPlaces;
      int lineWidth = mCellFormat.LineWidth;
      CheckState locked = mCellFormat.Locked ? CheckState.Checked : CheckState.Unchecked;
      int textScaleMode = (int) mCellFormat.TextScaleMode;
      // Starts at 1 because the first format supplies the reference values.
      for (int index = 1; index < this.mCellFormats.Count; ++index)
      {
        SolmetorCellFormat mCellFormat2 = (SolmetorCellFormat) this.mCellFormats[index];
        // Treats two null font names as equal; a null name paired with a non-null name, or two
        // different names, counts as a mismatch.
        if ((mCellFormat2.FontName != null || mCellFormat.FontName != null) && (mCellFormat2.FontName == null && mCellFormat.FontName != null || !mCellFormat2.FontName.Equals(mCellFormat.FontName)))
        {
          // A different font name also blanks the style text, because the style list depends on
          // the family.
          fontText = "";
          fontStyleText = "";
          flag = false;
        }
        if (mCellFormat2.FontStyle != mCellFormat.FontStyle)
        {
          fontStyleText = "";
          flag = false;
        }
        if ((double) mCellFormat2.FontSize != (double) mCellFormat.FontSize)
        {
          fontSizeText = "";
          flag = false;
        }
        if (!mCellFormat2.ForeColor.Equals((object) mCellFormat.ForeColor))
        {
          previewForeColor = Color.Empty;
          flag = false;
        }
        if (!mCellFormat2.BackColor.Equals((object) mCellFormat.BackColor))
        {
          previewBackColor = Color.Empty;
          flag = false;
        }
        if (this.GetAlignmentIndex(mCellFormat2.HorizontalAlignment) != alignmentIndex1)
          alignmentIndex1 = -1;
        if (this.GetAlignmentIndex(mCellFormat2.VerticalAlignment) != alignmentIndex2)
          alignmentIndex2 = -1;
        if (mCellFormat2.DecimalPlaces != mCellFormat.DecimalPlaces)
          decimalPlaces = 3;
        if (mCellFormat2.LineWidth != mCellFormat.LineWidth)
          lineWidth = 1;
        if (mCellFormat2.Locked != mCellFormat.Locked)
          locked = CheckState.Indeterminate;
        if ((int) mCellFormat2.TextScaleMode != textScaleMode)
          textScaleMode = -1;
      }
      // A name that is not installed, or a blanked name, gives -1; the family is then left
      // unchanged, but the text is still put into the view.
      int selectedIndex1 = this.IndexOf(this.mFontItems, fontText);
      if (selectedIndex1 != -1)
        this.FontFamily = this.mInstalledFontCollection.Families[selectedIndex1];
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontText");
      this.mView.FontText = fontText;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSelectedIndex");
      this.mView.FontSelectedIndex = selectedIndex1;
      // Finds the style among the entries rebuilt for the chosen family; mFontStyleItems is null
      // until a family has been set, and IndexOf then returns -1.
      int selectedIndex2 = this.IndexOf(this.mFontStyleItems, fontStyleText);
      if (selectedIndex2 != -1)
        this.FontStyle = (FontStyle) this.mFontStyles[selectedIndex2];
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleText");
      this.mView.FontStyleText = fontStyleText;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleSelectedIndex");
      this.mView.FontStyleSelectedIndex = selectedIndex2;
      int num1 = this.IndexOf(this.mFontSizeItems, fontSizeText);
      // A blank size text makes the parse throw; the exception is swallowed, so the current size
      // stays and only the text and index are shown.
      try
      {
        this.FontSize = float.Parse(fontSizeText, (IFormatProvider) CultureInfo.CurrentCulture);
      }
      catch (Exception ex)
      {
      }
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSizeText");
      this.mView.FontSizeText = fontSizeText;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSizeSelectedIndex");
      this.mView.FontSizeSelectedIndex = num1;
      // Colours are matched by ARGB value; Color.Empty and colours that are not listed give index
      // -1.
      int num2 = this.IndexOf(ColorEnumerator.ForeColors, previewForeColor);
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.ForeColorSelectedIndex");
      this.mView.ForeColorSelectedIndex = num2;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.PreviewForeColor");
      this.mView.PreviewForeColor = previewForeColor;
      int num3 = this.IndexOf(ColorEnumerator.BackColors, previewBackColor);
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.BackColorSelectedIndex");
      this.mView.BackColorSelectedIndex = num3;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.PreviewBackColor");
      this.mView.PreviewBackColor = previewBackColor;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.HorizontalAlignmentSelectedIndex");
      this.mView.HorizontalAlignmentSelectedIndex = alignmentIndex1;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.VerticalAlignmentSelectedIndex");
      this.mView.VerticalAlignmentSelectedIndex = alignmentIndex2;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.DecimalPlaces");
      this.mView.DecimalPlaces = decimalPlaces;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.LineWidth");
      this.mView.LineWidth = lineWidth;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.LockedCheckState");
      this.mView.LockedCheckState = locked;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.DefaultFontChecked");
      this.mView.DefaultFontChecked = flag;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.TextScaleMode");
      this.mView.TextScaleMode = textScaleMode;
      // Loads the picture fields from the first format, which now comes from the tags.
      this.UpdateDisplayedPictureFromFirstFormat();
      // Picture creation is offered only when exactly one cell, a range of one row by one column,
      // is selected.
      this.mView.PictureCreateEnabled = selectedRange.Rows == 1 && selectedRange.Columns == 1;
      // This flag can only turn the password field on; a false value leaves the view's current
      // state alone.
      if (passwordEnabled)
        this.mView.LicensingPasswordEnabled = true;
      // The rest of the method scans each cell in the range, row by row, for one whose
      // ProtectionState is not None.
      if (cells == null)
        return;
      bool flag1 = false;
      SolmetorCellLocation location = this.mSelectedRange.Location;
      // flag1 ends the outer loop once a protected cell has been found, and the break ends the
      // inner one.
      for (int mRow = this.mSelectedRange.Row; mRow <= this.mSelectedRange.LastRow && !flag1; ++mRow)
      {
        location.Row = mRow;
        for (int mColumn = this.mSelectedRange.Column; mColumn <= this.mSelectedRange.LastColumn; ++mColumn)
        {
          location.Column = mColumn;
          SolmetorCell solmetorCell = cells[location];
          if (solmetorCell != null && solmetorCell.ProtectionState != SolmetorCellIPProtection.None)
          {
            // The same text goes into both the key box and the verify box, so the equality check
            // in OnOk passes unless the user edits one of them.
            string licensingPassword = "        ";
            this.mView.LicensingPassword = licensingPassword;
            this.mView.VerifyLicensingPassword = licensingPassword;
            flag1 = true;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Maps alignment to a list index: the value one below Near gives 0, Near gives 1, Center 2 and
    /// Far 3. Any other value gives -1, which leaves the list with no selection.
    /// OnHorizontalAlignmentChanged and OnVerticalAlignmentChanged apply the reverse mapping.
    /// </summary>
    private int GetAlignmentIndex(StringAlignment alignment)
    {
      int alignmentIndex = -1;
      switch (alignment)
      {
        case StringAlignment.Near - 1:
          alignmentIndex = 0;
          break;
        case StringAlignment.Near:
          alignmentIndex = 1;
          break;
        case StringAlignment.Center:
          alignmentIndex = 2;
          break;
        case StringAlignment.Far:
          alignmentIndex = 3;
          break;
      }
      return alignmentIndex;
    }

    /// <summary>
    /// Only records the tab in the static field, so the next instance opens on it.
    /// </summary>
    public void OnTabChanged(int tabIndex)
    {
      FormatCellsController.sCurrentTab = tabIndex;
    }

    /// <summary>
    /// Index -1 switches to the default family without clearing the invalid-font flag. Either way
    /// the resulting family name is written into every format and shown as the font text, and the
    /// default-font box is cleared.
    /// </summary>
    public void OnFontChanged(int index)
    {
      if (index != -1)
      {
        this.mFontNotValid = false;
        this.FontFamily = this.mInstalledFontCollection.Families[index];
      }
      else
        this.FontFamily = this.mDefaultFont.FontFamily;
      string name = this.FontFamily.Name;
      for (int index1 = 0; index1 < this.mCellFormats.Count; ++index1)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index1];
        mCellFormat.FontName = name;
      }
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontText");
      this.mView.FontText = name;
      this.ClearDefaultFontChecked();
    }

    /// <summary>
    /// For a valid index the style is applied to every format; for -1 only the preview switches to
    /// the default style, and the formats keep their previous style.
    /// </summary>
    public void OnFontStyleChanged(int index)
    {
      if (index != -1)
      {
        this.mFontStyleNotValid = false;
        this.FontStyle = (FontStyle) this.mFontStyles[index];
        for (int index1 = 0; index1 < this.mCellFormats.Count; ++index1)
        {
          SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index1];
          mCellFormat.FontStyle = this.FontStyle;
        }
      }
      else
        this.FontStyle = this.mDefaultFont.Style;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleText");
      // With index -1 the text comes from GetFontStyleText, because there is no list entry to
      // read.
      this.mView.FontStyleText = index != -1 ? this.mFontStyleItems[index] : this.GetFontStyleText(this.FontStyle);
      this.ClearDefaultFontChecked();
    }

    /// <summary>
    /// Parses the chosen list entry in the current culture; index -1 switches to the default size
    /// of 9. In both cases every format gets the resulting size and the view shows it as text.
    /// </summary>
    public void OnFontSizeChanged(int index)
    {
      if (index != -1)
      {
        try
        {
          this.FontSize = float.Parse(this.mFontSizeItems[index], (IFormatProvider) CultureInfo.CurrentCulture);
          this.mFontSizeNotValid = false;
        }
        catch (Exception ex)
        {
          this.mFontSizeNotValid = true;
        }
      }
      else
        this.FontSize = this.mDefaultFont.Size;
      for (int index1 = 0; index1 < this.mCellFormats.Count; ++index1)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index1];
        mCellFormat.FontSize = this.FontSize;
      }
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSizeText");
      this.mView.FontSizeText = this.FontSize.ToString((IFormatProvider) CultureInfo.CurrentCulture);
      this.ClearDefaultFontChecked();
    }

    /// <summary>
    /// Does nothing on uncheck. On check the family is set before the style, because the FontStyle
    /// setter ignores a style the current family does not offer. The font and colour selections in
    /// the view are matched to the new values, which may give -1. The colours are stored as Empty,
    /// which Init shows again as the defaults.
    /// </summary>
    public void OnDefaultFontChecked(bool check)
    {
      if (!check)
        return;
      this.FontFamily = this.mDefaultFont.FontFamily;
      this.FontStyle = this.mDefaultFont.Style;
      this.FontSize = this.mDefaultFont.Size;
      string text1 = this.FontFamily.Name;
      int index = this.IndexOf(this.mFontItems, text1);
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSelectedIndex");
      this.mView.FontSelectedIndex = index;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontText");
      this.mView.FontText = text1;
      string text2 = this.GetFontStyleText(this.FontStyle);
      int selectedIndex1 = this.IndexOf(this.mFontStyleItems, text2);
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleSelectedIndex");
      this.mView.FontStyleSelectedIndex = selectedIndex1;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleText");
      this.mView.FontStyleText = text2;
      string text3 = this.FontSize.ToString((IFormatProvider) CultureInfo.CurrentCulture);
      int selectedIndex2 = this.IndexOf(this.mFontSizeItems, text3);
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSizeSelectedIndex");
      this.mView.FontSizeSelectedIndex = selectedIndex2;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSizeText");
      this.mView.FontSizeText = text3;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.ForeColorSelectedIndex");
      this.mView.ForeColorSelectedIndex = this.IndexOf(ColorEnumerator.ForeColors, this.mDefaultForeColor);
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.PreviewForeColor");
      this.mView.PreviewForeColor = this.mDefaultForeColor;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.BackColorSelectedIndex");
      this.mView.BackColorSelectedIndex = this.IndexOf(ColorEnumerator.BackColors, this.mDefaultBackColor);
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.PreviewBackColor");
      this.mView.PreviewBackColor = this.mDefaultBackColor;
      for (int index1 = 0; index1 < this.mCellFormats.Count; ++index1)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index1];
        mCellFormat.FontName = this.FontFamily.Name;
        mCellFormat.FontStyle = this.FontStyle;
        mCellFormat.FontSize = this.FontSize;
        mCellFormat.ForeColor = Color.Empty;
        mCellFormat.BackColor = Color.Empty;
      }
    }

    /// <summary>
    /// Typed font text is matched case-insensitively, so "arial" selects the Arial family and
    /// writes the typed text into every format. Text that matches nothing sets the invalid flag,
    /// except for empty text, which clears it. The returned flag is what OnOk later checks.
    /// </summary>
    public bool OnFontTextChanged(string text)
    {
      int index = this.IndexOf(this.mFontItems, text);
      if (index != -1)
      {
        this.mFontNotValid = false;
        this.FontFamily = this.mInstalledFontCollection.Families[index];
        for (int index1 = 0; index1 < this.mCellFormats.Count; ++index1)
        {
          SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index1];
          mCellFormat.FontName = text;
        }
      }
      else
        this.mFontNotValid = text.Length > 0;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSelectedIndex");
      this.mView.FontSelectedIndex = index;
      this.ClearDefaultFontChecked();
      return this.mFontNotValid;
    }

    /// <summary>
    /// Works like OnFontTextChanged, but for the style entries of the current family; empty text is
    /// not flagged as invalid.
    /// </summary>
    public bool OnFontStyleTextChanged(string text)
    {
      int index = this.IndexOf(this.mFontStyleItems, text);
      if (index != -1)
      {
        this.mFontStyleNotValid = false;
        this.FontStyle = (FontStyle) this.mFontStyles[index];
        for (int index1 = 0; index1 < this.mCellFormats.Count; ++index1)
        {
          SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index1];
          mCellFormat.FontStyle = this.FontStyle;
        }
      }
      else
        this.mFontStyleNotValid = text.Length > 0;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleSelectedIndex");
      this.mView.FontStyleSelectedIndex = index;
      this.ClearDefaultFontChecked();
      return this.mFontStyleNotValid;
    }

    /// <summary>
    /// Parses the typed size in the current culture and clamps it to the range 1 to 409, writing
    /// the clamped text back, so "500" becomes 409. Text that does not parse, including empty text,
    /// sets the invalid flag and leaves the size and formats unchanged. The list selection follows
    /// the exact text match, so "13" selects nothing.
    /// </summary>
    public bool OnFontSizeTextChanged(string text)
    {
      int selectedIndex = this.IndexOf(this.mFontSizeItems, text);
      this.mView.FontSizeSelectedIndex = selectedIndex;
      try
      {
        float num = float.Parse(text, (IFormatProvider) CultureInfo.CurrentCulture);
        if ((double) num < 1.0)
        {
          num = 1f;
          this.mView.FontSizeText = num.ToString((IFormatProvider) CultureInfo.CurrentCulture);
        }
        else if ((double) num > 409.0)
        {
          num = 409f;
          this.mView.FontSizeText = num.ToString((IFormatProvider) CultureInfo.CurrentCulture);
        }
        this.FontSize = num;
        this.mFontSizeNotValid = false;
        for (int index = 0; index < this.mCellFormats.Count; ++index)
        {
          SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index];
          mCellFormat.FontSize = this.FontSize;
        }
      }
      catch (Exception ex)
      {
        this.mFontSizeNotValid = true;
      }
      this.ClearDefaultFontChecked();
      return this.mFontSizeNotValid;
    }

    /// <summary>
    /// A null item means the default colour. A named item is converted with Color.FromName, and a
    /// colour equal to the default under Color's equality operator is stored as Empty.
    /// </summary>
    public void OnForeColorChanged(object item)
    {
      Color color;
      if (item != null)
        color = Color.FromName(item.ToString());
      else
        color = this.mDefaultForeColor;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.PreviewForeColor");
      this.mView.PreviewForeColor = color;
      for (int index = 0; index < this.mCellFormats.Count; ++index)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index];
        if (color == this.mDefaultForeColor)
          mCellFormat.ForeColor = Color.Empty;
        else
          mCellFormat.ForeColor = color;
      }
      this.ClearDefaultFontChecked();
    }

    /// <summary>
    /// Works like OnForeColorChanged, with Transparent as the default; here the formats are updated
    /// before the preview.
    /// </summary>
    public void OnBackColorChanged(object item)
    {
      Color color;
      if (item != null)
        color = Color.FromName(item.ToString());
      else
        color = this.mDefaultBackColor;
      for (int index = 0; index < this.mCellFormats.Count; ++index)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index];
        if (color == this.mDefaultBackColor)
          mCellFormat.BackColor = Color.Empty;
        else
          mCellFormat.BackColor = color;
      }
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.PreviewBackColor");
      this.mView.PreviewBackColor = color;
      this.ClearDefaultFontChecked();
    }

    /// <summary>
    /// Index 0 and any index outside 0 to 3 give the value one below Near, the same value that
    /// GetAlignmentIndex maps to 0.
    /// </summary>
    public void OnHorizontalAlignmentChanged(int index)
    {
      StringAlignment horizontalAlignment = StringAlignment.Near - 1;
      switch (index)
      {
        case 0:
          horizontalAlignment = StringAlignment.Near - 1;
          break;
        case 1:
          horizontalAlignment = StringAlignment.Near;
          break;
        case 2:
          horizontalAlignment = StringAlignment.Center;
          break;
        case 3:
          horizontalAlignment = StringAlignment.Far;
          break;
      }
      for (int index1 = 0; index1 < this.mCellFormats.Count; ++index1)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index1];
        mCellFormat.HorizontalAlignment = horizontalAlignment;
      }
    }

    public void OnVerticalAlignmentChanged(int index)
    {
      StringAlignment verticalAlignment = StringAlignment.Near - 1;
      switch (index)
      {
        case 0:
          verticalAlignment = StringAlignment.Near - 1;
          break;
        case 1:
          verticalAlignment = StringAlignment.Near;
          break;
        case 2:
          verticalAlignment = StringAlignment.Center;
          break;
        case 3:
          verticalAlignment = StringAlignment.Far;
          break;
      }
      for (int index1 = 0; index1 < this.mCellFormats.Count; ++index1)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index1];
        mCellFormat.VerticalAlignment = verticalAlignment;
      }
    }

    public void OnDecimalPlacesChanged(int places)
    {
      for (int index = 0; index < this.mCellFormats.Count; ++index)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index];
        mCellFormat.DecimalPlaces = places;
      }
    }

    public void OnLineWidthChanged(int lineWidth)
    {
      for (int index = 0; index < this.mCellFormats.Count; ++index)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index];
        mCellFormat.LineWidth = lineWidth;
      }
    }

    /// <summary>
    /// Leaves three-state mode after the first click, so the indeterminate state from a mixed
    /// selection cannot come back.
    /// </summary>
    public void OnLockedChanged(bool check)
    {
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.LockedThreeState");
      this.mView.LockedThreeState = false;
      this.mView.LockedCheckState = check ? CheckState.Checked : CheckState.Unchecked;
      for (int index = 0; index < this.mCellFormats.Count; ++index)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index];
        mCellFormat.Locked = check;
      }
    }

    /// <summary>
    /// Only marks whether the URI text differs from the accepted one; nothing is loaded until
    /// AcceptEditedPictureUri.
    /// </summary>
    public void OnPictureUriChanged()
    {
      this.mView.PictureUriEdited = this.mPictureUri != this.mView.PictureUri;
    }

    public void OnPictureScaleChanged()
    {
      float pictureScale = this.mView.PictureScale;
      for (int index = 0; index < this.mCellFormats.Count; ++index)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index];
        mCellFormat.PictureScale = pictureScale;
      }
      this.UpdateDisplayedPictureScaledSize();
    }

    /// <summary>
    /// An edited URI is loaded as a link; false means loading failed or was cancelled, and the edit
    /// flag then stays set.
    /// </summary>
    public bool AcceptEditedPictureUri()
    {
      string pictureUri = this.mView.PictureUri;
      if (this.mPictureUri != pictureUri)
      {
        if (!this.OpenPicture(pictureUri, true))
          return false;
        this.mView.PictureUriEdited = false;
      }
      return true;
    }

    /// <summary>
    /// Puts the accepted URI back into the view and clears the edit flag, but only if the text was
    /// changed.
    /// </summary>
    public void CancelEditedPictureUri()
    {
      if (!(this.mPictureUri != this.mView.PictureUri))
        return;
      this.mView.PictureUri = this.mPictureUri;
      this.mView.PictureUriEdited = false;
    }

    /// <summary>
    /// A null URI makes OpenPicture remove the picture from every format.
    /// </summary>
    public void DeletePicture()
    {
      this.OpenPicture((string) null, false);
    }

    /// <summary>
    /// Loads the picture from uri into every format, or removes it when uri is null or empty. An
    /// embedded picture is first loaded into a scratch format to measure it. Above 20000 bytes the
    /// user is asked: Cancel aborts, Yes switches to a link and No keeps embedding. Any exception
    /// shows an error and returns false. The finally block refreshes the displayed picture on every
    /// path, including Cancel.
    /// </summary>
    public bool OpenPicture(string uri, bool link)
    {
      if (uri == "")
        uri = (string) null;
      try
      {
        if (uri != null && !link)
        {
          SolmetorCellFormat solmetorCellFormat = new SolmetorCellFormat(SolmetorCellRange.Empty);
          solmetorCellFormat.LoadPicture(uri, link);
          if (solmetorCellFormat.PictureDataLength > 20000)
          {
            switch (this.mView.ShowMessageBox(string.Format(InSightDisplay.LargePictureConfirmation, (object) solmetorCellFormat.PictureDataLength), InSightDisplay.WarningLargePictureFile, SolmetorMessageBoxButtons.YesNoCancel, SolmetorMessageBoxIcons.Warning))
            {
              case SolmetorDialogResult.Cancel:
                return false;
              case SolmetorDialogResult.Yes:
                link = true;
                break;
            }
          }
        }
        for (int index = 0; index < this.mCellFormats.Count; ++index)
        {
          SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index];
          if (uri == null)
          {
            mCellFormat.SetPicture((object) null);
          }
          else
          {
            mCellFormat.LoadPicture(uri, link);
            // Only the first format gets a fitted scale; the others keep the scale they had.
            if (index == 0)
            {
              Size unscaledPictureSize = mCellFormat.UnscaledPictureSize;
              if (unscaledPictureSize.Width > 0 && unscaledPictureSize.Height > 0 && this.mCellSize.Width > 0 && this.mCellSize.Height > 0)
              {
                // Compares aspect ratios as height over width to find the side that limits the
                // fit. For a 200x100 picture in a 100x100 cell, 0.5 is not above 1, so the scale
                // is 100/200 = 0.5. For a 100x400 picture the ratio 4 is above 1, so the scale is
                // 100/400 = 0.25.
                float num1 = (float) unscaledPictureSize.Height / (float) unscaledPictureSize.Width;
                float num2 = (float) this.mCellSize.Height / (float) this.mCellSize.Width;
                // The 0.9 factor leaves a margin, so 0.5 becomes 0.45.
                float val2 = (double) num1 > (double) num2 ? (float) this.mCellSize.Height / (float) unscaledPictureSize.Height : (float) this.mCellSize.Width / (float) unscaledPictureSize.Width;
                ((SolmetorCellFormat) this.mCellFormats[0]).PictureScale = val2 * 0.9f;
              }
            }
          }
        }
        return true;
      }
      catch
      {
        this.mView.ShowMessageBox(string.Format(InSightDisplay.UnableToLoadPictureFrom, (object) uri), InSightDisplay.InvalidFilePath, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Asterisk);
        return false;
      }
      finally
      {
        this.UpdateDisplayedPictureFromFirstFormat();
      }
    }

    /// <summary>
    /// A linked picture shows its URI; an embedded one shows its file name and makes the field
    /// read-only. Delete and scale are enabled when any format has a non-null PictureUri, not only
    /// the first one.
    /// </summary>
    private void UpdateDisplayedPictureFromFirstFormat()
    {
      SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[0];
      this.mPictureUri = mCellFormat.PictureLinked ? mCellFormat.PictureUri : mCellFormat.PictureFileName;
      this.mView.PictureUri = this.mPictureUri;
      this.mView.PictureUriReadOnly = this.mPictureUri != (string) null && !mCellFormat.PictureLinked;
      if (mCellFormat.Picture != null)
        this.mView.Picture = mCellFormat.Picture;
      else
        this.mView.Picture = (Image) null;
      this.mView.PictureScale = mCellFormat.PictureScale;
      bool flag = false;
      foreach (SolmetorCellFormat mCellFormat1 in this.mCellFormats)
      {
        if (mCellFormat1.PictureUri != null)
        {
          flag = true;
          break;
        }
      }
      this.mView.PictureDeleteEnabled = flag;
      this.mView.PictureScaleEnabled = flag;
      this.UpdatePictureMemoryUsage();
      this.UpdateDisplayedPictureScaledSize();
    }

    /// <summary>
    /// A linked picture shows a fixed text; an embedded one shows its data length in bytes.
    /// </summary>
    private void UpdatePictureMemoryUsage()
    {
      SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[0];
      if (mCellFormat.Picture != null)
      {
        if (mCellFormat.PictureLinked)
          this.mView.PictureSize = InSightDisplay.PictureLinkedFrom;
        else
          this.mView.PictureSize = string.Format(InSightDisplay.PictureStoredInJobBytes, (object) mCellFormat.PictureDataLength);
      }
      else
        this.mView.PictureSize = (string) null;
    }

    /// <summary>
    /// Shows the size returned by GetPictureSize(1f) as width x height, such as "320x240"; it is
    /// blank when there is no picture.
    /// </summary>
    private void UpdateDisplayedPictureScaledSize()
    {
      SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[0];
      if (mCellFormat.Picture != null)
      {
        Size pictureSize = mCellFormat.GetPictureSize(1f);
        this.mView.PictureScaledSize = string.Format("{0}x{1}", (object) pictureSize.Width, (object) pictureSize.Height);
      }
      else
        this.mView.PictureScaledSize = (string) null;
    }

    /// <summary>
    /// Draws the first format's picture with the grid scale given to Init.
    /// </summary>
    public void DrawPicture(Graphics gr, Rectangle bounds)
    {
      ((SolmetorCellFormat) this.mCellFormats[0]).DrawPicture(gr, bounds, this.mGridScale);
    }

    /// <summary>
    /// Returns false and keeps the view open at the first failing check. A pending picture edit is
    /// committed first. The DecimalPlacesLeave and LineWidthLeave calls come next, before any
    /// check. Then the font name, style and size flags are tested, followed by the key and
    /// verify-key match. Only after all of these is ApplyFormats called with the tags. The key is
    /// passed only if it was edited, and null otherwise.
    /// </summary>
    public bool OnOk()
    {
      if (this.mView.PictureUriEdited && !this.AcceptEditedPictureUri())
        return false;
      string fontStyleText = this.mView.FontStyleText;
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.DecimalPlacesLeave");
      this.mView.DecimalPlacesLeave();
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.LineWidthLeave");
      this.mView.LineWidthLeave();
      if (this.mFontNotValid)
      {
        Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.ShowMessageBox");
        this.mView.ShowMessageBox(InSightDisplay.FormatCellsFontNotValid, InSightDisplay.FormatCellsErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Asterisk);
        Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontFocus");
        this.mView.FontFocus();
        return false;
      }
      if (this.mFontStyleNotValid)
      {
        Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.ShowMessageBox");
        Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontStyleFocus");
        this.mView.FontStyleFocus();
        return false;
      }
      if (this.mFontSizeNotValid)
      {
        Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.ShowMessageBox");
        this.mView.ShowMessageBox(InSightDisplay.FormatCellsFontSizeNotValid, InSightDisplay.FormatCellsErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Asterisk);
        Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.FontSizeFocus");
        this.mView.FontSizeFocus();
        return false;
      }
      if (!this.mView.LicensingPassword.Equals(this.mView.VerifyLicensingPassword))
      {
        Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.ShowMessageBox");
        this.mView.ShowMessageBox(InSightDisplay.TheLicensingKeyWasNotVerified, InSightDisplay.LicensingErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Asterisk);
        Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.LicensingKeyFocus");
        this.mView.VerifyLicensingPasswordFocus();
        return false;
      }
      SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[0];
      SolmetorCellFormat.ToTag(new SolmetorCellTag(new SolmetorCellRange(0, 0, 2, 2)), mCellFormat);
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.ApplyFormats");
      string licensingPassword = (string) null;
      if (this.mPasswordModified)
        licensingPassword = this.mView.LicensingPassword;
      this.mView.ApplyFormats(this.mCellTags, licensingPassword);
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.Close");
      return true;
    }

    private void ClearDefaultFontChecked()
    {
      Trace.WriteLineIf(FormatCellsController.mSwitch.TraceInfo, "mView.DefaultFontChecked");
      this.mView.DefaultFontChecked = false;
    }

    /// <summary>
    /// Case-insensitive match in the current culture that returns the first matching index, or -1
    /// when items is null or nothing matches; text must not be null.
    /// </summary>
    private int IndexOf(string[] items, string text)
    {
      string lower = text.ToLower(CultureInfo.CurrentCulture);
      int num = -1;
      if (items != null)
      {
        for (int index = 0; index < items.Length; ++index)
        {
          if (items[index].ToLower(CultureInfo.CurrentCulture).Equals(lower))
          {
            num = index;
            break;
          }
        }
      }
      return num;
    }

    /// <summary>
    /// Compares ARGB values, so a named colour and an unnamed colour with the same components
    /// match.
    /// </summary>
    private int IndexOf(Color[] items, Color color)
    {
      int num = -1;
      if (items != null)
      {
        for (int index = 0; index < items.Length; ++index)
        {
          if (items[index].ToArgb() == color.ToArgb())
          {
            num = index;
            break;
          }
        }
      }
      return num;
    }

    /// <summary>
    /// Marks the key as edited. The verify box is enabled only when the key is not empty and the
    /// key field is enabled. Clearing the key also clears the verify text. The error text shows
    /// whenever the two texts differ.
    /// </summary>
    public void OnLicensingKeyTextChanged(string text, string verifyText)
    {
      this.mPasswordModified = true;
      this.mView.VerifyLicensingPasswordEnabled = text.Length > 0 && this.mView.LicensingPasswordEnabled;
      if (text.Length == 0)
      {
        verifyText = string.Empty;
        this.mView.VerifyLicensingPassword = verifyText;
      }
      this.mView.VerifyLicensingPasswordErrorInfo = text.Equals(verifyText) ? string.Empty : InSightDisplay.VerifyKeyDoesNotMatchTheKey;
    }

    public void OnTextScaleModeChanged(int index)
    {
      // Index -1 or any index outside 0 to 3 maps to Default.
      SolmetorCellFormat.TextScaleModeType mode = SolmetorCellFormat.TextScaleModeType.Default;
      switch (index)
      {
        case 0:
          mode = SolmetorCellFormat.TextScaleModeType.Default;
          break;
        case 1:
          mode = SolmetorCellFormat.TextScaleModeType.Proportional;
          break;
        case 2:
          mode = SolmetorCellFormat.TextScaleModeType.ShrinkOnly;
          break;
        case 3:
          mode = SolmetorCellFormat.TextScaleModeType.Fixed;
          break;
      }
      for (int index1 = 0; index1 < this.mCellFormats.Count; ++index1)
      {
        SolmetorCellFormat mCellFormat = (SolmetorCellFormat) this.mCellFormats[index1];
        mCellFormat.TextScaleMode = mode;
      }
    }

    public string[] FontItems
    {
      get
      {
        return this.mFontItems;
      }
    }

    public string[] FontStyleItems
    {
      get
      {
        return this.mFontStyleItems;
      }
    }

    /// <summary>
    /// Returns a new array built from the style list on each call, so changes to it do not affect
    /// the controller.
    /// </summary>
    public FontStyle[] FontStyles
    {
      get
      {
        return (FontStyle[]) this.mFontStyles.ToArray(typeof (FontStyle));
      }
    }

    public string[] FontSizeItems
    {
      get
      {
        return this.mFontSizeItems;
      }
    }

    public string[] ForeColorItems
    {
      get
      {
        return ColorEnumerator.ForeColorNames;
      }
    }

    public string[] BackColorItems
    {
      get
      {
        return ColorEnumerator.BackColorNames;
      }
    }
  }
}
