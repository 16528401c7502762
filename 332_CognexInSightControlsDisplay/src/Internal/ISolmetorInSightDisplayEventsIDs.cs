/*
 * Lists the DispId of each display event as a named constant, matching the DispId attributes on
 * the event interface one for one.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [Guid("1BE50E5B-68C1-4286-8287-F87EEF0D4AD1"), ComVisible(true), EditorBrowsable(EditorBrowsableState.Never), Cognex.InSight.Internal.ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED)]
    public enum ISolmetorInSightDisplayEventsIDs
    {
        /// <summary>
        /// Values run without gaps from 100 to 0x75 (117), each used once; the four entries from
        /// ConnectedChanged on are out of name order and hold the highest values.
        /// </summary>
        CurrentCellChanged = 100,
        FontChanged = 0x65,
        GridOffsetChanged = 0x66,
        GridOpacityChanged = 0x67,
        GridScaleChanged = 0x68,
        ImageOffsetChanged = 0x69,
        ImageScaleChanged = 0x6a,
        InSightChanged = 0x6b,
        Invalidated = 0x6c,
        ResultsChanged = 0x6d,
        ScrollModeChanged = 110,
        SelectedRangeChanged = 0x6f,
        StateChanged = 0x70,
        StatusInformationChanged = 0x71,
        ConnectedChanged = 0x72,
        CurrentCellExpressionChanged = 0x73,
        ConnectCompleted = 0x74,
        ImageOrientationChanged = 0x75
    }
}
