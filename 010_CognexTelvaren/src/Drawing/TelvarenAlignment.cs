namespace Cognex.Telvaren.Drawing
{
  /// <summary>
  /// Font alignment options
  /// </summary>
  public enum TelvarenAlignment
  {
    /// <summary>
    /// No alignment is used
    /// </summary>
    None = (int)-1,
    /// <summary>
    /// The text is aligned at the top/left corner
    /// </summary>
    TopLeft = (int)0,
    /// <summary>
    /// The text is aligned at the top/center
    /// </summary>
    TopCenter = (int)1,
    /// <summary>
    /// The text is aligned at the top/right corner
    /// </summary>
    TopRight = (int)2,
    /// <summary>
    /// The text is aligned at the middle/left
    /// </summary>
    MiddleLeft = (int)256,
    /// <summary>
    /// The text is aligned  in the middle/center of the allowable area
    /// </summary>
    MiddleCenter = (int)257,
    /// <summary>
    /// The text is aligned at the middle/right
    /// </summary>
    MiddleRight = (int)258,
    /// <summary>
    /// The text is aligned at the bottom/left
    /// </summary>
    BottomLeft = (int)512,
    /// <summary>
    /// The text is aligned at the bottom/center
    /// </summary>
    BottomCenter = (int)513,
    /// <summary>
    /// The text is aligned at the bottom/right
    /// </summary>
    BottomRight = (int)514,
    Bottom,
    Center,
    Hide,
    Invalid,
    Left,
    Range270Middle,
    Right,
    TelvarenNone,
    Top,
    CenterCenter,
    CenterLeft,
    CenterRight,
    HorizontalCenter,
    Middle,
    SingleLine,
    CENTER = TopCenter,
    LEFT = TopLeft,
    RIGHT = TopRight,
    TOP = TopLeft,
    LEFT_EDGE = TopLeft,
    VIRTUAL_CENTER = MiddleLeft,
    CenterX = TopCenter,
    CenterY = MiddleLeft,
    VerticalCenter = MiddleLeft,
    TelvarenAlignTop = TopLeft,
    TelvarenAlignLeft = TopLeft,
    TelvarenAlignHorizontalCenter = TopCenter,
    LeftCenter = MiddleLeft,
    RightCenter = MiddleRight,
    XFarYFar = BottomRight,
    Null = None,
    ShadowTop = 0x1000,
    ShadowCenter = 0x2000,
    ShadowBottom = 0x4000
  }
}
