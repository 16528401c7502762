using System;
using System.Text;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Internal;
using Cognex.VisionPro.OCRMax.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;
namespace Cognex.VisionPro.OCRMax
{
#region class CogOCRMaxSegmenterPositionResult
/// <summary>
/// Represents the result of a single element being processed.
/// </summary>
///
[Serializable]
  public class CogOCRMaxSegmenterPositionResult:CogSerializableObjectBase
  {
#region private
    private CogOCRMaxChar character_;
    private bool isSpace_;
    private double spaceScore_;
    private CogRectangleAffine markRect_;
    private CogRectangleAffine cellRect_;
        
    /// <summary>
    /// Builds a fresh managed character from the native one; the result holds no pointer into
    /// native memory.
    /// </summary>
    private static unsafe CogOCRMaxChar cfMapCharactertoVPRO( ccOCChar* norbelorValue )
    {
      return new CogOCRMaxChar(norbelorValue);
    }
    private static double cfMapSpaceScoretoVPRO( double norbelorValue )
    {
      return norbelorValue;
    }
    private static unsafe CogRectangleAffine cfMapMarkRecttoVPRO( ccAffineRectangle* norbelorValue )
    {
      CogRectangleAffine newValue;
      // A null native rectangle maps to a null MarkRect, so callers must check for null before
      // drawing or reading it.
      if (NorbelorInterop.IsAffineRectangleNull(norbelorValue))
      {
        newValue = null;
      }
      else
      {
        newValue = NorbelorInterop.ToCogRectangleAffine(norbelorValue);
      }
      return newValue;
    }
    private static unsafe CogRectangleAffine cfMapCellRecttoVPRO( ccAffineRectangle* norbelorValue )
    {
      CogRectangleAffine newValue;
      // Same null rule as the mark rectangle: an absent native cell rectangle becomes a null
      // CellRect.
      if (NorbelorInterop.IsAffineRectangleNull(norbelorValue))
      {
        newValue = null;
      }
      else
      {
        newValue = NorbelorInterop.ToCogRectangleAffine(norbelorValue);
      }
      return newValue;
    }
#endregion
#region internal
    /// <summary>
    /// The native pointer is read only during construction; every field is copied into managed
    /// objects before it returns.
    /// </summary>
    internal unsafe CogOCRMaxSegmenterPositionResult( ccOCCharSegmentPositionResult *norbelorObject, ICogImage srcImage )
    {
      SetFromccOCCharSegmentPositionResult(norbelorObject, srcImage);
    }
#endregion
#region protected
    // Deserialization constructor
    protected CogOCRMaxSegmenterPositionResult(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
    {
    }
#endregion
#region public
    /// <summary>
    /// Copy constructor, used by Clone
    /// </summary>
    public CogOCRMaxSegmenterPositionResult(CogOCRMaxSegmenterPositionResult other)
    {
      if (other == null)
      {
        throw new ArgumentNullException("other");
      }
      // input checking complete
  {
  // Each rectangle and the character are deep-copied so the clone and the source never share
  // mutable shapes; null fields stay null.
  CogRectangleAffine otherallCharRect = other.markRect_;
  if (otherallCharRect != null)
  {
  this.markRect_ = new CogRectangleAffine(otherallCharRect);
  }
  }
  {
  CogRectangleAffine othercellRect = other.cellRect_;
  if (othercellRect != null)
  {
  this.cellRect_ = new CogRectangleAffine(othercellRect);
  }
  }
  {
  CogOCRMaxChar otherResultChar = other.character_;
  if (otherResultChar != null)
  {
  this.character_ = new CogOCRMaxChar(otherResultChar);
  }
  }
      // Value-type fields are copied directly.
      this.isSpace_ = other.isSpace_;
      this.spaceScore_ = other.spaceScore_;
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public CogOCRMaxChar Character
    {
      get
      {
        return character_;
      }
    }
    [DefaultValue(false)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public bool IsSpace
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get
      {
        return isSpace_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public double SpaceScore
    {
      get
      {
        return spaceScore_;
      }
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public CogRectangleAffine MarkRect
    {
      get
      {
        return markRect_;
      }
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public CogRectangleAffine CellRect
    {
      get
      {
        return cellRect_;
      }
    }
    /// <summary>
    /// Returns the string of the Character property, in which each mark that couldn't be classified is represented by a copy of the first character of unknownCharacterMarker.
    /// </summary>
    /// <remarks>
    /// <p>For example, when you run a tool that reads the S/N "578022BA":</p>
    /// <list type="bullet">
    /// <item>if you set unknownCharacterMarker to ? then the tool might return the string "5780?2B?".</item>
    /// <item>if you set unknownCharacterMarker to "?^#$~\@-" then the tool might return the string "5780^2B#", because only the first character is used.</item>
    /// </list>
    /// </remarks>
    /// <param name="unknownCharacterMarker">Indicates what string to insert into the resulting string for every character that couldn't be classified.  Cannot be null or empty.</param>
    /// <returns>string Value</returns>
    /// <exception cref="ArgumentNullException">Thrown when unknownCharacterMarker is null.</exception>
    /// <exception cref="ArgumentException">Thrown when unknownCharacterMarker is an empty string.</exception>
    /// <exception cref="InvalidOperationException">Thrown when the container's value for the Character (CogOCRMaxChar) property is null.</exception>
    public string GetString( string unknownCharacterMarker )
    {
      // The null check comes first so a null marker raises ArgumentNullException rather than the
      // more general ArgumentException below.
      if (unknownCharacterMarker == null)
      {
        throw new ArgumentNullException(String.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys),CogOCRMaxResourceKeys.RkBlankCannotBeNull),"unknownCharacterMarker"));
      }
      if (String.IsNullOrEmpty(unknownCharacterMarker))
      {
        throw new ArgumentException(String.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys),CogOCRMaxResourceKeys.RkBlankCannotBeEmpty),"unknownCharacterMarker"));
      }
      // Character is null when the native position result was invalid, so no string can be built.
      if (Character == null)
      {
        throw new InvalidOperationException(String.Format(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys),CogOCRMaxResourceKeys.RkContainedPropIsNull),this.GetType().Name,"Character"));
      }
      return Character.GetString(unknownCharacterMarker);
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public string GetString()
    {
      // Unclassified marks show as "?" by default.
      return GetString("?");
    }
#endregion
#region internal
    internal unsafe void SetFromccOCCharSegmentPositionResult( ccOCCharSegmentPositionResult *norbelorObject, ICogImage srcImage )
    {
      // An invalid native result leaves the position empty: null character, no space, zero score
      // and null rectangles.
      if (NorbelorInterop.IsPositionResultValid(norbelorObject))
      {
        this.character_ = cfMapCharactertoVPRO(NorbelorInterop.GetPositionCharacter(norbelorObject));
      }
      else
      {
        this.character_ = null;
      }
      if (NorbelorInterop.IsPositionResultValid(norbelorObject))
      {
        this.isSpace_ = NorbelorInterop.GetPositionIsSpace(norbelorObject);
      }
      else
      {
        this.isSpace_ = false;
      }
      // A space score is kept only for positions flagged as spaces; every other position reports
      // 0.
      if (NorbelorInterop.IsPositionResultValid(norbelorObject) && NorbelorInterop.GetPositionIsSpace(norbelorObject))
      {
        this.spaceScore_ = cfMapSpaceScoretoVPRO(NorbelorInterop.GetPositionSpaceScore(norbelorObject));
      }
      else
      {
        this.spaceScore_ = 0;
      }
  {
  if (NorbelorInterop.IsPositionResultValid(norbelorObject))
  {
  CogRectangleAffine tempVar = cfMapMarkRecttoVPRO(NorbelorInterop.GetPositionMarkRect(norbelorObject));
  this.markRect_ = tempVar;
  // The rectangle is tagged with the source image's space name only when both exist; without an
  // image it keeps its default space name.
  if (srcImage != null && tempVar != null)
  {
  this.markRect_.SelectedSpaceName = NorbelorInterop.GetImageSpaceName(srcImage);
  }
  }
  else
  {
  this.markRect_ = null;
  }
  }
  {
  if (NorbelorInterop.IsPositionResultValid(norbelorObject))
  {
  CogRectangleAffine tempVar = cfMapCellRecttoVPRO(NorbelorInterop.GetPositionCellRect(norbelorObject));
  this.cellRect_ = tempVar;
  if (srcImage != null && tempVar != null)
  {
  this.cellRect_.SelectedSpaceName = NorbelorInterop.GetImageSpaceName(srcImage);
  }
  }
  else
  {
  this.cellRect_ = null;
  }
  }
    }
#endregion
  }
#endregion
}
