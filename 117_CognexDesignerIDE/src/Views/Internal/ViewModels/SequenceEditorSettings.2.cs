using Cognex.Designer.Core.ObjectModel;
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    /// <summary>
    /// Data structure to save the user preferences in the Sequence Editor.
    /// </summary>
    [DataContract(Name = "SequenceEditorSettings")]
    public class SequenceEditorSettings : NotifyObject
    {
        /// <summary>
        /// The Key value differs from the class name, so it is presumably the storage key that
        /// existing saved settings are found under; renaming it would lose them.
        /// </summary>
        public const string Key = "Task Editor";

        /// <summary>
        /// Used to notify the UI when these settings have changed
        /// </summary>
        public event EventHandler SequenceEditorSettingsChanged;

        bool pinMinimap;
        bool showPinInfo;
        bool useColoredBlocks;
        bool visualizeBlockTime;

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating if the minimap should be pinned.
        /// </summary>
        [DataMember]
        public bool PinMinimap
        {
            get { return pinMinimap; }
            set { SetBackingField(ref pinMinimap, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating if extra information of the pins should be shown or not.
        /// </summary>
        [DataMember]
        public bool ShowPinInfo
        {
            get { return showPinInfo; }
            set { SetBackingField(ref showPinInfo, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating if colored blocks should be used or not.
        /// </summary>
        [DataMember]
        public bool UseColoredBlocks
        {
            get { return useColoredBlocks; }
            set
            {
                // Comparing first means assigning the same value raises no event.
                if(useColoredBlocks != value)
                {
                    useColoredBlocks = value;

                    // Only UseColoredBlocks raises SequenceEditorSettingsChanged, and it skips
                    // SetBackingField, so no PropertyChanged is raised for it; the other three
                    // settings raise only PropertyChanged via SetBackingField.
                    EventHandler handler = SequenceEditorSettingsChanged;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the execution time of a finished block should be shown or not.
        /// </summary>
        [DataMember]
        public bool VisualizeBlockTime
        {
            get { return visualizeBlockTime; }
            set { SetBackingField(ref visualizeBlockTime, value); }
        }

        #endregion

        /// <summary>
        /// Ctor
        /// </summary>
        public SequenceEditorSettings()
        {
            // These defaults only hold for a new instance; a serializer that skips constructors,
            // as DataContractSerializer does, leaves both fields false when deserializing data
            // that lacks them.
            showPinInfo = true;
            useColoredBlocks = true;
        }
    }
}
