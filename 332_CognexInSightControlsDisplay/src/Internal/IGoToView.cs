/*
 * Describes a go-to dialog with a write-only OK flag, read-write error text, a read-only sheet
 * context and a settable SolmetorCellRange target.
 */
using System;

using Cognex.InSight;


namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IGoToView
    {
        bool OKEnabled
        {
            set;
        }

        string ReferenceErrorInfo
        {
            get; set;
        }

        SolmetorSheetContext SheetContext
        {
            get;
        }

        SolmetorCellRange Range
        {
            get; set;
        }
    }
}
