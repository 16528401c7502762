namespace Cognex.VisionProUI.Controls.Properties
{
    using System.Resources;

    public partial class Resources
    {
        public static string RkPeakWidthTip
        {
            get
            {
                return ResourceManager.GetString("RkPeakWidthTip", resourceCulture);
            }
        }

        public static string RkPeakWidthUnitLbl
        {
            get
            {
                return ResourceManager.GetString("RkPeakWidthUnitLbl", resourceCulture);
            }
        }

        public static string RkPerformanceGroupBoxCaption
        {
            get
            {
                return ResourceManager.GetString("RkPerformanceGroupBoxCaption", resourceCulture);
            }
        }

        public static string RkPixelAbbrev
        {
            get
            {
                return ResourceManager.GetString("RkPixelAbbrev", resourceCulture);
            }
        }

        public static string RkPixelGrid
        {
            get
            {
                return ResourceManager.GetString("RkPixelGrid", resourceCulture);
            }
        }

        public static string RkPixelSpace
        {
            get
            {
                return ResourceManager.GetString("RkPixelSpace", resourceCulture);
            }
        }

        public static string RkPointer
        {
            get
            {
                return ResourceManager.GetString("RkPointer", resourceCulture);
            }
        }

        public static string RkPopulateCogLinkCamera
        {
            get
            {
                return ResourceManager.GetString("RkPopulateCogLinkCamera", resourceCulture);
            }
        }

        public static string RkPopulateCogLinkVideoFormats
        {
            get
            {
                return ResourceManager.GetString("RkPopulateCogLinkVideoFormats", resourceCulture);
            }
        }

        public static string RkPrimary3DSensor
        {
            get
            {
                return ResourceManager.GetString("RkPrimary3DSensor", resourceCulture);
            }
        }

        public static string RkPrimary3DSensorTip
        {
            get
            {
                return ResourceManager.GetString("RkPrimary3DSensorTip", resourceCulture);
            }
        }

        public static string RkPrimaryCalibratedSpace3D
        {
            get
            {
                return ResourceManager.GetString("RkPrimaryCalibratedSpace3D", resourceCulture);
            }
        }

        public static string RkPrimaryCalibratedSpace3DTip
        {
            get
            {
                return ResourceManager.GetString("RkPrimaryCalibratedSpace3DTip", resourceCulture);
            }
        }

        public static string RkProfDetectionGroupBoxCaption
        {
            get
            {
                return ResourceManager.GetString("RkProfDetectionGroupBoxCaption", resourceCulture);
            }
        }

        public static string RkProfWindowingGroupBoxCaption
        {
            get
            {
                return ResourceManager.GetString("RkProfWindowingGroupBoxCaption", resourceCulture);
            }
        }

        public static string RkpropertyDuplicateNameFloatingPropertyBrowser
        {
            get
            {
                return ResourceManager.GetString("RkpropertyDuplicateNameFloatingPropertyBrowser", resourceCulture);
            }
        }

        public static string RkpropertyDuplicatePathFloatingPropertyBrowser
        {
            get
            {
                return ResourceManager.GetString("RkpropertyDuplicatePathFloatingPropertyBrowser", resourceCulture);
            }
        }

        public static string RkpropertyInvalidCaptionCogFloatingPropertyBrowser
        {
            get
            {
                return ResourceManager.GetString("RkpropertyInvalidCaptionCogFloatingPropertyBrowser", resourceCulture);
            }
        }

        public static string RkpropertyInvalidCogFloatingPropertyBrowser
        {
            get
            {
                return ResourceManager.GetString("RkpropertyInvalidCogFloatingPropertyBrowser", resourceCulture);
            }
        }

        public static string RkpropertyInvalidNameFloatingPropertyBrowser
        {
            get
            {
                return ResourceManager.GetString("RkpropertyInvalidNameFloatingPropertyBrowser", resourceCulture);
            }
        }

        public static string RkPropertyPathSelectorViewTip
        {
            get
            {
                return ResourceManager.GetString("RkPropertyPathSelectorViewTip", resourceCulture);
            }
        }

        public static string RkProtect
        {
            get
            {
                return ResourceManager.GetString("RkProtect", resourceCulture);
            }
        }

        public static string RkProtected
        {
            get
            {
                return ResourceManager.GetString("RkProtected", resourceCulture);
            }
        }

        public static string RkProtectWarn
        {
            get
            {
                return ResourceManager.GetString("RkProtectWarn", resourceCulture);
            }
        }

        public static string RkRad
        {
            get
            {
                return ResourceManager.GetString("RkRad", resourceCulture);
            }
        }

        public static string RkRadAuto
        {
            get
            {
                return ResourceManager.GetString("RkRadAuto", resourceCulture);
            }
        }

        public static string RkradAutoGUI
        {
            get
            {
                return ResourceManager.GetString("RkradAutoGUI", resourceCulture);
            }
        }

        public static string RkRadClampPixelValues
        {
            get
            {
                return ResourceManager.GetString("RkRadClampPixelValues", resourceCulture);
            }
        }

        public static string RkradClampPixelValuesGUI
        {
            get
            {
                return ResourceManager.GetString("RkradClampPixelValuesGUI", resourceCulture);
            }
        }

        public static string RkradFreeRunGUI
        {
            get
            {
                return ResourceManager.GetString("RkradFreeRunGUI", resourceCulture);
            }
        }

        public static string RkradFreeRunToolTip
        {
            get
            {
                return ResourceManager.GetString("RkradFreeRunToolTip", resourceCulture);
            }
        }

        public static string RkRadHIPCustom
        {
            get
            {
                return ResourceManager.GetString("RkRadHIPCustom", resourceCulture);
            }
        }

        public static string RkradHIPCustomGUI
        {
            get
            {
                return ResourceManager.GetString("RkradHIPCustomGUI", resourceCulture);
            }
        }

        public static string RkRadHIPRecommended
        {
            get
            {
                return ResourceManager.GetString("RkRadHIPRecommended", resourceCulture);
            }
        }

        public static string RkradHIPRecommendedGUI
        {
            get
            {
                return ResourceManager.GetString("RkradHIPRecommendedGUI", resourceCulture);
            }
        }

        public static string RkRadioAcqSource
        {
            get
            {
                return ResourceManager.GetString("RkRadioAcqSource", resourceCulture);
            }
        }

        public static string RkRadioImageSource
        {
            get
            {
                return ResourceManager.GetString("RkRadioImageSource", resourceCulture);
            }
        }

        public static string RkradioMasterGUI
        {
            get
            {
                return ResourceManager.GetString("RkradioMasterGUI", resourceCulture);
            }
        }

        public static string RkradioSlaveGUI
        {
            get
            {
                return ResourceManager.GetString("RkradioSlaveGUI", resourceCulture);
            }
        }

        public static string RkRadManual
        {
            get
            {
                return ResourceManager.GetString("RkRadManual", resourceCulture);
            }
        }

        public static string RkradManualGUI
        {
            get
            {
                return ResourceManager.GetString("RkradManualGUI", resourceCulture);
            }
        }

        public static string RkRadOffsetClampNone
        {
            get
            {
                return ResourceManager.GetString("RkRadOffsetClampNone", resourceCulture);
            }
        }

        public static string RkradOffsetClampNoneGUI
        {
            get
            {
                return ResourceManager.GetString("RkradOffsetClampNoneGUI", resourceCulture);
            }
        }

        public static string RkRadOffsetClampPixelValues
        {
            get
            {
                return ResourceManager.GetString("RkRadOffsetClampPixelValues", resourceCulture);
            }
        }

        public static string RkradOffsetClampPixelValuesGUI
        {
            get
            {
                return ResourceManager.GetString("RkradOffsetClampPixelValuesGUI", resourceCulture);
            }
        }

        public static string RkRadSemiAuto
        {
            get
            {
                return ResourceManager.GetString("RkRadSemiAuto", resourceCulture);
            }
        }

        public static string RkradSemiAutoGUI
        {
            get
            {
                return ResourceManager.GetString("RkradSemiAutoGUI", resourceCulture);
            }
        }

        public static string RkRangeImage2D3DViewTip
        {
            get
            {
                return ResourceManager.GetString("RkRangeImage2D3DViewTip", resourceCulture);
            }
        }

        public static string RkRangeImage2DViewTip
        {
            get
            {
                return ResourceManager.GetString("RkRangeImage2DViewTip", resourceCulture);
            }
        }

        public static string RkRangeImage3DViewTip
        {
            get
            {
                return ResourceManager.GetString("RkRangeImage3DViewTip", resourceCulture);
            }
        }

        public static string RkRangeImageRefresh3DViewTip
        {
            get
            {
                return ResourceManager.GetString("RkRangeImageRefresh3DViewTip", resourceCulture);
            }
        }

        public static string RkRangeImageStartPauseAcquisitionTip
        {
            get
            {
                return ResourceManager.GetString("RkRangeImageStartPauseAcquisitionTip", resourceCulture);
            }
        }

        public static string RkRangeImageTabItm
        {
            get
            {
                return ResourceManager.GetString("RkRangeImageTabItm", resourceCulture);
            }
        }

        public static string RkRangeImageTabTip
        {
            get
            {
                return ResourceManager.GetString("RkRangeImageTabTip", resourceCulture);
            }
        }

        public static string RkReadGigEGUI
        {
            get
            {
                return ResourceManager.GetString("RkReadGigEGUI", resourceCulture);
            }
        }

        public static string RkRectangleAffine3Points
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffine3Points", resourceCulture);
            }
        }

        public static string RkRectangleAffineCenter
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineCenter", resourceCulture);
            }
        }

        public static string RkRectangleAffineCornerXX
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineCornerXX", resourceCulture);
            }
        }

        public static string RkRectangleAffineCornerXY
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineCornerXY", resourceCulture);
            }
        }

        public static string RkRectangleAffineCornerYX
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineCornerYX", resourceCulture);
            }
        }

        public static string RkRectangleAffineCornerYY
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineCornerYY", resourceCulture);
            }
        }

        public static string RkRectangleAffineLengthX
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineLengthX", resourceCulture);
            }
        }

        public static string RkRectangleAffineLengthY
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineLengthY", resourceCulture);
            }
        }

        public static string RkRectangleAffineOrigin
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineOrigin", resourceCulture);
            }
        }

        public static string RkRectangleAffineOriginX
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineOriginX", resourceCulture);
            }
        }

        public static string RkRectangleAffineOriginY
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineOriginY", resourceCulture);
            }
        }

        public static string RkRectangleAffineRotation
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineRotation", resourceCulture);
            }
        }

        public static string RkRectangleAffineSelectMode
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineSelectMode", resourceCulture);
            }
        }

        public static string RkRectangleAffineSkew
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineSkew", resourceCulture);
            }
        }

        public static string RkRectangleAffineTip3Points
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTip3Points", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipCenter
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipCenter", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipCornerXX
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipCornerXX", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipCornerXY
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipCornerXY", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipCornerYX
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipCornerYX", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipCornerYY
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipCornerYY", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipDegRad
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipDegRad", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipLengthX
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipLengthX", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipLengthY
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipLengthY", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipOrigin
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipOrigin", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipOriginX
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipOriginX", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipOriginY
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipOriginY", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipRotation
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipRotation", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipSelectMode
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipSelectMode", resourceCulture);
            }
        }

        public static string RkRectangleAffineTipSkew
        {
            get
            {
                return ResourceManager.GetString("RkRectangleAffineTipSkew", resourceCulture);
            }
        }

        public static string RkRectangleHeight
        {
            get
            {
                return ResourceManager.GetString("RkRectangleHeight", resourceCulture);
            }
        }

        public static string RkRectangleTipCenter
        {
            get
            {
                return ResourceManager.GetString("RkRectangleTipCenter", resourceCulture);
            }
        }

        public static string RkRectangleTipHeight
        {
            get
            {
                return ResourceManager.GetString("RkRectangleTipHeight", resourceCulture);
            }
        }

        public static string RkRectangleTipOrigin
        {
            get
            {
                return ResourceManager.GetString("RkRectangleTipOrigin", resourceCulture);
            }
        }

        public static string RkRectangleTipSelectMode
        {
            get
            {
                return ResourceManager.GetString("RkRectangleTipSelectMode", resourceCulture);
            }
        }

        public static string RkRectangleTipWidth
        {
            get
            {
                return ResourceManager.GetString("RkRectangleTipWidth", resourceCulture);
            }
        }

        public static string RkRectangleWidth
        {
            get
            {
                return ResourceManager.GetString("RkRectangleWidth", resourceCulture);
            }
        }

        public static string RkRegionEditAllowedShapesErr
        {
            get
            {
                return ResourceManager.GetString("RkRegionEditAllowedShapesErr", resourceCulture);
            }
        }

        public static string RkRegionEditLabel
        {
            get
            {
                return ResourceManager.GetString("RkRegionEditLabel", resourceCulture);
            }
        }

        public static string RkRegionEditNone
        {
            get
            {
                return ResourceManager.GetString("RkRegionEditNone", resourceCulture);
            }
        }

        public static string RkRegionEditSubjectErr
        {
            get
            {
                return ResourceManager.GetString("RkRegionEditSubjectErr", resourceCulture);
            }
        }

        public static string RkRegionEditTip
        {
            get
            {
                return ResourceManager.GetString("RkRegionEditTip", resourceCulture);
            }
        }

        public static string RkRegionTabCboSyncModel
        {
            get
            {
                return ResourceManager.GetString("RkRegionTabCboSyncModel", resourceCulture);
            }
        }

        public static string RkRegisterAccessGroupBoxGUI
        {
            get
            {
                return ResourceManager.GetString("RkRegisterAccessGroupBoxGUI", resourceCulture);
            }
        }

        public static string RkRegisterAddressLabelGUI
        {
            get
            {
                return ResourceManager.GetString("RkRegisterAddressLabelGUI", resourceCulture);
            }
        }

        public static string RkRegisterAddressTextBoxToolTip
        {
            get
            {
                return ResourceManager.GetString("RkRegisterAddressTextBoxToolTip", resourceCulture);
            }
        }

        public static string RkRegisterReadButtonGUI
        {
            get
            {
                return ResourceManager.GetString("RkRegisterReadButtonGUI", resourceCulture);
            }
        }

        public static string RkRegisterReadButtonToolTip
        {
            get
            {
                return ResourceManager.GetString("RkRegisterReadButtonToolTip", resourceCulture);
            }
        }

        public static string RkRegisterValueLabelGUI
        {
            get
            {
                return ResourceManager.GetString("RkRegisterValueLabelGUI", resourceCulture);
            }
        }

        public static string RkRegisterValueTextBoxToolTip
        {
            get
            {
                return ResourceManager.GetString("RkRegisterValueTextBoxToolTip", resourceCulture);
            }
        }

        public static string RkRegisterWriteButtonGUI
        {
            get
            {
                return ResourceManager.GetString("RkRegisterWriteButtonGUI", resourceCulture);
            }
        }

        public static string RkRegisterWriteButtonToolTip
        {
            get
            {
                return ResourceManager.GetString("RkRegisterWriteButtonToolTip", resourceCulture);
            }
        }

        public static string RkRemoveDialogCaption
        {
            get
            {
                return ResourceManager.GetString("RkRemoveDialogCaption", resourceCulture);
            }
        }

        public static string RkRemoveDialogText
        {
            get
            {
                return ResourceManager.GetString("RkRemoveDialogText", resourceCulture);
            }
        }

        public static string RkRemoveProtection
        {
            get
            {
                return ResourceManager.GetString("RkRemoveProtection", resourceCulture);
            }
        }

        public static string RkRemoveSkewFromImage
        {
            get
            {
                return ResourceManager.GetString("RkRemoveSkewFromImage", resourceCulture);
            }
        }

        public static string RkRemoveSkewFromImageTip
        {
            get
            {
                return ResourceManager.GetString("RkRemoveSkewFromImageTip", resourceCulture);
            }
        }

        public static string RkResetAcqFIFORkStatusBar1
        {
            get
            {
                return ResourceManager.GetString("RkResetAcqFIFORkStatusBar1", resourceCulture);
            }
        }

        public static string RkResetEncoderLbl
        {
            get
            {
                return ResourceManager.GetString("RkResetEncoderLbl", resourceCulture);
            }
        }

        public static string RkResetEncoderTip
        {
            get
            {
                return ResourceManager.GetString("RkResetEncoderTip", resourceCulture);
            }
        }

        public static string RkResetOnlyImpl
        {
            get
            {
                return ResourceManager.GetString("RkResetOnlyImpl", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1002
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1002", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1003
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1003", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1004
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1004", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1005
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1005", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1006
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1006", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1007
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1007", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1008
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1008", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1009
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1009", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1010
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1010", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1012
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1012", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1013
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1013", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1014
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1014", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1015
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1015", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1016
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1016", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1017
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1017", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1018
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1018", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1030
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1030", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1032
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1032", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1033
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1033", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1035
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1035", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1036
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1036", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1038
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1038", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1039
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1039", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1040
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1040", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1041
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1041", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1042
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1042", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1044
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1044", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1045
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1045", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1046
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1046", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1047
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1047", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1048
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1048", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1049
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1049", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1050
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1050", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1051
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1051", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1052
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1052", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1053
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1053", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1054
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1054", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1055
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1055", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1056
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1056", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1057
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1057", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1058
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1058", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1059
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1059", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1060
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1060", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1061
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1061", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1062
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1062", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1063
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1063", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1064
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1064", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1065
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1065", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1066
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1066", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1067
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1067", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1068
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1068", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1069
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1069", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1075
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1075", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1076
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1076", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1077
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1077", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1078
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1078", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1079
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1079", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1083
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1083", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1085
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1085", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1086
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1086", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1087
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1087", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1088
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1088", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1089
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1089", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1090
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1090", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1091
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1091", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1092
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1092", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1093
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1093", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1094
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1094", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1095
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1095", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1096
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1096", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1097
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1097", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1098
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1098", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1099
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1099", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1100
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1100", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1101
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1101", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1102
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1102", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1103
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1103", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1104
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1104", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1106
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1106", resourceCulture);
            }
        }

        public static string RkResultLimitEdit1107
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEdit1107", resourceCulture);
            }
        }

        public static string RkResultLimitEditBufferedMax
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditBufferedMax", resourceCulture);
            }
        }

        public static string RkResultLimitEditBufferedMean
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditBufferedMean", resourceCulture);
            }
        }

        public static string RkResultLimitEditBufferedMin
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditBufferedMin", resourceCulture);
            }
        }

        public static string RkResultLimitEditBufferedSamples
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditBufferedSamples", resourceCulture);
            }
        }

        public static string RkResultLimitEditBufferedStdDev
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditBufferedStdDev", resourceCulture);
            }
        }

        public static string RkResultLimitEditInvalidValue
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditInvalidValue", resourceCulture);
            }
        }

        public static string RkResultLimitEditMax
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditMax", resourceCulture);
            }
        }

        public static string RkResultLimitEditMean
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditMean", resourceCulture);
            }
        }

        public static string RkResultLimitEditMin
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditMin", resourceCulture);
            }
        }

        public static string RkResultLimitEditName
        {
            get
            {
                return ResourceManager.GetString("RkResultLimitEditName", resourceCulture);
            }
        }
    }
}
