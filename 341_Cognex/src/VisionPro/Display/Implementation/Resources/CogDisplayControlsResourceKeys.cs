namespace Cognex.VisionPro.Display.Implementation.Resources
{
    /// <summary>
    /// Keys of the display's localized strings; each key's value is its own name.
    /// </summary>
    public class CogDisplayControlsResourceKeys
    {
        public static string RkAutoFit = "RkAutoFit";
        public static string RkAutoFitWithGraphics = "RkAutoFitWithGraphics";
        public static string RkColormapMenu = "RkColormapMenu";
        public static string RkDecreaseTouchDist = "RkDecreaseTouchDist";
        public static string RkErrorCaption = "RkErrorCaption";
        public static string RkErrorLoadingColormap = "RkErrorLoadingColormap";
        public static string RkErrorSaving = "RkErrorSaving";
        public static string RkErrorSavingColormap = "RkErrorSavingColormap";
        public static string RkErrorTune = "RkErrorTune";
        public static string RkFitImage = "RkFitImage";
        public static string RkFitImageAndGraphics = "RkFitImageAndGraphics";
        public static string RkIncreaseTouchDist = "RkIncreaseTouchDist";
        public static string RkInvalidColormapRoiLimit1 = "RkInvalidColormapRoiLimit1";
        public static string RkInvalidColormapRoiLimit2 = "RkInvalidColormapRoiLimit2";
        public static string RkInvalidColormapRoiLimit3 = "RkInvalidColormapRoiLimit3";
        public static string RkInvalidColormapRoiLimit4 = "RkInvalidColormapRoiLimit4";
        public static string RkInvalidDoubleTapZoomCycleLength = "RkInvalidDoubleTapZoomCycleLength";
        public static string RkInvalidDoubleTapZoomSensitivity = "RkInvalidDoubleTapZoomSensitivity";
        public static string RkInvalidSensitivity = "RkInvalidSensitivity";
        public static string RkMaintainImageRegion = "RkMaintainImageRegion";
        public static string RkNeedTwoColorsException = "RkNeedTwoColorsException";
        public static string RkNoImageException = "RkNoImageException";
        public static string RkNullImage = "RkNullImage";
        public static string RkPan = "RkPan";
        public static string RkPixelGrid = "RkPixelGrid";
        public static string RkPointer = "RkPointer";
        public static string RkSaveDialogFilter = "RkSaveDialogFilter";
        public static string RkSaveImage = "RkSaveImage";
        public static string RkShowToolTips = "RkShowToolTips";
        public static string RkSubPixelGrid = "RkSubPixelGrid";
        public static string RkTouch = "RkTouch";
        public static string RkUnsupportedImageException = "RkUnsupportedImageException";
        public static string RkZoom100 = "RkZoom100";
        public static string RkZoomIn = "RkZoomIn";
        public static string RkZoomOut = "RkZoomOut";
        public static string RkZoomWheel = "RkZoomWheel";
    }
}
