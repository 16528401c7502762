/*
 * Exposes the full and selected FlawDetectDefect lists and a way to set the selection, with a
 * change event for each list so listeners can refresh.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IDefectListManager
    {
        List<FlawDetectDefect> Defects { get; }

        List<FlawDetectDefect> SelectedDefects { get; }

        void SelectDefects(List<FlawDetectDefect> selectedDefects);

        event EventHandler DefectsChanged;

        event EventHandler SelectedDefectsChanged;
    }
}
