namespace Cognex.Explorer {
    public partial class IconResources {
        public static System.Drawing.Bitmap system_FolderClosed_32 {
            get {
                object obj = ResourceManager.GetObject("system_FolderClosed_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_FolderClosedDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_FolderClosedDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_FolderClosedDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_FolderClosedDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_FolderOpen_16 {
            get {
                object obj = ResourceManager.GetObject("system_FolderOpen_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_FolderOpen_32 {
            get {
                object obj = ResourceManager.GetObject("system_FolderOpen_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_FolderOpenDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_FolderOpenDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_FolderOpenDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_FolderOpenDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_Help_16 {
            get {
                object obj = ResourceManager.GetObject("system_Help_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_Help_32 {
            get {
                object obj = ResourceManager.GetObject("system_Help_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_HelpDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_HelpDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_HelpDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_HelpDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_HostsNetFile_16 {
            get {
                object obj = ResourceManager.GetObject("system_HostsNetFile_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_HostsNetFile_32 {
            get {
                object obj = ResourceManager.GetObject("system_HostsNetFile_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_HostsNetFileDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_HostsNetFileDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_HostsNetFileDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_HostsNetFileDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_JobFile_16 {
            get {
                object obj = ResourceManager.GetObject("system_JobFile_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_JobFile_32 {
            get {
                object obj = ResourceManager.GetObject("system_JobFile_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_JobFileDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_JobFileDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_JobFileDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_JobFileDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_LogOn_16 {
            get {
                object obj = ResourceManager.GetObject("system_LogOn_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_LogOn_32 {
            get {
                object obj = ResourceManager.GetObject("system_LogOn_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_LogOnDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_LogOnDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_LogOnDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_LogOnDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_NetworkSettings_16 {
            get {
                object obj = ResourceManager.GetObject("system_NetworkSettings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_NetworkSettings_32 {
            get {
                object obj = ResourceManager.GetObject("system_NetworkSettings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_NetworkSettingsDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_NetworkSettingsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_NetworkSettingsDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_NetworkSettingsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OcvFontFolderClosed_16 {
            get {
                object obj = ResourceManager.GetObject("system_OcvFontFolderClosed_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OcvFontFolderClosed_32 {
            get {
                object obj = ResourceManager.GetObject("system_OcvFontFolderClosed_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OcvFontFolderClosedDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_OcvFontFolderClosedDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OcvFontFolderClosedDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_OcvFontFolderClosedDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OcvFontFolderOpen_16 {
            get {
                object obj = ResourceManager.GetObject("system_OcvFontFolderOpen_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OcvFontFolderOpen_32 {
            get {
                object obj = ResourceManager.GetObject("system_OcvFontFolderOpen_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OcvFontFolderOpenDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_OcvFontFolderOpenDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OcvFontFolderOpenDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_OcvFontFolderOpenDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OK_16 {
            get {
                object obj = ResourceManager.GetObject("system_OK_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OK_32 {
            get {
                object obj = ResourceManager.GetObject("system_OK_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OKDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_OKDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OKDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_OKDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OnlineMode_16 {
            get {
                object obj = ResourceManager.GetObject("system_OnlineMode_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OnlineMode_32 {
            get {
                object obj = ResourceManager.GetObject("system_OnlineMode_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OnlineModeDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_OnlineModeDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OnlineModeDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_OnlineModeDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OnlineSupport_16 {
            get {
                object obj = ResourceManager.GetObject("system_OnlineSupport_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OnlineSupport_32 {
            get {
                object obj = ResourceManager.GetObject("system_OnlineSupport_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OnlineSupportDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_OnlineSupportDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_OnlineSupportDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_OnlineSupportDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ProcSetFile_16 {
            get {
                object obj = ResourceManager.GetObject("system_ProcSetFile_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ProcSetFile_32 {
            get {
                object obj = ResourceManager.GetObject("system_ProcSetFile_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ProcSetFileDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_ProcSetFileDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ProcSetFileDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_ProcSetFileDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ProtectJob_16 {
            get {
                object obj = ResourceManager.GetObject("system_ProtectJob_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ProtectJob_32 {
            get {
                object obj = ResourceManager.GetObject("system_ProtectJob_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ProtectJobDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_ProtectJobDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ProtectJobDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_ProtectJobDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_RedXMark_16 {
            get {
                object obj = ResourceManager.GetObject("system_RedXMark_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_RedXMark_32 {
            get {
                object obj = ResourceManager.GetObject("system_RedXMark_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_RedXMarkDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_RedXMarkDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_RedXMarkDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_RedXMarkDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_RemoteJobServer_16 {
            get {
                object obj = ResourceManager.GetObject("system_RemoteJobServer_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_RemoteJobServer_32 {
            get {
                object obj = ResourceManager.GetObject("system_RemoteJobServer_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_Restore_16 {
            get {
                object obj = ResourceManager.GetObject("system_Restore_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_Restore_32 {
            get {
                object obj = ResourceManager.GetObject("system_Restore_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_RestoreDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_RestoreDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_RestoreDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_RestoreDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_UnProtectJob_16 {
            get {
                object obj = ResourceManager.GetObject("system_UnProtectJob_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_UnProtectJob_32 {
            get {
                object obj = ResourceManager.GetObject("system_UnProtectJob_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_UnProtectJobDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_UnProtectJobDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_UnProtectJobDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_UnProtectJobDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_UserList_16 {
            get {
                object obj = ResourceManager.GetObject("system_UserList_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_UserList_32 {
            get {
                object obj = ResourceManager.GetObject("system_UserList_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_UserListDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_UserListDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_UserListDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_UserListDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ViewNetwork_16 {
            get {
                object obj = ResourceManager.GetObject("system_ViewNetwork_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ViewNetwork_32 {
            get {
                object obj = ResourceManager.GetObject("system_ViewNetwork_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ViewNetworkDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_ViewNetworkDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_ViewNetworkDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_ViewNetworkDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xBack_16 {
            get {
                object obj = ResourceManager.GetObject("system_xBack_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xBack_32 {
            get {
                object obj = ResourceManager.GetObject("system_xBack_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xBackDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xBackDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xBackDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xBackDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xCameraConnectionMgr2_16 {
            get {
                object obj = ResourceManager.GetObject("system_xCameraConnectionMgr2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xCameraConnectionMgr2_32 {
            get {
                object obj = ResourceManager.GetObject("system_xCameraConnectionMgr2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xCameraConnectionMgr2Disabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xCameraConnectionMgr2Disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xCameraConnectionMgr2Disabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xCameraConnectionMgr2Disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xFind_16 {
            get {
                object obj = ResourceManager.GetObject("system_xFind_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xFind_32 {
            get {
                object obj = ResourceManager.GetObject("system_xFind_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xFindDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xFindDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xFindDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xFindDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xGrayedCamera_16 {
            get {
                object obj = ResourceManager.GetObject("system_xGrayedCamera_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xGrayedCamera_32 {
            get {
                object obj = ResourceManager.GetObject("system_xGrayedCamera_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xGrayedCameraDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xGrayedCameraDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xGrayedCameraDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xGrayedCameraDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xGrayedCameraGrid_16 {
            get {
                object obj = ResourceManager.GetObject("system_xGrayedCameraGrid_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xGrayedCameraGrid_32 {
            get {
                object obj = ResourceManager.GetObject("system_xGrayedCameraGrid_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xGrayedCameraGridDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xGrayedCameraGridDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xGrayedCameraGridDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xGrayedCameraGridDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xHostNetFile2_16 {
            get {
                object obj = ResourceManager.GetObject("system_xHostNetFile2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xHostNetFile2_32 {
            get {
                object obj = ResourceManager.GetObject("system_xHostNetFile2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xHostNetFile2Disabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xHostNetFile2Disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xHostNetFile2Disabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xHostNetFile2Disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xInsightIcon_16 {
            get {
                object obj = ResourceManager.GetObject("system_xInsightIcon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xInsightIcon_32 {
            get {
                object obj = ResourceManager.GetObject("system_xInsightIcon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xInsightIconDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xInsightIconDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xInsightIconDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xInsightIconDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xMenu_16 {
            get {
                object obj = ResourceManager.GetObject("system_xMenu_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xMenu_32 {
            get {
                object obj = ResourceManager.GetObject("system_xMenu_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xMenuDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xMenuDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xMenuDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xMenuDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xNewFolder_16 {
            get {
                object obj = ResourceManager.GetObject("system_xNewFolder_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xNewFolder_32 {
            get {
                object obj = ResourceManager.GetObject("system_xNewFolder_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xNewFolderDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xNewFolderDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xNewFolderDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xNewFolderDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xPassword_16 {
            get {
                object obj = ResourceManager.GetObject("system_xPassword_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xPassword_32 {
            get {
                object obj = ResourceManager.GetObject("system_xPassword_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xPasswordDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xPasswordDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xPasswordDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xPasswordDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xRestore2_16 {
            get {
                object obj = ResourceManager.GetObject("system_xRestore2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xRestore2_32 {
            get {
                object obj = ResourceManager.GetObject("system_xRestore2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xRestore2Disabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xRestore2Disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xRestore2Disabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xRestore2Disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xSpreadsheet_16 {
            get {
                object obj = ResourceManager.GetObject("system_xSpreadsheet_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xSpreadsheet_32 {
            get {
                object obj = ResourceManager.GetObject("system_xSpreadsheet_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xSpreadsheetDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xSpreadsheetDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xSpreadsheetDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xSpreadsheetDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xUpload_16 {
            get {
                object obj = ResourceManager.GetObject("system_xUpload_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xUpload_32 {
            get {
                object obj = ResourceManager.GetObject("system_xUpload_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xUploadDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("system_xUploadDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap system_xUploadDisabled_32 {
            get {
                object obj = ResourceManager.GetObject("system_xUploadDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap tile_Cascade_16 {
            get {
                object obj = ResourceManager.GetObject("tile_Cascade_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap tile_CascadeDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("tile_CascadeDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap tile_TileHorizontally_16 {
            get {
                object obj = ResourceManager.GetObject("tile_TileHorizontally_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap tile_TileHorizontallyDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("tile_TileHorizontallyDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap tile_TileVertically_16 {
            get {
                object obj = ResourceManager.GetObject("tile_TileVertically_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap tile_TileVerticallyDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("tile_TileVerticallyDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap validation_BatchRun {
            get {
                object obj = ResourceManager.GetObject("validation_BatchRun", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
