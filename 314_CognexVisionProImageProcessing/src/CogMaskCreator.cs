using Bitmap = System.Drawing.Bitmap;
using Cognex.VisionPro;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing;
using System;
using System.Drawing;
using System.Runtime.Serialization;
namespace Cognex.VisionPro.ImageProcessing
{
  /// <summary>
  ///		A mask image is a CogImage8Grey in which "care"
  ///		pixels have the greyscale value 255 while "don't
  ///		care" pixels have the greyscale value zero. The generated 
  ///		mask image is equal in size (width, height) to that of an 
  ///		input runtime image. The background value of the generated 
  ///		mask image is user specified as either care or don't care.
  ///		User specified regions of a particular value (care or don't
  ///		care) are rendered onto that background in the order in which 
  ///		they are listed. The regions can be any VisionPro closed shape
  ///		(e.g. CogRectangle, CogRectangleAffine, CogCircle, CogEllipse, 
  ///		CogPolygon, CogCircularAnnulusSection, CogEllipticalAnnulusSection). 
  ///		Because the shapes may be specified in any space, the output of this 
  ///		operator can be configured to dynamically adjust to a fixtured space
  ///		on each run.
  /// </summary>
  [CogDocSummary
  (
    "Class for the dynamic or runtime creation of a mask image."
  )]

  [CogDocRemarks
  (
    "A mask image is a CogImage8Grey in which \"care\" pixels have the greyscale value 255 while \"don't "    +
    "care\" pixels have the greyscale value zero. The generated "    +
    "mask image is equal in size (width, height) to that of an "    +
    "input runtime image. The background value of the generated "    +
    "mask image is user specified as either care or don't care. "    +
    "User specified regions of a particular value (care or don't "    +
    "care) are rendered onto that background in the order in which "    +
    "they are listed. The regions can be any VisionPro closed shape "    +
    "(e.g. CogRectangle, CogRectangleAffine, CogCircle, CogEllipse, "    +
    "CogPolygon, CogCircularAnnulusSection, CogEllipticalAnnulusSection). "    +
    "Because the shapes may be specified in any space, the output of this "    +
    "operator can be configured to dynamically adjust to a fixtured space "    +
    "on each run."
  )]

