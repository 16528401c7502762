/*
 * Describes the view side of a find dialog. The controller pushes the search history and options
 * through write-only properties, reads the current cell, gets the text to compare for a sheet,
 * row, column and LookIn, and calls NotFound to report a failed search. EnableSearchScope is the
 * only option it can read back.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IFindView
    {
        string[] FindHistory
        {
            set;
        }

        SearchBy Search
        {
            set;
        }

        LookIn Look
        {
            set;
        }

        SearchScope SearchScope
        {
            set;
        }

        bool MatchCase
        {
            set;
        }

        bool FindEntireCells
        {
            set;
        }

        bool EnableSearchScope
        {
            get;
            set;
        }

        void NotFound();

        SolmetorCellLocation GetCurrentCell();

        string GetMatchText(int sheet, int row, int col, LookIn lookIn);
    }
}
