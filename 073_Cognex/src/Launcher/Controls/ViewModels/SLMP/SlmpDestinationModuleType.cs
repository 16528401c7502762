using Cognex.Common.Localization;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    /// <summary>
    /// Direct connections into the controller require a destination module id
    /// </summary>
    [DefaultResourceManager(typeof(Properties.Resources))]
    public enum SlmpDestinationModuleType
    {
        /// <summary>
        /// Local Station (module unit).
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.LocalStationModuleType))]
        LocalStation = 0x3FF,

        /// <summary>
        /// Control system CPU module.
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.ControlSystemCpuModuleType))]
        ControlSystemCPU = 0x3D0,

        /// <summary>
        /// Standby system CPU module.
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.StandbySystemCpuModuleType))]
        StandbySystemCPU = 0x3D1,

        /// <summary>
        /// System A CPU module.
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.SystemACpuModuleType))]
        SystemACPU = 0x3D2,

        /// <summary>
        /// System B CPU module.
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.SystemBCpuModuleType))]
        SystemBCPU = 0x3D3,

        /// <summary>
        /// CPU No.1 (CPU shared memory).
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.Cpu1ModuleType))]
        CPU1 = 0x3E0,

        /// <summary>
        /// CPU No.2 (CPU shared memory).
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.Cpu2ModuleType))]
        CPU2 = 0x3E1,

        /// <summary>
        /// CPU No.3 (CPU shared memory).
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.Cpu3ModuleType))]
        CPU3 = 0x3E2,

        /// <summary>
        /// CPU No.4 (CPU shared memory).
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.Cpu4ModuleType))]
        CPU4 = 0x3E3
    }
}
