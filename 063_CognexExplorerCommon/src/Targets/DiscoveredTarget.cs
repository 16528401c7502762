using System;
using System.Collections.Generic;

namespace Cognex.Explorer.Common.Targets
{
    /// <summary>
    ///     Represents a Target discovered by the Explorer.
    /// </summary>
    [Serializable]
    public class DiscoveredTarget : IDiscoveredTarget
    {
        #region Members
        private readonly string _identifier;
        private readonly string _displayName;
        private readonly int _typeFlag;
        private readonly Version _version;
        private readonly Dictionary<string, object> _attributes;
        private readonly bool _isUserDefinedTarget;
        #endregion

        #region Constructors
        /// <summary>
        ///     Constructor used when creating discoverd target from a discovery event.
        /// </summary>
        /// <param name="identifier">the target in the device service server</param>
        /// <param name="displayname">the display name of the target</param>
        /// <param name="typeId">the type id of the target</param>
        /// <param name="version">the version of the target</param>
        /// <param name="isUserDefinedTarget">flag indicating if this is a user added Target.</param>
        public DiscoveredTarget(string identifier,string displayname, int typeId, Version version,bool isUserDefinedTarget=false)
        {
            _identifier = identifier;
            _displayName = displayname;
            // The type id is stored unchanged and exposed as TypeFlag.
            _typeFlag = typeId;
            // Version is stored as given and may be null; nothing here checks it.
            _version = version;
            _attributes = new Dictionary<string, object>();
            _isUserDefinedTarget = isUserDefinedTarget;
        }

        #endregion

        #region Properties
        /// <summary>
        ///     Gets the display name for the target received from the deviceservices server
        /// </summary>
        public string DisplayName => _displayName;

        /// <summary>
        ///     Gets the target identifier received from device service.
        /// </summary>
        public string Identifier => _identifier;

        /// <summary>
        ///     Gets the Target type flag received from device service.
        /// </summary>
        public int TypeFlag => _typeFlag;

        /// <summary>
        ///    Gets whether the Target is user defined target or network target.
        /// </summary>
        public bool IsUserDefinedTarget => _isUserDefinedTarget;

        /// <summary>
        ///     Gets the attributes of the target.
        /// </summary>
        public Dictionary<string, object> Attributes => _attributes;

        /// <summary>
        ///     Gets the version of the target.
        /// </summary>
        public Version Version => _version;
        #endregion
    }
}
