using System;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel.Implementation;

using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
  /// <summary>
  /// Defines a result set from a cell in an InSight cell spreadsheet.
  /// </summary>
  /// <remarks>
  /// This class contains a <see cref="SolmetorImage"/>, collections of <see cref="SolmetorGraphic"/> 
  /// objects and <see cref="Cell.SolmetorCell"/> objects, and the 
  /// <see cref="JobInfo"/> properties.
  /// </remarks>
  [Serializable]
  [System.Runtime.InteropServices.GuidAttribute("96E81209-595D-4cf3-8E7D-93DEC72F5D88")]
  public sealed partial class SolmetorResultSet : IDisposable, IServiceProvider
  {
    /// <summary>
    /// Set once by the constructors; only the image handle and the queue flag change afterwards.
    /// </summary>
    private readonly int mId;
    private readonly Cognex.InSight.Cell.SolmetorCellCollection mCells;
    /// <summary>
    /// Holds the image through a handle so that releasing it goes through Set(null) in Dispose
    /// rather than dropping the field.
    /// </summary>
    private TelvarenReferenceHandle<SolmetorImage> mImage;
    private readonly SolmetorGraphicCollection mGraphics;
    private readonly SolmetorJobInfo mJobInfo;
    private readonly Sensor.SolmetorProcessorConstants mProcessorConstants;
    private readonly Cell.SolmetorCell mPropertySheetCell;
    private readonly Cognex.InSight.Internal.SolmetorJobTag mJobTag;
    private readonly Cognex.InSight.Internal.SolmetorCellTagCollection mCellTags;
    private readonly Cognex.InSight.Internal.SolmetorRowColumnTagCollection mRowTags;
    private readonly Cognex.InSight.Internal.SolmetorRowColumnTagCollection mColumnTags;
    /// <summary>
    /// Only the constructor that takes a tag handler sets this; the other constructors leave it
    /// null.
    /// </summary>
    private readonly SolmetorJobExecutionInfo mJobExecutionInfo;
    private readonly SolmetorStatusLevel mStatusLevel;
    private bool mResultsFromQueue = false;
    /// <summary>
    /// Shared count behind AddReference and Dispose. It starts at 0, so a set that never had
    /// AddReference called is released on its first Dispose.
    /// </summary>
    private int _referenceCount;

    /// <summary>
    /// Initializes a new instance of the SolmetorResultSet.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public SolmetorResultSet()
    {      
      // The default constructor gives empty cell and graphic collections. The image, tags, job
      // info and constants stay at their defaults and id is 0.
      mCells = new Cognex.InSight.Cell.SolmetorCellCollection();
      mGraphics = new SolmetorGraphicCollection();
    }

    /// <summary>
    /// Initializes a new instance of the SolmetorResultSet with the specified values.
    /// </summary>
    /// <param name="id">The index of the cell that the result represents in the cell collection.</param>
    /// <param name="cells">A collection of SolmetorCell objects that make up the image job.
    /// This argument should equal the Cells property of the associated SolmetorJob object.</param>
    /// <param name="image">Represents the view.</param>
    /// <param name="graphics">A collection of SolmetorGraphic objects that can be shown on the
    /// SolmetorDisplay. The property is populated after the image job executes.</param>
    /// <param name="processorConstants">Information about the type of image processor used.
    /// This is usually provided by the SolmetorProcessorConstants property of the SolmetorSession object.</param>
    /// <param name="jobInfo">Information about the image job.
    /// This should be equal to the JobInfo property of the associated SolmetorJob object. The 
    /// JobInfo property duplicates appropriate results stored in the Cells argument, such 
    /// as the number of rows, columns and any compile error.</param>
    /// <param name="propertySheetCell">The property sheet object.</param>
    /// <param name="jobTag">Values for the tags for this result set, copied from the associated job</param>
    /// <param name="cellTags">Values for the cell tags for this result set, copied from the
    /// associated job</param>
    /// <param name="rowTags">Values for the row tags for this result set, copied from the
    /// associated job</param>
    /// <param name="columnTags">Values for the column tags for this result set, copied from the
    /// associated job</param>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public SolmetorResultSet(int id, Cell.SolmetorCellCollection cells, SolmetorImage image, 
            SolmetorGraphicCollection graphics, Sensor.SolmetorProcessorConstants processorConstants, 
            SolmetorJobInfo jobInfo, Cell.SolmetorCell propertySheetCell,
            Cognex.InSight.Internal.SolmetorJobTag jobTag, 
            Cognex.InSight.Internal.SolmetorCellTagCollection cellTags,
            Cognex.InSight.Internal.SolmetorRowColumnTagCollection rowTags,
            Cognex.InSight.Internal.SolmetorRowColumnTagCollection columnTags)
      :this (id, cells, image, graphics, processorConstants, jobInfo, 
            propertySheetCell, jobTag, cellTags, rowTags, columnTags, SolmetorStatusLevel.None)
    {
    }

    /// <summary>
    /// Initializes a new instance of the SolmetorResultSet with the specified values.
    /// </summary>
    /// <param name="id">The index of the cell that the result represents in the cell collection.</param>
    /// <param name="cells">A collection of SolmetorCell objects that make up the image job.
    /// This argument should equal the Cells property of the associated SolmetorJob object.</param>
    /// <param name="image">Represents the view.</param>
    /// <param name="graphics">A collection of SolmetorGraphic objects that can be shown on the
    /// SolmetorDisplay. The property is populated after the image job executes.</param>
    /// <param name="processorConstants">Information about the type of image processor used.
    /// This is usually provided by the SolmetorProcessorConstants property of the SolmetorSession object.</param>
    /// <param name="jobInfo">Information about the image job.
    /// This should be equal to the JobInfo property of the associated SolmetorJob object. The 
    /// JobInfo property duplicates appropriate results stored in the Cells argument, such 
    /// as the number of rows, columns and any compile error.</param>
    /// <param name="propertySheetCell">The property sheet object.</param>
    /// <param name="jobTag">Values for the tags for this result set, copied from the associated job</param>
    /// <param name="cellTags">Values for the cell tags for this result set, copied from the
    /// associated job</param>
    /// <param name="rowTags">Values for the row tags for this result set, copied from the
    /// associated job</param>
    /// <param name="columnTags">Values for the column tags for this result set, copied from the
    /// associated job</param>
    /// <param name="statusLevel">Value for the current status level</param>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public SolmetorResultSet(int id, Cell.SolmetorCellCollection cells, SolmetorImage image, 
            SolmetorGraphicCollection graphics, Sensor.SolmetorProcessorConstants processorConstants, 
            SolmetorJobInfo jobInfo, Cell.SolmetorCell propertySheetCell,
            Cognex.InSight.Internal.SolmetorJobTag jobTag, 
            Cognex.InSight.Internal.SolmetorCellTagCollection cellTags,
            Cognex.InSight.Internal.SolmetorRowColumnTagCollection rowTags,
            Cognex.InSight.Internal.SolmetorRowColumnTagCollection columnTags, SolmetorStatusLevel statusLevel)
    {
      // Null collections are replaced so that Cells and Graphics are never null. Dispose and
      // callers can then enumerate them without a null check.
      if (cells == null) cells = new Cognex.InSight.Cell.SolmetorCellCollection();
      if (graphics == null) graphics = new SolmetorGraphicCollection();
      mId = id;
      mCells = cells;
      // The image is stored through the handle; Dispose later clears it through the same handle.
      mImage.Set(image);
      mGraphics = graphics;
      mProcessorConstants = processorConstants;
      mJobInfo = jobInfo;
      mPropertySheetCell = propertySheetCell;
      mJobTag = jobTag;
      mCellTags = cellTags;
      mRowTags = rowTags;
      mColumnTags = columnTags;
      mStatusLevel = statusLevel;
      // Every constructor starts with the flag false; only SetResultsFromQueue changes it.
      mResultsFromQueue = false;
    }

    /// <summary>
    /// Initializes a new instance of the SolmetorResultSet with the specified values.
    /// </summary>
    /// <param name="id">The index of the cell that the result represents in the cell collection.</param>
    /// <param name="cells">A collection of SolmetorCell objects that make up the image job.
    /// This argument should equal the Cells property of the associated SolmetorJob object.</param>
    /// <param name="image">Represents the view.</param>
    /// <param name="graphics">A collection of SolmetorGraphic objects that can be shown on the
    /// SolmetorDisplay. The property is populated after the image job executes.</param>
    /// <param name="processorConstants">Information about the type of image processor used.
    /// This is usually provided by the SolmetorProcessorConstants property of the SolmetorSession object.</param>
    /// <param name="jobInfo">Information about the image job.
    /// This should be equal to the JobInfo property of the associated SolmetorJob object. The 
    /// JobInfo property duplicates appropriate results stored in the Cells argument, such 
    /// as the number of rows, columns and any compile error.</param>
    /// <param name="propertySheetCell">The property sheet object.</param>
    /// <param name="tagHandler">Values for the tags for this result set, copied from the 
    /// associated job</param>
    /// <param name="jobExecutionInfo">Diagnostic data</param>
    /// <param name="statusLevel">Value for the current status level</param>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public SolmetorResultSet(int id, Cell.SolmetorCellCollection cells, SolmetorImage image,
            SolmetorGraphicCollection graphics, Sensor.SolmetorProcessorConstants processorConstants,
            SolmetorJobInfo jobInfo, Cell.SolmetorCell propertySheetCell,
            Cognex.InSight.Internal.TagHandler tagHandler,
            Cognex.InSight.Internal.SolmetorJobExecutionInfo jobExecutionInfo,
            SolmetorStatusLevel statusLevel)
    {
      // Same null replacement as the other full constructor, so both paths keep Cells and Graphics
      // non-null.
      if (cells == null) cells = new Cognex.InSight.Cell.SolmetorCellCollection();
      if (graphics == null) graphics = new SolmetorGraphicCollection();
      mId = id;
      mCells = cells;
      mImage.Set(image);
      mGraphics = graphics;
      mProcessorConstants = processorConstants;
      mJobInfo = jobInfo;
      mPropertySheetCell = propertySheetCell;
      // tagHandler is dereferenced here, so this constructor needs a non-null handler. The four
      // tag members are taken from it rather than passed one by one.
      mJobTag = tagHandler.JobTag;
      mCellTags = tagHandler.CellTags;
      mRowTags = tagHandler.RowTags;
      mColumnTags = tagHandler.ColumnTags;
      // This is the only constructor that records the diagnostic data exposed by JobExecutionInfo.
      mJobExecutionInfo = jobExecutionInfo;
      mStatusLevel = statusLevel;
      mResultsFromQueue = false;
    }


    /// <summary>
    /// Adds one holder and returns the new count. Each call must be matched by one Dispose, or the
    /// image and graphics are released too early or not at all.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public int AddReference()
    {
        return ++_referenceCount;
    }

    #region Implementation of IDisposable
    
    /// <summary>
    /// Releases the unmanaged resources used by the SolmetorResultSet and optionally releases 
    /// the managed resources.
    /// </summary>
    /// <remarks>
    ///    You must call Dispose when you are finished using the SolmetorResultSet.
    /// </remarks>
    public void Dispose()
    {
      // Drops one holder and releases resources once the count falls below 1. For example, after
      // two AddReference calls the first Dispose leaves 1 and nothing is released; the second
      // leaves 0 and releases. Each further Dispose again lowers the count and repeats the
      // release.
      _referenceCount--;
      if (_referenceCount < 1)
      {
        Dispose(true);
      }
    }
    #endregion Implementation of IDisposable

    /// <summary>
    /// Gets the ID property value.
    /// </summary>
    /// <remarks>
    /// An index indicating which cell in the Cells property was the cell
    /// to be inspected. This value will always be the index of the last cell in
    /// the collection, since tools stop when there is an error.
    /// </remarks>
    public int Id { get { return mId; } }
    
    /// <summary>
    /// Gets the Cells property value.
    /// </summary>
    /// <remarks>
    /// This object holds the image, cells and graphics from the job's execution. 
    /// It is populated during execution.
    /// </remarks>
    public Cognex.InSight.Cell.SolmetorCellCollection Cells { get { return mCells; } }
    
    /// <summary>
    /// Gets the Image property value.
    /// </summary>
    public SolmetorImage Image { get { return mImage.Get(); } }

    /// <summary>
    /// Gets a value indicating whether results were produced when all of the cells for the trigger
    /// that produced the results were dequeued from the stored results queue.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The flag will only be set when the results are from the stored results queue (i.e.
    /// when the feature is enabled).
    /// </para><para>
    /// The flag will not be set if the results were produced from a Disable triggering event cells,
    /// regardless of whether it expects to generate results or not.
    /// </para><para>
    /// A result set with this property set to <see langword="true"/> may be discarded if there
    /// is already another result set for one or more of the same trigger and disable IDs. In
    /// that case, the mResultsFromQueue bit in the duplicate result set is or-assigned back to the
    /// final result set that was sent to the UI.
    /// </para>
    /// </remarks>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public bool ResultsFromQueue { get { return mResultsFromQueue; } }

    /// <summary>
    /// Internal setter for the queue flag. The constructors never set it, so whoever builds the set
    /// from the stored results queue must call this.
    /// </summary>
    internal void SetResultsFromQueue(bool value)
    {
      mResultsFromQueue = value;
    }


    /// <summary>
    /// Gets the Graphics property value.
    /// </summary>
    /// <remarks>
    /// The Graphics object holds a collection of graphic elements that are displayed 
    /// by the SolmetorDisplay control in addition to the image. This includes both the tools 
    /// that returned graphics from the SolmetorJob and any user-defined graphics.
    /// This can also contain graphics from non-tool commands like WriteLine.
    /// </remarks>
    public SolmetorGraphicCollection Graphics
    {
      get { return mGraphics; }
    }
    
    /// <summary>
    /// Gets the ProcessorConstants property value.
    /// </summary>
    /// <remarks>
    /// Identifies the type of image processor used to get the result set, for 
    /// example the one in the PC gateway SolmetorSession object, or the one in an InSight vision
    /// sensor. Some features are supported in both PC and InSight but some are not.
    /// </remarks>
    public Sensor.SolmetorProcessorConstants ProcessorConstants
    {
      get { return mProcessorConstants; }
    }
    
    /// <summary>
    /// Gets the JobInfo property value.
    /// </summary>
    /// <remarks>
    /// Contains information about the associated job from which the result set was created.
    /// </remarks>
    public SolmetorJobInfo JobInfo
    {
      get { return mJobInfo; }
    }

    /// <summary>
    /// Gets the copy of the job tag values from this result set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public Cognex.InSight.Internal.SolmetorJobTag JobTag
    { 
      get { return mJobTag; } 
    }

    /// <summary>
    /// Gets the copy of the job cell tag values from this result set.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Cognex.InSight.Internal.SolmetorCellTagCollection CellTags
    { 
      get { return mCellTags; } 
    }

    /// <summary>
    /// Gets the copy of the row tag values from this result set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public Cognex.InSight.Internal.SolmetorRowColumnTagCollection RowTags 
    { 
      get { return mRowTags; } 
    }
    /// <summary>
    /// Gets the copy of the column tag values from this result set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public Cognex.InSight.Internal.SolmetorRowColumnTagCollection ColumnTags 
    { 
      get { return mColumnTags; } 
    }

    /// <summary>
    /// Gets a reference to the property sheet cell for this result set.
    /// </summary>
    /// <remarks>
    /// This property was introduced in 3.3R2.  Cells no longer
    /// share a single set of calibration properties.  Instead, a copy of the 
    /// property sheet is embedded in each cell.  Use this property to obtain a
    /// reference to the property sheet cell for calibration properties.  All other
    /// properties are shared with the rest of the spreadsheet.
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Cognex.InSight.Cell.SolmetorCell PropertySheetCell
    {
      get { return mPropertySheetCell; }
    }

    /// <summary>
    /// Gets the copy of the job execution info (diagnostic data) from this result set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public SolmetorJobExecutionInfo JobExecutionInfo
    {
      get { return mJobExecutionInfo; }
    }

    /// <summary>
    /// Gets the status level from the result set.
    /// </summary>
    public SolmetorStatusLevel StatusLevel
    {
      get { return mStatusLevel; }
    }

    /// <summary>
    /// Releases only what this set holds resources through: the image handle and disposable
    /// graphics. The cell, tag and info objects are left untouched, and the Graphics collection
    /// itself is not cleared.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Clearing through the handle, rather than disposing the image directly, lets the handle
        // decide what release means for a shared image.
        mImage.Set(null);
        ReleaseImages();

        if (mGraphics != null)
        {
          // The collection is never null after construction, but the check keeps this safe for the
          // default path too.
          foreach (SolmetorGraphic graphic in mGraphics)
          {
            // Only graphics that implement IDisposable are disposed; the others are left to the
            // garbage collector.
            if (graphic is IDisposable)
            {
              ((IDisposable)graphic).Dispose();
            }
          }
        }
      }
    }

    /// <summary>
    /// Exposes the reference count to the Telvaren component model as a service, so code that only
    /// sees IServiceProvider can hold and release this set. Every other service type gives null.
    /// </summary>
    object IServiceProvider.GetService(Type serviceType)
    {
      if (serviceType == typeof(Cognex.Telvaren.ComponentModel.ITelvarenReferenceCount))
      {
        // Each request gets a new wrapper, but all wrappers act on the same count in this set.
        return new ReferenceCounter(this);
      }
      return null;
    }

    /// <summary>
    /// Thin adapter that forwards AddReference and Dispose to the owning result set. It holds no
    /// count of its own, so disposing a wrapper releases one reference of the set.
    /// </summary>
    private class ReferenceCounter : Cognex.Telvaren.ComponentModel.ITelvarenReferenceCount
    {
      private readonly SolmetorResultSet _obj;
      public ReferenceCounter(SolmetorResultSet obj)
      {
        _obj = obj;
      }

      public int AddReference()
      {
        return _obj.AddReference();
      }

      public void Dispose()
      {
        // Forwards to the counted Dispose, not the private Dispose(bool), so wrapper holders and
        // direct holders share one count.
        _obj.Dispose();
      }
    }
  }
}
