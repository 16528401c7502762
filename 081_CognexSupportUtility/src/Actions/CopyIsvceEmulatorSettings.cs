/*
 * Copies the emulator's JSON configuration files from the In-Sight VC Explorer folder under the
 * user's documents folder into config_files/isvce_emulator of the output.
 */
using System;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    public class CopyIsvceEmulatorSettings : CopyDirectoryBase
    {
        public override ActionInfo ActionInfo { get; } = new ActionInfo()
        {
            Name = "Copy Emulator Settings",
            Description = "Retrieves the setting files for ISVCE emulator",
            Category = Category.Iscve
        };

        protected override string SourceDirectory => GetDirectoryPath(Environment.SpecialFolder.Personal, "In-Sight VC Explorer");
        
        protected override string DestinationDirectory => "config_files/isvce_emulator";
        
        protected override string FilesDescription => "Emulator Configuration Files";

        /// <summary>
        /// The two ';'-separated patterns are searched one after the other, including subfolders,
        /// and the second matches only files with exactly that name.
        /// </summary>
        protected override string Filter => "AutoStartingEmulator*.json;__autogenconfig__.json";
    }
}
