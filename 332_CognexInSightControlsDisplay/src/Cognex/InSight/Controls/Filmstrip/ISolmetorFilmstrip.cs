using Cognex.InSight.Internal;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Filmstrip
{
    /// <summary>
    /// Defines the scale options that are available for the <see cref="ISolmetorFilmstrip"/>.
    /// </summary>
    /// <seealso cref="ISolmetorFilmstrip"/>
    [ComVisible(true), Guid("B9BB56F7-63A7-4925-9A12-243802158C54")]
    public enum SolmetorFilmstripScale
    {
        /// <summary>
        /// Corresponds to a 25% scale factor.
        /// </summary>
        /// <seealso cref="ISolmetorFilmstrip"/>
        /// <seealso cref="ISolmetorFilmstrip.ItemSize"/>
        Quarter = 25,

        /// <summary>
        /// Corresponds to a 50% scale factor.
        /// </summary>
        /// <seealso cref="ISolmetorFilmstrip"/>
        /// <seealso cref="ISolmetorFilmstrip.ItemSize"/>
        Half = 50,

        /// <summary>
        /// Corresponds to a 100% scale factor.
        /// </summary>
        /// <seealso cref="ISolmetorFilmstrip"/>
        /// <seealso cref="ISolmetorFilmstrip.ItemSize"/>
        One = 100,

        /// <summary>
        /// Corresponds to a 200% scale factor.
        /// </summary>
        /// <seealso cref="ISolmetorFilmstrip"/>
        /// <seealso cref="ISolmetorFilmstrip.ItemSize"/>
        Two = 200,

        /// <summary>
        /// Corresponds to a 400% scale factor.
        /// </summary>
        /// <seealso cref="ISolmetorFilmstrip"/>
        /// <seealso cref="ISolmetorFilmstrip.ItemSize"/>
        Four = 400
    }

    /// <summary>
    /// Defines actions that can be taken when <see cref="SolmetorResultsQueue"/> fills.
    /// </summary>
    /// <seealso cref="ISolmetorFilmQueue"/>
    public enum SolmetorResultsQueueDisplayAction 
    {
        /// <summary>
        /// Display the contents of the <see cref="SolmetorResultsQueue"/> and stop displaying new results.
        /// </summary>
        /// <seealso cref="ISolmetorFilmQueue"/>
        Freeze,

        /// <summary>
        /// Let the camera acquire new images and execute the job, but stop displaying the new results in the spreadsheet.
        /// Display the contents of the <see cref="SolmetorResultsQueue"/>.
        /// </summary>
        /// <seealso cref="ISolmetorFilmQueue"/>
        Pause,

        /// <summary>
        /// Display the contents of the <see cref="SolmetorResultsQueue"/> and clear the <see cref="ISolmetorFilmQueue"/>.
        /// </summary>
        /// <seealso cref="ISolmetorFilmQueue"/>
        Nothing,

        /// <summary>
        /// Like <see cref="Pause"/> with no delay: a reject pauses or freezes the queue at once.
        /// </summary>
        Continuous,
    }

    /// <summary>
    /// Defines how results will be queued in <see cref="ISolmetorFilmQueue"/>.
    /// </summary>
    /// <seealso cref="ISolmetorFilmQueue"/>
    public enum SolmetorFilmstripResultsQueueMode
    {
        /// <summary>
        /// No results will be queued.
        /// </summary>
        None,

        /// <summary>
        /// Only queue image results that had a failing image processing tool
        /// or response field status.
        /// </summary>
        OnlyFail,

        /// <summary>
        /// Queue all image results.
        /// </summary>
        All,

        /// <summary>
        /// Only queue image results that do not have any failing image
        /// processing tools or response fields.
        /// </summary>
        OnlyPass,

        /// <summary>
        /// Queue passing and failing image results separately.
        /// </summary>
        Separate
    }

    /// <summary>
    /// Defines which end of the <see cref="ISolmetorFilmQueue"/> results are taken from.
    /// </summary>
    /// <seealso cref="ISolmetorFilmQueue"/>
    public enum SolmetorFilmstripResultsQueueType
    {
        /// <summary>
        /// The last queued results.
        /// </summary>
        /// <seealso cref="ISolmetorFilmQueue"/>
        Last = 0,

        /// <summary>
        /// The first queued results.
        /// </summary>
        /// <seealso cref="ISolmetorFilmQueue"/>
        First = 1
    }

    /// <summary>
    /// The condition of results in the <see cref="ISolmetorFilmQueue"/>.
    /// </summary>
    public enum SolmetorFilmstripResultsQueueCondition
    {
        /// <summary>
        /// Passing results.
        /// </summary>
        Pass,

        /// <summary>
        /// Failing results.
        /// </summary>
        Fail,
    }

    /// <summary>
    /// The condition of individual cell results.
    /// </summary>
    [Flags]
    public enum SolmetorFilmstripResultsQueueCellCondition
    {
        /// <summary>
        /// Numeric value is zero.
        /// </summary>
        Zero = 1,

        /// <summary>
        /// Value is an error.
        /// </summary>
        ERR = 2,

        /// <summary>
        /// Numeric value is negative.
        /// </summary>
        Negative = 4,

        /// <summary>
        /// Numeric value is positive.
        /// </summary>
        Positive = 8,
    }

    /// <summary>
    /// Defines the interface for manipulating the image queue of a <see cref="SolmetorFilmstrip"/>.
    /// </summary>
    /// <seealso cref="SolmetorFilmstrip"/>
    [Guid("FFBF7CA5-FC20-4501-B67A-281D0F3858D0"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ISolmetorFilmQueue : System.IDisposable
    {
        /// <summary>
        /// Gets number of items in the filmstrip.
        /// </summary>
        int QueueSize { get;}

        /// <summary>
        /// Gets or sets index of the selected item.
        /// </summary>
        int SelectedIndex { get; set; }

        /// <summary>
        /// Gets flag that is true the filmstrip supports editing.
        /// </summary>
        bool SupportsEdit { get; }

        /// <summary>
        /// Array of thumbnail images in the filmstrip.
        /// </summary>
        ISolmetorFilmstripImage[] ThumbnailImages { get; }

        /// <summary>
        /// Array of result statuses that correspond (by index) to the <see cref="ThumbnailImages"/>.
        /// </summary>
        ISolmetorFilmstripResultStatus[] ResultsStatus { get; }

        /// <summary>
        /// Gets or sets the reference to the <see cref="SolmetorFilmstrip"/> object associated with this object.
        /// </summary>
        SolmetorFilmstrip Filmstrip { get; set; }

        /// <summary>
        /// Returns a <see cref="SolmetorAction"/> object that represent the
        /// action that selects the first image in the filmstrip.
        /// </summary>
        SolmetorAction SelectFirst { get; }

        /// <summary>
        /// Returns a <see cref="SolmetorAction"/> object that represent the
        /// action that selects the last image in the filmstrip.
        /// </summary>
        SolmetorAction SelectLast { get; }

        /// <summary>
        /// Returns a <see cref="SolmetorAction"/> object that represent the
        /// action that selects the next image in the filmstrip.
        /// </summary>
        SolmetorAction SelectNext { get; }

        /// <summary>
        /// Returns a <see cref="SolmetorAction"/> object that represent the
        /// action that selects the previous image in the filmstrip.
        /// </summary>
        SolmetorAction SelectPrevious { get; }

        /// <summary>
        /// Returns a <see cref="SolmetorAction"/> object that represent the
        /// action that selects the next page in the filmstrip.
        /// </summary>
        SolmetorAction SelectNextPage { get; }

        /// <summary>
        /// Returns a <see cref="SolmetorAction"/> object that represent the
        /// action that selects the previous page in the filmstrip.
        /// </summary>
        SolmetorAction SelectPrevPage { get; }

        /// <summary>
        /// Returns a <see cref="SolmetorAction"/> object that represent the
        /// action that clears the contents of the image queue.
        /// </summary>
        SolmetorAction ClearQueue { get; }

        /// <summary>
        /// Returns <see cref="SolmetorAction"/> object that represent the
        /// action that saves the contents of the image queue.
        /// </summary>
        SolmetorAction SaveQueue { get; }

        /// <summary>
        /// Returns a <see cref="SolmetorAction"/> object that represent the
        /// action that deletes the selected image from the queue.
        /// </summary>
        SolmetorAction DeleteSelectedItem { get; }

        /// <summary>
        /// Enables (Gets/Sets) automatically showing latest results in the <see cref="SolmetorFilmstrip"/>.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Requests update of thumbnail images and results status for items in the filmstrip.
        /// </summary>
        void RequestThumbnailImagesUpdate(int index, int count, int imageIndex);
    }

    /// <summary>
    /// Provide information about single image stored in the filmstrip.
    /// </summary>
    [Guid("C1A669E9-DD1C-4EF2-9D9A-96356C352E58"), ComVisible(true)]
    public interface ISolmetorFilmstripImage
    {
        /// <summary>
        /// Gets the size of shrinked image. Can be empty if update was not yet called.
        /// </summary>
        Size Size { get; }

        /// <summary>
        /// Gets the bounds of the original image. Can be empty if update was not yet called.
        /// </summary>
        RectangleF Bounds { get; }

        /// <summary>
        /// Gets the width of the original image. Can be 0 if update was not yet called.
        /// </summary>
        int Width { get; }

        /// <summary>
        /// Gets the height of the original image. Can be 0 if update was not yet called.
        /// </summary>
        int Height { get; }

        /// <summary>
        /// Gets the pixel format of the original image. Can be <see cref="PixelFormat.Undefined"/>
        /// if update was not yet called.
        /// </summary>
        PixelFormat PixelFormat { get; }

        /// <summary>
        /// Converts the shrinked image to a bitmap. Returns an empty bitmap if update was not yet called.
        /// </summary>
        Bitmap ToBitmap();
    }

    /// <summary>
    /// Provide information about execution status of single image queued in the filmstrip.
    /// </summary>
    [Guid("FFED5642-E098-4D66-85BB-3665AD737651"), ComVisible(true)]
    public interface ISolmetorFilmstripResultStatus
    {
        /// <summary>
        /// Gets the cumulative status level of the execution. 
        /// </summary>
        SolmetorStatusLevel StatusLevel { get; }

        /// <summary>
        /// Gets the cumulative status message of the execution.
        /// </summary>
        string StatusMessage { get; }

        /// <summary>
        /// Gets the sequence number of the image acquired.
        /// </summary>
        long SequenceNumber { get; }

        /// <summary>
        /// Gets the time stamp of the image acquired.
        /// </summary>
        DateTime Timestamp { get; }
    }
}
