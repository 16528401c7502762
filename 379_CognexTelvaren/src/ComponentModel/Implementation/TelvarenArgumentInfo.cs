using System;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    [CoverageExclude]
    public class TelvarenArgumentInfo : TelvarenNamedItem, ITelvarenArgumentInfo
    {
        /// <summary>
        /// Stores the argument's type, default value and whether it is optional. These are exposed
        /// only through the ITelvarenArgumentInfo interface, since the getters are explicit
        /// implementations.
        /// </summary>
        public TelvarenArgumentInfo(string browseName, string displayName, string description, Type argumentType, object defaultValue,
            bool isOptional)
            : base(browseName, displayName, description)
        {
            _argumentType = argumentType;
            _defaultValue = defaultValue;
            _isOptional = isOptional;
        }

        #region ITelvarenArgumentInfo members

        private readonly Type _argumentType;
        Type ITelvarenArgumentInfo.ArgumentType { get { return _argumentType; } }

        /// <summary>
        /// Stored as given. Nothing checks that it fits argumentType.
        /// </summary>
        private readonly object _defaultValue;
        object ITelvarenArgumentInfo.DefaultValue { get { return _defaultValue; } }

        private readonly bool _isOptional;
        bool ITelvarenArgumentInfo.IsOptional { get { return _isOptional; } }

        #endregion
    }
}
