using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Scripting.JavaScript.IDE.TypeSelectorControl
{
    /// <summary>
    /// This class wraps a type together with a user friendly name
    /// for it, suitable for UI display.
    /// </summary>
    public class JavaScriptTypeViewModel : NotificationObject
    {
        private readonly string _displayName;

        private Type _type;

        /// <summary>
        /// An empty or whitespace alias is allowed, and DisplayName then falls back to the type
        /// name.
        /// </summary>
        public JavaScriptTypeViewModel(Type type, string alias)
        {
            Type = type;
            _displayName = alias;
        }

        /// <summary>
        /// Returns the item's underlying type
        /// </summary>
        public Type Type
        {
            get { return _type; }
            private set { _type = value; }
        }

        /// <summary>
        /// Returns the user-displayable name for an item
        /// </summary>
        public string DisplayName
        {
            // For example, with a blank alias the wrapper of System.Int32 shows "Int32". A null
            // type throws here when the alias is blank.
            get { return string.IsNullOrWhiteSpace(_displayName) ? Type.Name : _displayName; }
        }
    }
}
