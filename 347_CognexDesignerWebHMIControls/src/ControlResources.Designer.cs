namespace Cognex.Designer.WebHMI.Controls {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ControlResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ControlResources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.WebHMI.Controls.Resources.ControlResources", typeof(ControlResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        public static string CjsBarChartProxy_Description {
            get {
                return ResourceManager.GetString("CjsBarChartProxy_Description", resourceCulture);
            }
        }
        public static string CjsButtonProxy_Description {
            get {
                return ResourceManager.GetString("CjsButtonProxy_Description", resourceCulture);
            }
        }
        public static string CjsButtonProxy_Props_ClickCommand_Category {
            get {
                return ResourceManager.GetString("CjsButtonProxy_Props_ClickCommand_Category", resourceCulture);
            }
        }
        public static string CjsButtonProxy_Props_Text_Category {
            get {
                return ResourceManager.GetString("CjsButtonProxy_Props_Text_Category", resourceCulture);
            }
        }
        public static string CjsChartProxy_Description {
            get {
                return ResourceManager.GetString("CjsChartProxy_Description", resourceCulture);
            }
        }
        public static string CjsChartProxy_Props_Content_Category {
            get {
                return ResourceManager.GetString("CjsChartProxy_Props_Content_Category", resourceCulture);
            }
        }
        public static string CjsChartProxy_Props_FontColor_Category {
            get {
                return ResourceManager.GetString("CjsChartProxy_Props_FontColor_Category", resourceCulture);
            }
        }
        public static string CjsChartProxy_Props_ShowLegend_Category {
            get {
                return ResourceManager.GetString("CjsChartProxy_Props_ShowLegend_Category", resourceCulture);
            }
        }
        public static string CjsChartProxy_Props_VisibleColumns_Category {
            get {
                return ResourceManager.GetString("CjsChartProxy_Props_VisibleColumns_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Description {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Description", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_BorderStyle_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_BorderStyle_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_BoxBackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_BoxBackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_BoxBorderColor_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_BoxBorderColor_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_BoxRounded_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_BoxRounded_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_Checked_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_Checked_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_FontColor_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_FontColor_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_Text_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_Text_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_TextAlignment_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_TextAlignment_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_TextPadding_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_TextPadding_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_TextToRight_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_TextToRight_Category", resourceCulture);
            }
        }
        public static string CjsCheckboxProxy_Props_TickColor_Category {
            get {
                return ResourceManager.GetString("CjsCheckboxProxy_Props_TickColor_Category", resourceCulture);
            }
        }
        public static string CjsCompositeControlProxy_Description {
            get {
                return ResourceManager.GetString("CjsCompositeControlProxy_Description", resourceCulture);
            }
        }
        public static string CjsContainerProxy_Description {
            get {
                return ResourceManager.GetString("CjsContainerProxy_Description", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Description {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Description", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_Authorization_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_Authorization_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_BorderColor_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_BorderColor_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_BorderStyle_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_BorderStyle_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_CornerRadius_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_CornerRadius_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_CornerRadiusUnit_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_CornerRadiusUnit_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_DisableWhenFrozen_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_DisableWhenFrozen_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_DropShadow_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_DropShadow_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_Enabled_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_Enabled_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_Opacity_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_Opacity_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_Rotation_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_Rotation_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_TabIndex_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_TabIndex_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_ToolTip_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_ToolTip_Category", resourceCulture);
            }
        }
        public static string CjsControlBaseProxy_Props_Visible_Category {
            get {
                return ResourceManager.GetString("CjsControlBaseProxy_Props_Visible_Category", resourceCulture);
            }
        }
        public static string CjsControlWithFontAndIconProxy_Description {
            get {
                return ResourceManager.GetString("CjsControlWithFontAndIconProxy_Description", resourceCulture);
            }
        }
        public static string CjsControlWithFontAndIconProxy_Props_Icon_Category {
            get {
                return ResourceManager.GetString("CjsControlWithFontAndIconProxy_Props_Icon_Category", resourceCulture);
            }
        }
        public static string CjsControlWithFontProxy_Description {
            get {
                return ResourceManager.GetString("CjsControlWithFontProxy_Description", resourceCulture);
            }
        }
        public static string CjsControlWithFontProxy_Props_Bold_Category {
            get {
                return ResourceManager.GetString("CjsControlWithFontProxy_Props_Bold_Category", resourceCulture);
            }
        }
        public static string CjsControlWithFontProxy_Props_FontColor_Category {
            get {
                return ResourceManager.GetString("CjsControlWithFontProxy_Props_FontColor_Category", resourceCulture);
            }
        }
        public static string CjsControlWithFontProxy_Props_FontFamily_Category {
            get {
                return ResourceManager.GetString("CjsControlWithFontProxy_Props_FontFamily_Category", resourceCulture);
            }
        }
        public static string CjsControlWithFontProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsControlWithFontProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsControlWithFontProxy_Props_TextAlignment_Category {
            get {
                return ResourceManager.GetString("CjsControlWithFontProxy_Props_TextAlignment_Category", resourceCulture);
            }
        }
        public static string CjsDataTableProxy_Description {
            get {
                return ResourceManager.GetString("CjsDataTableProxy_Description", resourceCulture);
            }
        }
        public static string CjsDataTableProxy_Props_AutoScroll_Category {
            get {
                return ResourceManager.GetString("CjsDataTableProxy_Props_AutoScroll_Category", resourceCulture);
            }
        }
        public static string CjsDataTableProxy_Props_Content_Category {
            get {
                return ResourceManager.GetString("CjsDataTableProxy_Props_Content_Category", resourceCulture);
            }
        }
        public static string CjsDataTableProxy_Props_Readonly_Category {
            get {
                return ResourceManager.GetString("CjsDataTableProxy_Props_Readonly_Category", resourceCulture);
            }
        }
        public static string CjsDateTimePickerProxy_Description {
            get {
                return ResourceManager.GetString("CjsDateTimePickerProxy_Description", resourceCulture);
            }
        }
        public static string CjsDateTimePickerProxy_Props_Format_Category {
            get {
                return ResourceManager.GetString("CjsDateTimePickerProxy_Props_Format_Category", resourceCulture);
            }
        }
        public static string CjsDateTimePickerProxy_Props_Value_Category {
            get {
                return ResourceManager.GetString("CjsDateTimePickerProxy_Props_Value_Category", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Description {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Description", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Props_ClickToEdit_Category {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Props_ClickToEdit_Category", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Props_EnableHeightColoring_Category {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Props_EnableHeightColoring_Category", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Props_IsEditingInProgress_Category {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Props_IsEditingInProgress_Category", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Props_LambertLighting_Category {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Props_LambertLighting_Category", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Props_SelectedGraphic_Category {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Props_SelectedGraphic_Category", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Props_Source_Category {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Props_Source_Category", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Props_StatusbarVisible_Category {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Props_StatusbarVisible_Category", resourceCulture);
            }
        }
        public static string CjsDisplay3DProxy_Props_ToolbarVisible_Category {
            get {
                return ResourceManager.GetString("CjsDisplay3DProxy_Props_ToolbarVisible_Category", resourceCulture);
            }
        }
        public static string CjsDisplayControlDataEditorProxy_Description {
            get {
                return ResourceManager.GetString("CjsDisplayControlDataEditorProxy_Description", resourceCulture);
            }
        }
        public static string CjsDisplayControlDataEditorProxy_Props_Data_Category {
            get {
                return ResourceManager.GetString("CjsDisplayControlDataEditorProxy_Props_Data_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Description {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Description", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_BaseImageRotation_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_BaseImageRotation_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_ClickToEdit_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_ClickToEdit_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_EnableGraphics_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_EnableGraphics_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_EnableZoomLabel_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_EnableZoomLabel_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_ImageRotation_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_ImageRotation_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_IsAnyGraphicsAtInvalidLocation_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_IsAnyGraphicsAtInvalidLocation_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_IsEditingInProgress_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_IsEditingInProgress_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_ProcessedImagesVisible_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_ProcessedImagesVisible_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_Rotation_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_Rotation_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_SelectedGraphic_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_SelectedGraphic_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_SelectedHandle_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_SelectedHandle_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_Source_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_Source_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_ZoomLevel_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_ZoomLevel_Category", resourceCulture);
            }
        }
        public static string CjsDisplayInternalProxy_Props_ZoomType_Category {
            get {
                return ResourceManager.GetString("CjsDisplayInternalProxy_Props_ZoomType_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Description {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Description", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_BaseImageRotation_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_BaseImageRotation_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_ClickToEdit_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_ClickToEdit_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_EnableGraphics_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_EnableGraphics_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_EnableZoomLabel_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_EnableZoomLabel_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_ImageRotation_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_ImageRotation_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_IsAnyGraphicsAtInvalidLocation_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_IsAnyGraphicsAtInvalidLocation_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_IsEditingInProgress_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_IsEditingInProgress_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_ProcessedImagesVisible_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_ProcessedImagesVisible_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_SelectedGraphic_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_SelectedGraphic_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_SelectedHandle_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_SelectedHandle_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_SelectedPixelColor_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_SelectedPixelColor_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_ShowEditButtons_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_ShowEditButtons_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_ShowPanControl_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_ShowPanControl_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_ShowToolbar_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_ShowToolbar_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_Source_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_Source_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_ZoomLevel_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_ZoomLevel_Category", resourceCulture);
            }
        }
        public static string CjsDisplayProxy_Props_ZoomType_Category {
            get {
                return ResourceManager.GetString("CjsDisplayProxy_Props_ZoomType_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripBaseProxy_Description {
            get {
                return ResourceManager.GetString("CjsFilmstripBaseProxy_Description", resourceCulture);
            }
        }
        public static string CjsFilmstripCoreProxy_Description {
            get {
                return ResourceManager.GetString("CjsFilmstripCoreProxy_Description", resourceCulture);
            }
        }
        public static string CjsFilmstripCoreProxy_Props_AutoScroll_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripCoreProxy_Props_AutoScroll_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripCoreProxy_Props_AutoSelect_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripCoreProxy_Props_AutoSelect_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripCoreProxy_Props_DelayToContinue_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripCoreProxy_Props_DelayToContinue_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripCoreProxy_Props_Frozen_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripCoreProxy_Props_Frozen_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripCoreProxy_Props_MarkerStyle_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripCoreProxy_Props_MarkerStyle_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripCoreProxy_Props_PauseOnFail_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripCoreProxy_Props_PauseOnFail_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripCoreProxy_Props_TaskName_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripCoreProxy_Props_TaskName_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripImageViewerProxy_Description {
            get {
                return ResourceManager.GetString("CjsFilmstripImageViewerProxy_Description", resourceCulture);
            }
        }
        public static string CjsFilmstripImageViewerProxy_Props_AutoScroll_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripImageViewerProxy_Props_AutoScroll_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripImageViewerProxy_Props_AutoSelect_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripImageViewerProxy_Props_AutoSelect_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripImageViewerProxy_Props_Directory_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripImageViewerProxy_Props_Directory_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripImageViewerProxy_Props_RefreshInterval_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripImageViewerProxy_Props_RefreshInterval_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripImageViewerProxy_Props_SelectedView_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripImageViewerProxy_Props_SelectedView_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProgressBarProxy_Description {
            get {
                return ResourceManager.GetString("CjsFilmstripProgressBarProxy_Description", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Description {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Description", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_DelayToContinue_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_DelayToContinue_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_DisableWhenFrozen_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_DisableWhenFrozen_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_Frozen_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_Frozen_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_MarkerStyle_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_MarkerStyle_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_Opacity_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_Opacity_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_PauseOnFail_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_PauseOnFail_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_Rotation_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_Rotation_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_ShowControlButtons_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_ShowControlButtons_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_ShowStatusBar_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_ShowStatusBar_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_TabIndex_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_TabIndex_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripProxy_Props_TaskName_Category {
            get {
                return ResourceManager.GetString("CjsFilmstripProxy_Props_TaskName_Category", resourceCulture);
            }
        }
        public static string CjsFilmstripStatusBarProxy_Description {
            get {
                return ResourceManager.GetString("CjsFilmstripStatusBarProxy_Description", resourceCulture);
            }
        }
        public static string CjsFormattedLabelProxy_Description {
            get {
                return ResourceManager.GetString("CjsFormattedLabelProxy_Description", resourceCulture);
            }
        }
        public static string CjsFormattedLabelProxy_Props_Text_Category {
            get {
                return ResourceManager.GetString("CjsFormattedLabelProxy_Props_Text_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Description {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Description", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_Authorization_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_Authorization_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_BorderColor_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_BorderColor_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_BorderStyle_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_BorderStyle_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_CornerRadius_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_CornerRadius_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_CornerRadiusUnit_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_CornerRadiusUnit_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_DropShadow_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_DropShadow_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_Enabled_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_Enabled_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_Height_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_Height_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_Opacity_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_Opacity_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_Rotation_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_Rotation_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_TabIndex_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_TabIndex_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_ToolTip_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_ToolTip_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_Visible_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_Visible_Category", resourceCulture);
            }
        }
        public static string CjsGroupProxy_Props_Width_Category {
            get {
                return ResourceManager.GetString("CjsGroupProxy_Props_Width_Category", resourceCulture);
            }
        }
        public static string CjsHMIStatusProxy_Description {
            get {
                return ResourceManager.GetString("CjsHMIStatusProxy_Description", resourceCulture);
            }
        }
        public static string CjsHMIStatusProxy_Props_HideWhenReady_Category {
            get {
                return ResourceManager.GetString("CjsHMIStatusProxy_Props_HideWhenReady_Category", resourceCulture);
            }
        }
        public static string CjsHMIStatusProxy_Props_TabIndex_Category {
            get {
                return ResourceManager.GetString("CjsHMIStatusProxy_Props_TabIndex_Category", resourceCulture);
            }
        }
        public static string CjsHMIStatusProxy_Props_ToolTip_Category {
            get {
                return ResourceManager.GetString("CjsHMIStatusProxy_Props_ToolTip_Category", resourceCulture);
            }
        }
        public static string CjsImageProxy_Description {
            get {
                return ResourceManager.GetString("CjsImageProxy_Description", resourceCulture);
            }
        }
        public static string CjsImageProxy_Props_Height_Category {
            get {
                return ResourceManager.GetString("CjsImageProxy_Props_Height_Category", resourceCulture);
            }
        }
        public static string CjsImageProxy_Props_Resource_Category {
            get {
                return ResourceManager.GetString("CjsImageProxy_Props_Resource_Category", resourceCulture);
            }
        }
        public static string CjsImageProxy_Props_Width_Category {
            get {
                return ResourceManager.GetString("CjsImageProxy_Props_Width_Category", resourceCulture);
            }
        }
        public static string CjsLabelProxy_Description {
            get {
                return ResourceManager.GetString("CjsLabelProxy_Description", resourceCulture);
            }
        }
        public static string CjsLabelProxy_Props_BorderColor_Category {
            get {
                return ResourceManager.GetString("CjsLabelProxy_Props_BorderColor_Category", resourceCulture);
            }
        }
        public static string CjsLabelProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsLabelProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsLabelProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsLabelProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsLabelProxy_Props_PlainText_Category {
            get {
                return ResourceManager.GetString("CjsLabelProxy_Props_PlainText_Category", resourceCulture);
            }
        }
        public static string CjsLabelProxy_Props_Text_Category {
            get {
                return ResourceManager.GetString("CjsLabelProxy_Props_Text_Category", resourceCulture);
            }
        }
        public static string CjsLabelProxy_Props_TextAlignment_Category {
            get {
                return ResourceManager.GetString("CjsLabelProxy_Props_TextAlignment_Category", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Description {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Description", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Props_XAxis_Category {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Props_XAxis_Category", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Props_XLabel_Category {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Props_XLabel_Category", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Props_XLabelVisible_Category {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Props_XLabelVisible_Category", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Props_YLabel_Category {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Props_YLabel_Category", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Props_YLabelVisible_Category {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Props_YLabelVisible_Category", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Props_YRangeMax_Category {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Props_YRangeMax_Category", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Props_YRangeMaxEnabled_Category {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Props_YRangeMaxEnabled_Category", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Props_YRangeMin_Category {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Props_YRangeMin_Category", resourceCulture);
            }
        }
        public static string CjsLinearBaseChartProxy_Props_YRangeMinEnabled_Category {
            get {
                return ResourceManager.GetString("CjsLinearBaseChartProxy_Props_YRangeMinEnabled_Category", resourceCulture);
            }
        }
        public static string CjsListBoxProxy_Description {
            get {
                return ResourceManager.GetString("CjsListBoxProxy_Description", resourceCulture);
            }
        }
        public static string CjsListBoxProxy_Props_Bold_Category {
            get {
                return ResourceManager.GetString("CjsListBoxProxy_Props_Bold_Category", resourceCulture);
            }
        }
        public static string CjsListBoxProxy_Props_FontColor_Category {
            get {
                return ResourceManager.GetString("CjsListBoxProxy_Props_FontColor_Category", resourceCulture);
            }
        }
        public static string CjsListBoxProxy_Props_FontFamily_Category {
            get {
                return ResourceManager.GetString("CjsListBoxProxy_Props_FontFamily_Category", resourceCulture);
            }
        }
        public static string CjsListBoxProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsListBoxProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsListBoxProxy_Props_ShowScrollbar_Category {
            get {
                return ResourceManager.GetString("CjsListBoxProxy_Props_ShowScrollbar_Category", resourceCulture);
            }
        }
        public static string CjsLiveDisplayProxy_Description {
            get {
                return ResourceManager.GetString("CjsLiveDisplayProxy_Description", resourceCulture);
            }
        }
        public static string CjsLiveDisplayProxy_Props_Camera_Category {
            get {
                return ResourceManager.GetString("CjsLiveDisplayProxy_Props_Camera_Category", resourceCulture);
            }
        }
        public static string CjsLiveDisplayProxy_Props_ClickToEdit_Category {
            get {
                return ResourceManager.GetString("CjsLiveDisplayProxy_Props_ClickToEdit_Category", resourceCulture);
            }
        }
        public static string CjsLiveDisplayProxy_Props_EnableGraphics_Category {
            get {
                return ResourceManager.GetString("CjsLiveDisplayProxy_Props_EnableGraphics_Category", resourceCulture);
            }
        }
        public static string CjsLiveDisplayProxy_Props_SelectedGraphic_Category {
            get {
                return ResourceManager.GetString("CjsLiveDisplayProxy_Props_SelectedGraphic_Category", resourceCulture);
            }
        }
        public static string CjsLiveDisplayProxy_Props_SelectedHandle_Category {
            get {
                return ResourceManager.GetString("CjsLiveDisplayProxy_Props_SelectedHandle_Category", resourceCulture);
            }
        }
        public static string CjsLiveDisplayProxy_Props_ShowEditButtons_Category {
            get {
                return ResourceManager.GetString("CjsLiveDisplayProxy_Props_ShowEditButtons_Category", resourceCulture);
            }
        }
        public static string CjsLiveDisplayProxy_Props_Source_Category {
            get {
                return ResourceManager.GetString("CjsLiveDisplayProxy_Props_Source_Category", resourceCulture);
            }
        }
        public static string CjsMultilineTextBoxProxy_Description {
            get {
                return ResourceManager.GetString("CjsMultilineTextBoxProxy_Description", resourceCulture);
            }
        }
        public static string CjsMultilineTextBoxProxy_Props_BorderColor_Category {
            get {
                return ResourceManager.GetString("CjsMultilineTextBoxProxy_Props_BorderColor_Category", resourceCulture);
            }
        }
        public static string CjsMultilineTextBoxProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsMultilineTextBoxProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsMultilineTextBoxProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsMultilineTextBoxProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsMultilineTextBoxProxy_Props_MaxLength_Category {
            get {
                return ResourceManager.GetString("CjsMultilineTextBoxProxy_Props_MaxLength_Category", resourceCulture);
            }
        }
        public static string CjsMultilineTextBoxProxy_Props_Text_Category {
            get {
                return ResourceManager.GetString("CjsMultilineTextBoxProxy_Props_Text_Category", resourceCulture);
            }
        }
        public static string CjsMultilineTextBoxProxy_Props_TextAlignment_Category {
            get {
                return ResourceManager.GetString("CjsMultilineTextBoxProxy_Props_TextAlignment_Category", resourceCulture);
            }
        }
        public static string CjsMultiStatusProxy_Description {
            get {
                return ResourceManager.GetString("CjsMultiStatusProxy_Description", resourceCulture);
            }
        }
        public static string CjsMultiStatusProxy_Props_Count_Category {
            get {
                return ResourceManager.GetString("CjsMultiStatusProxy_Props_Count_Category", resourceCulture);
            }
        }
        public static string CjsMultiStatusProxy_Props_OffColor_Category {
            get {
                return ResourceManager.GetString("CjsMultiStatusProxy_Props_OffColor_Category", resourceCulture);
            }
        }
        public static string CjsMultiStatusProxy_Props_OffText_Category {
            get {
                return ResourceManager.GetString("CjsMultiStatusProxy_Props_OffText_Category", resourceCulture);
            }
        }
        public static string CjsMultiStatusProxy_Props_OnColor_Category {
            get {
                return ResourceManager.GetString("CjsMultiStatusProxy_Props_OnColor_Category", resourceCulture);
            }
        }
        public static string CjsMultiStatusProxy_Props_OnText_Category {
            get {
                return ResourceManager.GetString("CjsMultiStatusProxy_Props_OnText_Category", resourceCulture);
            }
        }
        public static string CjsMultiStatusProxy_Props_ReverseOrder_Category {
            get {
                return ResourceManager.GetString("CjsMultiStatusProxy_Props_ReverseOrder_Category", resourceCulture);
            }
        }
        public static string CjsMultiStatusProxy_Props_StartBit_Category {
            get {
                return ResourceManager.GetString("CjsMultiStatusProxy_Props_StartBit_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Description {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Description", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_BorderStyle_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_BorderStyle_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_Max_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_Max_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_MaxDecimals_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_MaxDecimals_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_Min_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_Min_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_Step_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_Step_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_TextAlignment_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_TextAlignment_Category", resourceCulture);
            }
        }
        public static string CjsNumericEntryProxy_Props_Value_Category {
            get {
                return ResourceManager.GetString("CjsNumericEntryProxy_Props_Value_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Description {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Description", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_Bold_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_Bold_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_FontColor_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_FontColor_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_FontFamily_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_FontFamily_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_Icon_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_Icon_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_IconColor_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_IconColor_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_OfflineColor_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_OfflineColor_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_OnlineColor_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_OnlineColor_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_Text_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_Text_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_TextAlignment_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_TextAlignment_Category", resourceCulture);
            }
        }
        public static string CjsOnlineOfflineProxy_Props_ToolTip_Category {
            get {
                return ResourceManager.GetString("CjsOnlineOfflineProxy_Props_ToolTip_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Description {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Description", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_BorderColor_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_BorderColor_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_BorderStyle_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_BorderStyle_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_CornerRadius_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_CornerRadius_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_CornerRadiusUnit_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_CornerRadiusUnit_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_DropShadow_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_DropShadow_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_PageName_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_PageName_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_Rotation_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_Rotation_Category", resourceCulture);
            }
        }
        public static string CjsPageContainerProxy_Props_ToolTip_Category {
            get {
                return ResourceManager.GetString("CjsPageContainerProxy_Props_ToolTip_Category", resourceCulture);
            }
        }
        public static string CjsPanelProxy_Description {
            get {
                return ResourceManager.GetString("CjsPanelProxy_Description", resourceCulture);
            }
        }
        public static string CjsPanelProxy_Props_Rotation_Category {
            get {
                return ResourceManager.GetString("CjsPanelProxy_Props_Rotation_Category", resourceCulture);
            }
        }
        public static string CjsPieChartProxy_Description {
            get {
                return ResourceManager.GetString("CjsPieChartProxy_Description", resourceCulture);
            }
        }
        public static string CjsProgressBarProxy_Description {
            get {
                return ResourceManager.GetString("CjsProgressBarProxy_Description", resourceCulture);
            }
        }
        public static string CjsProgressBarProxy_Props_BarColor_Category {
            get {
                return ResourceManager.GetString("CjsProgressBarProxy_Props_BarColor_Category", resourceCulture);
            }
        }
        public static string CjsProgressBarProxy_Props_BarCornerRadius_Category {
            get {
                return ResourceManager.GetString("CjsProgressBarProxy_Props_BarCornerRadius_Category", resourceCulture);
            }
        }
        public static string CjsProgressBarProxy_Props_BarCornerRadiusUnit_Category {
            get {
                return ResourceManager.GetString("CjsProgressBarProxy_Props_BarCornerRadiusUnit_Category", resourceCulture);
            }
        }
        public static string CjsProgressBarProxy_Props_Max_Category {
            get {
                return ResourceManager.GetString("CjsProgressBarProxy_Props_Max_Category", resourceCulture);
            }
        }
        public static string CjsProgressBarProxy_Props_Min_Category {
            get {
                return ResourceManager.GetString("CjsProgressBarProxy_Props_Min_Category", resourceCulture);
            }
        }
        public static string CjsProgressBarProxy_Props_Value_Category {
            get {
                return ResourceManager.GetString("CjsProgressBarProxy_Props_Value_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Description {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Description", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_BorderStyle_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_BorderStyle_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_Checked_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_Checked_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_CircleBackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_CircleBackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_CircleBorderColor_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_CircleBorderColor_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_GroupName_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_GroupName_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_MarkColor_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_MarkColor_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_Text_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_Text_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_TextAlignment_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_TextAlignment_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_TextPadding_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_TextPadding_Category", resourceCulture);
            }
        }
        public static string CjsRadioButtonProxy_Props_TextToRight_Category {
            get {
                return ResourceManager.GetString("CjsRadioButtonProxy_Props_TextToRight_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Description {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Description", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_Authorization_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_Authorization_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_Directory_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_Directory_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_Enabled_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_Enabled_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_EnableGraphics_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_EnableGraphics_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_EnableZoomLabel_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_EnableZoomLabel_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_FileSelectorVisible_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_FileSelectorVisible_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_Filter_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_Filter_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_OrderBy_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_OrderBy_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_SelectedImage_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_SelectedImage_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_ShowPanControl_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_ShowPanControl_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_ShowToolbar_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_ShowToolbar_Category", resourceCulture);
            }
        }
        public static string CjsRecordedImageViewerProxy_Props_ZoomLevel_Category {
            get {
                return ResourceManager.GetString("CjsRecordedImageViewerProxy_Props_ZoomLevel_Category", resourceCulture);
            }
        }
        public static string CjsRunEnabledStatusControlProxy_Description {
            get {
                return ResourceManager.GetString("CjsRunEnabledStatusControlProxy_Description", resourceCulture);
            }
        }
        public static string CjsRunEnabledStatusControlProxy_Props_Icon_Category {
            get {
                return ResourceManager.GetString("CjsRunEnabledStatusControlProxy_Props_Icon_Category", resourceCulture);
            }
        }
        public static string CjsRunEnabledStatusControlProxy_Props_Text_Category {
            get {
                return ResourceManager.GetString("CjsRunEnabledStatusControlProxy_Props_Text_Category", resourceCulture);
            }
        }
        public static string CjsRunPauseProxy_Description {
            get {
                return ResourceManager.GetString("CjsRunPauseProxy_Description", resourceCulture);
            }
        }
        public static string CjsRunPauseProxy_Props_CornerRadius_Category {
            get {
                return ResourceManager.GetString("CjsRunPauseProxy_Props_CornerRadius_Category", resourceCulture);
            }
        }
        public static string CjsRunPauseProxy_Props_CornerRadiusUnit_Category {
            get {
                return ResourceManager.GetString("CjsRunPauseProxy_Props_CornerRadiusUnit_Category", resourceCulture);
            }
        }
        public static string CjsRunPauseProxy_Props_HighlightColor_Category {
            get {
                return ResourceManager.GetString("CjsRunPauseProxy_Props_HighlightColor_Category", resourceCulture);
            }
        }
        public static string CjsRunPauseProxy_Props_TextAlignment_Category {
            get {
                return ResourceManager.GetString("CjsRunPauseProxy_Props_TextAlignment_Category", resourceCulture);
            }
        }
        public static string CjsRunPauseProxy_Props_ToolTip_Category {
            get {
                return ResourceManager.GetString("CjsRunPauseProxy_Props_ToolTip_Category", resourceCulture);
            }
        }
        public static string CjsScatterChartProxy_Description {
            get {
                return ResourceManager.GetString("CjsScatterChartProxy_Description", resourceCulture);
            }
        }
        public static string CjsSelectionBoxProxy_Description {
            get {
                return ResourceManager.GetString("CjsSelectionBoxProxy_Description", resourceCulture);
            }
        }
        public static string CjsSelectionBoxProxy_Props_Content_Category {
            get {
                return ResourceManager.GetString("CjsSelectionBoxProxy_Props_Content_Category", resourceCulture);
            }
        }
        public static string CjsSelectionBoxProxy_Props_CornerRadius_Category {
            get {
                return ResourceManager.GetString("CjsSelectionBoxProxy_Props_CornerRadius_Category", resourceCulture);
            }
        }
        public static string CjsSelectionBoxProxy_Props_CornerRadiusUnit_Category {
            get {
                return ResourceManager.GetString("CjsSelectionBoxProxy_Props_CornerRadiusUnit_Category", resourceCulture);
            }
        }
        public static string CjsSelectionBoxProxy_Props_DisplayColumn_Category {
            get {
                return ResourceManager.GetString("CjsSelectionBoxProxy_Props_DisplayColumn_Category", resourceCulture);
            }
        }
        public static string CjsSelectionBoxProxy_Props_SelectedIndex_Category {
            get {
                return ResourceManager.GetString("CjsSelectionBoxProxy_Props_SelectedIndex_Category", resourceCulture);
            }
        }
        public static string CjsSelectionBoxProxy_Props_SelectedValue_Category {
            get {
                return ResourceManager.GetString("CjsSelectionBoxProxy_Props_SelectedValue_Category", resourceCulture);
            }
        }
        public static string CjsSelectionBoxProxy_Props_ToolTip_Category {
            get {
                return ResourceManager.GetString("CjsSelectionBoxProxy_Props_ToolTip_Category", resourceCulture);
            }
        }
        public static string CjsSelectionBoxProxy_Props_ValueColumn_Category {
            get {
                return ResourceManager.GetString("CjsSelectionBoxProxy_Props_ValueColumn_Category", resourceCulture);
            }
        }
        public static string CjsSliderProxy_Description {
            get {
                return ResourceManager.GetString("CjsSliderProxy_Description", resourceCulture);
            }
        }
        public static string CjsSliderProxy_Props_Max_Category {
            get {
                return ResourceManager.GetString("CjsSliderProxy_Props_Max_Category", resourceCulture);
            }
        }
        public static string CjsSliderProxy_Props_Min_Category {
            get {
                return ResourceManager.GetString("CjsSliderProxy_Props_Min_Category", resourceCulture);
            }
        }
        public static string CjsSliderProxy_Props_Step_Category {
            get {
                return ResourceManager.GetString("CjsSliderProxy_Props_Step_Category", resourceCulture);
            }
        }
        public static string CjsSliderProxy_Props_ThumbColor_Category {
            get {
                return ResourceManager.GetString("CjsSliderProxy_Props_ThumbColor_Category", resourceCulture);
            }
        }
        public static string CjsSliderProxy_Props_ThumbCornerRadius_Category {
            get {
                return ResourceManager.GetString("CjsSliderProxy_Props_ThumbCornerRadius_Category", resourceCulture);
            }
        }
        public static string CjsSliderProxy_Props_ThumbCornerRadiusUnit_Category {
            get {
                return ResourceManager.GetString("CjsSliderProxy_Props_ThumbCornerRadiusUnit_Category", resourceCulture);
            }
        }
        public static string CjsSliderProxy_Props_ThumbSize_Category {
            get {
                return ResourceManager.GetString("CjsSliderProxy_Props_ThumbSize_Category", resourceCulture);
            }
        }
        public static string CjsSliderProxy_Props_Value_Category {
            get {
                return ResourceManager.GetString("CjsSliderProxy_Props_Value_Category", resourceCulture);
            }
        }
        public static string CjsStatusBaseProxy_Description {
            get {
                return ResourceManager.GetString("CjsStatusBaseProxy_Description", resourceCulture);
            }
        }
        public static string CjsStatusBaseProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsStatusBaseProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsStatusBaseProxy_Props_IconLineColor_Category {
            get {
                return ResourceManager.GetString("CjsStatusBaseProxy_Props_IconLineColor_Category", resourceCulture);
            }
        }
        public static string CjsStatusBaseProxy_Props_IconLineSize_Category {
            get {
                return ResourceManager.GetString("CjsStatusBaseProxy_Props_IconLineSize_Category", resourceCulture);
            }
        }
        public static string CjsStatusBaseProxy_Props_IconType_Category {
            get {
                return ResourceManager.GetString("CjsStatusBaseProxy_Props_IconType_Category", resourceCulture);
            }
        }
        public static string CjsStatusBaseProxy_Props_TextPadding_Category {
            get {
                return ResourceManager.GetString("CjsStatusBaseProxy_Props_TextPadding_Category", resourceCulture);
            }
        }
        public static string CjsStatusBaseProxy_Props_TextToRight_Category {
            get {
                return ResourceManager.GetString("CjsStatusBaseProxy_Props_TextToRight_Category", resourceCulture);
            }
        }
        public static string CjsStatusBaseProxy_Props_Value_Category {
            get {
                return ResourceManager.GetString("CjsStatusBaseProxy_Props_Value_Category", resourceCulture);
            }
        }
        public static string CjsStatusProxy_Description {
            get {
                return ResourceManager.GetString("CjsStatusProxy_Description", resourceCulture);
            }
        }
        public static string CjsStatusProxy_Props_NegativeColor_Category {
            get {
                return ResourceManager.GetString("CjsStatusProxy_Props_NegativeColor_Category", resourceCulture);
            }
        }
        public static string CjsStatusProxy_Props_NegativeText_Category {
            get {
                return ResourceManager.GetString("CjsStatusProxy_Props_NegativeText_Category", resourceCulture);
            }
        }
        public static string CjsStatusProxy_Props_PositiveColor_Category {
            get {
                return ResourceManager.GetString("CjsStatusProxy_Props_PositiveColor_Category", resourceCulture);
            }
        }
        public static string CjsStatusProxy_Props_PositiveText_Category {
            get {
                return ResourceManager.GetString("CjsStatusProxy_Props_PositiveText_Category", resourceCulture);
            }
        }
        public static string CjsStatusProxy_Props_ZeroColor_Category {
            get {
                return ResourceManager.GetString("CjsStatusProxy_Props_ZeroColor_Category", resourceCulture);
            }
        }
        public static string CjsStatusProxy_Props_ZeroText_Category {
            get {
                return ResourceManager.GetString("CjsStatusProxy_Props_ZeroText_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Description {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Description", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_BorderColor_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_BorderColor_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_BorderStyle_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_BorderStyle_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_CornerRadius_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_CornerRadius_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_CornerRadiusUnit_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_CornerRadiusUnit_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_DropShadow_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_DropShadow_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_FillColor_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_FillColor_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_LineColor_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_LineColor_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_LineWidth_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_LineWidth_Category", resourceCulture);
            }
        }
        public static string CjsSVGEllipseProxy_Props_TabIndex_Category {
            get {
                return ResourceManager.GetString("CjsSVGEllipseProxy_Props_TabIndex_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Description {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Description", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_BeginArrow_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_BeginArrow_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_Enabled_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_Enabled_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_EndArrow_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_EndArrow_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_Height_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_Height_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_LineColor_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_LineColor_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_LineWidth_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_LineWidth_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_Opacity_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_Opacity_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_Visible_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_Visible_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_Width_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_Width_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_X_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_X_Category", resourceCulture);
            }
        }
        public static string CjsSVGLineProxy_Props_Y_Category {
            get {
                return ResourceManager.GetString("CjsSVGLineProxy_Props_Y_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Description {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Description", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_BorderColor_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_BorderColor_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_BorderStyle_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_BorderStyle_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_CornerRadius_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_CornerRadius_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_CornerRadiusUnit_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_CornerRadiusUnit_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_DropShadow_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_DropShadow_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_FillColor_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_FillColor_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_LineColor_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_LineColor_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_LineWidth_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_LineWidth_Category", resourceCulture);
            }
        }
        public static string CjsSVGRectangleProxy_Props_TabIndex_Category {
            get {
                return ResourceManager.GetString("CjsSVGRectangleProxy_Props_TabIndex_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Description {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Description", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_Bold_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_Bold_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_CellBorderColor_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_CellBorderColor_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_CellBorderSize_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_CellBorderSize_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_CellBorderStyle_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_CellBorderStyle_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_FontColor_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_FontColor_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_FontFamily_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_FontFamily_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_HeaderBackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_HeaderBackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_HeaderFontColor_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_HeaderFontColor_Category", resourceCulture);
            }
        }
        public static string CjsTableBaseProxy_Props_Readonly_Category {
            get {
                return ResourceManager.GetString("CjsTableBaseProxy_Props_Readonly_Category", resourceCulture);
            }
        }
        public static string CjsTextBoxProxy_Description {
            get {
                return ResourceManager.GetString("CjsTextBoxProxy_Description", resourceCulture);
            }
        }
        public static string CjsTextBoxProxy_Props_BorderColor_Category {
            get {
                return ResourceManager.GetString("CjsTextBoxProxy_Props_BorderColor_Category", resourceCulture);
            }
        }
        public static string CjsTextBoxProxy_Props_BorderSize_Category {
            get {
                return ResourceManager.GetString("CjsTextBoxProxy_Props_BorderSize_Category", resourceCulture);
            }
        }
        public static string CjsTextBoxProxy_Props_FontSize_Category {
            get {
                return ResourceManager.GetString("CjsTextBoxProxy_Props_FontSize_Category", resourceCulture);
            }
        }
        public static string CjsTextBoxProxy_Props_MaxLength_Category {
            get {
                return ResourceManager.GetString("CjsTextBoxProxy_Props_MaxLength_Category", resourceCulture);
            }
        }
        public static string CjsTextBoxProxy_Props_Password_Category {
            get {
                return ResourceManager.GetString("CjsTextBoxProxy_Props_Password_Category", resourceCulture);
            }
        }
        public static string CjsTextBoxProxy_Props_Text_Category {
            get {
                return ResourceManager.GetString("CjsTextBoxProxy_Props_Text_Category", resourceCulture);
            }
        }
        public static string CjsTextBoxProxy_Props_TextAlignment_Category {
            get {
                return ResourceManager.GetString("CjsTextBoxProxy_Props_TextAlignment_Category", resourceCulture);
            }
        }
        public static string CjsToggleButtonProxy_Description {
            get {
                return ResourceManager.GetString("CjsToggleButtonProxy_Description", resourceCulture);
            }
        }
        public static string CjsToggleButtonProxy_Props_BackgroundColor_Category {
            get {
                return ResourceManager.GetString("CjsToggleButtonProxy_Props_BackgroundColor_Category", resourceCulture);
            }
        }
        public static string CjsToggleButtonProxy_Props_ClickCommand_Category {
            get {
                return ResourceManager.GetString("CjsToggleButtonProxy_Props_ClickCommand_Category", resourceCulture);
            }
        }
        public static string CjsTrendChartProxy_Description {
            get {
                return ResourceManager.GetString("CjsTrendChartProxy_Description", resourceCulture);
            }
        }
        public static string CjsTrendChartProxy_Props_HighRegionDeviderCaption_Category {
            get {
                return ResourceManager.GetString("CjsTrendChartProxy_Props_HighRegionDeviderCaption_Category", resourceCulture);
            }
        }
        public static string CjsTrendChartProxy_Props_IsLowerRegionEnabled_Category {
            get {
                return ResourceManager.GetString("CjsTrendChartProxy_Props_IsLowerRegionEnabled_Category", resourceCulture);
            }
        }
        public static string CjsTrendChartProxy_Props_IsUpperRegionEnabled_Category {
            get {
                return ResourceManager.GetString("CjsTrendChartProxy_Props_IsUpperRegionEnabled_Category", resourceCulture);
            }
        }
        public static string CjsTrendChartProxy_Props_LinesEnabled_Category {
            get {
                return ResourceManager.GetString("CjsTrendChartProxy_Props_LinesEnabled_Category", resourceCulture);
            }
        }
        public static string CjsTrendChartProxy_Props_LowRegionDeviderCaption_Category {
            get {
                return ResourceManager.GetString("CjsTrendChartProxy_Props_LowRegionDeviderCaption_Category", resourceCulture);
            }
        }
        public static string CjsTrendChartProxy_Props_YRegionLowerBound_Category {
            get {
                return ResourceManager.GetString("CjsTrendChartProxy_Props_YRegionLowerBound_Category", resourceCulture);
            }
        }
        public static string CjsTrendChartProxy_Props_YRegionUpperBound_Category {
            get {
                return ResourceManager.GetString("CjsTrendChartProxy_Props_YRegionUpperBound_Category", resourceCulture);
            }
        }
    }
}
