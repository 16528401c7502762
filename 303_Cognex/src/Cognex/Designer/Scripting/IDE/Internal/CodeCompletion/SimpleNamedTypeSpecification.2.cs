/*
 * Describes a type by nothing more than its name: the constructor rejects a null name, and
 * ToDescriptorFormat returns Name unchanged, so a type named Foo is described simply as "Foo".
 */
using System;
using System.Reactive.Linq;
using Cognex.Designer.Expressions;
using Cognex.Designer.Scripting.Internal.Data;
using NiceJS.Metadata;
using NiceJS.TypeSystem;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.NiceJs;

namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion
{
    public class SimpleNamedTypeSpecification : ITypeSpecification
    {
        public SimpleNamedTypeSpecification(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            Name = name;
        }

        #region ITypeSpecification Members

        /// <summary>
        /// This is a simpleton TypeSpec type and provides no additional 
        /// information of any kind.
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Adds no namespace, generic arguments or other decoration to the name.
        /// </summary>
        public string ToDescriptorFormat()
        {
            return Name;
        }

        #endregion
    }
}
