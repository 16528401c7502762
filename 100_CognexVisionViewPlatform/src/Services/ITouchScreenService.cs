/*
 * Lists, selects and reports touch-screen protocols, gives each protocol's calibration
 * capabilities as combinable bit flags, and reports calibration status.
 */
using System;
namespace Cognex.VisionView.Platform.Services
{
   //------------------------------------------------------------------
   // TOUCH_CALIBRATION_FLAGS
   //------------------------------------------------------------------
   [Flags]
   public enum TOUCH_CALIBRATION_FLAGS
   {
      /// <summary>
      /// Zero means no capability; Enum.HasFlag with a zero argument always returns true, so test
      /// for NONE by equality instead.
      /// </summary>
      NONE                                = 0,
      CALIBRATION_SUPPORTED               = 1,
      RESOLUTION_CHANGE_REQUIRES_RECALIBRATION = 2,
      AUTOMATIC_APPLICATION_CALIBRATION    = 4,
      /// <summary>
      /// The emulated panel's protocols (part 103): no flags, calibration of a local area, and a
      /// reboot after calibrating.
      /// </summary>
      TOUCH_CALIBRATION_FLAG_NONE          = NONE,
      /// <summary>
      /// These continue the power-of-two sequence after 4, so any flags combine with bitwise OR,
      /// e.g. CALIBRATION_SUPPORTED | TOUCH_CALIBRATION_FLAG_REBOOT = 1 | 16 = 17.
      /// </summary>
      TOUCH_CALIBRATION_FLAG_LOCAL_AREA    = 8,
      TOUCH_CALIBRATION_FLAG_REBOOT        = 16
   };

   public interface ITouchScreenService
   {
      String[] GetTouchScreenProtocols();
      void SetTouchScreenProtocol(String touchScreenProtocol);
      String GetCurrentTouchScreenProtocol();
      TOUCH_CALIBRATION_FLAGS GetTouchScreenCalFlags(String touchScreenProtocol);
      bool GetTouchCalStatus();
   }
}
