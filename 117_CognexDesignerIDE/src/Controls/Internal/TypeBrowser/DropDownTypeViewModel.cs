using System;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    /// <summary>
    /// Pairs a type with the alias shown for it in the drop-down.
    /// </summary>
    public class DropDownTypeViewModel : NotificationObject
    {
        private readonly string alias;
        private Type type;

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownTypeViewModel"/> class.
        /// </summary>
        /// <param name="type">type to bind to</param>
        /// <param name="alias">type alias, if empty type name will be displayed instead</param>
        public DropDownTypeViewModel(Type type, string alias)
        {
            this.Type = type;
            this.alias = alias;
        }

        public Type Type
        {
            get
            {
                return type;
            }

            private set
            {
                type = value;
            }
        }

        public string DisplayName
        {
            get
            {
                // A null, empty or whitespace alias falls back to the plain type name, for example
                // "Int32" rather than a namespace-qualified name.
                return string.IsNullOrWhiteSpace(alias) ? Type.Name : alias;
            }
        }
    }
}
