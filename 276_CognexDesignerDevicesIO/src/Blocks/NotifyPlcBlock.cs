/*
 * Keeps a notify-PLC block's input pins in step with its selected notification method and that
 * method's argument settings. The method type and the settings object each know a method type, and
 * their setters and event handlers push changes both ways until the two agree. Equality guards on
 * both setters end that loop. Every path ends in UpdatePinCollection, which keeps only the pins
 * whose names the settings use in pin mode. CompleteLoading rebuilds the pins once saved
 * properties are restored.
 */
using Cognex.Applications.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.Properties;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Devices.IO.Blocks.NotificationModes;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Devices.IO.Blocks
{
    /// <summary>
    /// This block calls one of the provided notification methods on the PLC.
    /// It either uses the discrete or the register IO bank.
    /// </summary>
    [Description(typeof(Resources), "CallsTheSelectedNotificationMethodWithTheSpecified")]
    [TypeName("NotifyPlcBlock")]
    [Category(typeof(Resources), "CommunicationFactoryProtocol", "Communication")]
    [DisplayName(typeof(Resources), "NotifyPLC")]
    [Published("FactoryProtocol")]
    [FixedPinConfiguration]
    public class NotifyPlcBlock : FactoryProtocolCardBlock
    {
        #region fields
        /// <summary>
        /// Backing field for NotificationMethodType; it is meant to match
        /// NotificationSettings.MethodType.
        /// </summary>
        private NotificationMethodTypeConstants mNotificationModeType;
        /// <summary>
        /// Backing field for NotificationSettings; the block stays subscribed to this instance's
        /// events through the setter.
        /// </summary>
        private NotificationSettings mNotificationSettings;
        /// <summary>
        /// Cached mode object that supplies the pin templates; it is replaced only when the
        /// selected method maps to a different mode class.
        /// </summary>
        private IPlcNotificationMode notificationModeObject;
        #endregion fields


        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NotifyPlcBlock"/> class.
        /// </summary>
        public NotifyPlcBlock(IRegister register) : base(register)
        {
            // The field is set directly so the setter does not run before any settings exist.
            this.mNotificationModeType = Helpers.Constants.SupportedNotificationModes.FirstOrDefault();
            // Setting the property subscribes to the new settings' events and does a first pin
            // update.
            this.NotificationSettings = new NotificationSettings(this.NotificationMethodType, 1);
            // Rebuilds all pins from scratch for the initial method.
            this.UpdatePinCollection(true);
        }
        #endregion constructors


        #region properties
        /// <summary>
        /// Property for selected NotificationModeType
        /// </summary>
        [DisplayName(typeof(Resources),"NotificationMethodType")]
        [Saved]
        [Category(typeof(Resources),"Common")]
        [TypeEditor("notificationModeEditor")]        
        [Order(1)]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        public NotificationMethodTypeConstants NotificationMethodType
        {
            get
            {
                return this.mNotificationModeType;
            }
            set
            {
                // This guard ends the loop in which the settings handlers set this property back
                // to the value it already has.
                if (this.mNotificationModeType == value)
                {
                    return;
                }

                this.mNotificationModeType = value;
                // This either rebuilds the pins or replaces the settings with ones for the new
                // method type.
                this.UpdateMethodParameters();
                this.OnPropertyChanged(() => this.NotificationMethodType);
            }
        }

        /// <summary>
        /// Property or Selected method arguments.
        /// </summary>
        [DisplayName(typeof(Resources),"Arguments")]
        [Saved]
        [Category(typeof(Resources),"Common")]
        [Order(2)]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        public NotificationSettings NotificationSettings
        {
            get
            {
                return this.mNotificationSettings;
            }
            set
            {
                if (this.mNotificationSettings == value)
                {
                    return;
                }

                var oldValue = this.mNotificationSettings;
                this.mNotificationSettings = value;
                // Moves the event subscriptions from the old settings to the new ones, then brings
                // the pins and method type into agreement.
                this.AddNotificationSettingsEventHandlers(value, oldValue);
                this.OnPropertyChanged(() => this.NotificationSettings);
            }
        }
        #endregion properties


        #region protected methods
        /// <summary>
        /// Handles the Load completed event of this block. 
        /// Overwritten from IBlock
        /// Override to set up pins with the information from NotificationSettings.
        /// </summary>
        protected override void CompleteLoading()
        {
            base.CompleteLoading();
            if (this.NotificationSettings != null)
            {
                // Saved settings may have been assigned while loading, so the pins are fully
                // rebuilt from them once loading is done.
                this.NotificationSettings.LoadCompleted = true;
            }
            this.UpdatePinCollection(true);
        }
        #endregion protected methods


        #region private methods
        #region event handlers
        private void AddNotificationSettingsEventHandlers(NotificationSettings newValue, NotificationSettings oldValue)
        {
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= NotificationSettingsConnectionStateChanged;
                oldValue.ArgumentChanged -= NotificationSettingsArgumentChanged;
            }

            if (newValue != null)
            {
                newValue.PropertyChanged += NotificationSettingsConnectionStateChanged;
                newValue.ArgumentChanged += NotificationSettingsArgumentChanged;
            }

            // Assigned settings can carry a different method type, for example when loaded. The
            // block then adopts that type and rebuilds all pins. Otherwise only the changed pins
            // are adjusted.
            if (this.NotificationMethodType != this.NotificationSettings.MethodType)
            {
                this.NotificationMethodType = this.NotificationSettings.MethodType;
                this.UpdatePinCollection(true);
            }
            else
            {
                this.UpdatePinCollection();
            }

        }
        private void NotificationSettingsArgumentChanged(object sender, EventArgs e)
        {
            this.UpdatePinCollection();
        }

        private void NotificationSettingsConnectionStateChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A method-type change goes through the block's own property. Through
            // UpdateMethodParameters that causes a full rebuild, so the incremental update below
            // is skipped.
            if (e.PropertyName == WellKnownPropertyNames.MethodType)
            {
                this.NotificationMethodType = this.NotificationSettings.MethodType;
                return;
            }
            this.UpdatePinCollection();
        }

        #endregion event handlers


        private void UpdateMethodParameters()
        {
            // The settings already fit the selected method, so only the pins need a full rebuild.
            if(this.NotificationSettings.MethodType == this.NotificationMethodType)
            {
                this.UpdatePinCollection(true);
                return;
            }
            // Fresh settings for the new method keep the previous camera count, or 1 if there is
            // none. Assigning them runs the setter, which subscribes to them and updates the pins.
            this.NotificationSettings = new NotificationSettings(this.NotificationMethodType, this.NotificationSettings?.NbrOfCameras ?? 1);
        }

        /// <summary>
        /// Based on the selected notifyMethod, it adds or removes required pins.
        /// </summary>
        /// <param name="forceUpdate">Toggle to rebuild all pins or only add and remove the changed ones.</param>
        private void UpdatePinCollection(bool forceUpdate=false)
        {
            // ToNotificationMode is called here only to compare mode classes. The cache is
            // replaced when its class differs from the one the selected method maps to.
            if (this.notificationModeObject == null
                || this.notificationModeObject.GetType() != Helpers.NotificationMethodTypeConstantsExtensions.ToNotificationMode(this.NotificationMethodType).GetType())
            {
                this.notificationModeObject = Helpers.NotificationMethodTypeConstantsExtensions.ToNotificationMode(this.NotificationMethodType);
            }

            // The query is lazy, so GetUsedArgumentNames runs again each time it is enumerated.
            // For example, if the mode has pins A, B and C and only B and C are used as pin
            // arguments, then only B and C are kept.
            var necessaryPins = this.notificationModeObject.Pins.Where(p => this.NotificationSettings.GetUsedArgumentNames(ArgumentMode.Pin).Contains(p.Name));

            if (!forceUpdate)
            {
                // ToList takes a snapshot of the names so Inputs can be changed in the loop. If
                // Inputs holds A and B and B and C are needed, A is removed, B is kept as it is
                // and C is added.
                var pinsToRemove = this.Inputs.Keys.Where(k => !necessaryPins.Select(v => v.Name).Contains(k)).ToList();
                foreach (string pinToRemove in pinsToRemove)
                {
                    this.Inputs.Remove(pinToRemove);
                }
                foreach (Pin pinToAdd in necessaryPins)
                {
                    if (!this.Inputs.ContainsKey(pinToAdd.Name))
                    {
                        pinToAdd.Parent = this;
                        this.Inputs.Add(pinToAdd.Name, pinToAdd);
                    }
                }
            }
            else //otherwise: we have to rebuild our data completely.
            {
                // A full rebuild drops every input and re-adds all needed pins, each with this
                // block as its parent.
                this.Inputs.Clear();
                foreach (Pin pin in necessaryPins)
                {
                    pin.Parent = this;
                    this.Inputs.Add(pin.Name, pin);
                }
            }
            // Sent on both paths so listeners see the new pin set and order.
            this.Inputs.NotifyPinOrderChanged();
        }
        #endregion private methods
    }
}
