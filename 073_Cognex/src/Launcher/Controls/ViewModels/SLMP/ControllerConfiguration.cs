/*
 * Holds a controller's numeric id and display name, together with six separate lists of device
 * types: control, status, input block, output block, command and command result. The constructor
 * creates every list empty, so callers fill them afterwards through the read-only properties.
 * Those properties hand out the same list instances, not copies. Only the list references are
 * fixed; anyone holding the object can still change their contents.
 */
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    public class ControllerConfiguration
    {
        /// <summary>
        /// Set once in the constructor from numericId with no range check, so any int, including
        /// zero or a negative value, is kept.
        /// </summary>
        private readonly int _id;
        private readonly string _displayName;
        private readonly ControllerAvailableDeviceTypes _controlOptions;
        private readonly ControllerAvailableDeviceTypes _statusOptions;
        private readonly ControllerAvailableDeviceTypes _outputBlockOptions;
        private readonly ControllerAvailableDeviceTypes _inputBlockOptions;
        private readonly ControllerAvailableDeviceTypes _commandOptions;
        private readonly ControllerAvailableDeviceTypes _commandResultOptions;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ControllerConfiguration(int numericId, string displayName)
        {
            this._id = numericId;
            this._displayName = displayName;

            // Each list starts empty and is never replaced, so Add calls made through a property
            // persist on this instance.
            this._controlOptions = new ControllerAvailableDeviceTypes();
            this._statusOptions = new ControllerAvailableDeviceTypes();

            this._inputBlockOptions = new ControllerAvailableDeviceTypes();
            this._outputBlockOptions = new ControllerAvailableDeviceTypes();

            this._commandOptions = new ControllerAvailableDeviceTypes();
            this._commandResultOptions = new ControllerAvailableDeviceTypes();
        }

        public int Id 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._id; 
        }
        
        public string DisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._displayName; 
        }

        public ControllerAvailableDeviceTypes ControlOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._controlOptions; 
        }

        public ControllerAvailableDeviceTypes StatusOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._statusOptions; 
        }

        public ControllerAvailableDeviceTypes InputBlockOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._inputBlockOptions; 
        }

        public ControllerAvailableDeviceTypes OutputBlockOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._outputBlockOptions; 
        }

        public ControllerAvailableDeviceTypes CommandOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._commandOptions; 
        }

        /// <summary>
        /// Like the other option getters, this returns the live list, so a change made by one
        /// caller is seen by all.
        /// </summary>
        public ControllerAvailableDeviceTypes CommandResultOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._commandResultOptions;
        }
    }
}