  [Serializable]
  public class CogMaskCreator : CogSerializableChangedEventBase
  {
    /// <summary>
    /// Same bit as SfBackgroundMaskValue.
    /// </summary>
    private const long Sf0 = 0x1L;
    /// <summary>
    ///		This bit will be set in the EventArgs of a Changed
    ///		event every time the value returned by 
    ///		BackgroundMaskValue may have changed.
    /// </summary>
    [CogDocSummary
    (
      "This bit will be set in the EventArgs of a Changed "    +
      "event every time the value returned by "    +
      "BackgroundMaskValue may have changed."
    )]
    public const long SfBackgroundMaskValue = 0x1L;
    /// <summary>
    ///		This bit will be set in the EventArgs of a Changed
    ///		event every time the value returned by 
    ///		SelectedIndex may have changed.
    /// </summary>
    [CogDocSummary
    (
      "This bit will be set in the EventArgs of a Changed "    +
      "event every time the value returned by "    +
      "SelectedIndex may have changed."
    )]
    public const long SfSelectedIndex = 0x2L;
    /// <summary>
    /// First free flag bit after 0x1 and 0x2. A derived class should start its own flags here so
    /// they never overlap the bits above.
    /// </summary>
    protected const long SfNextSf = 0x4L;
    //---------------------------------------------------------------------
    /// <summary>
    ///		Default is an empty collection.
    ///	</summary>
    [CogDocValue
    ("Default is an empty collection."
    )]
    [CogDocSummary
    (
      "The ordered collection of ICogMaskCreatorArea instances to be rendered " +
      "at runtime into the generated mask image."
    )]
    [CogDocRemarks ("The order of elements in this list is significant. The pixel value of any " +
      "particular output mask image pixel will correspond to the last value written " +
      "to that pixel.")]
    public CogMaskCreatorAreas MaskAreas {
      // Returns the stored collection itself, so callers edit the areas in place. There is no
      // setter, so only the constructors replace this collection.
      get {
        return (
            mMaskAreas);
      }
    }
    /// <summary>
    ///		Possible Changed event flags: <p/>
    ///     CogMaskCreator.SfBackgroundMaskValue
    ///		<p/>
    ///		Default is Care.
    ///	</summary>
    [CogDocValue
    ("Default is Care."
    )]
    [CogDocSummary
    (
      "The value (care or don't care) with which to render the background of the generated mask image."
    )]
    [CogDocEvent
    (
      "E:Cognex.VisionPro.ICogChangedEvent.Changed",
      "Fires when the value of this property changes."
    )]
    [CogDocException
    (
      "T:System.ArgumentException",
      "If the supplied value is not a member of the CogMaskValueConstants enumeration."
    )]
    public CogMaskValueConstants BackgroundMaskValue {
      get {
        return (
            mBackgroundMaskValue);
      }
      set {
        // An unchanged value returns first so no Changed is raised. Only the two named members are
        // accepted; any other integer cast to the enum throws.
        if ((value == mBackgroundMaskValue)) {
        } else if ((value == CogMaskValueConstants.Care)) {
          mBackgroundMaskValue = value;
          OnChanged(SfBackgroundMaskValue);
        } else if ((value == CogMaskValueConstants.DontCare)) {
          mBackgroundMaskValue = value;
          OnChanged(SfBackgroundMaskValue);
        } else {
          throw (
              new ArgumentException(
                System.String.Format(
                  CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1),
                  "BackgroundMaskValue"
                )
              )
            );
        }
      }
    }
    //---------------------------------------------------------------------
    /// <summary>
    ///	For Cognex internal use only.
    /// </summary>
    [CogDocSummary
    (
      "For Cognex internal use only."
    )]
    public int SelectedIndex {
      get {
        return (
            mSelectedIndex);
      }
      set {
        // -1 is the "nothing selected" value set by the default constructor; anything below it is
        // rejected.
        if ((value < -1)) {
          throw (
              new ArgumentOutOfRangeException("SelectedIndex")
            );
        }
        // An unchanged value returns quietly, so Changed fires only on a real change. There is no
        // upper bound check against the MaskAreas count, so the index can point past the end of
        // the list.
        if ((value == mSelectedIndex)) {
        } else {
          mSelectedIndex = value;
          OnChanged(SfSelectedIndex);
        }
      }
    }
    //---------------------------------------------------------------------
    /// <summary>
    ///		Serialization constructor for CogMaskCreator object.
    /// </summary>>
    ///	<param name="Info">
    ///		The standard SerializationInfo argument.
    ///	</param>
    ///	<param name="Ctxt">
    ///		The standard StreamingContext argument.
    ///	</param>
    [CogDocSummary
    (
      "Serialization constructor for CogMaskCreator object."
    )]
    [CogDocParam
    (
      "Info",
      "The standard SerializationInfo argument."
    )]
    [CogDocParam
    (
      "Ctxt",
      "The standard StreamingContext argument."
    )]
    protected CogMaskCreator(
        SerializationInfo Info,
        StreamingContext Ctxt
      ) : 
        base(Info, Ctxt) {
      mSelectedIndex = -1;
    }
    /// <summary>
    ///		Constructs a new instance of this class as a 
    ///     deep copy of the given instance.
    ///	</summary>>
    ///	<param name="Other">
    ///		The CogMaskCreator object to be copied. May not be null.
    ///	</param>
    [CogDocSummary
    (
      "Constructs a new instance of this class as a " +
      "deep copy of the given instance."
    )]
    [CogDocParam
    (
      "Other",
      "The CogMaskCreator object to be copied. May not be null."
    )]
    [CogDocException
    (
      "T:System.ArgumentNullException",
      "If the supplied argument is null."
    )]
    [CogDocException
    (
      "T:System.ArgumentException",
      "If the supplied argument's MaskAreas property is null."
    )]
    public CogMaskCreator(CogMaskCreator Other) {
      if ((Other == null)) {
        throw (
            new ArgumentNullException("Other")
          );
      }
      // Checked up front so a copy never ends up without a collection.
      if ((Other.mMaskAreas == null)) {
        throw (
            new ArgumentException("Other")
          );
      }
      // Fields are assigned directly, so building a copy raises no Changed event. The selected
      // index is copied as is, including -1.
      mBackgroundMaskValue = Other.mBackgroundMaskValue;
      mSelectedIndex = Other.mSelectedIndex;
      // Gives the copy its own collection object, so adding or removing areas on one instance does
      // not touch the other's list.
      mMaskAreas = new CogMaskCreatorAreas(Other.mMaskAreas);
    }
    /// <summary>
    ///		Constructs a new instance of this class.
    ///	</summary>>
    [CogDocSummary
    (
      "Constructs a new instance of this class."
    )]
    public CogMaskCreator() {
      // Defaults are background Care, no selection and an empty area list.
      mBackgroundMaskValue = CogMaskValueConstants.Care;
      mSelectedIndex = -1;
      mMaskAreas = new CogMaskCreatorAreas();
    }
    //---------------------------------------------------------------------
#region Private Data Members
    [NonSerializedAttribute()]
    private int mSelectedIndex;
    private CogMaskCreatorAreas mMaskAreas;
    private CogMaskValueConstants mBackgroundMaskValue;
    internal static Byte TransparencyValue = 42;
#endregion Private Data Members
#region Private Methods
    internal static byte MaskValueFromEnum (
        CogMaskValueConstants maskValueEnum
      ) {
      // DontCare maps to 0 and Care to 255, the mask pixel values. Any other enum value falls
      // through to 0, so it renders as don't care.
      if ((maskValueEnum == CogMaskValueConstants.DontCare)) {
        return 0;
      } else if ((maskValueEnum == CogMaskValueConstants.Care)) {
        return 255;
      }
      return (0);
    }
#endregion Private Methods
  }
}
