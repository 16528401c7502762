namespace Cognex.Explorer {
    public partial class IconResources {
        
        public static System.Drawing.Bitmap results_mixDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("results_mixDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap results_new_16 {
            get {
                object obj = ResourceManager.GetObject("results_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap results_newDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("results_newDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_PaintBrush_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_PaintBrush_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_PaintBrush_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_PaintBrush_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_PaintBrushDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_PaintBrushDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_PaintBrushDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_PaintBrushDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_ResultsQueueSettings_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_ResultsQueueSettings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_ResultsQueueSettings_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_ResultsQueueSettings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_ResultsQueueSettingsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_ResultsQueueSettingsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_ResultsQueueSettingsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_ResultsQueueSettingsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_ShowFilmstrip_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_ShowFilmstrip_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_ShowFilmstrip_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_ShowFilmstrip_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_ShowFilmstripDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_ShowFilmstripDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_ShowFilmstripDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_ShowFilmstripDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFile_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFile_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFile_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFile_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFileDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFileDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFileDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFileDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFileLoad_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFileLoad_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFileLoad_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFileLoad_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFileLoadDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFileLoadDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFileLoadDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFileLoadDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmDelete_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmDelete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmDelete_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmDelete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmDeleteDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmDeleteDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmDeleteDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmDeleteDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmRefresh_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmRefresh_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmRefresh_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmRefresh_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmRefreshDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmRefreshDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmRefreshDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmRefreshDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmSave_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmSave_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmSave_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmSave_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmSaveDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmSaveDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xFilmSaveDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xFilmSaveDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImage_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImage_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImage_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImage_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageDelete_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageDelete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageDelete_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageDelete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageDeleteDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageDeleteDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageDeleteDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageDeleteDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageFirst_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageFirst_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageFirst_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageFirst_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageFirstDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageFirstDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageFirstDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageFirstDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageLast_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageLast_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageLast_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageLast_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageLastDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageLastDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageLastDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageLastDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageNext_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageNext_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageNext_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageNext_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageNextDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageNextDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImageNextDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImageNextDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImagePrevious_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImagePrevious_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImagePrevious_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImagePrevious_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImagePreviousDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImagePreviousDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xImagePreviousDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xImagePreviousDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xLockImage_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xLockImage_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xLockImage_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xLockImage_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xLockImageDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xLockImageDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xLockImageDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xLockImageDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xSpreadsheet_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xSpreadsheet_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xSpreadsheet_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xSpreadsheet_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xSpreadsheetDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xSpreadsheetDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resultsqueue_xSpreadsheetDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("resultsqueue_xSpreadsheetDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sensorMissing_16 {
            get {
                object obj = ResourceManager.GetObject("sensorMissing_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sensorMissing_32 {
            get {
                object obj = ResourceManager.GetObject("sensorMissing_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ServerError {
            get {
                object obj = ResourceManager.GetObject("ServerError", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ServerOk {
            get {
                object obj = ResourceManager.GetObject("ServerOk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ServerWarning {
            get {
                object obj = ResourceManager.GetObject("ServerWarning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slave5000_16 {
            get {
                object obj = ResourceManager.GetObject("slave5000_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slave5000_32 {
            get {
                object obj = ResourceManager.GetObject("slave5000_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slave5000Connected_16 {
            get {
                object obj = ResourceManager.GetObject("slave5000Connected_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slave5000Connected_32 {
            get {
                object obj = ResourceManager.GetObject("slave5000Connected_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slave5000Mconfig_16 {
            get {
                object obj = ResourceManager.GetObject("slave5000Mconfig_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slave5000Mconfig_32 {
            get {
                object obj = ResourceManager.GetObject("slave5000Mconfig_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveEZ_16 {
            get {
                object obj = ResourceManager.GetObject("slaveEZ_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveEZ_32 {
            get {
                object obj = ResourceManager.GetObject("slaveEZ_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveEZConnected_16 {
            get {
                object obj = ResourceManager.GetObject("slaveEZConnected_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveEZConnected_32 {
            get {
                object obj = ResourceManager.GetObject("slaveEZConnected_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveEZMconfig_16 {
            get {
                object obj = ResourceManager.GetObject("slaveEZMconfig_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveEZMconfig_32 {
            get {
                object obj = ResourceManager.GetObject("slaveEZMconfig_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveMicro_16 {
            get {
                object obj = ResourceManager.GetObject("slaveMicro_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveMicro_32 {
            get {
                object obj = ResourceManager.GetObject("slaveMicro_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveMicroConnected_16 {
            get {
                object obj = ResourceManager.GetObject("slaveMicroConnected_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveMicroConnected_32 {
            get {
                object obj = ResourceManager.GetObject("slaveMicroConnected_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveMicroMconfig_16 {
            get {
                object obj = ResourceManager.GetObject("slaveMicroMconfig_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap slaveMicroMconfig_32 {
            get {
                object obj = ResourceManager.GetObject("slaveMicroMconfig_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap statusChk40Not {
            get {
                object obj = ResourceManager.GetObject("statusChk40Not", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap statusChk40Ok {
            get {
                object obj = ResourceManager.GetObject("statusChk40Ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap statusChk40Warn {
            get {
                object obj = ResourceManager.GetObject("statusChk40Warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap statusGeo40Not {
            get {
                object obj = ResourceManager.GetObject("statusGeo40Not", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap statusGeo40Ok {
            get {
                object obj = ResourceManager.GetObject("statusGeo40Ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap statusGeo40Warn {
            get {
                object obj = ResourceManager.GetObject("statusGeo40Warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap statusOk40Not {
            get {
                object obj = ResourceManager.GetObject("statusOk40Not", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap statusOk40Ok {
            get {
                object obj = ResourceManager.GetObject("statusOk40Ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap statusOk40Warn {
            get {
                object obj = ResourceManager.GetObject("statusOk40Warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Backup_16 {
            get {
                object obj = ResourceManager.GetObject("system_Backup_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Backup_32 {
            get {
                object obj = ResourceManager.GetObject("system_Backup_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Backup2_16 {
            get {
                object obj = ResourceManager.GetObject("system_Backup2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Backup2_32 {
            get {
                object obj = ResourceManager.GetObject("system_Backup2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Backup2Disabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_Backup2Disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Backup2Disabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_Backup2Disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_BackupDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_BackupDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_BackupDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_BackupDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CameraConnectionMgr_16 {
            get {
                object obj = ResourceManager.GetObject("system_CameraConnectionMgr_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CameraConnectionMgr_32 {
            get {
                object obj = ResourceManager.GetObject("system_CameraConnectionMgr_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CameraConnectionMgrDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_CameraConnectionMgrDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CameraConnectionMgrDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_CameraConnectionMgrDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Cancel_16 {
            get {
                object obj = ResourceManager.GetObject("system_Cancel_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Cancel_32 {
            get {
                object obj = ResourceManager.GetObject("system_Cancel_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CancelDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_CancelDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CancelDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_CancelDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CreateReport_16 {
            get {
                object obj = ResourceManager.GetObject("system_CreateReport_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CreateReport_32 {
            get {
                object obj = ResourceManager.GetObject("system_CreateReport_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CreateReportDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_CreateReportDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_CreateReportDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_CreateReportDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_DateTimeSettings_16 {
            get {
                object obj = ResourceManager.GetObject("system_DateTimeSettings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_DateTimeSettings_32 {
            get {
                object obj = ResourceManager.GetObject("system_DateTimeSettings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_DateTimeSettingsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_DateTimeSettingsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_DateTimeSettingsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_DateTimeSettingsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Emulator_16 {
            get {
                object obj = ResourceManager.GetObject("system_Emulator_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_Emulator_32 {
            get {
                object obj = ResourceManager.GetObject("system_Emulator_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_EmulatorDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_EmulatorDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_EmulatorDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_EmulatorDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_EmulatorShowingView_16 {
            get {
                object obj = ResourceManager.GetObject("system_EmulatorShowingView_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_EmulatorShowingView_32 {
            get {
                object obj = ResourceManager.GetObject("system_EmulatorShowingView_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_EmulatorShowingViewDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_EmulatorShowingViewDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_EmulatorShowingViewDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_EmulatorShowingViewDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap system_FolderClosed_16 {
            get {
                object obj = ResourceManager.GetObject("system_FolderClosed_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
