using System;

using Cognex.Telvaren.ComponentModel.Implementation;

using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
  /// <summary>
  /// The result set of a sensor that acquires several images a trigger: all images of the result and the
  /// sheet tags of a multi-sheet job.
  /// </summary>
  public sealed partial class SolmetorResultSet
  {
    /// <summary>
    /// One handle an image, so that each image is held for as long as the set is.
    /// </summary>
    private TelvarenReferenceHandle<SolmetorImage>[] mImages;
    private readonly SolmetorSheetTagCollection mSheetTags;
    private readonly bool mNewAcquisitionImages;

    /// <summary>
    /// Initializes a new instance of the SolmetorResultSet with all images of the result.
    /// </summary>
    /// <param name="images">The images of the result; the first is the one <see cref="Image"/> gives.</param>
    /// <param name="newAcquisitionImages">True when the images come from a new acquisition.</param>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public SolmetorResultSet(int id, Cell.SolmetorCellCollection cells, SolmetorImage[] images,
            SolmetorGraphicCollection graphics, Sensor.SolmetorProcessorConstants processorConstants,
            SolmetorJobInfo jobInfo, Cell.SolmetorCell propertySheetCell,
            TagHandler tagHandler, SolmetorJobExecutionInfo jobExecutionInfo,
            SolmetorStatusLevel statusLevel, bool newAcquisitionImages)
      : this(id, cells, images != null && images.Length > 0 ? images[0] : null, graphics, processorConstants,
            jobInfo, propertySheetCell, tagHandler, jobExecutionInfo, statusLevel)
    {
      mImages = new TelvarenReferenceHandle<SolmetorImage>[images == null ? 0 : images.Length];
      for (int i = 0; i < mImages.Length; i++)
      {
        mImages[i].Set(images[i]);
      }
      mSheetTags = tagHandler.SheetTags;
      mNewAcquisitionImages = newAcquisitionImages;
    }

    /// <summary>
    /// Gets all images of the result (the one <see cref="Image"/> alone for a single-image result).
    /// </summary>
    public SolmetorImage[] Images
    {
      get
      {
        if (mImages == null)
        {
          return Image == null ? new SolmetorImage[0] : new SolmetorImage[] { Image };
        }
        return Array.ConvertAll(mImages, handle => handle.Get());
      }
    }

    /// <summary>
    /// Gets the sheet tags of the result, copied from the job.
    /// </summary>
    public SolmetorSheetTagCollection SheetTags { get { return mSheetTags; } }

    /// <summary>True when the results hold no cells.</summary>
    public bool IsEmpty { get { return Cells == null || Cells.Count == 0; } }

    /// <summary>
    /// Gets the image of a sheet: the image with the sheet's index, or <see cref="Image"/> where the
    /// result holds no image for that sheet.
    /// </summary>
    public SolmetorImage GetImage(int sheetIndex)
    {
      SolmetorImage[] images = Images;
      return (sheetIndex >= 0 && sheetIndex < images.Length) ? images[sheetIndex] : Image;
    }

    /// <summary>
    /// Gets the tag of a sheet (the sheet's values, such as its image orientation), or null where the
    /// result has no tag for that sheet.
    /// </summary>
    public SolmetorTag GetTag(int sheetIndex)
    {
      return mSheetTags == null ? null : mSheetTags.GetTag(sheetIndex);
    }

    /// <summary>
    /// Gets whether the images come from a new acquisition.
    /// </summary>
    internal bool NewAcquisitionImages { get { return mNewAcquisitionImages; } }

    private void ReleaseImages()
    {
      if (mImages == null)
      {
        return;
      }
      for (int i = 0; i < mImages.Length; i++)
      {
        mImages[i].Set(null);
      }
    }
  }
}
