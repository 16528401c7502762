using System;

namespace Cognex.Designer.Profiler.ViewModels.ResultsPanel
{
    /// <summary>
    /// How a results entry is linked to the events around it, as flags: the results panel's link template selector
    /// (part 427) parses an entry's value by name and draws one connector shape per flag set; no link at all is
    /// <see cref="LinkUnknown"/>. The results view model that sets these is in no part, so the bit values are chosen
    /// here: each flag its own bit.
    /// </summary>
    [Flags]
    public enum ResultItemLinkTypes
    {
        LinkUnknown = 0,
        BeforeEventFlag = 1,
        BeginEventFlag = 2,
        EndEventFlag = 4,
        AfterEventFlag = 8,
        BeforeOrBeginEventFlag = 16,
        AfterOrEndEventFlag = 32,
        BeforeAfterEventFlag = 64,
        BeginEndEventFlag = 128,
        InputsFlag = 256,
        OutputsFlag = 512
    }
}
