namespace Cognex.Explorer {
    public partial class IconResources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xConnectFailureDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xConnectFailureDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xConnectSuccess_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xConnectSuccess_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xConnectSuccess_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xConnectSuccess_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xConnectSuccessDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xConnectSuccessDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xConnectSuccessDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xConnectSuccessDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xDualCameras_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xDualCameras_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xDualCameras_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xDualCameras_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xDualCamerasDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xDualCamerasDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xDualCamerasDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xDualCamerasDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xEditSensor2_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xEditSensor2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xEditSensor2_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xEditSensor2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xEditSensor2Disabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xEditSensor2Disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xEditSensor2Disabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xEditSensor2Disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xLock_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xLock_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xLock_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xLock_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xLockDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xLockDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xLockDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xLockDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xMenu_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xMenu_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xMenu_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xMenu_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xMenuDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xMenuDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xMenuDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xMenuDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xOPC_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xOPC_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xOPC_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xOPC_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xOPCDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xOPCDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xOPCDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xOPCDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xRemoveSensor2_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xRemoveSensor2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xRemoveSensor2_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xRemoveSensor2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xRemoveSensor2Disabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xRemoveSensor2Disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xRemoveSensor2Disabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xRemoveSensor2Disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xResumeInsight_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xResumeInsight_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xResumeInsight_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xResumeInsight_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xResumeInsightDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xResumeInsightDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xResumeInsightDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xResumeInsightDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xSingleCamera_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xSingleCamera_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xSingleCamera_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xSingleCamera_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xSingleCamera2_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xSingleCamera2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xSingleCamera2_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xSingleCamera2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xSingleCamera2Disabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xSingleCamera2Disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xSingleCamera2Disabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xSingleCamera2Disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xSingleCameraDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xSingleCameraDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xSingleCameraDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xSingleCameraDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xTag_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xTag_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xTag_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xTag_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xTagDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xTagDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xTagDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xTagDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xTagUnavailable_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xTagUnavailable_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xTagUnavailable_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xTagUnavailable_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xTagUnavailableDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xTagUnavailableDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xTagUnavailableDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xTagUnavailableDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xUnlock_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xUnlock_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xUnlock_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xUnlock_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xUnlockDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opc_xUnlockDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opc_xUnlockDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opc_xUnlockDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddAllTags_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddAllTags_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddAllTags_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddAllTags_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddAllTagsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddAllTagsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddAllTagsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddAllTagsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddJobTags_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddJobTags_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddJobTags_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddJobTags_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddJobTagsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddJobTagsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddJobTagsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddJobTagsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddSelectedTags_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddSelectedTags_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddSelectedTags_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddSelectedTags_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddSelectedTagsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddSelectedTagsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_AddSelectedTagsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_AddSelectedTagsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_Next_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_Next_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_Next_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_Next_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_NextDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_NextDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_NextDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_NextDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_NextView_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_NextView_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_NextView_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_NextView_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_NextViewDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_NextViewDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opcaddtags_NextViewDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("opcaddtags_NextViewDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_Pause_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_Pause_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_Pause_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_Pause_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PauseDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PauseDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PauseDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PauseDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_Play_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_Play_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_Play_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_Play_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayFirst_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayFirst_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayFirst_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayFirst_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayFirstDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayFirstDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayFirstDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayFirstDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayLast_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayLast_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayLast_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayLast_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayLastDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayLastDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayLastDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayLastDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayNext_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayNext_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayNext_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayNext_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayNextDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayNextDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayNextDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayNextDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayPrevious_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayPrevious_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayPrevious_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayPrevious_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayPreviousDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayPreviousDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayPreviousDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayPreviousDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayView_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayView_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayView_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayView_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayViewDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayViewDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_PlayViewDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_PlayViewDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_Record_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_Record_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_Record_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_Record_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_RecordDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_RecordDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_RecordDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_RecordDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_RecordPlaybackOptions_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_RecordPlaybackOptions_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_RecordPlaybackOptions_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_RecordPlaybackOptions_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_RecordPlaybackOptionsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_RecordPlaybackOptionsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_RecordPlaybackOptionsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_RecordPlaybackOptionsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_Stop_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_Stop_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_Stop_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_Stop_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_StopDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_StopDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_StopDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_StopDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_xRecordStar_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_xRecordStar_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_xRecordStar_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_xRecordStar_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_xRecordStarDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("recorder_xRecordStarDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap recorder_xRecordStarDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("recorder_xRecordStarDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Restarting {
            get {
                object obj = ResourceManager.GetObject("Restarting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_bad_16 {
            get {
                object obj = ResourceManager.GetObject("results_bad_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_badDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("results_badDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_configure_16 {
            get {
                object obj = ResourceManager.GetObject("results_configure_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_configureDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("results_configureDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("results_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_disabledDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("results_disabledDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_good_16 {
            get {
                object obj = ResourceManager.GetObject("results_good_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_goodDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("results_goodDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_LedFail_16 {
            get {
                object obj = ResourceManager.GetObject("results_LedFail_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_LedFailStale_16 {
            get {
                object obj = ResourceManager.GetObject("results_LedFailStale_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_LedNone_16 {
            get {
                object obj = ResourceManager.GetObject("results_LedNone_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_LedNoneStale_16 {
            get {
                object obj = ResourceManager.GetObject("results_LedNoneStale_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_LedPass_16 {
            get {
                object obj = ResourceManager.GetObject("results_LedPass_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_LedPassAndFail_16 {
            get {
                object obj = ResourceManager.GetObject("results_LedPassAndFail_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_LedPassStale_16 {
            get {
                object obj = ResourceManager.GetObject("results_LedPassStale_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap results_mix_16 {
            get {
                object obj = ResourceManager.GetObject("results_mix_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
