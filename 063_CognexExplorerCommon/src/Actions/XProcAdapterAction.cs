using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;

namespace Cognex.Explorer.Common.Actions
{
    /// <summary>
    /// Custom ISerializable keeps the wire format to the named entries below, so the constructor
    /// and GetObjectData must use the same keys and types or the action cannot cross the process
    /// boundary.
    /// </summary>
    [Serializable]
    public class XProcAdapterAction : IXProcAdapterAction, ITargetAction, ISerializable
    {
        #region Private

        private string _name;
        private string _displayName;
        private string _description;
        private string _uniqueId;
        private bool _isEnabled;
        private bool _isDefault;
        private TargetAccessMode _accessMode;
        private BitmapSource _icon;
        private MultiTargetMode _multiTargetMode;
        /// <summary>
        /// Readonly and exposed only through a getter, so callers fill arguments in place rather
        /// than replacing the dictionary; every value must itself be serializable for the action to
        /// be sent.
        /// </summary>
        private readonly Dictionary<string, object> _args;
        /// <summary>
        /// Tag is never written by GetObjectData, so it is always null on a deserialized copy.
        /// </summary>
        private object _tag;

        #endregion

        #region Constructors

        public XProcAdapterAction()
        {
            _args = new Dictionary<string, object>();
        }

        /// <summary>
        /// Deserialization constructor: every key read here must have been written by
        /// GetObjectData, otherwise the Get calls throw SerializationException.
        /// </summary>
        protected XProcAdapterAction(SerializationInfo info, StreamingContext context)
        {
            Name = info.GetString(Constants.Name);
            DisplayName = info.GetString(Constants.DisplayName);
            Description = info.GetString(Constants.Description);
            UniqueId = info.GetString(Constants.UniqueId);
            // The icon travels as bytes because BitmapSource is not serializable; the byte array
            // stands in for it on both sides.
            var iconArray = (byte[])info.GetValue(Constants.Icon, typeof(byte[]));
            Icon = Utils.ArrayToImageSource(iconArray);
            // Freezing lets the icon be used from a thread other than the one that decoded it; the
            // null check covers an action sent without an icon.
            Icon?.Freeze();
            AccessMode = (TargetAccessMode)info.GetValue(Constants.AccessMode, typeof(TargetAccessMode));
            IsDefault = info.GetBoolean(Constants.IsDefault);
            IsEnabled = info.GetBoolean(Constants.IsEnabled);
            this.MultiTargetMode = (MultiTargetMode)info.GetValue(Constants.MultiTargetMode, typeof(MultiTargetMode));
            // Takes the dictionary as deserialized, bypassing the parameterless constructor, so
            // this is the only place _args is set on the receiving side.
            _args = (Dictionary<string, object>)info.GetValue(Constants.Arguments, typeof(Dictionary<string, object>));
        }

        #endregion

        #region Public

        //Name of the action.
        public string Name
        {
            get => _name; set => _name = value;
        }

        //Display name of the action
        public string DisplayName
        {
            get => _displayName; set => _displayName = value;
        }

        //Description of the action
        public string Description
        {
            get => _description; set => _description = value;
        }

        //Unique Identifier of the action
        public string UniqueId
        {
            get => _uniqueId; set => _uniqueId = value;
        }

        //Whether the current action is enabled in explorer to execute
        public bool IsEnabled
        {
            get => _isEnabled; set => _isEnabled = value;
        }

        //Whether the current action is a default action on a xproc target.
        public bool IsDefault
        {
            get => _isDefault; set => _isDefault = value;
        }

        //Mode of access - None,ReadOnly or ReadWrite
        public TargetAccessMode AccessMode
        {
            get => _accessMode; set => _accessMode = value;
        }

        //BitmapSource instance that will be shown in the UI
        public BitmapSource Icon
        {
            get => _icon; set => _icon = value;
        }

        //Mode of execution - if this needs to be called separately for "each" selected target - this is required when there different targets of same category but different source(ex: hardware camera with GigE and USB).
        public MultiTargetMode MultiTargetMode
        {
            get => _multiTargetMode; set => _multiTargetMode = value;
        }

        //Holds all arguments which will eventually passed while executing this action.
        public Dictionary<string, object> Arguments
        {
            get => _args;
        }

        /// <summary>
        /// Holds any application specific data.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        #endregion

        #region ISerializable

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(Constants.Name, Name);
            info.AddValue(Constants.DisplayName, DisplayName);
            info.AddValue(Constants.Description, Description);
            info.AddValue(Constants.UniqueId, UniqueId);
            info.AddValue(Constants.Icon, Utils.ImageSourceToArray(Icon));
            info.AddValue(Constants.AccessMode, AccessMode);
            info.AddValue(Constants.IsDefault, IsDefault);
            info.AddValue(Constants.IsEnabled, IsEnabled);
            info.AddValue(Constants.MultiTargetMode, this.MultiTargetMode);
            info.AddValue(Constants.Arguments, Arguments);
        }

        #endregion
    }
}
