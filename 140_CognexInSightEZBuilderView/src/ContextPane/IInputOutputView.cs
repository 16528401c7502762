/*
 * Declares a view that lists inputs and outputs from a DetailedResultSet, with ErrorImageIndex,
 * StateImageIndex and events for input and output selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.ContextPane {
    public interface IInputOutputView {
        event EventHandler InputSelected;
        event EventHandler OutputSelected;
        int ErrorImageIndex { get; set; }
        int StateImageIndex { get; set; }
        List<Bitmap> DisplayImages { get; }
        DetailedResultSet DisplayData { get; set; }
        void Setup();
    }
}
