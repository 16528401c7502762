using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Remote.Modes.Internal
{
    /// <summary>
    /// The controller's runtime settings that ProjectSettingsService saves with the project and the runtime settings
    /// page edits: whether processing starts with run mode, and the checkpointing of persistent tags.
    /// </summary>
    [DataContract(Name = "ControllerRuntimeSettings")]
    public class ControllerRuntimeSettings : IProjectSetting
    {
        string IProjectSetting.Name => Cognex.Designer.Remote.Properties.Resources.ControllerRuntimeSettings_Name;

        string IProjectSetting.RequiredFeature => null;

        [DataMember]
        public bool EnableProcessingWhenRunModeStarts { get; set; }

        [DataMember]
        public bool PersistentTagCheckpointEnabled { get; set; }

        [DataMember]
        public int PersistentTagCheckpointPeriodSec { get; set; }
    }
}
