using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display.Internal {
   /// <summary>
   /// Hidden from COM; the numeric values are set explicitly.
   /// </summary>
   [ComVisible(false)]
   public enum SolmetorInSightDisplayCropScaleMode {
      /// <summary>
      /// No scaling or cropping.
      /// </summary>
      None = 0,

      /// <summary>
      /// Only crop.
      /// </summary>
      CropOnly = 1,

      /// <summary>
      /// Crop scale.
      /// </summary>
      CropScale = 2,
   }
}
