/*
 * Base for snippets whose tagged cells act as a library for snippet tools. Subclasses supply the
 * LibrarySelectionCells pairs, and SetLibraryReference applies each pair to a tool in enumeration
 * order. SelectDefaultLibraryItem copies the list box selection from this snippet's tagged cell to
 * the cell with the same tag in a tool.
 */
using Cognex.Common;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public abstract class LibrarySnippet : EasyBuilderSnippet
    {
        protected LibrarySnippet(EasyBuilderSystem system, SolmetorCellRange cellRange)
            : base(system, cellRange)
        {
        }

        /// <summary>
        /// Each entry names the library and tool tags to link; an empty sequence makes
        /// SetLibraryReference do nothing.
        /// </summary>
        protected abstract IEnumerable<LibrarySelectionCells> SelectionCells { get; }

        public void SelectDefaultLibraryItem(EasyBuilderTool tool, string listBoxTag)
        {
            try
            {
                SolmetorCellLocation tagLocation = tool.FindTaggedLocation(listBoxTag);
                SolmetorCellLocation snippetTagLocation = this.FindTaggedLocation(listBoxTag);
                // The tag must resolve in both the tool and this snippet; otherwise the selection
                // is left as it is.
                if (tagLocation.IsValid && snippetTagLocation.IsValid)
                {
                    int libraryListBox = mEasyBuilderSystem.GetCellListBox(snippetTagLocation);
                    int snippetListBox = mEasyBuilderSystem.GetCellListBox(tagLocation);
                    //set selected item in the snippet cell equal to the selected item in the library cell
                    if (libraryListBox != snippetListBox)
                    {
                        // The selection is written only when the two indexes differ, which avoids
                        // a needless cell update.
                        mEasyBuilderSystem?.SetCellListBox(tagLocation, libraryListBox);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookups or the write is logged and not rethrown, so the
                // caller carries on.
                ExceptionHelper.Log(ex, nameof(SelectDefaultLibraryItem));
            }
        }

        public void SetLibraryReference(SnippetTool snippetTool)
        {
            foreach (var item in SelectionCells)
            {
                item.SetLibraryReference(snippetTool);
            }
        }
    }
}
