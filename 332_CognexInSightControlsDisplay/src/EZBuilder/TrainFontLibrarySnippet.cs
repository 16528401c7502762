using System;
using System.Collections.Generic;
using Cognex.Common;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Font library snippet
    /// </summary>
    public class TrainFontLibrarySnippet : LibrarySnippet
    {
        public const string SnippetFile = "EasyBuilder\\SharedResources.cxd";

        private readonly LibrarySelectionCells mFontSelectPair;

        public TrainFontLibrarySnippet(EasyBuilderSystem system, SolmetorCellRange cellRange)
            : base(system, cellRange)
        {
            mFontSelectPair = new LibrarySelectionCells(system, this, "FontSelect", "Font", "FontReference");

            UpdateSymbolicTags(false);

            mEasyBuilderSystem.PreSnippetDelete += mEasyBuilderSystem_PreToolDelete;
        }

        protected override IEnumerable<LibrarySelectionCells> SelectionCells
        {
            get
            {
                yield return mFontSelectPair;
            }
        }

        protected override void DisposeInternal()
        {
            mEasyBuilderSystem.PreSnippetDelete -= mEasyBuilderSystem_PreToolDelete;

            base.DisposeInternal();
        }

        public void UpdateSymbolicTags(bool forceUpdate)
        {
            // Custom fonts take indexes 4 to 7; FontLocation maps each index to a row of the font
            // data range.
            mEasyBuilderSystem.SetSymbolicTag(FontLocation(4), "Job.Custom_Font_1", 
                Resources.InSightDisplay.JobCustomFont1, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(FontLocation(5), "Job.Custom_Font_2", 
                Resources.InSightDisplay.JobCustomFont2, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(FontLocation(6), "Job.Custom_Font_3", 
                Resources.InSightDisplay.JobCustomFont3, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(FontLocation(7), "Job.Custom_Font_4", 
                Resources.InSightDisplay.JobCustomFont4, forceUpdate);
        }

        public SolmetorCellLocation FontSelectLocation
        {
            get { return mFontSelectPair.ListBoxLocation; }
        }

        public string FontSelectExpression
        {
            get { return mFontSelectPair.ListBoxExpression; }
        }

        public string FontExpression
        {
            get { return mFontSelectPair.ChooseExpression; }
        }

        public bool FontEditEnabled(int fontIndex)
        {
            return FontLocation(fontIndex).IsValid;
        }

        public SolmetorCellLocation FontLocation(int fontIndex)
        {
            SolmetorCellLocation location = SolmetorCellLocation.Invalid;
            // Argument 1 of the font expression is the range of built-in font names and argument 2
            // is the range of custom font data.
            string fontNames = SolmetorParse.FindArg(FontExpression, 1);
            string fontData = SolmetorParse.FindArg(FontExpression, 2);
            try
            {
                SolmetorCellRange fontNameRange = SolmetorCellRange.TryParse(fontNames);
                SolmetorCellRange fontDataRange = SolmetorCellRange.TryParse(fontData);

                // skip over the first couple fonts
                fontIndex = fontIndex - fontNameRange.Rows;
                // An index outside the data range returns Invalid, which turns off editing for
                // that font in FontEditEnabled.
                if (fontIndex >= 0 && fontIndex < fontDataRange.Rows)
                {
                    location = fontDataRange.Location;
                    location.Row += fontIndex;
                }
            }
            catch (Exception exception)
            {
                ExceptionHelper.Log(exception);
            }

            return location;
        }

        public void SelectDefaultFont(EasyBuilderTool tool)
        {
            SelectDefaultLibraryItem(tool, mFontSelectPair.ListBoxTag);
        }

        private void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            // Train objects reference a font by row/col location, so if font is deleted must update trainFont objects to use 
            // another existing font.  This happens now when updating a job Ver <= 6.1 that has a single trainFont object and
            // uses one of the default fonts.  When a trainText object is created it will use fonts at index 0 and 1, but when it is deleted
            // the wrapper tool will not execute resulting in trainFont receiving an error related to the fonts no longer existing

            EasyBuilderTool tool = e.Snippet as EasyBuilderTool;
            // Only tools with image outputs are considered, since TrainFont cells can only refer
            // to those tools' images.
            if (tool != null && tool.ImageOutputs?.Count > 0)
            {
                SolmetorCellLocation zeroLoc = new SolmetorCellLocation(0, 0);
                // loop over cells in library snippet
                foreach (SolmetorCellLocation loc in CellRange)
                {
                    string exp = mEasyBuilderSystem.GetCellExpression(loc) ?? String.Empty;
                    if (exp.StartsWith("trainfont", StringComparison.OrdinalIgnoreCase))
                    {
                        string strLocation = SolmetorParse.FindArg(exp, 0) ?? String.Empty;

                        SolmetorCellLocation imageInLocation = SolmetorCellLocation.TryParse(strLocation);
                        if (imageInLocation.IsValid && imageInLocation != zeroLoc && tool.CellRange.Contains(imageInLocation))
                        {
                            // Argument 0, the image input, is repointed to $A$0 so that TrainFont
                            // cells no longer refer to the tool being deleted. Cells that already
                            // point there are left as they are.
                            exp = SolmetorParse.ReplaceArg(exp, 0, zeroLoc.ToString(true, true));
                            mEasyBuilderSystem.SetExpression(loc, exp, false);
                        }
                    }
                }
            }
        }
    }
}
