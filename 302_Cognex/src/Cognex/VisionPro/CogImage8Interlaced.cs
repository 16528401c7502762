using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro
{
/// <summary>Object that describes an interlaced rectangular array of 8 bit grey scale pixels.</summary>
[Serializable()]
[CogDocSummary("Object that describes an interlaced rectangular array of 8 bit grey scale pixels.")]
public partial class CogImage8Interlaced : CogImage8Grey, ICogImageInterlaced
{
	/// <summary>
	/// Hides the base factory so _com creates the interlaced native object rather than a plain grey
	/// one.
	/// </summary>
	[CogDocNone()] private static new Cognex.VisionPro.Implementation.Internal.ccComFactory __factoryEx;

  /// <summary>This bit will be set in the EventArgs of a Changed event every time
	///   the value returned by <see cref="CogImage8Grey.SelectedSpaceName"/> may have changed.</summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
	public const long SfSelectedSpaceName = 1L<<0;
  /// <summary>This bit will be set in the EventArgs of a Changed event every time
	///   the value returned by <see cref="CogImage8Grey.CoordinateSpaceTree"/> may have changed.</summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CoordinateSpaceTree may have changed.")]
	public const long SfCoordinateSpaceTree = 1L<<1;
  /// <summary>This bit will be set in the EventArgs of a Changed event every time
	///   the value returned by <see cref="CogImage8Grey.PixelFromRootTransform"/> may have changed.</summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PixelFromRootTransform may have changed.")]
	public const long SfPixelFromRootTransform = 1L<<2;

  /// <summary>This bit will be set in the EventArgs of a Changed event every time
	///   the value returned by <see cref="ScanType"/> may have changed.</summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ScanType may have changed.")]
	public const long SfScanType = 1L<<3;
  /// <summary>This bit will be set in the EventArgs of a Changed event every time
	///   the value returned by <see cref="LightingSequenceType"/> may have changed.</summary>
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LightingSequenceType may have changed.")]
  public const long SfLightingSequenceType = 1L<<4;
  /// <summary>
  /// Private bit just above the public Changed flags; the public ones occupy bits 0 through 4.
  /// </summary>
  private const long Sf0 = 1L<<5;
  
  /// <exclude/>
  [CogDocNone()] internal override unsafe global::ICogImage8Grey_Disp *_com()
  {
    // Same guard as the base accessor, but it reports this class's name in the exception.
    if(__disposed) throw new ObjectDisposedException("CogImage8Interlaced");
    // Lazy creation uses __factoryEx, so the native object is the interlaced kind even though the
    // pointer is typed as the grey interface.
    if(__com == null) attachCom((global::ICogImage8Grey_Disp*)__factoryEx.CreateInstance());
    return(__com);
  }

  private unsafe CogImage8Interlaced(SerializationInfo info, StreamingContext context)
  {
    // Stays false unless deserialization finishes, so the finally block knows whether to release
    // the partly built native object.
    bool y = false;
    try
    {
		// Forces the native object into existence via _com, then fills it from the serialized
		// state.
		global::Module1.bdq((global::IUnknown*)(_com()), info, context);
		// Keeps this wrapper alive until the native call has returned, since only the raw pointer
		// is used during the call.
		GC.KeepAlive(this);
      y = true;
    }
    finally
    {
      // On failure the native object is released here, because no caller will ever get a reference
      // to dispose it.
      if(!y) base.Dispose(true);
    }
  }
		
  /// <summary>Constructs a CogImage8Interlaced, copying or computing the pixels from the given bitmap.</summary>
  /// <param name="bitmap">The Windows bitmap from which to copoy or compute pixel values.</param>
  [CogDocParam("bitmap", "The Windows bitmap from which to copoy or compute pixel values.")]
  [CogDocSummary("Constructs a CogImage8Interlaced, copying or computing the pixels from the given bitmap.")]
  public CogImage8Interlaced(System.Drawing.Bitmap bitmap) 
    : base(bitmap)
  { }

  /// <summary>Constructs a CogImage8Interlaced, allocating image memory with the given width and height.</summary>
  /// <param name="width">Type: System.Int32. The width of the new image.</param>
  /// <param name="height">Type: System.Int32. The height of the new image. Note that height here is the sum of all interlaced image rows.</param>
  [CogDocParam("width", "Type: System.Int32. The width of the new image.")]
  [CogDocSummary("Constructs a CogImage8Interlaced, allocating image memory with the given width and height.")]
  [CogDocParam("height", "Type: System.Int32. The height of the new image. Note that height here is the sum of all interlaced image rows.")]
  public CogImage8Interlaced(System.Int32 width, System.Int32 height)
    : base(width, height)
  { }
  
  /// <summary>Contstructs a new instance of this class.</summary>
  [CogDocSummary("Contstructs a new instance of this class.")]
  public CogImage8Interlaced() {}
  
  /// <summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject</summary>
  [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
  public override System.Object Clone()
  {
    // Uses the copy constructor, so a clone keeps the interlaced type rather than becoming a
    // CogImage8Grey.
    return new CogImage8Interlaced(this);
  }  
  
  /// <summary>Create a copy of this image in a new image. While the pixels will be copied, the CoordinateSpaceTree and PixelFromRootTransform will be shared.</summary>
  /// <returns>Type: CogImage8Interlaced. The new image.</returns>
  [CogDocSummary("Create a copy of this image in a new image. While the pixels will be copied, the CoordinateSpaceTree and PixelFromRootTransform will be shared.")]
  [CogDocReturns("Type: CogImage8Interlaced. The new image.")]
  public new CogImage8Interlaced Copy()
  {
    // CopyPixels duplicates pixel memory while sharing the coordinate space tree and transform, as
    // the summary states.
    return Copy(CogImageCopyModeConstants.CopyPixels);
  }
    

  // For ISerializable
  protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
  {
	// Serialization is delegated to native code; it takes the native pointer, created on demand.
	global::Module1.bdp((global::IUnknown*)(_com()), info, context);
	// Prevents collection of this wrapper while native code still uses its pointer.
	GC.KeepAlive(this);
  }

	/// <summary>Creates a scaled version of this
	/// image.  The dimensions of the returned image (in pixels) are specified by the
	/// width and height arguments.  The scaling is performed using bilinear interpolation.</summary>
	/// <param name="width">Width in pixels of the desired output image.</param>
	/// <param name="height">Height in pixels of the desired output image.</param>
	/// <returns>The scaled image.</returns>
	/// <remarks>This method completely ignores the interlaced characteristics of this image. As a result,
	/// the output image is only suitable for display and should NOT be used for analysis.</remarks>
  [CogDocParam("width", "Width in pixels of the desired output image.")]
  [CogDocReturns("The scaled image.")]
  [CogDocRemarks("This method completely ignores the interlaced characteristics of this image. As a result, the output image is only suitable for display and should NOT be used for analysis.")]
  [CogDocSummary("Creates a scaled version of this image. The dimensions of the returned image (in pixels) are specified by the width and height arguments. The scaling is performed using bilinear interpolation.")]
  [CogDocParam("height", "Height in pixels of the desired output image.")]
  public override ICogImage ScaleImage(int width, int height)
  {
	// The root is wrapped in a plain grey image so scaling treats the rows as progressive and
	// ignores interlacing, which is why the result is for display only.
	ICogImage8Root root = null;
    GetRoot(out root);
    CogImage8Grey tmp = new CogImage8Grey();
    tmp.SetRoot(root);
    tmp.SelectedSpaceName = this.SelectedSpaceName;
    tmp.PixelFromRootTransform = this.PixelFromRootTransform;
    tmp.CoordinateSpaceTree = this.CoordinateSpaceTree;
    // With width 640 and height 480, the result is 640 by 480 regardless of how the source fields
    // are split.
    ICogImage res = tmp.ScaleImage(width, height);

    CogImage8Interlaced ret = new CogImage8Interlaced();
    // This assumes the base scaler returns a CogImage8Grey; any other type would leave resGrey
    // null and the next call would throw.
    CogImage8Grey resGrey = res as CogImage8Grey;
    root = null;
    resGrey.GetRoot(out root);
    ret.SetRoot(root);
    ret.SelectedSpaceName = resGrey.SelectedSpaceName;
    ret.PixelFromRootTransform = resGrey.PixelFromRootTransform;
    ret.CoordinateSpaceTree = resGrey.CoordinateSpaceTree;
    // Scan type and lighting sequence are not part of the grey result, so they are copied from the
    // source so the output still describes the same interlacing.
    ret.ScanType = this.ScanType;
    ret.LightingSequenceType = this.LightingSequenceType;
    return ret;
  }

	/// <summary>Creates a 24-bit RGB Windows bitmap from this image.</summary>
	/// <returns>Type: Bitmap. The 24-bit RGB Windows bitmap.</returns>
	/// <remarks>This method completely ignores the interlaced characteristics of this image.</remarks>
  [CogDocRemarks("This method completely ignores the interlaced characteristics of this image.")]
  [CogDocReturns("Type: Bitmap. The 24-bit RGB Windows bitmap.")]
  [CogDocSummary("Creates a 24-bit RGB Windows bitmap from this image.")]
  public override System.Drawing.Bitmap ToBitmap()
  {
	// The root and space settings are shared with a temporary grey image, so the bitmap is built
	// from raw rows in memory order.
	ICogImage8Root root = null;
    GetRoot(out root);
    CogImage8Grey tmp = new CogImage8Grey();
    tmp.SetRoot(root);
    tmp.SelectedSpaceName = this.SelectedSpaceName;
    tmp.PixelFromRootTransform = this.PixelFromRootTransform;
    tmp.CoordinateSpaceTree = this.CoordinateSpaceTree;
    
    System.Drawing.Bitmap retVal = tmp.ToBitmap();
 
    return retVal;
  }


	/// <summary>Saves the current image as a bitmap file.This should be faster than
	/// saving the same file via <see cref="M:Cognex.VisionPro.ImageFile.CogImageFileBMP.Append"/>
	/// with the downside that you cannot access the image again without re-opening the file.</summary>        
	/// <remarks>This method completely ignores the interlaced characteristics of this image.</remarks>
	[CogDocSummary("Saves the current image as a bitmap file.This should be faster than saving the same file via <see cref=\"M:Cognex.VisionPro.ImageFile.CogImageFileBMP.Append\"/> with the downside that you cannot access the image again without re-opening the file.")]
	[CogDocRemarks("This method completely ignores the interlaced characteristics of this image.")]
  public override void SaveAsBitmap(string filename)
  {
      // Falls back to the base grey save; interlacing is ignored, as the remarks note.
      base.SaveAsBitmap(filename);
  }

}

}
