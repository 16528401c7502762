/*
 * Reads the user data a remote device has sent to the vision system and exposes it as this block's
 * UserData output. ExecuteBlock reads up to Constants.UserDataMaximumSize bytes from the device
 * and stores them through the UserData setter, so a property change is raised. The Done pin's
 * visibility is kept in step with the configuration of the property definition named by
 * ConfiguredPropertyName. Toggling the pin updates that definition, and on load a Fixed definition
 * makes the Done pin visible again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.Properties;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;


namespace Cognex.Designer.Devices.IO.Blocks
{
    [Cognex.Designer.Core.TypeName("ReadPlcUserDataBlock")]
    [Cognex.Designer.Core.DisplayName(typeof (Cognex.Designer.Devices.IO.Properties.Resources), "ReadPLC")]
    [Cognex.Designer.Core.Category(typeof (Cognex.Designer.Devices.IO.Properties.Resources), "CommunicationFactoryProtocol", "Communication")]
    [Cognex.Designer.Core.Description(typeof (Cognex.Designer.Devices.IO.Properties.Resources), "ReadsTheUserDataSentFromTheRemoteDeviceToTheVision")]
    [Cognex.Designer.Sequences.Internal.FixedPinConfiguration]
    [Cognex.Designer.Core.Published( "FactoryProtocol")]
    public class ReadPlcUserDataBlock : Cognex.Designer.Devices.IO.Blocks.FactoryProtocolCardBlock, Cognex.Designer.Devices.IO.Blocks.IIOBlock
    {
        /// <summary>
        /// Both CompleteLoading and OnVisiblePinsChanged look up the definition by this name with
        /// Single. Single throws InvalidOperationException unless exactly one definition has this
        /// name.
        /// </summary>
        private const string ConfiguredPropertyName = "ConfiguredPropertyName";

        private int channelIndex;
        private PinCollectionVisibility pinCollectionVisibility;
        private byte[] userData;

        public ReadPlcUserDataBlock(IRegister register) : base((IRegister) register)
        {
            // Done is the only pin offered, and IsEditable lets the user show or hide it.
            // Assigning through the property setter below also subscribes OnVisiblePinsChanged.
            PinCollectionVisibility visibility = new PinCollectionVisibility();
            visibility.AvailablePins = new List<string>()
            {
                Labels.PinLabelDone
            };
            visibility.IsEditable = true;
            this.PinCollectionVisibility = visibility;
        }

        [Cognex.Designer.Core.DisplayName(typeof (Cognex.Designer.Devices.IO.Properties.Resources), "UserData")]
        [Cognex.Designer.Core.Category(typeof (Cognex.Designer.Devices.IO.Properties.Resources), "Common")]
        [Cognex.Designer.Sequences.BlockProperty(ConfigurationOption.Output, ConfigurationOption.Output)]
        [Cognex.Designer.Core.Saved]
        public byte[] UserData
        {
            get
            {
                return this.userData;
            }
            set
            {
                // Arrays are compared by reference here. A new array with identical bytes still
                // raises the notification, while assigning the same array instance again does
                // nothing.
                if (this.userData == value)
                    return;


                this.userData = value;

                this.OnPropertyChanged((System.Linq.Expressions.Expression<System.Func<object>>)(() => (object) this.UserData));
            }
        }

        [Cognex.Designer.Core.TypeEditor("int", new object[] {(object) 0, (object) 3})]
        [Cognex.Designer.Core.DisplayName(typeof (Cognex.Designer.Devices.IO.Properties.Resources), "ChannelIndex")]
        [Cognex.Designer.Core.Category(typeof (Cognex.Designer.Devices.IO.Properties.Resources), "Common")]
        [Cognex.Designer.Sequences.BlockProperty(ConfigurationOption.Fixed, ConfigurationOption.Normal)]
        [Cognex.Designer.Core.Saved]
        public int ChannelIndex
        {
            get
            {
                return this.channelIndex;
            }
            set
            {
                // The setter accepts any int. The values 0 and 3 appear only as arguments to the
                // editor attribute.
                if (this.channelIndex == value)
                    return;
                this.channelIndex = value;
                this.OnPropertyChanged((System.Linq.Expressions.Expression<System.Func<object>>)(() => (object) this.ChannelIndex));
            }
        }

        [Cognex.Designer.Core.DisplayName(typeof (Cognex.Designer.Devices.IO.Properties.Resources), "VisiblePins")]
        [Cognex.Designer.Core.Category(typeof (Cognex.Designer.Devices.IO.Properties.Resources), "Common")]
        [Cognex.Designer.Sequences.BlockProperty(ConfigurationOption.Normal, ConfigurationOption.Normal)]
        public PinCollectionVisibility PinCollectionVisibility
        {
            get
            {
                return this.pinCollectionVisibility;
            }
            protected set
            {
                if (this.pinCollectionVisibility == value)
                    return;
                // The handler is detached from the old instance so that pin changes on it no
                // longer rewrite this block's definitions.
                if (this.pinCollectionVisibility != null)
                    this.pinCollectionVisibility.VisiblePinsChanged -= new EventHandler(this.OnVisiblePinsChanged);
                this.pinCollectionVisibility = value;
                // The handler is attached to the new instance, so a later change to its visible
                // pins updates the configured definition.
                this.pinCollectionVisibility.VisiblePinsChanged += new EventHandler(this.OnVisiblePinsChanged);
                this.OnPropertyChanged((System.Linq.Expressions.Expression<System.Func<object>>)(() => (object)this.PinCollectionVisibility));
            }
        }

        protected override void ExecuteBlock(IFactoryProtocolDevice device)
        {
            // The cast throws InvalidCastException if the device does not implement INDMProvider.
            this.UserData = ((INDMProvider)device).ReadPlcUserData(0, Constants.UserDataMaximumSize);
        }

        protected override void CompleteLoading()
        {
            BlockPropertyDefinition blockPropertyDefinition = this.PropertyDefinitions.Single(d => d.Name == ConfiguredPropertyName);
            if (blockPropertyDefinition.CurrentConfiguration == ConfigurationOption.Fixed)
            {
                // If the saved configuration is Fixed, the visible pins are set to exactly Done.
                // This makes the loaded pins agree with the restored definition before base
                // loading finishes.
                this.PinCollectionVisibility.VisiblePins = new List<string>()
                {
                    Labels.PinLabelDone
                };
            }
            base.CompleteLoading();
        }

        private void OnVisiblePinsChanged(object sender, EventArgs e)
        {
            // The definitions are copied into a new array and edited there. The original array is
            // not changed in place.
            BlockPropertyDefinition[] blockPropertyDefinitionArray = new BlockPropertyDefinition[this.PropertyDefinitions.Length];
            this.PropertyDefinitions.CopyTo((Array)blockPropertyDefinitionArray, 0);
            BlockPropertyDefinition blockPropertyDefinition = blockPropertyDefinitionArray.Single(d => d.Name == ConfiguredPropertyName);
            // The rule is: Done visible gives Fixed, and any other pin set, including an empty
            // one, gives Normal.
            blockPropertyDefinition.CurrentConfiguration = this.PinCollectionVisibility.VisiblePins.Contains(Labels.PinLabelDone)
                ? ConfigurationOption.Fixed
                : ConfigurationOption.Normal;
            // The edited copy is assigned back through PropertyDefinitions, which replaces the
            // whole array rather than the single entry.
            this.PropertyDefinitions = blockPropertyDefinitionArray;
        }
    }
}
