/*
 * Ties a list box cell and a choose cell, found by tag in a library snippet, to matching tagged
 * cells in a snippet tool. The library locations are looked up on first access and then cached.
 * Their expressions are read from the system on every access. SetLibraryReference copies the list
 * box expression into the tool's list cell. It then writes the choose expression, with its first
 * argument redirected to that list cell, into the tool's choose cell.
 */
using Cognex.InSight;
using Cognex.InSight.Internal;
using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class LibrarySelectionCells
    {
        private readonly Lazy<SolmetorCellLocation> mListBoxLocation;
        private readonly Lazy<SolmetorCellLocation> mChooseLocation;
        private readonly EasyBuilderSystem mSystem;

        public LibrarySelectionCells(EasyBuilderSystem system, EasyBuilderSnippet librarySnippet,
            string listBoxTag, string chooseTagInLibrary, string chooseTagInTool = null)
        {
            ListBoxTag = listBoxTag;
            ChooseTag = chooseTagInLibrary;
            // When no tool-specific tag is given, the tool is searched with the same choose tag
            // used in the library.
            ChooseTagInTool = chooseTagInTool ?? chooseTagInLibrary;
            mSystem = system;

            // Lazy defers the tag search until ListBoxLocation is first read and then returns the
            // cached location on later reads.
            mListBoxLocation = new Lazy<SolmetorCellLocation>(() =>
            {
                return librarySnippet.FindTaggedLocation(ListBoxTag);
            });

            mChooseLocation = new Lazy<SolmetorCellLocation>(() =>
            {
                return librarySnippet.FindTaggedLocation(ChooseTag);
            });
        }

        public string ListBoxTag { get; }
        public string ChooseTag { get; }
        public string ChooseTagInTool { get; }

        public SolmetorCellLocation ListBoxLocation => mListBoxLocation.Value;
        public SolmetorCellLocation ChooseLocation => mChooseLocation.Value;

        public string ListBoxExpression => GetExpression(ListBoxLocation);
        public string ChooseExpression => GetExpression(ChooseLocation);

        public void SetLibraryReference(SnippetTool snippetTool)
        {
            var listCell = snippetTool.FindEasyTag(ListBoxTag);
            var listBoxCell = snippetTool.FindEasyTag(ChooseTagInTool);

            // Both tagged cells must be found in the tool; if either is missing, neither
            // expression is written.
            if (listCell.IsValid && listBoxCell.IsValid)
            {
                snippetTool.SetExpression(listCell, ListBoxExpression);

                // Argument 0 of the library's choose expression is replaced with a reference to
                // the tool's list cell, so the tool's choose cell reads from the tool's own list
                // cell.
                var exp = SolmetorParse.ReplaceArg(ChooseExpression, 0, listCell.ToString(true, true));
                snippetTool.SetExpression(listBoxCell, exp);
            }
        }

        private string GetExpression(SolmetorCellLocation location)
        {
            return mSystem.GetCellExpression(location);
        }
    }
}
