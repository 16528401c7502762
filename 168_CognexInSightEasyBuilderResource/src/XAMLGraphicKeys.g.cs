namespace Cognex.InSight.EasyBuilder.ResourceData
{
    using System.Resources;

    public static class XAMLGraphicKeys
    {
        public readonly static string AddIcon = "XamlGraphics_AddIcon";

        public readonly static string AdvancedIcon = "XamlGraphics_AdvancedIcon";

        public readonly static string ArrowDownIcon = "XamlGraphics_ArrowDownIcon";

        public readonly static string ArrowUpIcon = "XamlGraphics_ArrowUpIcon";

        public readonly static string CameraIcon = "XamlGraphics_CameraIcon";

        public readonly static string CameraTriggerIcon = "XamlGraphics_CameraTriggerIcon";

        public readonly static string CloseIcon = "XamlGraphics_CloseIcon";

        public readonly static string CognexLogo = "XamlGraphics_CognexLogo";

        public readonly static string CollapseIcon = "XamlGraphics_CollapseIcon";

        public readonly static string CopyIcon = "XamlGraphics_CopyIcon";

        public readonly static string DownloadFromCameraIcon = "XamlGraphics_DownloadFromCameraIcon";

        public readonly static string EyeIcon = "XamlGraphics_EyeIcon";

        public readonly static string EyeOffIcon = "XamlGraphics_EyeOffIcon";

        public readonly static string Filmstrip_FolderOpenIcon = "XamlGraphics_Filmstrip_FolderOpenIcon";

        public readonly static string Filmstrip_LoopIcon = "XamlGraphics_Filmstrip_LoopIcon";

        public readonly static string Filmstrip_PlayFirstIcon = "XamlGraphics_Filmstrip_PlayFirstIcon";

        public readonly static string Filmstrip_PlayIcon = "XamlGraphics_Filmstrip_PlayIcon";

        public readonly static string Filmstrip_PlayLastIcon = "XamlGraphics_Filmstrip_PlayLastIcon";

        public readonly static string Filmstrip_PlayNextIcon = "XamlGraphics_Filmstrip_PlayNextIcon";

        public readonly static string Filmstrip_PlayPreviousIcon = "XamlGraphics_Filmstrip_PlayPreviousIcon";

        public readonly static string Filmstrip_RecordIcon = "XamlGraphics_Filmstrip_RecordIcon";

        public readonly static string Filmstrip_ReplayIcon = "XamlGraphics_Filmstrip_ReplayIcon";

        public readonly static string Filmstrip_StopIcon = "XamlGraphics_Filmstrip_StopIcon";

        public readonly static string Image_ImageSaturationIcon = "XamlGraphics_Image_ImageSaturationIcon";

        public readonly static string Image_MoveIcon = "XamlGraphics_Image_MoveIcon";

        public readonly static string Image_RotateImageIcon = "XamlGraphics_Image_RotateImageIcon";

        public readonly static string Image_ZoomActualIcon = "XamlGraphics_Image_ZoomActualIcon";

        public readonly static string Image_ZoomInIcon = "XamlGraphics_Image_ZoomInIcon";

        public readonly static string Image_ZoomOutIcon = "XamlGraphics_Image_ZoomOutIcon";

        public readonly static string Image_ZoomToFillIcon = "XamlGraphics_Image_ZoomToFillIcon";

        public readonly static string Image_ZoomToFitIcon = "XamlGraphics_Image_ZoomToFitIcon";

        public readonly static string ImageFolderIcon = "XamlGraphics_ImageFolderIcon";

        public readonly static string LinkIcon = "XamlGraphics_LinkIcon";

        public readonly static string LinkOffIcon = "XamlGraphics_LinkOffIcon";

        public readonly static string LiveModeIcon = "XamlGraphics_LiveModeIcon";

        public readonly static string MaximizeRegionIcon = "XamlGraphics_MaximizeRegionIcon";

        public readonly static string MinusIcon = "XamlGraphics_MinusIcon";

        public readonly static string NewJobIcon = "XamlGraphics_NewJobIcon";

        public readonly static string OpenJobIcon = "XamlGraphics_OpenJobIcon";

        public readonly static string OptimizeExposureIcon = "XamlGraphics_OptimizeExposureIcon";

        public readonly static string OptimizeFocusIcon = "XamlGraphics_OptimizeFocusIcon";

        public readonly static string PasteIcon = "XamlGraphics_PasteIcon";

        public readonly static string PencilIcon = "XamlGraphics_PencilIcon";

        public readonly static string PlayIcon = "XamlGraphics_PlayIcon";

        public readonly static string RedoIcon = "XamlGraphics_RedoIcon";

        public readonly static string RepeatingTriggerIcon = "XamlGraphics_RepeatingTriggerIcon";

        public readonly static string SaveImageAsIcon = "XamlGraphics_SaveImageAsIcon";

        public readonly static string SaveJobIcon = "XamlGraphics_SaveJobIcon";

        public readonly static string Steps_CommunicationIcon = "XamlGraphics_Steps_CommunicationIcon";

        public readonly static string Steps_HmiIcon = "XamlGraphics_Steps_HmiIcon";

        public readonly static string Steps_InspectPartIcon = "XamlGraphics_Steps_InspectPartIcon";

        public readonly static string Steps_OutputsIcon = "XamlGraphics_Steps_OutputsIcon";

        public readonly static string Steps_RunIcon = "XamlGraphics_Steps_RunIcon";

        public readonly static string Steps_SetupImageIcon = "XamlGraphics_Steps_SetupImageIcon";

        public readonly static string Tools_AngleIcon = "XamlGraphics_Tools_AngleIcon";

        public readonly static string Tools_BrightnessIcon = "XamlGraphics_Tools_BrightnessIcon";

        public readonly static string Tools_CircleIcon = "XamlGraphics_Tools_CircleIcon";

        public readonly static string Tools_ClassifyIcon = "XamlGraphics_Tools_ClassifyIcon";

        public readonly static string Tools_ContrastIcon = "XamlGraphics_Tools_ContrastIcon";

        public readonly static string Tools_CountBlobsIcon = "XamlGraphics_Tools_CountBlobsIcon";

        public readonly static string Tools_CountPatternsIcon = "XamlGraphics_Tools_CountPatternsIcon";

        public readonly static string Tools_DistanceIcon = "XamlGraphics_Tools_DistanceIcon";

        public readonly static string Tools_EdgeIcon = "XamlGraphics_Tools_EdgeIcon";

        public readonly static string Tools_HeightIcon = "XamlGraphics_Tools_HeightIcon";

        public readonly static string Tools_ImageFilterIcon = "XamlGraphics_Tools_ImageFilterIcon";

        public readonly static string Tools_LineIntersectionIcon = "XamlGraphics_Tools_LineIntersectionIcon";

        public readonly static string Tools_PatMaxPatternIcon = "XamlGraphics_Tools_PatMaxPatternIcon";

        public readonly static string Tools_PatMaxPatternPresenseIcon = "XamlGraphics_Tools_PatMaxPatternPresenseIcon";

        public readonly static string Tools_PatMaxRedlinePatternIcon = "XamlGraphics_Tools_PatMaxRedlinePatternIcon";

        public readonly static string Tools_PixelCountIcon = "XamlGraphics_Tools_PixelCountIcon";

        public readonly static string Tools_PlaneIcon = "XamlGraphics_Tools_PlaneIcon";

        public readonly static string Tools_ReadIcon = "XamlGraphics_Tools_ReadIcon";

        public readonly static string Tools_ReadIdIcon = "XamlGraphics_Tools_ReadIdIcon";

        public readonly static string Tools_SegmentIcon = "XamlGraphics_Tools_Segment3DIcon";

        public readonly static string Tools_SheetIcon = "XamlGraphics_Tools_SheetIcon";

        public readonly static string Tools_StepHeightIcon = "XamlGraphics_Tools_StepHeightIcon";

        public readonly static string TrashCanIcon = "XamlGraphics_TrashCanIcon";

        public readonly static string UndoIcon = "XamlGraphics_UndoIcon";
    }
}
