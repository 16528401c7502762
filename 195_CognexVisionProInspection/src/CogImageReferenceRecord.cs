/*
 * Holds a reference to one image inside an image file, by file name and index, instead of the
 * image itself, and loads it lazily through a CogImageFileTool. The loaded image is cached until
 * the file name or index changes. Each setter raises OnChanged with its own bit flag. A small
 * category class pairs a name with a color and reports changes the same way.
 */
using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.Inspection.Resources;

namespace Cognex.VisionPro.Inspection
{
  /// <summary>
  /// Represents an image stored in a CogImageFileTool
  /// </summary>
  [Serializable]
  public class CogImageReferenceRecord: CogRecord 
  { 
    private string mImageFilename = null;
    /// <summary>
    /// The cache is not serialized, so a deserialized record reloads the image on its first Content
    /// read.
    /// </summary>
    [NonSerialized]private ICogImage mCachedImage = null;
    /// <summary>
    /// Flags are distinct bits so they can be combined, and SfNextSf is the first bit left free for
    /// derived classes.
    /// </summary>
    private const long Sf0        = 1;
    public  const long SfImageFilename     = Sf0;
    public  const long SfImageIndex        = Sf0 << 1;
    protected const long SfNextSf = Sf0 << 2;

    private int mImageIndex = -1;

    public CogImageReferenceRecord(string recordKey, System.Type contentType, CogRecordUsageConstants recordUsage, bool contentMutable, string imageFilename, int imageIndex, string annotation)
      : base(recordKey, contentType, recordUsage, contentMutable, null, annotation)
    {    
      mImageFilename = imageFilename;
      mImageIndex = imageIndex;
      mCachedImage = null;
    } 
    
    protected CogImageReferenceRecord(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      mCachedImage = null;
    }

    //
    // Accessors
    //

    // Content loads the referenced image on demand.
    public override object Content 
    { 
      get 
      {
        // A failed load leaves the cache null, so Content returns null and the next read tries
        // again.
        if (mCachedImage == null)
          LoadImage(false);
        return mCachedImage;
      }
      set
      {
        // Content is read-only; point the record at another image through ImageFilename or
        // ImageIndex.
        throw new InvalidOperationException(CogLocalizer.GetString(
          typeof(CogResourceKeys), CogResourceKeys.RkImageReferenceRecord_CannotSetContent));
      }
    }
    public string ImageFilename
    {
      get {return mImageFilename;}
      set
      {
        if (mImageFilename != value)
        {
          mImageFilename = value;
          // Clearing the cache makes the next Content read load the new image.
          mCachedImage = null;
          OnChanged(SfImageFilename);
        }
      }
    }
    public int ImageIndex 
    { 
      get {return mImageIndex;}
      set
      {
        if (mImageIndex != value)
        {
          mImageIndex = value;
          mCachedImage = null;
          OnChanged(SfImageIndex);
        }
      }
    }
    //
    // Member methods
    //
    public void CheckImageFilename()
    {
      // Unlike Content, load errors propagate here, so callers can check that the reference
      // resolves.
      LoadImage(true);
    }
    
    private void LoadImage(bool throwExceptions)
    {
      // This check is outside the try block, so a null name throws even when throwExceptions is
      // false.
      if (this.mImageFilename == null)
        throw new ArgumentNullException("ImageFilename");
      CogImageFileTool imgFileTool = new CogImageFileTool();
      try
      {
        imgFileTool.Operator.Open(this.mImageFilename, CogImageFileModeConstants.Read);
        // For a file holding 3 images, indices 0 to 2 load and 3 or -1 throw.
        if ((this.mImageIndex < 0) || 
          (this.mImageIndex >= imgFileTool.Operator.Count))
        {
          imgFileTool.Operator.Close();
          throw new ArgumentOutOfRangeException("ImageIndex");
        }
        mCachedImage = imgFileTool.Operator[this.mImageIndex];  
      }
      catch (Exception e)
      {
        mCachedImage = null;
        if (throwExceptions == true)
          throw e;
      }
      finally 
      {
        // Closes the file whether the load succeeded or failed.
        imgFileTool.Operator.Close();
      }
    }
  }

  //=======================================================================
  // CogVerificationAnnotationCategory
  public class CogVerificationAnnotationCategory : CogChangedEventBase   
  { 
    private const long Sf0      = 1;
    public  const long SfName   = Sf0;
    public  const long SfColor  = Sf0 << 1;
    protected const long SfNextSf = Sf0 << 2;

    // Additional data members
    private string mName;
    /// <summary>
    /// The constructor always overwrites this default.
    /// </summary>
    private CogColorConstants mColor = CogColorConstants.Red;

    // Constructors/destructors/cleanup
    public CogVerificationAnnotationCategory(string name, CogColorConstants color)
    {
      mName = name;
      mColor = color;
    }

    //
    // Accessors
    //

    public string Name
    {   
      get {return mName;}
      set
      {
        if (mName != value)
        {
          mName = value;
          OnChanged(SfName);
        }
      }
    }
    public CogColorConstants Color 
    { 
      get {return mColor;}
      set
      {
        if (mColor != value)
        {
          mColor = value;
          OnChanged(SfColor);
        }
      }
    } 
  }
}
