/*
 * Holds the fixed description of one method argument. The three name strings go to
 * TelvarenNamedItem, and the argument's type, default value and optional flag are set once in the
 * constructor. Those three values are exposed only through explicit ITelvarenArgumentInfo
 * implementations, so a caller must hold the interface type to read them.
 */
using System;
using System.ComponentModel;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    [CoverageExclude]
    public class TelvarenArgumentInfo : TelvarenNamedItem, ITelvarenArgumentInfo
    {
        private readonly Type _argumentType;
        private readonly object _defaultValue;
        private readonly bool _isOptional;

        public TelvarenArgumentInfo(string browseName, string displayName, string description, Type argumentType, object defaultValue, bool isOptional)
            : base(browseName, displayName, description)
        {
            _argumentType = argumentType;
            _defaultValue = defaultValue;
            _isOptional = isOptional;
        }

        Type ITelvarenArgumentInfo.ArgumentType
        {
            get { return _argumentType; }
        }

        object ITelvarenArgumentInfo.DefaultValue
        {
            get { return _defaultValue; }
        }

        bool ITelvarenArgumentInfo.IsOptional
        {
            get { return _isOptional; }
        }
    }
}
