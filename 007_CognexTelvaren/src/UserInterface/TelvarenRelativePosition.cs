namespace Cognex.Telvaren.UserInterface
{
   public enum TelvarenRelativePosition
   {
      /// <summary>
      /// Zero, so an unset value means the default placement.
      /// </summary>
      Default = 0,      // used to designate the default behavior
      /// <summary>
      /// Overlay values draw on top of the target, while Above through OnRightSide place it
      /// outside.
      /// </summary>
      OverlayUpperLeft,
      OverlayUpperRight,
      OverlayLowerLeft,
      OverlayCenter,
      OverlayLowerRight,
      Above,
      Below,
      OnLeftSide,
      OnRightSide,
      // The names the camera core and the intellect system use (positions of their own).
      TopRight,
      BottomLeft,
      BottomRight,
      Center,
      Left,
      Right,
      AboveRight,
      BelowLeft,
      BelowRight,
      TopLeft,
      AboveLeft,
      RightEdge,
   }
}
