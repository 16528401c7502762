/*
 * Wraps the shared OCRMax font library snippet, loading it on demand and exposing the cells that
 * pick a font. Two selection-cell helpers share the font list-box tag but use different choose
 * tags: one for the font reference and one for the read-only expression. SelectionCells reports
 * both helpers to the base class.
 */
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class OcrMaxLibrarySnippet : LibrarySnippet
    {
        private const string SnippetFile = @"EasyBuilder\SharedOcrMaxLibrary.cxd";
        public const string FontReferenceTag = "OCRMaxFontReference";
        public const string FontSelectTag = "OCRMaxFontList";
        public const string FontReadOnlyTag = "OCRMaxFontReadOnly";

        private readonly LibrarySelectionCells mLibrarySelection;
        private readonly LibrarySelectionCells mReadOnlySelection;

        /// <summary>
        /// Inserts the snippet file only when no font library is present, then refreshes results so
        /// the second check reports whether the insert made the library available.
        /// </summary>
        public static bool LoadSnippet(EasyBuilderSystem system)
        {
            if (system.OCRMaxFontLibrary == null)
            {
                system.InsertSnippet(SnippetFile, false, null);
                system.UpdateResults();
            }
            return system.OCRMaxFontLibrary != null;
        }

        public OcrMaxLibrarySnippet(EasyBuilderSystem system, SolmetorCellRange cellRange)
            : base(system, cellRange)
        {
            mLibrarySelection = new LibrarySelectionCells(system, this, FontSelectTag, FontReferenceTag, null);
            mReadOnlySelection = new LibrarySelectionCells(system, this, FontSelectTag, FontReadOnlyTag, null);
        }

        public SolmetorCellLocation FontSelectLocation
        {
            get { return mLibrarySelection.ListBoxLocation; }
        }

        public string FontSelectExpression
        {
            get { return mLibrarySelection.ListBoxExpression; }
        }

        public SolmetorCellLocation FontReferenceLocation
        {
            get { return mLibrarySelection.ChooseLocation; }
        }

        public string FontReferenceExpression
        {
            get { return mLibrarySelection.ChooseExpression; }
        }

        public string FontReadOnlyExpression
        {
            get { return mReadOnlySelection.ChooseExpression; }
        }

        /// <summary>
        /// Passes the list-box tag of the reference selection to the base class, which picks the
        /// default item.
        /// </summary>
        public void SelectDefaultFont(EasyBuilderTool tool)
        {
            SelectDefaultLibraryItem(tool, mLibrarySelection.ListBoxTag);
        }

        protected override IEnumerable<LibrarySelectionCells> SelectionCells
        {
            get
            {
                // Both helpers are yielded, reference first, so the base class sees every
                // selection this snippet owns.
                yield return mLibrarySelection;
                yield return mReadOnlySelection;
            }
        }
    }
}
