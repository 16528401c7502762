/*
 * Exposes a view's EasyBuilder system and its cell edit controls, which callers enumerate through
 * GetEditControls.
 */
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.CalibrationMethods;
using Cognex.InSight.EZBuilderView.Controls;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal interface IAcquisitionParametersView
    {
        EasyBuilderSystem EZSystem { get; }
        System.Collections.Generic.IEnumerable<ICellEditControl> GetEditControls();
    }
}
