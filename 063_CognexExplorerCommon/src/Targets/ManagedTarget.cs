using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace Cognex.Explorer.Common.Targets
{
    /// <summary>
    ///     Represents a Target controlled by the explorer.
    /// </summary>
    [Serializable]
    public class ManagedTarget : IManagedTarget, ISerializable
    {
        #region Members
        private readonly Dictionary<string, string> _UIAttributes;
        private string _displayType;
        private string _description;
        private string _alertMsg;
        private readonly IDiscoveredTarget _extTarget;
        private XImage _xImage;
        private ITargetAction[] _action;
        #endregion

        #region Constructors

        /// <summary>
        ///     Creates a managed target for a discovered target, with no attributes or actions yet.
        /// </summary>
        /// <param name="target">The discovered target</param>
        public ManagedTarget(IDiscoveredTarget target)
        {
            _UIAttributes = new Dictionary<string, string>();
            _extTarget = target;
        }

        /// <summary>
        ///     Constructor used during deserialization
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">the serialization context</param>
        public ManagedTarget(SerializationInfo info, StreamingContext context)
        {
            _UIAttributes = new Dictionary<string, string>();
            // Each key read here must match the key written in GetObjectData; renaming one side
            // breaks restoring previously saved targets.
            _extTarget = (IDiscoveredTarget)info.GetValue("Target", typeof(IDiscoveredTarget));
            Icon = (XImage)info.GetValue("urlLogo", typeof(XImage));
            // This replaces the empty dictionary created above, so the attributes come only from
            // the saved data.
            _UIAttributes = (Dictionary<string, string>)info.GetValue("UIAttributes", typeof(Dictionary<string, string>));
            // The key "action" is lowercase and "urlLogo" stores the icon; both names must be kept
            // as they are for saved data to stay readable.
            this.Actions = (ITargetAction[])info.GetValue("action", typeof(ITargetAction[]));
            DisplayType = info.GetString("DisplayType");

            this.Description = info.GetString("Description");
            AlertMessage = info.GetString("AlertMessage");
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        ///     Adds all class information to the serialization info for serialization purpose.
        /// </summary>
        /// <param name="info">the serialized information about the file</param>
        /// <param name="context">the serialization context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Target is written as a whole object, so its concrete type must itself be
            // serializable for saving to succeed.
            info.AddValue("Target", Target);
            info.AddValue("urlLogo", Icon);
            info.AddValue("UIAttributes", UserVisibleAttributes);
            info.AddValue("action", this.Actions);
            info.AddValue("DisplayType", DisplayType);
            info.AddValue("Description", Description);
            info.AddValue("AlertMessage", AlertMessage);
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the display name of the target.
        /// </summary>
        public string DisplayName => Target.DisplayName;

        /// <summary>
        ///     Gets the identifier of the target.
        /// </summary>
        public string Identifier => Target.Identifier;

        /// <summary>
        ///     Gets or sets the display type of the target.
        /// </summary>
        public string DisplayType
        {
            get { return _displayType; }
            set { _displayType = value; }
        }

        /// <summary>
        ///     Gets or sets the description of the target.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets or sets the alert message.
        /// </summary>
        /// <value>
        /// The alert message.
        /// </value>
        public string AlertMessage
        {
            get { return _alertMsg; }
            set { _alertMsg = value; }
        }

        /// <summary>
        ///     Gets the target received from deviceservices.
        /// </summary>
        public IDiscoveredTarget Target => _extTarget;

        /// <summary>
        ///     Gets or sets the display icon of the target
        /// </summary>
        public XImage Icon
        {
            get { return _xImage; }
            set { _xImage = value; }
        }

        /// <summary>
        ///     Gets a collection of attributes which can be used for display purpose.
        /// </summary>
        public Dictionary<string, string> UserVisibleAttributes => _UIAttributes;

        /// <summary>
        ///		Gets or sets the list of actions associated with this target
        /// </summary>
        public ITargetAction[] Actions
        {
            get { return _action; }
            set { _action = value; }
        }
        #endregion
    }
}
