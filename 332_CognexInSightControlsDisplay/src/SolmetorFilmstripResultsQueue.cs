using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls;
using TYPEFLAGS = System.Runtime.InteropServices.ComTypes.TYPEFLAGS;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Action taken on the results queue; Freeze, Pause and Nothing are the only choices.
    /// </summary>
    public enum SolmetorResultsQueueDisplayAction { Freeze, Pause, Nothing };

    /// <summary>
    /// Specifies the size of the thumbnail images relative to the SolmetorFilmstrip's height/width.
    /// </summary>
    /// <value><c>Quarter, Half, One, Two, </c>or<c> Four</c></value>
    /// <remarks><para>This enum consists of <c>Quarter, Half, One, Two, </c>and<c> Four</c>.
    /// Each defines a ratio of the thumbnail image scale to the height or
    /// width of the SolmetorFilmstrip's display area.  A ratio of <c> Quarter</c>
    /// will produce images 1/4th the height or width of the SolmetorFilmstrip's
    /// display area.  A ratio of <c> One</c> will produce images the same size
    /// as the SolmetorFilmstrip's display area, etc..</para></remarks>
    [ComVisible(true)]
    public enum SolmetorFilmstripHeightScale
    {
        /// <value>SolmetorFilmstripHeightScale.Quarter</value>
        /// <summary>1/4 SolmetorFilmstrip control height. <para>0.25 X Height</para></summary>
        Quarter = 25,
        /// <value>SolmetorFilmstripHeightScale.Half</value>
        /// <summary>1/2 SolmetorFilmstrip control height. <para>0.50 X Height</para></summary>
        Half    = 50,
        /// <value>SolmetorFilmstripHeightScale.One</value>
        /// <summary>1 X SolmetorFilmstrip control height. <para>1.00 X Height</para></summary>
        One     = 100,
        /// <value>SolmetorFilmstripHeightScale.Two</value>
        /// <summary>2 X SolmetorFilmstrip control height. <para>2.00 X Height</para></summary>
        Two     = 200,
        /// <value>SolmetorFilmstripHeightScale.Four</value>
        /// <summary>4 X SolmetorFilmstrip control height. <para>4.00 X Height</para></summary>
        Four    = 400,
    }

    /// <summary>
    /// Specifies which results, by their pass/fail status, are queued.
    /// </summary>
    public enum SolmetorFilmstripResultsQueueMode
    {
        /// <summary>
        /// Values are fixed integers, so reordering or renumbering changes what stored or
        /// COM-passed settings mean.
        /// </summary>
        None = 0,
        OnlyFail = 1,
        All = 2,
        OnlyPass = 3
    }

    /// <summary>
    /// Selects one of two queue ends; Last is zero and is the default value of this enum.
    /// </summary>
    public enum SolmetorFilmstripResultsQueueType { Last, First }

    /// <summary>
    /// Hidden and restricted dispatch interface; its GUID must stay fixed for existing COM clients
    /// to bind.
    /// </summary>
    [ComVisible(true)]
    [Cognex.InSight.Internal.ComTypeFlags(TYPEFLAGS.TYPEFLAG_FHIDDEN | TYPEFLAGS.TYPEFLAG_FRESTRICTED)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Guid("FFBF7CA5-FC20-4501-B67A-281D0F3858D0")]
    public interface ISolmetorFilmQueue : IDisposable
    {
        int QueueSize { get ; }
        /// <summary>
        /// Index into the queued results, which number QueueSize.
        /// </summary>
        int SelectedIndex { get ; set ; }
        bool SupportsEdit { get ; }
        /// <summary>
        /// Thumbnail and status arrays are returned as object arrays so they marshal as variants
        /// over IDispatch.
        /// </summary>
        object[] ThumbnailImages { get ; }
        object[] ResultsStatus { get ; }
        SolmetorFilmstrip Filmstrip { get ; set ; }
        SolmetorAction SelectFirst { get ; }
        SolmetorAction SelectLast { get ; }
        SolmetorAction SelectNext { get ; }
        SolmetorAction SelectPrevious { get ; }
        SolmetorAction SelectNextPage { get ; }
        SolmetorAction SelectPrevPage { get ; }
        SolmetorAction ClearQueue { get ; }
        SolmetorAction SaveQueue { get ; }
        SolmetorAction DeleteSelectedItem { get ; }
        bool Enabled { get ; set ; }
        /// <summary>
        /// Asks for the thumbnails to be refreshed rather than returning them directly.
        /// </summary>
        void RequestThumbnailImagesUpdate();
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The GUID and dispatch-only layout form the COM contract; changing either breaks late-bound
    /// callers.
    /// </summary>
    [Guid("C668348E-83CB-4d94-8E79-EA1180E713BF")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Cognex.InSight.Internal.ComTypeFlags(TYPEFLAGS.TYPEFLAG_FHIDDEN | TYPEFLAGS.TYPEFLAG_FRESTRICTED)]
    public interface ISolmetorFilmstripResultsQueueInternal
    {
        /// <summary>
        /// Declared explicitly because this interface does not derive from IDisposable.
        /// </summary>
        void Dispose();
        SolmetorInSight InSight { get; set; }
        SolmetorFilmstripResultsQueueOptions Options { get; set; }
        SolmetorActionToggle FreezeQueue { get; }
        bool IsFrozen { get; }
    }
}
