/*
 * Wraps a spreadsheet block whose key cells are found by the tags "FontSelect" and "Font", and
 * exposes their expressions and the selection list-box value. The Font cell's expression holds a
 * region range as argument 1 and an image range as argument 2. FontLocation turns a font index
 * into one row of that image range, and UpdateSymbolicTags uses it to tag four rows as the job's
 * custom fonts. While the snippet is alive, it listens for snippet deletion and rewrites its
 * TrainFont cells so they stop pointing into a deleted tool. DisposeInternal removes that handler.
 */
using System;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class SharedResourcesSnippet : EasyBuilderSnippet
    {
        SolmetorCellLocation mFontSelectLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mFontLocation = SolmetorCellLocation.Invalid;

        public SharedResourcesSnippet(EasyBuilderSystem system, SolmetorCellRange cellRange) : base(system, cellRange)
        {
            // Both locations must be set before UpdateSymbolicTags runs, because FontLocation
            // reads the Font cell through mFontLocation; an untagged cell leaves its location
            // Invalid.
            mFontSelectLocation = this.FindTaggedLocation("FontSelect");
            mFontLocation = this.FindTaggedLocation("Font");

            UpdateSymbolicTags(false);

            // Unsubscribed in DisposeInternal; removing it with a new delegate works because
            // delegates with the same target and method compare equal.
            this.mEasyBuilderSystem.PreSnippetDelete += new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);
        }

        protected override void DisposeInternal()
        {
            this.mEasyBuilderSystem.PreSnippetDelete -= new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);

            base.DisposeInternal();
        }

        /// <summary>
        /// Font indices 4 to 7 are tagged as custom fonts 1 to 4. Each location comes from
        /// FontLocation, so it is Invalid when the index falls outside the image rows. forceUpdate
        /// is passed through unchanged.
        /// </summary>
        public void UpdateSymbolicTags( bool forceUpdate )
        {
            this.mEasyBuilderSystem.SetSymbolicTag(FontLocation(4), "Job.Custom_Font_1", InSightDisplay.JobCustomFont1 , forceUpdate);
            this.mEasyBuilderSystem.SetSymbolicTag(FontLocation(5), "Job.Custom_Font_2", InSightDisplay.JobCustomFont2 , forceUpdate);
            this.mEasyBuilderSystem.SetSymbolicTag(FontLocation(6), "Job.Custom_Font_3", InSightDisplay.JobCustomFont3 , forceUpdate);
            this.mEasyBuilderSystem.SetSymbolicTag(FontLocation(7), "Job.Custom_Font_4", InSightDisplay.JobCustomFont4 , forceUpdate);
        }

        void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            // Only a deleted snippet that is a tool with at least one image output triggers the
            // rewrite; other snippets are ignored.
            EasyBuilderTool toolDelete = e.Snippet as EasyBuilderTool;
            if(toolDelete != null && toolDelete.ImageOutputs.Count > 0)
            {
                // Every TrainFont image argument in the block that refers to a cell of the deleted
                // tool is redirected to cell A0, the default image cell.
                SolmetorCellLocation imageToDelete = new SolmetorCellLocation(0, 0);
                SolmetorCellRange toolRange = toolDelete.CellRange;
                SolmetorCellLocation cellLoc = this.CellRange.Location;
                // Every cell of this snippet's range is visited row by row, reusing cellLoc with
                // its row and column overwritten on each step.
                for (int row = this.CellRange.Row; row <= this.CellRange.LastRow; row++)
                {
                    cellLoc.Row = row;
                    for (int column = this.CellRange.Column; column <= this.CellRange.LastColumn; column++)
                    {
                        cellLoc.Column = column;
                        SolmetorCell currentCell = this.mEasyBuilderSystem.InSight.Results.Cells[cellLoc];
                        if (currentCell != null)
                        {
                            string expression = currentCell.GetExpression();
                            // The prefix test ignores case, so any casing of the TrainFont
                            // function name matches.
                            if (expression.ToLower().StartsWith("trainfont"))
                            {
                                string imageLoc = SolmetorParse.FindArg(expression, 0);
                                if (!string.IsNullOrEmpty(imageLoc))
                                {
                                    SolmetorCellLocation currentLoc = SolmetorCellLocation.TryParse(imageLoc);
                                    // The image argument must parse to a valid location inside the
                                    // deleted tool's rectangle, with inclusive bounds; references
                                    // anywhere else are left alone.
                                    if (currentLoc.IsValid
                                        && currentLoc.Row >= toolRange.Row && currentLoc.Row <= toolRange.LastRow
                                        && currentLoc.Column >= toolRange.Column && currentLoc.Column <= toolRange.LastColumn)
                                    {
                                        expression = SolmetorParse.ReplaceArg(expression, 0, imageToDelete.ToString(true, true));
                                        this.mEasyBuilderSystem.InSight.SetExpression(cellLoc, expression, false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empty when the FontSelect tag was not found or no cell exists at that location.
        /// </summary>
        public string FontSelectExpression
        {
            get
            {
                string expression = string.Empty;
                if(mFontSelectLocation.IsValid)
                {
                    SolmetorCell fontSelectCell = this.mEasyBuilderSystem.InSight.Results.Cells[mFontSelectLocation];
                    if (fontSelectCell != null)
                    {
                        expression = fontSelectCell.Expression;
                    }
                }
                return expression;
            }
        }

        public int FontIndex
        {
            get
            {
                int fontIndex = -1;
                // Returns -1 when the selection cell is untagged, any object on the path to the
                // cells is null, or the cell is not a list box.
                if (this.mFontSelectLocation.IsValid && mEasyBuilderSystem!=null && mEasyBuilderSystem.InSight!=null && mEasyBuilderSystem.InSight.Results!=null && mEasyBuilderSystem.InSight.Results.Cells!=null)
                {
                    SolmetorCellListBox fontSelectCell = mEasyBuilderSystem.InSight.Results.Cells[this.mFontSelectLocation] as SolmetorCellListBox;
                    if (fontSelectCell != null)
                    {
                        fontIndex = fontSelectCell.Value;
                    }
                }
                return fontIndex;
            }
        }

        public string FontExpression
        {
            get
            {
                string expression = string.Empty;
                if (this.mFontLocation.IsValid)
                {
                    SolmetorCell fontCell = this.mEasyBuilderSystem.InSight.Results.Cells[this.mFontLocation];
                    if (fontCell != null)
                    {
                        expression = fontCell.Expression;
                    }
                }
                return expression;
            }
        }

        public bool FontEditEnabled(int fontIndex)
        {
            return this.FontLocation(fontIndex).IsValid;
        }

        public SolmetorCellLocation FontSelectLocation
        {
            get
            {
                return mFontSelectLocation;
            }
        }

        /// <summary>
        /// Example: with a region range of 4 rows and an image range of 4 rows starting at row 10,
        /// index 5 becomes 1 and maps to row 11. Index 2 becomes -3 and index 8 becomes 4, so both
        /// stay Invalid.
        /// </summary>
        public SolmetorCellLocation FontLocation(int fontIndex)
        {
            SolmetorCellLocation loc = SolmetorCellLocation.Invalid;
            string inRegion = SolmetorParse.FindArg(FontExpression, 1);
            string imageLoc = SolmetorParse.FindArg(FontExpression, 2);
            try
            {
                SolmetorCellRange regionRange = SolmetorCellRange.TryParse(inRegion);
                SolmetorCellRange imageRange = SolmetorCellRange.TryParse(imageLoc);
                // Subtracting the region's row count makes the index relative to the image range's
                // first row.
                fontIndex -= regionRange.Rows;
                if (fontIndex >= 0 && fontIndex < imageRange.Rows)
                {
                    loc = imageRange.Location;
                    loc.Row += fontIndex;
                }
            }
            catch { }

            return loc;
        }


    }
}
