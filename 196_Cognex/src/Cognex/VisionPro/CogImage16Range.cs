/*
 * Holds a 16-bit range image: a pixel root that pairs 16-bit values with an optional 8-bit mask, a
 * 2D coordinate-space tree, and a separate 3D coordinate-space tree with its own pixel-from-root
 * 3D transform. Constructors and the Init overloads build the root and seed the 3D tree with a
 * "Sensor3D" space under the root "@". GetTransform and GetTransform3D resolve names against the
 * selected space and splice in the pixel-from-root transform whenever "#" is involved. The
 * point-mapping methods chain these lookups, using a pixel's value as the Z coordinate. The 2D
 * pixel-from-root transform is not stored; it is derived from the 3D one on each request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro
{
  [Serializable]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("B42F444A-848D-4E2B-AA5E-107974D5947E")]
  [ProgId("Cognex.VisionPro.CogImage16Range")]
  [ComVisible(true)]
  public partial class CogImage16Range : CogSerializableChangedEventBase, 
    ICogImage,
    IPellaRioData,
    Cognex.VisionPro.Interop.ICogImage,
    Cognex.VisionPro.Interop.IPellaRioData,
    Cognex.VisionPro.Implementation.Internal.ICogImage16RangeLegacy,
    ICloneable,
    IDisposable
  {
    /// <summary>
    /// Disposal flag checked by DisposedCk at the start of nearly every public member; it is
    /// excluded from serialization.
    /// </summary>
    [NonSerialized]
    private bool mIsDisposed;
    /// <summary>
    /// Pixel and mask storage; null means no pixels, which is what Allocated, Width and Height
    /// report. Copy(SharePixels), GetPixelData and the copy constructor let several objects refer
    /// to the same root.
    /// </summary>
    private CogImage16RangeRoot mRoot;
    /// <summary>
    /// Selected 2D space; partial names given to GetTransform are resolved relative to it.
    /// </summary>
    private string mSelectedSpaceName;
    private CogCoordinateSpaceTree mCoordinateSpaceTree;
    /// <summary>
    /// Selected 3D space; it defaults to the sensor space that every constructor adds under "@".
    /// </summary>
    private string mSelectedSpaceName3D;
    /// <summary>
    /// 3D transform from root to pixel space; its upper-left 2x2 block and X/Y translation are the
    /// source of the 2D PixelFromRootTransform.
    /// </summary>
    private Cognex.VisionPro3D.ICog3DTransform mPixelFromRoot3D;
    private Cog3DCoordinateSpaceTree mCoordinateSpaceTree3D;
    /// <summary>
    /// Native pointer to visibility data; it is not serialized, and it is exposed only as a raw
    /// IntPtr through GetInternalData and SetInternalData.
    /// </summary>
    [NonSerialized]
    private unsafe global::c3img_rangeImageVisibilityInfoSet* mVisibilityInfo;
    private const long Sf0 = 1L;
    /// <summary>
    /// Change bits passed to OnChanged; the property setters below raise 1, 2, 8, 16 and 32 for the
    /// name, tree, 3D name, 3D transform and 3D tree.
    /// </summary>
    public const long SfSelectedSpaceName = 1L;
    public const long SfCoordinateSpaceTree = 2L;
    public const long SfPixelFromRootTransform = 4L;
    public const long SfSelectedSpaceName3D = 8L;
    public const long SfPixelFromRootTransform3D = 16L;
    public const long SfCoordinateSpaceTree3D = 32L;
    /// <summary>
    /// Next power of two after the bits above, so further flags can extend the set without
    /// overlapping.
    /// </summary>
    protected const long SfNextSf = 64L;

    /// <summary>
    /// Wraps the bitmap in a 16-bit grey image and then goes through the same Init as the
    /// pixel-data constructor, passing -1 as the missing-pixel value and an identity
    /// root-from-sensor transform.
    /// </summary>
    public unsafe CogImage16Range(Bitmap Bmp)
    {
      // Each constructor first resets every field to the same defaults and registers the native
      // serializable types before doing any work of its own, so a throw later on still leaves
      // consistent defaults.
      this.mIsDisposed = false;
      this.mRoot = (CogImage16RangeRoot) null;
      this.mSelectedSpaceName = "@";
      this.mCoordinateSpaceTree = (CogCoordinateSpaceTree) null;
      this.mSelectedSpaceName3D = "Sensor3D";
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) null;
      this.mCoordinateSpaceTree3D = (Cog3DCoordinateSpaceTree) null;
      this.mVisibilityInfo = (global::c3img_rangeImageVisibilityInfoSet*) 0L;
      this.RegisterCVTSerializableTypes();
      // The null check follows type registration, so registration failures are reported before
      // argument errors.
      if (Bmp == null)
        throw new ArgumentNullException(nameof (Bmp));
      CogImage16Grey cogImage16Grey = new CogImage16Grey(Bmp);
      Cog3DTransformLinear rootFromSSN3D = new Cog3DTransformLinear();
      this.Init((CogImage16Grey) cogImage16Grey, -1, (Cognex.VisionPro3D.ICog3DTransform) rootFromSSN3D, "Sensor3D");
    }

    /// <summary>
    /// The missing-pixel value is handed to GenerateMaskData inside Init, which decides whether a
    /// mask root is built; the selected 2D space and tree come from PixelData.
    /// </summary>
    public unsafe CogImage16Range(
      CogImage16Grey PixelData,
      int MissingPixelValue,
      Cognex.VisionPro3D.ICog3DTransform RootFromSensor3D)
    {
      this.mIsDisposed = false;
      this.mRoot = (CogImage16RangeRoot) null;
      this.mSelectedSpaceName = "@";
      this.mCoordinateSpaceTree = (CogCoordinateSpaceTree) null;
      this.mSelectedSpaceName3D = "Sensor3D";
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) null;
      this.mCoordinateSpaceTree3D = (Cog3DCoordinateSpaceTree) null;
      this.mVisibilityInfo = (global::c3img_rangeImageVisibilityInfoSet*) 0L;
      this.RegisterCVTSerializableTypes();
      this.Init(PixelData, MissingPixelValue, RootFromSensor3D, "Sensor3D");
    }

    /// <summary>
    /// Takes an explicit mask; Init rejects a mask that is unallocated or whose size differs from
    /// the pixels, and a null mask gives a root without a mask.
    /// </summary>
    public unsafe CogImage16Range(
      CogImage16Grey PixelData,
      CogImage8Grey MaskData,
      Cognex.VisionPro3D.ICog3DTransform RootFromSensor3D)
    {
      this.mIsDisposed = false;
      this.mRoot = (CogImage16RangeRoot) null;
      this.mSelectedSpaceName = "@";
      this.mCoordinateSpaceTree = (CogCoordinateSpaceTree) null;
      this.mSelectedSpaceName3D = "Sensor3D";
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) null;
      this.mCoordinateSpaceTree3D = (Cog3DCoordinateSpaceTree) null;
      this.mVisibilityInfo = (global::c3img_rangeImageVisibilityInfoSet*) 0L;
      this.RegisterCVTSerializableTypes();
      this.Init(PixelData, MaskData, RootFromSensor3D, "Sensor3D");
    }

    /// <summary>
    /// Allocates blank pixels and a mask of the given size without using Init, so the 2D tree is
    /// new and empty and the selected 2D space stays "@". The caller's transform becomes the "@" to
    /// "Sensor3D" link.
    /// </summary>
    public unsafe CogImage16Range(
      int Width,
      int Height,
      Cognex.VisionPro3D.ICog3DTransform RootFromSensor3D)
    {
      this.mIsDisposed = false;
      this.mRoot = (CogImage16RangeRoot) null;
      this.mSelectedSpaceName = "@";
      this.mCoordinateSpaceTree = (CogCoordinateSpaceTree) null;
      this.mSelectedSpaceName3D = "Sensor3D";
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) null;
      this.mCoordinateSpaceTree3D = (Cog3DCoordinateSpaceTree) null;
      this.mVisibilityInfo = (global::c3img_rangeImageVisibilityInfoSet*) 0L;
      this.RegisterCVTSerializableTypes();
      if (Width <= 0)
        throw new ArgumentOutOfRangeException(nameof (Width));
      if (Height <= 0)
        throw new ArgumentOutOfRangeException(nameof (Height));
      if (RootFromSensor3D == null)
        throw new ArgumentNullException(nameof (RootFromSensor3D));
      this.Allocate(Width, Height);
      this.mCoordinateSpaceTree = new CogCoordinateSpaceTree();
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) new Cog3DTransformLinear();
      this.mCoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
      this.mCoordinateSpaceTree3D.AddSpace("@", "Sensor3D", RootFromSensor3D, CogAddSpaceConstants.ReplaceDuplicate);
    }

    /// <summary>
    /// Creates an image with no pixels (Allocated is false) but with a ready 3D tree whose sensor
    /// space uses the given transform.
    /// </summary>
    public unsafe CogImage16Range(Cognex.VisionPro3D.ICog3DTransform RootFromSensor3D)
    {
      this.mIsDisposed = false;
      this.mRoot = (CogImage16RangeRoot) null;
      this.mSelectedSpaceName = "@";
      this.mCoordinateSpaceTree = (CogCoordinateSpaceTree) null;
      this.mSelectedSpaceName3D = "Sensor3D";
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) null;
      this.mCoordinateSpaceTree3D = (Cog3DCoordinateSpaceTree) null;
      this.mVisibilityInfo = (global::c3img_rangeImageVisibilityInfoSet*) 0L;
      this.RegisterCVTSerializableTypes();
      this.mCoordinateSpaceTree = new CogCoordinateSpaceTree();
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) new Cog3DTransformLinear();
      this.mCoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
      this.mCoordinateSpaceTree3D.AddSpace("@", "Sensor3D", RootFromSensor3D, CogAddSpaceConstants.ReplaceDuplicate);
    }

    /// <summary>
    /// Shares the root, both trees and the 3D transform with Other by reference, so changes to
    /// those objects show through both images; only the visibility info is handled separately.
    /// </summary>
    public unsafe CogImage16Range(CogImage16Range Other)
    {
      this.mIsDisposed = false;
      this.mRoot = (CogImage16RangeRoot) null;
      this.mSelectedSpaceName = "@";
      this.mCoordinateSpaceTree = (CogCoordinateSpaceTree) null;
      this.mSelectedSpaceName3D = "Sensor3D";
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) null;
      this.mCoordinateSpaceTree3D = (Cog3DCoordinateSpaceTree) null;
      this.mVisibilityInfo = (global::c3img_rangeImageVisibilityInfoSet*) 0L;
      this.RegisterCVTSerializableTypes();
      if (Other == null)
        throw new ArgumentNullException(nameof (Other));
      this.mRoot = Other.mRoot;
      this.mSelectedSpaceName = Other.mSelectedSpaceName;
      this.mCoordinateSpaceTree = Other.mCoordinateSpaceTree;
      this.mSelectedSpaceName3D = Other.mSelectedSpaceName3D;
      this.mPixelFromRoot3D = Other.mPixelFromRoot3D;
      this.mCoordinateSpaceTree3D = Other.mCoordinateSpaceTree3D;
      this.DeepCopyVisibilityInfoToMe(Other);
    }

    /// <summary>
    /// Produces an empty image with an identity pixel-from-root 3D transform and an identity sensor
    /// space; Clone and Copy start from this and then overwrite the fields.
    /// </summary>
    public unsafe CogImage16Range()
    {
      this.mIsDisposed = false;
      this.mRoot = (CogImage16RangeRoot) null;
      this.mSelectedSpaceName = "@";
      this.mCoordinateSpaceTree = (CogCoordinateSpaceTree) null;
      this.mSelectedSpaceName3D = "Sensor3D";
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) null;
      this.mCoordinateSpaceTree3D = (Cog3DCoordinateSpaceTree) null;
      this.mVisibilityInfo = (global::c3img_rangeImageVisibilityInfoSet*) 0L;
      this.RegisterCVTSerializableTypes();
      this.mCoordinateSpaceTree = new CogCoordinateSpaceTree();
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) new Cog3DTransformLinear();
      this.mCoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
      this.mCoordinateSpaceTree3D.AddSpace("@", "Sensor3D", (Cognex.VisionPro3D.ICog3DTransform) new Cog3DTransformLinear(), CogAddSpaceConstants.ReplaceDuplicate);
    }

    /// <summary>
    /// Finalizer path: Dispose(false) still reaches cwm, the same call the managed path ends in.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    ~CogImage16Range()
    {
      this.Dispose(false);
    }

    private void DisposeManaged()
    {
      this.cwm();
    }

    /// <summary>
    /// Never replaces existing pixels: with a root already present it succeeds only when the size
    /// matches and otherwise throws CogImageAllocateSizeException. Without a root it creates 16-bit
    /// pixel and 8-bit mask images of the requested size and pairs their roots. For example,
    /// Allocate(640, 480) on an image already 640x480 does nothing.
    /// </summary>
    [ComVisible(false)]
    public virtual void Allocate(int DesiredWidth, int DesiredHeight)
    {
      if (this.mRoot != null)
      {
        if (this.mRoot.Width != DesiredWidth || this.mRoot.Height != DesiredHeight)
          throw new CogImageAllocateSizeException();
      }
      else
      {
        CogImage16Grey cogImage16Grey = new CogImage16Grey(DesiredWidth, DesiredHeight);
        ICogImage16Root Root1 = (ICogImage16Root) null;
        cogImage16Grey.GetRoot(out Root1);
        CogImage8Grey cogImage8Grey = new CogImage8Grey(DesiredWidth, DesiredHeight);
        ICogImage8Root Root2 = (ICogImage8Root) null;
        cogImage8Grey.GetRoot(out Root2);
        this.mRoot = new CogImage16RangeRoot(Root1, Root2);
      }
    }

    /// <summary>
    /// Builds new root and 2D/3D tree objects from the originals and takes CopyBase of the 3D
    /// transform, unlike Copy, which passes the same tree and transform references.
    /// </summary>
    [ComVisible(false)]
    public CogImage16Range Clone()
    {
      this.DisposedCk(nameof (Clone));
      CogImage16Range cogImage16Range = new CogImage16Range();
      cogImage16Range.mRoot = new CogImage16RangeRoot(this.mRoot);
      cogImage16Range.mSelectedSpaceName = this.mSelectedSpaceName;
      cogImage16Range.mCoordinateSpaceTree = new CogCoordinateSpaceTree(this.mCoordinateSpaceTree);
      cogImage16Range.mSelectedSpaceName3D = this.mSelectedSpaceName3D;
      cogImage16Range.mPixelFromRoot3D = this.mPixelFromRoot3D.CopyBase();
      cogImage16Range.mCoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree(this.mCoordinateSpaceTree3D);
      cogImage16Range.DeepCopyVisibilityInfoToMe(this);
      return cogImage16Range;
    }

    [ComVisible(false)]
    public CogImage16Range Copy()
    {
      this.DisposedCk(nameof (Copy));
      return this.Copy(CogImageCopyModeConstants.CopyPixels);
    }

    /// <summary>
    /// Trees, names and the 3D transform are always passed by reference here; only the pixel root
    /// depends on the mode. CopyPixels builds a new root from this one, SharePixels reuses it, and
    /// any other mode leaves the copy with no pixels.
    /// </summary>
    [ComVisible(false)]
    public CogImage16Range Copy(CogImageCopyModeConstants CopyMode)
    {
      this.DisposedCk(nameof (Copy));
      CogImage16Range cogImage16Range = new CogImage16Range();
      cogImage16Range.mSelectedSpaceName = this.mSelectedSpaceName;
      cogImage16Range.mCoordinateSpaceTree = this.mCoordinateSpaceTree;
      cogImage16Range.mSelectedSpaceName3D = this.mSelectedSpaceName3D;
      cogImage16Range.mPixelFromRoot3D = this.mPixelFromRoot3D;
      cogImage16Range.mCoordinateSpaceTree3D = this.mCoordinateSpaceTree3D;
      cogImage16Range.DeepCopyVisibilityInfoToMe(this);
      switch (CopyMode)
      {
        case CogImageCopyModeConstants.CopyPixels:
          cogImage16Range.mRoot = new CogImage16RangeRoot(this.mRoot);
          break;
        case CogImageCopyModeConstants.SharePixels:
          cogImage16Range.mRoot = this.mRoot;
          break;
      }
      return cogImage16Range;
    }

    [ComVisible(false)]
    public virtual ICogImage CopyBase(CogImageCopyModeConstants CopyMode)
    {
      this.DisposedCk(nameof (CopyBase));
      return (ICogImage) this.Copy(CopyMode);
    }

    [ComVisible(false)]
    public void GetRoot(out CogImage16RangeRoot Root)
    {
      this.DisposedCk(nameof (GetRoot));
      Root = this.mRoot;
    }

    /// <summary>
    /// Accepts null, which makes the image unallocated again.
    /// </summary>
    [ComVisible(false)]
    public void SetRoot(CogImage16RangeRoot Root)
    {
      this.DisposedCk(nameof (SetRoot));
      this.mRoot = Root;
    }

    /// <summary>
    /// Resolves both names against the selected 2D space. A name that resolves to "#" is swapped
    /// for "@" and flagged, so the tree only ever sees root-relative paths. If both or neither are
    /// flagged, the tree transform is returned as is. If only the target is "#", pixel-from-root is
    /// composed onto the root-based result. If only the source is "#", the inverse of
    /// pixel-from-root is composed on the other side. GetTransform("#", "#") therefore returns the
    /// tree transform from "@" to "@".
    /// </summary>
    [ComVisible(false)]
    public virtual ICogTransform2D GetTransform(
      string ToSpaceName,
      string FromSpaceName)
    {
      this.DisposedCk(nameof (GetTransform));
      if (ToSpaceName == null)
        throw new ArgumentNullException("ToSpacName");
      if (FromSpaceName == null)
        throw new ArgumentNullException(nameof (FromSpaceName));
      CogCoordinateSpaceTree mCoordinateSpaceTree = this.mCoordinateSpaceTree;
      if (mCoordinateSpaceTree == null)
        throw new CogImageNoTreeException();
      string pathname1 = mCoordinateSpaceTree.ResolvePartialName(this.mSelectedSpaceName, ToSpaceName);
      string pathname2 = this.mCoordinateSpaceTree.ResolvePartialName(this.mSelectedSpaceName, FromSpaceName);
      bool flag1 = false;
      bool flag2 = false;
      if (string.Equals(pathname1, "#"))
      {
        pathname1 = "@";
        flag1 = true;
      }
      if (string.Equals(pathname2, "#"))
      {
        pathname2 = "@";
        flag2 = true;
      }
      ICogTransform2D cogTransform2D = (ICogTransform2D) null;
      ICogTransform2D transform = this.mCoordinateSpaceTree.GetTransform(pathname1, pathname2);
      if (flag1 == flag2)
        return transform;
      if (flag1)
        return this.GetPixelFromRootTransform().ComposeBase(transform);
      if (!flag2)
        return cogTransform2D;
      ICogTransform2D ToCoordSpace = this.GetPixelFromRootTransform().InvertBase();
      return transform.ComposeBase(ToCoordSpace);
    }

    /// <summary>
    /// Converts the 16-bit pixel data only; the mask plays no part in the bitmap.
    /// </summary>
    [ComVisible(false)]
    public virtual Bitmap ToBitmap()
    {
      this.DisposedCk(nameof (ToBitmap));
      return this.GetPixelData().ToBitmap();
    }

    /// <summary>
    /// Scales pixels and mask (when present) to the requested size. It then rebuilds the 3D
    /// pixel-from-root transform by composing a diagonal scale with the current one, so pixel
    /// coordinates follow the new size. For example, 640x480 to 320x240 gives factors 0.5 and 0.5
    /// on the X and Y diagonal.
    /// </summary>
    [ComVisible(false)]
    public virtual ICogImage ScaleImage(int DesiredWidth, int DesiredHeight)
    {
      this.DisposedCk(nameof (ScaleImage));
      if (!this.Allocated)
        throw new CogImageNoPixelsException();
      CogImage16Grey PixelData = this.GetPixelData().ScaleImage(DesiredWidth, DesiredHeight) as CogImage16Grey;
      CogImage8Grey MaskData = (CogImage8Grey) null;
      CogImage8Grey maskData = this.GetMaskData();
      if (null != maskData)
        MaskData = maskData.ScaleImage(DesiredWidth, DesiredHeight) as CogImage8Grey;
      // The new image starts with an identity sensor transform, but its 3D tree is replaced a few
      // steps later by this image's tree reference.
      CogImage16Range cogImage16Range = new CogImage16Range(PixelData, MaskData, (Cognex.VisionPro3D.ICog3DTransform) new Cog3DTransformLinear());
      double num1 = (double) DesiredWidth / (double) this.Width;
      double num2 = (double) DesiredHeight / (double) this.Height;
      // Only the X and Y diagonal entries are set explicitly; the Z row keeps whatever the default
      // matrix holds, and the translation is zero.
      Cog3DMatrix3x3 matrix = new Cog3DMatrix3x3();
      matrix.set_Element(0, 0, num1);
      matrix.set_Element(1, 1, num2);
      Cog3DVect3 translation = new Cog3DVect3(0.0, 0.0, 0.0);
      Cog3DTransformLinear Transform1 = new Cog3DTransformLinear(matrix, translation);
      Cog3DTransformLinear Transform2 = this.PixelFromRootTransform3D as Cog3DTransformLinear;
      Cog3DTransformLinear cog3DTransformLinear = Transform1.Compose(Transform2);
      cogImage16Range.PixelFromRootTransform3D = (Cognex.VisionPro3D.ICog3DTransform) cog3DTransformLinear;
      cogImage16Range.SelectedSpaceName3D = this.SelectedSpaceName3D;
      cogImage16Range.SelectedSpaceName = this.SelectedSpaceName;
      // The scaled image shares this image's 2D and 3D tree objects rather than copying them.
      cogImage16Range.CoordinateSpaceTree = this.CoordinateSpaceTree;
      cogImage16Range.CoordinateSpaceTree3D = this.CoordinateSpaceTree3D;
      cogImage16Range.DeepCopyVisibilityInfoToMe(this);
      return (ICogImage) cogImage16Range;
    }

    /// <summary>
    /// Legacy flat form of GetTransform3D: the result must convert through Module1.brm to a linear
    /// transform, and it is returned as the nine matrix elements in row-major order (M rc = row r,
    /// column c) followed by the translation.
    /// </summary>
    [ComVisible(true)]
    void Cognex.VisionPro.Implementation.Internal.ICogImage16RangeLegacy.GetTransform3D(
      string ToSpaceName,
      string FromSpaceName,
      out double M00,
      out double M01,
      out double M02,
      out double M10,
      out double M11,
      out double M12,
      out double M20,
      out double M21,
      out double M22,
      out double TX,
      out double TY,
      out double TZ)
    {
      this.DisposedCk(nameof (GetTransform3D));
      Cognex.VisionPro3D.ICog3DTransform transform3d = this.GetTransform3D(ToSpaceName, FromSpaceName);
      if (transform3d == null)
        throw new InvalidOperationException("GetTranform3D");
      Cog3DTransformLinear cog3DTransformLinear = Module1.brm(transform3d);
      if (cog3DTransformLinear == null)
        throw new InvalidOperationException("GetTranform3D");
      Cog3DVect3 translation = cog3DTransformLinear.Translation;
      Cog3DMatrix3x3 matrix = cog3DTransformLinear.GetMatrix();
      M00 = matrix.get_Element(0, 0);
      M01 = matrix.get_Element(0, 1);
      M02 = matrix.get_Element(0, 2);
      M10 = matrix.get_Element(1, 0);
      M11 = matrix.get_Element(1, 1);
      M12 = matrix.get_Element(1, 2);
      M20 = matrix.get_Element(2, 0);
      M21 = matrix.get_Element(2, 1);
      M22 = matrix.get_Element(2, 2);
      TX = translation.X;
      TY = translation.Y;
      TZ = translation.Z;
    }

    /// <summary>
    /// Same name resolution as the 2D GetTransform, applied to the 3D tree and selected 3D space.
    /// When "#" is involved, PixelFromRootTransform3D or its InverseBase is spliced in. It throws
    /// CogImageNoTreeException when the 3D tree is null, which can happen after SetTree3DBinary
    /// loads something other than a tree.
    /// </summary>
    [ComVisible(false)]
    public Cognex.VisionPro3D.ICog3DTransform GetTransform3D(
      string ToSpaceName,
      string FromSpaceName)
    {
      this.DisposedCk(nameof (GetTransform3D));
      if (ToSpaceName == null)
        throw new ArgumentNullException("ToSpacName");
      if (FromSpaceName == null)
        throw new ArgumentNullException(nameof (FromSpaceName));
      Cog3DCoordinateSpaceTree coordinateSpaceTree3D = this.mCoordinateSpaceTree3D;
      if (coordinateSpaceTree3D == null)
        throw new CogImageNoTreeException();
      string pathname1 = coordinateSpaceTree3D.ResolvePartialName(this.mSelectedSpaceName3D, ToSpaceName);
      string pathname2 = this.mCoordinateSpaceTree3D.ResolvePartialName(this.mSelectedSpaceName3D, FromSpaceName);
      bool flag1 = false;
      bool flag2 = false;
      if (string.Equals(pathname1, "#"))
      {
        pathname1 = "@";
        flag1 = true;
      }
      if (string.Equals(pathname2, "#"))
      {
        pathname2 = "@";
        flag2 = true;
      }
      Cognex.VisionPro3D.ICog3DTransform cog3DTransform1 = (Cognex.VisionPro3D.ICog3DTransform) null;
      Cognex.VisionPro3D.ICog3DTransform transform = this.mCoordinateSpaceTree3D.GetTransform(pathname1, pathname2);
      if (flag1 == flag2)
        return transform;
      if (flag1)
        return this.PixelFromRootTransform3D.ComposeBase(transform);
      if (!flag2)
        return cog3DTransform1;
      Cognex.VisionPro3D.ICog3DTransform ToCoordSpace = this.PixelFromRootTransform3D.InverseBase();
      return transform.ComposeBase(ToCoordSpace);
    }

    /// <summary>
    /// Maps the 3D point into the root "@" 3D space, keeps only its X and Y, and maps that pair
    /// from the 2D "@" space to the requested 2D space. The Z value is dropped, so the root 3D X/Y
    /// plane is treated as the root 2D plane. For example, root point (5, 7, 120) becomes 2D root
    /// (5, 7) before the 2D transform.
    /// </summary>
    [ComVisible(false)]
    public void MapPoint2DFrom3D(
      string DstPoint2DSpaceName,
      string SrcPoint3DSpaceName,
      Cog3DVect3 SrcPoint3D,
      out Cog3DVect2 DstPoint2D)
    {
      this.DisposedCk(nameof (MapPoint2DFrom3D));
      if (DstPoint2DSpaceName == null)
        throw new ArgumentNullException(nameof (DstPoint2DSpaceName));
      if (SrcPoint3DSpaceName == null)
        throw new ArgumentNullException(nameof (SrcPoint3DSpaceName));
      Cog3DVect3 cog3DVect3 = this.GetTransform3D("@", SrcPoint3DSpaceName).MapPoint(SrcPoint3D);
      double num1 = cog3DVect3.X;
      double num2 = cog3DVect3.Y;
      double x;
      double y;
      this.GetTransform(DstPoint2DSpaceName, "@").MapPoint(num1, num2, out x, out y);
      DstPoint2D = new Cog3DVect2(x, y);
    }

    [ComVisible(false)]
    public void MapPoints2DFrom3D(
      string DstPoint2DSpaceName,
      string SrcPoint3DSpaceName,
      Cog3DVect3Collection SrcPoints3D,
      out Cog3DVect2Collection DstPoints2D)
    {
      // An empty input returns an empty collection before any transform lookup, so unknown space
      // names raise no error in that case.
      this.DisposedCk(nameof (MapPoints2DFrom3D));
      if (DstPoint2DSpaceName == null)
        throw new ArgumentNullException(nameof (DstPoint2DSpaceName));
      if (SrcPoint3DSpaceName == null)
        throw new ArgumentNullException(nameof (SrcPoint3DSpaceName));
      if (SrcPoints3D == null)
        throw new ArgumentNullException(nameof (SrcPoints3D));
      DstPoints2D = new Cog3DVect2Collection();
      int count = SrcPoints3D.Count;
      if (count <= 0)
        return;
      Cog3DVect3Collection cog3DVect3Collection = this.GetTransform3D("@", SrcPoint3DSpaceName).MapPoints(SrcPoints3D);
      ICogTransform2D transform = this.GetTransform(DstPoint2DSpaceName, "@");
      // The 3D results are packed into an N x 2 array so the 2D transform can map them all in one
      // MapPoints call; output order matches input order.
      double[,] points = new double[count, 2];
      for (int index = 0; index < count; ++index)
      {
        points[index, 0] = cog3DVect3Collection[index].X;
        points[index, 1] = cog3DVect3Collection[index].Y;
      }
      double[,] numArray = transform.MapPoints(points);
      for (int index = 0; index < count; ++index)
      {
        Cog3DVect2 cog3DVect2 = new Cog3DVect2(numArray[index, 0], numArray[index, 1]);
        DstPoints2D.Add(cog3DVect2);
      }
    }

    /// <summary>
    /// Maps the 2D point into "#" pixel space and picks the pixel containing it by flooring both
    /// coordinates. If that pixel is visible, its value becomes the Z coordinate and (x, y, value +
    /// 0.5) is mapped from "#" to the requested 3D space. When the pixel is not visible, DstPoint3D
    /// stays (0, 0, 0) and Visible is false.
    /// </summary>
    [ComVisible(false)]
    public void MapPoint3DFrom2D(
      string DstPoint3DSpaceName,
      string SrcPoint2DSpaceName,
      Cog3DVect2 SrcPoint2D,
      out bool Visible,
      out Cog3DVect3 DstPoint3D)
    {
      this.DisposedCk(nameof (MapPoint3DFrom2D));
      if (DstPoint3DSpaceName == null)
        throw new ArgumentNullException(nameof (DstPoint3DSpaceName));
      if (SrcPoint2DSpaceName == null)
        throw new ArgumentNullException(nameof (SrcPoint2DSpaceName));
      if (!this.Allocated)
        throw new CogImageNoPixelsException();
      DstPoint3D = new Cog3DVect3(0.0, 0.0, 0.0);
      ICogTransform2D transform = this.GetTransform("#", SrcPoint2DSpaceName);
      if (transform == null)
        throw new InvalidOperationException();
      double x = SrcPoint2D.X;
      double y = SrcPoint2D.Y;
      double PointX;
      double PointY;
      transform.MapPoint(x, y, out PointX, out PointY);
      // Floor rather than a cast, so negative coordinates pick the pixel to their left: -0.3
      // selects -1, not 0.
      int num1 = (int) Math.Floor(PointX);
      int num2 = (int) Math.Floor(PointY);
      bool Visible1 = false;
      ushort PelValue = 0;
      this.GetPixel(num1, num2, out Visible1, out PelValue);
      Visible = Visible1;
      if (!Visible1)
        return;
      Cognex.VisionPro3D.ICog3DTransform transform3d = this.GetTransform3D(DstPoint3DSpaceName, "#");
      if (transform3d == null)
        throw new InvalidOperationException();
      // X and Y keep their fractional pixel position, while Z sits at the middle of the value
      // step: a pixel value of 100 at (10.7, 3.2) becomes (10.7, 3.2, 100.5).
      Cog3DVect3 SrcPoint3D = new Cog3DVect3(PointX, PointY, (double) PelValue + 0.5);
      Cog3DVect3 cog3DVect3 = transform3d.MapPoint(SrcPoint3D);
      DstPoint3D = cog3DVect3;
    }

    /// <summary>
    /// Batch form of MapPoint3DFrom2D. Visible and DstPoints3D always have one entry per input
    /// point; points on pixels that are not visible get a (0, 0, 0) placeholder, so indexes stay
    /// aligned. The Allocated check runs before the empty-input check, so an unallocated image
    /// throws even for an empty collection.
    /// </summary>
    [ComVisible(false)]
    public void MapPoints3DFrom2D(
      string DstPoint3DSpaceName,
      string SrcPoint2DSpaceName,
      Cog3DVect2Collection SrcPoints2D,
      out bool[] Visible,
      out Cog3DVect3Collection DstPoints3D)
    {
      this.DisposedCk(nameof (MapPoints3DFrom2D));
      if (DstPoint3DSpaceName == null)
        throw new ArgumentNullException(nameof (DstPoint3DSpaceName));
      if (SrcPoint2DSpaceName == null)
        throw new ArgumentNullException(nameof (SrcPoint2DSpaceName));
      if (SrcPoints2D == null)
        throw new ArgumentNullException(nameof (SrcPoints2D));
      if (!this.Allocated)
        throw new CogImageNoPixelsException();
      int count = SrcPoints2D.Count;
      Visible = new bool[count];
      DstPoints3D = new Cog3DVect3Collection();
      if (count <= 0)
        return;
      ICogTransform2D transform = this.GetTransform("#", SrcPoint2DSpaceName);
      if (transform == null)
        throw new InvalidOperationException();
      double[,] points = new double[count, 2];
      for (int index = 0; index < count; ++index)
      {
        points[index, 0] = SrcPoints2D[index].X;
        points[index, 1] = SrcPoints2D[index].Y;
      }
      double[,] numArray = transform.MapPoints(points);
      // Looked up once, before the loop, so an unresolvable destination space fails even when no
      // point turns out to be visible.
      Cognex.VisionPro3D.ICog3DTransform transform3d = this.GetTransform3D(DstPoint3DSpaceName, "#");
      if (transform3d == null)
        throw new InvalidOperationException();
      Cog3DVect3 cog3DVect3_1 = new Cog3DVect3();
      Cog3DVect3 cog3DVect3_2 = new Cog3DVect3();
      for (int index = 0; index < count; ++index)
      {
        int PelX = (int) Math.Floor(numArray[index, 0]);
        int PelY = (int) Math.Floor(numArray[index, 1]);
        ushort PelValue = 0;
        bool Visible1 = false;
        this.GetPixel(PelX, PelY, out Visible1, out PelValue);
        Visible[index] = Visible1;
        Cog3DVect3 cog3DVect3_3;
        if (!Visible1)
        {
          cog3DVect3_3 = new Cog3DVect3(0.0, 0.0, 0.0);
          cog3DVect3_1 = cog3DVect3_3;
        }
        else
        {
          double z = (double) PelValue + 0.5;
          cog3DVect3_3 = new Cog3DVect3(numArray[index, 0], numArray[index, 1], z);
          cog3DVect3_2 = cog3DVect3_3;
          Cog3DVect3 SrcPoint3D = cog3DVect3_2;
          cog3DVect3_2 = transform3d.MapPoint(SrcPoint3D);
          cog3DVect3_1 = cog3DVect3_2;
        }
        DstPoints3D.Add(cog3DVect3_1);
      }
    }

    /// <summary>
    /// Wraps the shared pixel root in a new 16-bit grey image that carries this image's 2D tree
    /// reference, selected space and derived 2D pixel-from-root transform. Pixel changes made
    /// through the result therefore affect this image.
    /// </summary>
    [ComVisible(false)]
    public CogImage16Grey GetPixelData()
    {
      this.DisposedCk(nameof (GetPixelData));
      CogImage16RangeRoot mRoot = this.mRoot;
      if (mRoot == null)
        throw new CogImageNoPixelsException();
      ICogImage16Root root = mRoot.GetPixelRoot();
      CogImage16Grey cogImage16Grey = new CogImage16Grey();
      cogImage16Grey.SetRoot(root);
      cogImage16Grey.PixelFromRootTransform = this.GetPixelFromRootTransform();
      cogImage16Grey.CoordinateSpaceTree = this.mCoordinateSpaceTree;
      cogImage16Grey.SelectedSpaceName = this.mSelectedSpaceName;
      return cogImage16Grey;
    }

    /// <summary>
    /// Returns null when the root has no mask, which happens when the image was built with a null
    /// mask or when GenerateMaskData produced none.
    /// </summary>
    [ComVisible(false)]
    public CogImage8Grey GetMaskData()
    {
      this.DisposedCk(nameof (GetMaskData));
      CogImage16RangeRoot mRoot = this.mRoot;
      if (mRoot == null)
        throw new CogImageNoPixelsException();
      ICogImage8Root root = mRoot.GetMaskRoot();
      CogImage8Grey cogImage8Grey = (CogImage8Grey) null;
      if (null != root)
      {
        cogImage8Grey = new CogImage8Grey();
        cogImage8Grey.SetRoot(root);
        cogImage8Grey.PixelFromRootTransform = this.GetPixelFromRootTransform();
        cogImage8Grey.CoordinateSpaceTree = this.mCoordinateSpaceTree;
        cogImage8Grey.SelectedSpaceName = this.mSelectedSpaceName;
      }
      return cogImage8Grey;
    }

    [ComVisible(false)]
    [return: MarshalAs(UnmanagedType.U1)]
    public bool GetIsImageZAlignedSpace(string SpaceName)
    {
      // Uses a fixed, very small angular tolerance; Make3DTreeImageAlignedOnly passes its own
      // tolerance to the private check instead.
      return this.IsImageZAlignedSpace(SpaceName, 1.7453292519943295e-09);
    }

    /// <summary>
    /// True whenever a root is present, including a root that is shared with another image.
    /// </summary>
    [ComVisible(false)]
    public virtual bool Allocated
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        this.DisposedCk("Allocated");
        return this.mRoot != null;
      }
    }

    /// <summary>
    /// Reports 0 instead of throwing when no pixels are allocated; Width behaves the same way.
    /// </summary>
    [ComVisible(false)]
    public virtual int Height
    {
      get
      {
        this.DisposedCk(nameof (Height));
        int num = 0;
        CogImage16RangeRoot mRoot = this.mRoot;
        if (mRoot != null)
          num = mRoot.Height;
        return num;
      }
    }

    [ComVisible(false)]
    public virtual int Width
    {
      get
      {
        this.DisposedCk(nameof (Width));
        int num = 0;
        CogImage16RangeRoot mRoot = this.mRoot;
        if (mRoot != null)
          num = mRoot.Width;
        return num;
      }
    }

    /// <summary>
    /// Setting the current value is a no-op with no change event. A new value must pass
    /// CogMisc.CheckSpaceNameSyntax, otherwise the offending pathname is reported in
    /// CogSpaceTreeInvalidNameSyntaxException.
    /// </summary>
    [ComVisible(false)]
    public virtual string SelectedSpaceName
    {
      get
      {
        this.DisposedCk(nameof (SelectedSpaceName));
        return this.mSelectedSpaceName;
      }
      set
      {
        this.DisposedCk(nameof (SelectedSpaceName));
        if (string.Equals(this.mSelectedSpaceName, value))
          return;
        string problemPathname;
        if (!CogMisc.CheckSpaceNameSyntax(value, false, out problemPathname))
          throw new CogSpaceTreeInvalidNameSyntaxException(problemPathname);
        this.mSelectedSpaceName = value;
        this.OnChanged(1L);
      }
    }

    [ComVisible(false)]
    public virtual CogCoordinateSpaceTree CoordinateSpaceTree
    {
      get
      {
        this.DisposedCk(nameof (CoordinateSpaceTree));
        return this.mCoordinateSpaceTree;
      }
      // Rejects null and skips the change event when object.Equals says the tree is the same; the
      // tree is stored by reference, not copied.
      set
      {
        this.DisposedCk(nameof (CoordinateSpaceTree));
        if (value == null)
          throw new ArgumentNullException("NewTree");
        if (object.Equals((object) value, (object) this.mCoordinateSpaceTree))
          return;
        this.mCoordinateSpaceTree = value;
        this.OnChanged(2L);
      }
    }

    /// <summary>
    /// Read-only in effect: the getter recomputes the value from the 3D transform on every call,
    /// and the setter always throws after the disposal check.
    /// </summary>
    [ComVisible(false)]
    public virtual ICogTransform2D PixelFromRootTransform
    {
      get
      {
        this.DisposedCk(nameof (PixelFromRootTransform));
        return this.GetPixelFromRootTransform();
      }
      set
      {
        this.DisposedCk(nameof (PixelFromRootTransform));
        throw new InvalidOperationException(nameof (PixelFromRootTransform));
      }
    }

    [ComVisible(false)]
    public Cognex.VisionPro3D.ICog3DTransform PixelFromRootTransform3D
    {
      get
      {
        this.DisposedCk(nameof (PixelFromRootTransform3D));
        return this.mPixelFromRoot3D;
      }
      // Like the tree setter, this stores the caller's object by reference and raises change bit
      // 16 only when it differs from the current value.
      set
      {
        this.DisposedCk(nameof (PixelFromRootTransform3D));
        if (value == null)
          throw new ArgumentNullException("NewVal");
        if (object.Equals((object) value, (object) this.mPixelFromRoot3D))
          return;
        this.mPixelFromRoot3D = value;
        this.OnChanged(16L);
      }
    }

    [ComVisible(false)]
    public string SelectedSpaceName3D
    {
      get
      {
        this.DisposedCk(nameof (SelectedSpaceName3D));
        return this.mSelectedSpaceName3D;
      }
      // Same validation and change-event rule as SelectedSpaceName, but against the 3D selection
      // with change bit 8.
      set
      {
        this.DisposedCk(nameof (SelectedSpaceName3D));
        if (string.Equals(this.mSelectedSpaceName3D, value))
          return;
        string problemPathname;
        if (!CogMisc.CheckSpaceNameSyntax(value, false, out problemPathname))
          throw new CogSpaceTreeInvalidNameSyntaxException(problemPathname);
        this.mSelectedSpaceName3D = value;
        this.OnChanged(8L);
      }
    }

    [ComVisible(false)]
    public virtual Cog3DCoordinateSpaceTree CoordinateSpaceTree3D
    {
      get
      {
        this.DisposedCk(nameof (CoordinateSpaceTree3D));
        return this.mCoordinateSpaceTree3D;
      }
      set
      {
        this.DisposedCk(nameof (CoordinateSpaceTree3D));
        if (value == null)
          throw new ArgumentNullException("NewTree");
        if (object.Equals((object) value, (object) this.mCoordinateSpaceTree3D))
          return;
        this.mCoordinateSpaceTree3D = value;
        this.OnChanged(32L);
      }
    }

    [ComVisible(false)]
    public unsafe IntPtr GetInternalData()
    {
      return new IntPtr((void*) this.mVisibilityInfo);
    }

    [ComVisible(false)]
    public unsafe void SetInternalData(IntPtr NewValue)
    {
      this.mVisibilityInfo = (global::c3img_rangeImageVisibilityInfoSet*) NewValue.ToPointer();
    }

    /// <summary>
    /// Registers two native persistent types. A result with the sign bit set means failure: one
    /// specific code becomes OutOfMemoryException and any other code is wrapped in
    /// CogInternalErrorException. The second registration runs only if the first succeeds.
    /// </summary>
    private void RegisterCVTSerializableTypes()
    {
      int num = global::Module1.cstd_persistentTypeRegisterType_cmath_xform3();
      if ((num & int.MinValue) != 0)
      {
        switch (num)
        {
          case -2147483613:
            throw new OutOfMemoryException();
          default:
            throw new CogInternalErrorException(num);
        }
      }
      else
      {
        int type = global::Module1.cstd_persistentTypeRegisterType_c3img_lightPlaneSensor();
        if ((type & int.MinValue) != 0)
        {
          switch (type)
          {
            case -2147483613:
              throw new OutOfMemoryException();
            default:
              throw new CogInternalErrorException(type);
          }
        }
      }
    }

    object ICloneable.Clone()
    {
      return (object) this.Clone();
    }

    /// <summary>
    /// The explicit interop members below each run their own disposal check under a prefixed name
    /// and then delegate to the public member, so behaviour matches the managed API.
    /// </summary>
    void Cognex.VisionPro.Interop.ICogImage.Allocate(int DesiredWidth, int DesiredHeight)
    {
      this.DisposedCk("InteropAllocate");
      this.Allocate(DesiredWidth, DesiredHeight);
    }

    Cognex.VisionPro.Interop.ICogImage Cognex.VisionPro.Interop.ICogImage.CopyBase(
      Cognex.VisionPro.Interop.CogImageCopyModeConstants CopyMode)
    {
      this.DisposedCk("InteropCopyBase");
      // The mode enum is converted by numeric value between the interop and managed enums.
      return this.CopyBase((CogImageCopyModeConstants) CopyMode) as Cognex.VisionPro.Interop.ICogImage;
    }

    bool Cognex.VisionPro.Interop.ICogImage.Allocated
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        this.DisposedCk("InteropAllocated");
        return this.Allocated;
      }
    }

    int Cognex.VisionPro.Interop.ICogImage.Height
    {
      get
      {
        this.DisposedCk("InteropHeight");
        return this.Height;
      }
    }

    int Cognex.VisionPro.Interop.ICogImage.Width
    {
      get
      {
        this.DisposedCk("InteropWidth");
        return this.Width;
      }
    }

    string Cognex.VisionPro.Interop.ICogImage.SelectedSpaceName
    {
      get
      {
        this.DisposedCk("InteropSelectedSpaceName");
        return this.SelectedSpaceName;
      }
      set
      {
        this.DisposedCk("InteropSelectedSpaceName");
        this.SelectedSpaceName = value;
      }
    }

    /// <summary>
    /// The interop setter throws in the same way as the managed one.
    /// </summary>
    Interop.ICogTransform2D Cognex.VisionPro.Interop.ICogImage.PixelFromRootTransform
    {
      set
      {
        this.DisposedCk("InteropPixelFromRootTransform");
        throw new InvalidOperationException("PixelFromRootTransform");
      }
    }

    /// <summary>
    /// Always reads the transform from "Sensor3D" to "@", whatever 3D space is currently selected,
    /// and flattens it row-major followed by the translation.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.GetRootFromSensor3D(
      out double M00,
      out double M01,
      out double M02,
      out double M10,
      out double M11,
      out double M12,
      out double M20,
      out double M21,
      out double M22,
      out double TX,
      out double TY,
      out double TZ)
    {
      this.DisposedCk("GetRootFromSensor3D");
      Cog3DTransformLinear cog3DTransformLinear = Module1.brm(this.GetTransform3D("@", "Sensor3D"));
      Cog3DVect3 translation = cog3DTransformLinear.Translation;
      Cog3DMatrix3x3 matrix = cog3DTransformLinear.GetMatrix();
      M00 = matrix.get_Element(0, 0);
      M01 = matrix.get_Element(0, 1);
      M02 = matrix.get_Element(0, 2);
      M10 = matrix.get_Element(1, 0);
      M11 = matrix.get_Element(1, 1);
      M12 = matrix.get_Element(1, 2);
      M20 = matrix.get_Element(2, 0);
      M21 = matrix.get_Element(2, 1);
      M22 = matrix.get_Element(2, 2);
      TX = translation.X;
      TY = translation.Y;
      TZ = translation.Z;
    }

    /// <summary>
    /// Creates a 3D tree if none exists and replaces the "Sensor3D" space under "@" with the given
    /// matrix and translation. No change event is raised.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.SetRootFromSensor3D(
      double M00,
      double M01,
      double M02,
      double M10,
      double M11,
      double M12,
      double M20,
      double M21,
      double M22,
      double TX,
      double TY,
      double TZ)
    {
      this.DisposedCk("SetRootFromSensor3D");
      Cog3DTransformLinear cog3DTransformLinear = new Cog3DTransformLinear(new Cog3DMatrix3x3(M00, M01, M02, M10, M11, M12, M20, M21, M22), new Cog3DVect3(TX, TY, TZ));
      if (this.mCoordinateSpaceTree3D == null)
        this.mCoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
      this.mCoordinateSpaceTree3D.AddSpace("@", "Sensor3D", (Cognex.VisionPro3D.ICog3DTransform) cog3DTransformLinear, CogAddSpaceConstants.ReplaceDuplicate);
    }

    /// <summary>
    /// Returns the stored transform directly rather than through the tree; a null transform is
    /// reported as ArgumentException.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.GetPixelFromRoot3D(
      out double M00,
      out double M01,
      out double M02,
      out double M10,
      out double M11,
      out double M12,
      out double M20,
      out double M21,
      out double M22,
      out double TX,
      out double TY,
      out double TZ)
    {
      this.DisposedCk("GetPixelFromRoot3D");
      Cognex.VisionPro3D.ICog3DTransform pixelFromRoot3D = this.mPixelFromRoot3D;
      if (pixelFromRoot3D == null)
        throw new ArgumentException("PixelFromRoot3D");
      Cog3DTransformLinear cog3DTransformLinear = Module1.brm(pixelFromRoot3D);
      Cog3DVect3 translation = cog3DTransformLinear.Translation;
      Cog3DMatrix3x3 matrix = cog3DTransformLinear.GetMatrix();
      M00 = matrix.get_Element(0, 0);
      M01 = matrix.get_Element(0, 1);
      M02 = matrix.get_Element(0, 2);
      M10 = matrix.get_Element(1, 0);
      M11 = matrix.get_Element(1, 1);
      M12 = matrix.get_Element(1, 2);
      M20 = matrix.get_Element(2, 0);
      M21 = matrix.get_Element(2, 1);
      M22 = matrix.get_Element(2, 2);
      TX = translation.X;
      TY = translation.Y;
      TZ = translation.Z;
    }

    /// <summary>
    /// Replaces the 3D transform with a new linear one. Unlike the PixelFromRootTransform3D
    /// property, it raises no change event and does not compare against the old value.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.SetPixelFromRoot3D(
      double M00,
      double M01,
      double M02,
      double M10,
      double M11,
      double M12,
      double M20,
      double M21,
      double M22,
      double TX,
      double TY,
      double TZ)
    {
      this.DisposedCk("SetPixelFromRoot3D");
      Cog3DMatrix3x3 matrix = new Cog3DMatrix3x3(M00, M01, M02, M10, M11, M12, M20, M21, M22);
      Cog3DVect3 translation = new Cog3DVect3(TX, TY, TZ);
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) new Cog3DTransformLinear(matrix, translation);
    }

    [ComVisible(true)]
    string ICogImage16RangeLegacy.GetSelectedSpaceName3D()
    {
      this.DisposedCk("GetSelectedSpaceName3D");
      return this.mSelectedSpaceName3D;
    }

    /// <summary>
    /// Validates syntax like the property setter but always assigns and raises no change event.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.SetSelectedSpaceName3D(string NewVal)
    {
      this.DisposedCk("SetSelectedSpaceName3D");
      string problemPathname;
      if (!CogMisc.CheckSpaceNameSyntax(NewVal, false, out problemPathname))
        throw new CogSpaceTreeInvalidNameSyntaxException(problemPathname);
      this.mSelectedSpaceName3D = NewVal;
    }

    /// <summary>
    /// Widens the 16-bit pixel value to int for the legacy caller; both outputs are reset first in
    /// case GetPixel throws.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.GetPel(
      int PelX,
      int PelY,
      out bool Visible,
      out int PelValue)
    {
      this.DisposedCk("GetPel");
      Visible = false;
      PelValue = 0;
      ushort PelValue1 = 0;
      bool Visible1 = false;
      this.GetPixel(PelX, PelY, out Visible1, out PelValue1);
      Visible = Visible1;
      PelValue = (int) PelValue1;
    }

    /// <summary>
    /// Serializes the 3D tree with CogSerializer into memory and converts the bytes into a native
    /// safe-array pointer. The stream is closed in finally whether or not serialization succeeds.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.GetTree3DBinary(out IntPtr Bytes)
    {
      this.DisposedCk("GetTree3DBinary");
      MemoryStream memoryStream = (MemoryStream) null;
      try
      {
        memoryStream = new MemoryStream();
        if (memoryStream == null)
          throw new OutOfMemoryException();
        CogSerializer.SaveObjectToStream((object) this.mCoordinateSpaceTree3D, (Stream) memoryStream);
        IntPtr managedArrayToSafeArray = CogMarshal.ManagedArrayToSafeArray((Array) memoryStream.ToArray());
        Bytes = managedArrayToSafeArray;
      }
      finally
      {
        memoryStream?.Close();
      }
    }

    /// <summary>
    /// Reverses GetTree3DBinary. If the stream holds an object of another type, the as-cast stores
    /// null, after which GetTransform3D throws CogImageNoTreeException.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.SetTree3DBinary(IntPtr Bytes)
    {
      this.DisposedCk("SetTree3DBinary");
      MemoryStream memoryStream = (MemoryStream) null;
      try
      {
        byte[] managedArray = (byte[]) null;
        CogMarshal.SafeArrayToManagedArray(Bytes, false, out managedArray);
        memoryStream = new MemoryStream(managedArray);
        object obj = CogSerializer.LoadObjectFromStream((Stream) memoryStream);
        this.mCoordinateSpaceTree3D = obj as Cog3DCoordinateSpaceTree;
      }
      finally
      {
        memoryStream?.Close();
      }
    }

    /// <summary>
    /// Only the new name's syntax is checked here; resolving the old name is left to ChangeName on
    /// the 3D tree.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.Rename3DSpace(string OldSpaceName, string NewSpaceName)
    {
      this.DisposedCk("Rename3DSpace");
      string problemPathname;
      if (!CogMisc.CheckSpaceNameSyntax(NewSpaceName, false, out problemPathname))
        throw new CogSpaceTreeInvalidNameSyntaxException(problemPathname);
      this.mCoordinateSpaceTree3D.ChangeName(OldSpaceName, NewSpaceName);
    }

    /// <summary>
    /// Rebuilds the 3D tree so it keeps only spaces whose Z axis lines up with the image Z axis
    /// within zAxisRadianTol. The walk starts at each child of "^" and grafts aligned spaces under
    /// their nearest aligned ancestor. Source transforms are measured from "^" when "^" itself is
    /// aligned and from "#" otherwise. In the latter case the pixel-from-root 3D transform is reset
    /// to identity, because the new tree's transforms are then taken relative to pixel space.
    /// </summary>
    [ComVisible(true)]
    void ICogImage16RangeLegacy.Make3DTreeImageAlignedOnly(
      double zAxisRadianTol,
      string namePostfix)
    {
      this.DisposedCk("Make3DTreeImageAlignedOnly");
      bool flag = this.IsImageZAlignedSpace("^", zAxisRadianTol);
      string srcAlignedParentSpaceNameFQ = !flag ? "#" : "^";
      // The Module1.bqq result goes into TreeWorker's last name parameter, which is what each
      // source space is compared against to decide whether the selected 3D name must follow its
      // space into the new tree.
      string dstParentSpaceNameFQ = Module1.bqq(this.mSelectedSpaceName3D, this.mCoordinateSpaceTree3D);
      Cog3DCoordinateSpaceTree coordinateSpaceTree = new Cog3DCoordinateSpaceTree();
      using (List<string>.Enumerator enumerator1 = this.mCoordinateSpaceTree3D.ChildNames("^", CogSpaceTreePathnameConstants.FullyQualified).GetEnumerator())
      {
        while (enumerator1.MoveNext())
        {
          string currentSpaceNameFq = enumerator1.Current;
          this.TreeWorker(currentSpaceNameFq, srcAlignedParentSpaceNameFQ, "^", zAxisRadianTol, namePostfix, dstParentSpaceNameFQ, coordinateSpaceTree);
        }
      }
      // The old tree is replaced only after the full walk, since TreeWorker reads child names from
      // mCoordinateSpaceTree3D while it builds the new tree.
      this.mCoordinateSpaceTree3D = coordinateSpaceTree;
      if (flag)
        return;
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) new Cog3DTransformLinear();
    }

    [ComVisible(true)]
    void ICogImage16RangeLegacy.Add3DSpace(
      string parentSpaceName,
      string newSpaceName,
      IntPtr parentFromNew,
      int duplicateHandling)
    {
      this.DisposedCk("Add3DSpace");
      double[] managedArray = (double[]) null;
      CogMarshal.SafeArrayToManagedArray(parentFromNew, false, out managedArray);
      Cog3DMatrix3x3 matrix = new Cog3DMatrix3x3(managedArray[0], managedArray[1], managedArray[2], managedArray[3], managedArray[4], managedArray[5], managedArray[6], managedArray[7], managedArray[8]);
      Cog3DVect3 translation = new Cog3DVect3(managedArray[9], managedArray[10], managedArray[11]);
      Cog3DTransformLinear transform = new Cog3DTransformLinear(matrix, translation);
      CogAddSpaceConstants duplicateSpaceHandling;
      switch (duplicateHandling)
      {
        case 0:
          duplicateSpaceHandling = CogAddSpaceConstants.Error;
          break;
        case 1:
          duplicateSpaceHandling = CogAddSpaceConstants.ReplaceDuplicate;
          break;
        case 2:
          duplicateSpaceHandling = CogAddSpaceConstants.UniqueName;
          break;
        default:
          throw new ArgumentException("duplicateHandling");
      }
      this.mCoordinateSpaceTree3D.AddSpace(parentSpaceName, newSpaceName, (Cognex.VisionPro3D.ICog3DTransform) transform, duplicateSpaceHandling);
    }

    [ComVisible(true)]
    void ICogImage16RangeLegacy.ResetCoordinateSpaceTree3D()
    {
      this.DisposedCk("ResetCoordinateSpaceTree3D");
      this.mCoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
    }

    [ComVisible(true)]
    void ICogImage16RangeLegacy.GetInternal(out IntPtr ComData)
    {
      this.DisposedCk("GetInternal");
      ComData = this.GetInternalData();
    }

    [ComVisible(true)]
    void ICogImage16RangeLegacy.SetInternal(IntPtr ComData)
    {
      this.DisposedCk("SetInternal");
      this.SetInternalData(ComData);
    }

    /// <summary>
    /// Maps the origin and (0, 0, 1) from "#" into the given space and measures the angle between
    /// the resulting direction and the unit Z axis with acos of the normalized dot product. Angles
    /// above pi/2 are folded to pi minus the angle, so a flipped Z axis also counts: a direction of
    /// (0, 0, -1) gives pi, which folds to 0 and is aligned. A zero-length direction returns false.
    /// </summary>
    [ComVisible(false)]
    [return: MarshalAs(UnmanagedType.U1)]
    private bool IsImageZAlignedSpace(string spaceName, double zAxisRadianTol)
    {
      bool flag = false;
      Cognex.VisionPro3D.ICog3DTransform transform3d = this.GetTransform3D(spaceName, "#");
      if (transform3d == null)
        throw new ArgumentException(spaceName);
      Cog3DTransformLinear cog3DTransformLinear = Module1.brm(transform3d);
      Cog3DVect3 cog3DVect3_1 = new Cog3DVect3(0.0, 0.0, 0.0);
      Cog3DVect3 cog3DVect3_2 = new Cog3DVect3(0.0, 0.0, 1.0);
      Cog3DVect3 cog3DVect3_3 = cog3DTransformLinear.MapPoint(cog3DVect3_1);
      Cog3DVect3 cog3DVect3_4 = cog3DTransformLinear.MapPoint(cog3DVect3_2);
      Cog3DVect3 A1 = cog3DVect3_4 - cog3DVect3_3;
      Cog3DVect3 A2 = new Cog3DVect3(0.0, 0.0, 1.0) - new Cog3DVect3(0.0, 0.0, 0.0);
      double num1 = A2.ComputeDotProduct(A1);
      double num2 = A2.Length * A1.Length;
      if (num2 != 0.0)
      {
        double num3 = Math.Acos(num1 / num2);
        if (num3 > 1.5707963267948966)
          num3 = 3.1415926535897931 - num3;
        flag = num3 < zAxisRadianTol;
      }
      return flag;
    }

    /// <summary>
    /// Recursive step of Make3DTreeImageAlignedOnly. An aligned space is added to dstTree under the
    /// current destination parent, using its transform from the nearest aligned source ancestor,
    /// and becomes the new ancestor and parent for its children. A non-aligned space is skipped,
    /// but its children are still visited and attach to the last aligned ancestor.
    /// </summary>
    [ComVisible(false)]
    private void TreeWorker(
      string srcCurrentSpaceNameFQ,
      string srcAlignedParentSpaceNameFQ,
      string dstParentSpaceNameFQ,
      double zAxisRadianTol,
      string namePostfix,
      string srcSSN3DFQ,
      Cog3DCoordinateSpaceTree dstTree)
    {
      if (this.IsImageZAlignedSpace(srcCurrentSpaceNameFQ, zAxisRadianTol))
      {
        Cognex.VisionPro3D.ICog3DTransform transform3d = this.GetTransform3D(srcAlignedParentSpaceNameFQ, srcCurrentSpaceNameFQ);
        string str = Module1.bqp(srcCurrentSpaceNameFQ, namePostfix);
        string pathname = Module1.bqo(dstParentSpaceNameFQ, str);
        // The space is first added under a temporary prefixed name with Error duplicate handling
        // and then renamed to its suffixed name.
        string TempSpaceName = "qqz*|- TempPrefix -|+qqa" + str;
        dstTree.AddSpace(dstParentSpaceNameFQ, TempSpaceName, transform3d, CogAddSpaceConstants.Error);
        dstTree.ChangeName(TempSpaceName, str);
        // When the selected 3D space is copied, the selection is moved to its new full path so it
        // still names a space in the rebuilt tree.
        if (srcCurrentSpaceNameFQ == srcSSN3DFQ)
          this.mSelectedSpaceName3D = pathname;
        srcAlignedParentSpaceNameFQ = srcCurrentSpaceNameFQ;
        dstParentSpaceNameFQ = pathname;
      }
      using (List<string>.Enumerator enumerator = this.mCoordinateSpaceTree3D.ChildNames(srcCurrentSpaceNameFQ, CogSpaceTreePathnameConstants.FullyQualified).GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          string currentSpaceNameFq = enumerator.Current;
          this.TreeWorker(currentSpaceNameFq, srcAlignedParentSpaceNameFQ, dstParentSpaceNameFQ, zAxisRadianTol, namePostfix, srcSSN3DFQ, dstTree);
        }
      }
    }

    /// <summary>
    /// Requires allocated pixel data and non-null transform and name. The mask comes from
    /// GenerateMaskData, and its root is omitted when that returns null. The 2D tree and selected
    /// space are taken by reference from PixelData, while the 3D side always starts fresh with an
    /// identity pixel-from-root and a single SSN3D space under "@".
    /// </summary>
    [ComVisible(false)]
    private void Init(
      CogImage16Grey PixelData,
      int MissingPixelValue,
      Cognex.VisionPro3D.ICog3DTransform RootFromSSN3D,
      string SSN3D)
    {
      if (PixelData == null)
        throw new ArgumentNullException(nameof (PixelData));
      if (RootFromSSN3D == null)
        throw new ArgumentNullException(nameof (RootFromSSN3D));
      if (SSN3D == null)
        throw new ArgumentNullException(nameof (SSN3D));
      if (!PixelData.Allocated)
        throw new ArgumentException(nameof (PixelData));
      ICogImage16Root Root1 = (ICogImage16Root) null;
      PixelData.GetRoot(out Root1);
      ICogImage8Root Root2 = (ICogImage8Root) null;
      CogImage8Grey cogImage8Grey = this.GenerateMaskData(PixelData, MissingPixelValue);
      if (cogImage8Grey != null)
        cogImage8Grey.GetRoot(out Root2);
      this.mRoot = new CogImage16RangeRoot(Root1, Root2);
      this.mSelectedSpaceName = PixelData.SelectedSpaceName;
      this.mCoordinateSpaceTree = PixelData.CoordinateSpaceTree;
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) new Cog3DTransformLinear();
      this.mSelectedSpaceName3D = SSN3D;
      this.mCoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
      this.mCoordinateSpaceTree3D.AddSpace("@", SSN3D, RootFromSSN3D, CogAddSpaceConstants.ReplaceDuplicate);
    }

    /// <summary>
    /// Same as the other Init, but with a caller-supplied mask that, when present, must be
    /// allocated and exactly the pixel data's width and height.
    /// </summary>
    [ComVisible(false)]
    private void Init(
      CogImage16Grey PixelData,
      CogImage8Grey MaskData,
      Cognex.VisionPro3D.ICog3DTransform RootFromSSN3D,
      string SSN3D)
    {
      if (PixelData == null)
        throw new ArgumentNullException(nameof (PixelData));
      if (RootFromSSN3D == null)
        throw new ArgumentNullException(nameof (RootFromSSN3D));
      if (SSN3D == null)
        throw new ArgumentNullException(nameof (SSN3D));
      if (!PixelData.Allocated)
        throw new ArgumentException(nameof (PixelData));
      if (MaskData != null)
      {
        if (!MaskData.Allocated)
          throw new ArgumentException(nameof (MaskData));
        if (MaskData.Width != PixelData.Width)
          throw new ArgumentException(nameof (Width));
        if (MaskData.Height != PixelData.Height)
          throw new ArgumentException(nameof (Height));
      }
      ICogImage16Root Root1 = (ICogImage16Root) null;
      PixelData.GetRoot(out Root1);
      ICogImage8Root Root2 = (ICogImage8Root) null;
      if (MaskData != null)
        MaskData.GetRoot(out Root2);
      this.mRoot = new CogImage16RangeRoot(Root1, Root2);
      this.mSelectedSpaceName = PixelData.SelectedSpaceName;
      this.mCoordinateSpaceTree = PixelData.CoordinateSpaceTree;
      this.mPixelFromRoot3D = (Cognex.VisionPro3D.ICog3DTransform) new Cog3DTransformLinear();
      this.mSelectedSpaceName3D = SSN3D;
      this.mCoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
      this.mCoordinateSpaceTree3D.AddSpace("@", SSN3D, RootFromSSN3D, CogAddSpaceConstants.ReplaceDuplicate);
    }

    /// <summary>
    /// Returns an identity 2D transform unless the "^" space is z-aligned. Otherwise it takes the
    /// top-left 2x2 block and the X/Y translation of the 3D pixel-from-root transform. For example,
    /// a 3D matrix with rows (2, 0, 0), (0, 3, 0), (0, 0, 1) and translation (4, 5, 6) gives a 2D
    /// matrix with rows (2, 0) and (0, 3) and translation (4, 5).
    /// </summary>
    [ComVisible(false)]
    private ICogTransform2D GetPixelFromRootTransform()
    {
      this.DisposedCk("PixelFromRootTransform");
      if (!this.GetIsImageZAlignedSpace("^"))
        return (ICogTransform2D) new CogTransform2DLinear();
      Cog3DTransformLinear cog3DTransformLinear = Module1.brm(this.mPixelFromRoot3D);
      Cog3DMatrix3x3 matrix = cog3DTransformLinear.GetMatrix();
      double element1 = matrix.get_Element(0, 0);
      double element2 = matrix.get_Element(0, 1);
      double element3 = matrix.get_Element(1, 0);
      double element4 = matrix.get_Element(1, 1);
      Cog3DVect3 translation = cog3DTransformLinear.Translation;
      double x = translation.X;
      double y = translation.Y;
      CogTransform2DLinear transform2DlinearFrom3D = new CogTransform2DLinear();
      transform2DlinearFrom3D.SetMatrixElementsTranslation(element1, element2, element3, element4, x, y);
      return (ICogTransform2D) transform2DlinearFrom3D;
    }

    /// <summary>
    /// sName becomes the object name in ObjectDisposedException, so each caller passes its own
    /// member name.
    /// </summary>
    [ComVisible(false)]
    private void DisposedCk(string sName)
    {
      if (this.mIsDisposed)
        throw new ObjectDisposedException(sName);
    }

    /// <summary>
    /// Both branches end in the same cwm call; the disposing flag only decides whether it goes
    /// through DisposeManaged.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        this.DisposeManaged();
      }
      else
      {
        this.cwm();
      }
    }

    /// <summary>
    /// The finalizer is suppressed only after Dispose(true) returns, so a throw during disposal
    /// leaves the finalizer to run Dispose(false) later.
    /// </summary>
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
