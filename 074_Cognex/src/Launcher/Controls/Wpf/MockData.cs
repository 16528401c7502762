/*
 * Gives the launcher controls one static slot for each of a set of view model types, plus a string
 * key/value pair, so any code in the process can read them by name without holding an instance.
 * Every property can be read publicly but set only from inside this class. All accessors are
 * marked so the JIT does not inline them.
 */
using Cognex.Launcher.Controls.ViewModels;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.Wpf
{
    /// <summary>
    /// Because the class is static it has no instances, so each property is a single value shared
    /// by every reader in the process.
    /// </summary>
    public static class MockData
    {
        #region Properties stuff

        /// <summary>
        /// With NoInlining on both accessors, the JIT keeps every get and set as a real method call
        /// instead of folding the backing-field access into the caller. Each property below follows
        /// the same pattern. Until this class assigns a value, the property reads null.
        /// </summary>
        public static DeviceViewModel DeviceViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static RestartViewModel RestartViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// Callers must use the property name exactly as spelled here, which is not the same as its
        /// type name.
        /// </summary>
        public static FirmwareUpdateViewModel FirwmareUpdateViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        
        public static TimeConfigurationViewModel TimeConfigurationViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static FactoryProtocolsViewModel FactoryProtocolViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static NetworkViewModel NetworkViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static ResetPasswordViewModel ResetPasswordViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static ResetToFactoryDefaultsViewModel ResetToFactoryDefaultsViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// The property name differs from its type name, so references go through
        /// UserConfiguration, not the type's name.
        /// </summary>
        public static UserConfigurationViewModel UserConfiguration { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static BackupViewModel BackupViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static RestoreOneViewModel RestoreOneViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static DeployViewModel DeployViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static ReportViewModel ReportViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static StartupConfigurationViewModel StartupConfigurationViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static BrowseProjectOrJobsViewModel BrowseProjectOrJobsViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static ChangeRunningModeViewModel ChangeRunningModeViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static StopProjectViewModel StopProjectViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public static ConfigureCamerasViewModel ConfigureCamerasViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// This property is a struct, unlike the others. Before any assignment it reads as a
        /// default pair whose Key and Value are both null, never as null itself.
        /// </summary>
        public static KeyValuePair<string,string> DictionaryViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// Like each class-typed slot above, this reads null until code inside this class sets it.
        /// </summary>
        public static CalibrateTouchScreenViewModel CalibrateTouchScreenViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        #endregion
    }
}
