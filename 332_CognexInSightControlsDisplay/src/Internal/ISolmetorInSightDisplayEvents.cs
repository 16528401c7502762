/*
 * Declares an IDispatch event interface whose methods carry the display's change notifications to
 * COM clients. Every method has the .NET handler shape of a sender and an argument object; most
 * use plain EventArgs, with ConnectCompleted and Invalidated carrying richer argument types. The
 * hidden and restricted type flags keep it out of type-library browsers and macro languages.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Explorer.InSight;
    using Cognex.Explorer;
    using Cognex.InSight;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Windows.Forms;

    /// <summary>
    /// IDispatch event source for COM clients; the DispId values must stay in step with
    /// ISolmetorInSightDisplayEventsIDs, since COM sinks bind by ID, not by name.
    /// </summary>
    [Guid("5B11335B-6F26-4213-8196-9BAAA9371744"), Cognex.InSight.Internal.ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED), EditorBrowsable(EditorBrowsableState.Never), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComVisible(true)]
    public interface ISolmetorInSightDisplayEvents
    {
        /// <summary>
        /// DispIds are written in a mix of decimal and hex: 114 here equals 0x72 in the ID enum,
        /// and members are ordered largely by name, not by ID.
        /// </summary>
        [DispId(114)]
        void ConnectedChanged(object sender, EventArgs e);

        [DispId(116)]
        void ConnectCompleted(object sender, Cognex.InSight.SolmetorConnectCompletedEventArgs e);

        [DispId(100)]
        void CurrentCellChanged(object sender, EventArgs e);

        [DispId(115)]
        void CurrentCellExpressionChanged(object sender, EventArgs e);

        [DispId(0x65)]
        void FontChanged(object sender, EventArgs e);

        [DispId(0x66)]
        void GridOffsetChanged(object sender, EventArgs e);

        [DispId(0x67)]
        void GridOpacityChanged(object sender, EventArgs e);

        [DispId(0x68)]
        void GridScaleChanged(object sender, EventArgs e);

        [DispId(0x69)]
        void ImageOffsetChanged(object sender, EventArgs e);

        [DispId(0x6a)]
        void ImageScaleChanged(object sender, EventArgs e);

        [DispId(117)]
        void ImageOrientationChanged(object sender, EventArgs e);

        [DispId(0x6b)]
        void InSightChanged(object sender, EventArgs e);

        /// <summary>
        /// Invalidated passes the WinForms InvalidateEventArgs, so COM clients receive a
        /// System.Windows.Forms argument type that holds the invalidated rectangle.
        /// </summary>
        [DispId(0x6c)]
        void Invalidated(object sender, InvalidateEventArgs e);

        [DispId(0x6d)]
        void ResultsChanged(object sender, EventArgs e);

        /// <summary>
        /// 110 is decimal for 0x6e, filling the gap between ResultsChanged at 0x6d and
        /// SelectedRangeChanged at 0x6f.
        /// </summary>
        [DispId(110)]
        void ScrollModeChanged(object sender, EventArgs e);

        [DispId(0x6f)]
        void SelectedRangeChanged(object sender, EventArgs e);

        [DispId(0x70)]
        void StateChanged(object sender, EventArgs e);

        [DispId(0x71)]
        void StatusInformationChanged(object sender, EventArgs e);
    }
}
