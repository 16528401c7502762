/*
 * Builds the controls that show and edit the font name, font size, font style, line width and text
 * scale mode of a group of cells. Each Create method fills a control with its choices and then
 * calls the matching Update method. That method reads every cell's tag from the InSight tag
 * handler and reduces the cells to one shared value or a "mixed" marker, which it shows. It then
 * stores the tag collection in the hashtable under the collection's hash code, puts that key in
 * the control's Tag and attaches a change handler. When the user changes the control, the handler
 * looks up the collection by Tag, rewrites each differing format property and sends the collection
 * with SendTagsAndGetNewResults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    class FormatCellsControlFactory
    {
        /// <summary>
        /// Maps the hash code of a SolmetorCellTagCollection to that collection. Keys come from
        /// GetHashCode, so adding a collection whose hash equals an existing key makes
        /// Hashtable.Add throw.
        /// </summary>
        private readonly Hashtable mControlAndCellTags = new Hashtable();

        /// <summary>
        /// Must be set before any Create call, because every Update method dereferences it. The
        /// change handlers return early while it is null.
        /// </summary>
        private SolmetorInSight mInSight;

        public SolmetorInSight InSight
        {
            set { mInSight = value; }
            get { return mInSight; }
        }

        /// <summary>
        /// Lists the installed font family names in the order of the Families array, then marks the
        /// name shared by all given cells.
        /// </summary>
        public EasyBuilderComboBox CreateFontNameControl(List<SolmetorCellLocation> cellLocations)
        {
            EasyBuilderComboBox control = EasyBuilderControlFactory.Factory.CreateComboBox();
            System.Drawing.Text.InstalledFontCollection installedFonts = new System.Drawing.Text.InstalledFontCollection();
            string[] fontNames = new string[installedFonts.Families.Length];
            for (int i = 0; i < installedFonts.Families.Length; i++)
            {
                FontFamily theFamily = installedFonts.Families[i];
                fontNames[i] = theFamily.Name;
            }
            // The names are already copied into a plain string array, so the font collection is
            // not used after this point.
            installedFonts.Dispose();
            control.AddRange(fontNames);
            UpdateFontNameControl(control, cellLocations);
            return control;
        }

        /// <summary>
        /// Reduces the cells to one font name. A name that every cell shares is selected, and mixed
        /// names select the empty string.
        /// </summary>
        private void UpdateFontNameControl(EasyBuilderComboBox cboFontName, List<SolmetorCellLocation> cellLocations)
        {
            SolmetorCellTagCollection cellTags = new SolmetorCellTagCollection();
            string fontname = string.Empty;
            int selectedIndex = 0;

            // selectedIndex counts the cells visited and is not a combo index. With "Arial",
            // "Arial", "Courier", the first cell seeds "Arial", the second matches, and the third
            // resets the name to empty. Once empty, the name stays empty unless a later cell's
            // name is itself empty.
            foreach (SolmetorCellLocation location in cellLocations)
            {
                SolmetorCellTag cellTag = mInSight.GetInternalIsp().TagHandler.CellTags[location];
                if (cellTag != null)
                {
                    cellTags.Add(cellTag);
                }

                string currentFontName = GetCellFormatFromCellTag(cellTag).FontName;
                if (selectedIndex == 0)
                {
                    fontname = currentFontName;
                }
                else if (fontname != currentFontName)
                {
                    fontname = string.Empty;
                }

                selectedIndex++;
            }

            // The hash code is the only link between the control and its cells. The handler turns
            // Tag back into the collection through the hashtable.
            int hashCode = cellTags.GetHashCode();
            cboFontName.Tag = hashCode;
            cboFontName.SelectedItem = fontname;
            // The selection is set before the handler is attached, so that initial assignment does
            // not send tags back.
            cboFontName.SelectedIndexChanged += cboFontName_SelectedIndexChanged;
            mControlAndCellTags.Add(hashCode, cellTags);
        }

        /// <summary>
        /// Applies the chosen name only to tags whose format differs, then sends the whole
        /// collection in one call. Senders that are not StandardComboBox instances are ignored.
        /// </summary>
        void cboFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mInSight == null)
            {
                return;
            }

            StandardComboBox cboFontName = sender as StandardComboBox;
            if (cboFontName == null)
            {
                return;
            }

            SolmetorCellTagCollection cellTags = (mControlAndCellTags[cboFontName.Tag] as SolmetorCellTagCollection);

            foreach (SolmetorCellTag tag in cellTags)
            {
                SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                if (cboFontName.SelectedItem.ToString() != format.FontName)
                {
                    format.FontName = cboFontName.SelectedItem.ToString();
                }
            }

            mInSight.GetInternalIsp().TagHandler.SendTagsAndGetNewResults(cellTags);
        }

        /// <summary>
        /// Offers a fixed list of point sizes as strings. The handler parses the chosen string back
        /// with Convert.ToInt32.
        /// </summary>
        public EasyBuilderComboBox CreateFontSizeControl(List<SolmetorCellLocation> cellLocations)
        {
            EasyBuilderComboBox control = EasyBuilderControlFactory.Factory.CreateComboBox();
            string[] fontSizes = new string[] { "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72" };
            control.AddRange(fontSizes);
            UpdateFontSizeControl(control, cellLocations);
            return control;
        }

        /// <summary>
        /// 0 means "no cell seen yet" and -1 means the cells differ. For sizes 10, 10 and 12, the
        /// value becomes 10 and stays 10, then turns to -1 at 12, so no item is selected.
        /// </summary>
        private void UpdateFontSizeControl(EasyBuilderComboBox cboFontSize, List<SolmetorCellLocation> cellLocations)
        {
            SolmetorCellTagCollection cellTags = new SolmetorCellTagCollection();
            int fontsize = 0;

            foreach (SolmetorCellLocation location in cellLocations)
            {
                SolmetorCellTag cellTag = mInSight.GetInternalIsp().TagHandler.CellTags[location];
                if (cellTag != null)
                {
                    cellTags.Add(cellTag);
                }
                // Sizes are compared as whole numbers through the int cast.
                int currentFontsize = (int)GetCellFormatFromCellTag(cellTag).FontSize;
                if (fontsize == 0)
                {
                    fontsize = currentFontsize;
                }
                else if (fontsize != currentFontsize && fontsize != -1)
                {
                    fontsize = -1;
                }
            }
            int hashCode = cellTags.GetHashCode();
            cboFontSize.Tag = hashCode;
            // Only a positive shared size is selected. The mixed marker (-1) and an empty cell
            // list (0) both clear the selection.
            if (fontsize > 0)
            {
                cboFontSize.SelectedItem = fontsize.ToString();
            }
            else
            {
                cboFontSize.SelectedIndex = -1;
            }
            cboFontSize.SelectedIndexChanged += cboFontSize_SelectedIndexChanged;
            mControlAndCellTags.Add(hashCode, cellTags);
        }

        /// <summary>
        /// Compares the selection with each format's size rendered as an int string, so "14"
        /// matches a format of size 14 and leaves it untouched.
        /// </summary>
        void cboFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mInSight == null)
            {
                return;
            }

            StandardComboBox cboFontSize = sender as StandardComboBox;
            if (cboFontSize == null)
            {
                return;
            }
            SolmetorCellTagCollection cellTags = (mControlAndCellTags[cboFontSize.Tag] as SolmetorCellTagCollection);

            foreach (SolmetorCellTag tag in cellTags)
            {
                SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                if (cboFontSize.SelectedItem.ToString() != ((int) format.FontSize).ToString())
                {
                    format.FontSize = Convert.ToInt32(cboFontSize.SelectedItem.ToString());
                }
            }

            mInSight.GetInternalIsp().TagHandler.SendTagsAndGetNewResults(cellTags);
        }

        /// <summary>
        /// Builds the four items from GetFontStyleText, so the displayed text is the same text that
        /// Update selects and GetFontStyle parses back.
        /// </summary>
        public EasyBuilderComboBox CreateFontStyleControl(List<SolmetorCellLocation> cellLocations)
        {
            EasyBuilderComboBox control = (EasyBuilderComboBox)EasyBuilderControlFactory.Factory.CreateComboBox();

            ArrayList items = new ArrayList();
            items.Add(GetFontStyleText(FontStyle.Regular));
            items.Add(GetFontStyleText(FontStyle.Italic));
            items.Add(GetFontStyleText(FontStyle.Bold));
            items.Add(GetFontStyleText(FontStyle.Bold | FontStyle.Italic));
            string[] fontStyles = (string[])items.ToArray(typeof(string));
            control.AddRange(fontStyles);
            UpdateFontStyleControl(control, cellLocations);
            return control;
        }

        private void UpdateFontStyleControl(EasyBuilderComboBox cboFontStyle, List<SolmetorCellLocation> cellLocations)
        {
            SolmetorCellTagCollection cellTags = new SolmetorCellTagCollection();
            // -2 means "no cell seen yet" because FontStyle.Regular is 0. With one Bold cell (1)
            // and one Italic cell (2), the value goes 1 and then -1, and the selection is cleared.
            int fontstyle = -2;

            foreach (SolmetorCellLocation location in cellLocations)
            {
                SolmetorCellTag cellTag = mInSight.GetInternalIsp().TagHandler.CellTags[location];
                if (cellTag != null)
                {
                    cellTags.Add(cellTag);
                }
                int currentFontstyle = (int)GetCellFormatFromCellTag(cellTag).FontStyle;
                if (fontstyle == -2)
                {
                    fontstyle = currentFontstyle;
                }
                else if (fontstyle != currentFontstyle && fontstyle != -1)
                {
                    fontstyle = -1;
                }
            }

            int hashCode = cellTags.GetHashCode();
            cboFontStyle.Tag = hashCode;
            // No cells leave -2 in place. GetFontStyleText then returns empty text for it, and
            // that text becomes the selected item.
            if (fontstyle != -1)
            {
                cboFontStyle.SelectedItem = GetFontStyleText((FontStyle)fontstyle);
            }
            else
            {
                cboFontStyle.SelectedIndex = -1;
            }
            cboFontStyle.SelectedIndexChanged += cboFontStyle_SelectedIndexChanged;
            mControlAndCellTags.Add(hashCode, cellTags);
        }

        /// <summary>
        /// The text for each tag's current style is compared with the selection, so styles without
        /// a matching item (text "") always count as different and are overwritten.
        /// </summary>
        void cboFontStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mInSight == null)
            {
                return;
            }

            StandardComboBox cboFontStyle = sender as StandardComboBox;
            if (cboFontStyle == null)
            {
                return;
            }
            SolmetorCellTagCollection cellTags = (mControlAndCellTags[cboFontStyle.Tag] as SolmetorCellTagCollection);

            foreach (SolmetorCellTag tag in cellTags)
            {
                SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                if (cboFontStyle.SelectedItem.ToString() != GetFontStyleText(format.FontStyle))
                {
                    format.FontStyle = GetFontStyle(cboFontStyle.SelectedItem.ToString());
                }
            }

            mInSight.GetInternalIsp().TagHandler.SendTagsAndGetNewResults(cellTags);
        }

        /// <summary>
        /// Only Regular, Italic, Bold and Bold|Italic have text. Any other combination, such as one
        /// that includes Underline, returns the empty string.
        /// </summary>
        private string GetFontStyleText(FontStyle style)
        {
            string text = "";

            switch (style)
            {
                case FontStyle.Regular:
                    text = EZBuilderView.FomratCellsFontStyleRegular;
                    break;
                case FontStyle.Italic:
                    text = EZBuilderView.FomratCellsFontStyleItalic;
                    break;
                case FontStyle.Bold:
                    text = EZBuilderView.FomratCellsFontStyleBold;
                    break;
                case (FontStyle.Bold | FontStyle.Italic):
                    text = EZBuilderView.FomratCellsFontStyleBoldItalic;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Reverses GetFontStyleText by exact string comparison. A string that matches none of the
        /// four resource texts returns Regular.
        /// </summary>
        private FontStyle GetFontStyle(string styleString)
        {
            FontStyle fontStyle = FontStyle.Regular;

            if (styleString.Equals(EZBuilderView.FomratCellsFontStyleRegular))
            {
                fontStyle = FontStyle.Regular;
            }
            else if (styleString.Equals(EZBuilderView.FomratCellsFontStyleItalic))
            {
                fontStyle = FontStyle.Italic;
            }
            else if (styleString.Equals(EZBuilderView.FomratCellsFontStyleBold))
            {
                fontStyle = FontStyle.Bold;
            }
            else if (styleString.Equals(EZBuilderView.FomratCellsFontStyleBoldItalic))
            {
                fontStyle = (FontStyle.Bold | FontStyle.Italic);
            }
            return fontStyle;
        }

        /// <summary>
        /// Limits the width to the range 1 to 5, with 1 as the starting value before Update applies
        /// the cells' shared width.
        /// </summary>
        public EasyBuilderUpDown CreateLineWidthControl(List<SolmetorCellLocation> cellLocations)
        {
            EasyBuilderUpDown control = (EasyBuilderUpDown)EasyBuilderControlFactory.Factory.CreateUpDown();
            control.Maximum = 5;
            control.Minimum = 1;
            control.Value = 1;
            UpdateLineWidthControl(control, cellLocations);
            // UpdateLineWidthControl attaches the change handler.
            return control;
        }

        private void UpdateLineWidthControl(EasyBuilderUpDown numLineWidth, List<SolmetorCellLocation> cellLocations)
        {
            SolmetorCellTagCollection cellTags = new SolmetorCellTagCollection();
            // 0 means "no cell seen yet" and -1 means the widths differ.
            int linewidth = 0;

            foreach (SolmetorCellLocation location in cellLocations)
            {
                SolmetorCellTag cellTag = mInSight.GetInternalIsp().TagHandler.CellTags[location];
                if (cellTag != null)
                {
                    cellTags.Add(cellTag);
                }
                int currentLineWidth = GetCellFormatFromCellTag(cellTag).LineWidth;
                if (linewidth == 0)
                {
                    linewidth = currentLineWidth;
                }
                else if (linewidth != currentLineWidth && linewidth != -1)
                {
                    linewidth = -1;
                }
            }

            int hashCode = cellTags.GetHashCode();
            numLineWidth.Tag = hashCode;
            // Only a shared width inside the control's range is shown. Widths 2 and 2 show 2.
            // Widths 2 and 3 (-1), no cells (0), or a shared width of 7 all fall back to 1.
            if (linewidth >= numLineWidth.Minimum && linewidth <= numLineWidth.Maximum)
            {
                numLineWidth.Value = linewidth;
            }
            else
            {
                numLineWidth.Value = 1;
            }
            numLineWidth.ValueChanged += numLineWidth_ValueChanged;
            mControlAndCellTags.Add(hashCode, cellTags);
        }

        /// <summary>
        /// Accepts only NumericEdit senders. Tag is read through a cast to the Windows Forms
        /// Control type.
        /// </summary>
        void numLineWidth_ValueChanged(object sender, EventArgs e)
        {
            if (mInSight == null)
            {
                return;
            }

            NumericEdit numLineWidth = sender as NumericEdit;
            if (numLineWidth == null)
            {
                return;
            }
            SolmetorCellTagCollection cellTags = (mControlAndCellTags[((System.Windows.Forms.Control)numLineWidth).Tag] as SolmetorCellTagCollection);

            foreach (SolmetorCellTag tag in cellTags)
            {
                SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                // The control value is cast to int before it is stored as the cells' line width.
                if (numLineWidth.Value != format.LineWidth)
                {
                    format.LineWidth = (int)numLineWidth.Value;
                }
            }

            mInSight.GetInternalIsp().TagHandler.SendTagsAndGetNewResults(cellTags);
        }

        public EasyBuilderComboBox CreateTextScaleModeControl(List<SolmetorCellLocation> cellLocations)
        {
            EasyBuilderComboBox control = (EasyBuilderComboBox)EasyBuilderControlFactory.Factory.CreateComboBox();
            // The item order must follow the numeric order of TextScaleModeType, because the
            // selected index is converted to and from that enum directly.
            control.AddRange(new string[] {EZBuilderView.TextScaleModeDefault, EZBuilderView.TextScaleModeScale,
                                           EZBuilderView.TextScaleModeShrink, EZBuilderView.TextScaleModeFixed });
            UpdateTextScaleModeControl(control, cellLocations);
            return control;
        }

        private void UpdateTextScaleModeControl(EasyBuilderComboBox cboTextScaleMode, List<SolmetorCellLocation> cellLocations)
        {
            SolmetorCellTagCollection cellTags = new SolmetorCellTagCollection();
            // -2 marks "no cell seen yet", since 0 is the first mode, and -1 (cells differ)
            // clears the selection when assigned to SelectedIndex.
            int scalemode = -2;

            foreach (SolmetorCellLocation location in cellLocations)
            {
                SolmetorCellTag cellTag = mInSight.GetInternalIsp().TagHandler.CellTags[location];
                if (cellTag != null)
                {
                    cellTags.Add(cellTag);
                }
                int currentScaleMode = (int)GetCellFormatFromCellTag(cellTag).TextScaleMode;
                if (scalemode == -2)
                {
                    scalemode = currentScaleMode;
                }
                else if (scalemode != currentScaleMode && scalemode != -1)
                {
                    scalemode = -1;
                }
            }

            int hashCode = cellTags.GetHashCode();
            cboTextScaleMode.Tag = hashCode;
            // With no cells the first item is selected. A mixed result (-1) clears the selection.
            cboTextScaleMode.SelectedIndex = (scalemode == -2) ? 0 : scalemode;
            cboTextScaleMode.SelectedIndexChanged += cboTextScaleMode_SelectedIndexChanged;
            // Uses the boxed Tag as the key, which equals the boxed hash code, so the handler's
            // lookup by Tag finds this entry.
            mControlAndCellTags.Add(cboTextScaleMode.Tag, cellTags);
        }

        /// <summary>
        /// Turns the selected index into a TextScaleModeType and writes it only into formats whose
        /// mode differs, then sends all the tags.
        /// </summary>
        void cboTextScaleMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mInSight == null)
            {
                return;
            }

            StandardComboBox cboTextScaleMode = sender as StandardComboBox;
            if (cboTextScaleMode == null)
            {
                return;
            }
            SolmetorCellTagCollection cellTags = (mControlAndCellTags[cboTextScaleMode.Tag] as SolmetorCellTagCollection);

            foreach (SolmetorCellTag tag in cellTags)
            {
                SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                if (cboTextScaleMode.SelectedIndex != (int)format.TextScaleMode)
                {
                    format.TextScaleMode = (SolmetorCellFormat.TextScaleModeType)cboTextScaleMode.SelectedIndex;
                }
            }

            mInSight.GetInternalIsp().TagHandler.SendTagsAndGetNewResults(cellTags);
        }

        /// <summary>
        /// When the tag carries no format, a new format is built for the tag's cell range. Cells
        /// without stored formatting therefore still report values for the Update methods to
        /// compare.
        /// </summary>
        private SolmetorCellFormat GetCellFormatFromCellTag(SolmetorCellTag cellTag)
        {
            SolmetorCellFormat cellFormat = SolmetorCellFormat.FromTag(cellTag);
            if (cellFormat == null)
            {
                cellFormat = new SolmetorCellFormat(cellTag.CellRange);
            }
            return cellFormat;
        }
    }
}
