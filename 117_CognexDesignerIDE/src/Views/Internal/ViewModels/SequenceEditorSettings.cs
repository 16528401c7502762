/*
 * A data-contract bag of four sequence editor display flags with a Key constant. PinMinimap,
 * ShowPinInfo and VisualizeBlockTime notify through SetBackingField. UseColoredBlocks instead
 * raises SequenceEditorSettingsChanged, and only when its value changes.
 */
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Core.ObjectModel;
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    [DataContract(Name = "SequenceEditorSettings")]
    public class SequenceEditorSettings : NotifyObject
    {
        public const string Key = "Task Editor";

        private bool _pinMinimap;
        [DataMember]
        public bool PinMinimap
        {
            get { return _pinMinimap; }
            set { SetBackingField(ref _pinMinimap, value, "PinMinimap"); }
        }

        private bool _showPinInfo;
        [DataMember]
        public bool ShowPinInfo
        {
            get { return _showPinInfo; }
            set
            {
                SetBackingField(ref _showPinInfo, value, "ShowPinInfo");
            }
        }

        private bool _UseColoredBlocks;
        [DataMember]
        public bool UseColoredBlocks
        {
            get
            {
                return _UseColoredBlocks;
            }
            set
            {
                // Because of this check, setting the same value twice raises the event once, and
                // no property-change notification is raised here.
                if (_UseColoredBlocks == value) return;
                _UseColoredBlocks = value;
                if (SequenceEditorSettingsChanged != null)
                    SequenceEditorSettingsChanged(this, EventArgs.Empty);
            }
        }



        public event EventHandler SequenceEditorSettingsChanged;

        private bool _VisualizeBlockTime;
        [DataMember]
        public bool VisualizeBlockTime
        {
            get { return _VisualizeBlockTime; }
            set { SetBackingField(ref _VisualizeBlockTime, value, "VisualizeBlockTime"); }
        }



        /// <summary>
        /// ShowPinInfo and UseColoredBlocks default to true and the other two to false.
        /// DataContractSerializer does not run constructors, so a deserialized instance gets its
        /// values only from the data.
        /// </summary>
        public SequenceEditorSettings()
        {
            ShowPinInfo = true;
            UseColoredBlocks = true;
        }
    }
}
