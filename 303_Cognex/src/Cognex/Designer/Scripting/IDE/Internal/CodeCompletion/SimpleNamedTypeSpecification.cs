/*
 * Type specification that is just a type name, whose descriptor is the name itself; the
 * constructor rejects a null name with ArgumentNullException.
 */
using System;

namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion
{
    public class SimpleNamedTypeSpecification : ITypeSpecification
    {
        private string _name;

        public SimpleNamedTypeSpecification(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            this.Name = name;
        }

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public string ToDescriptorFormat() => this.Name;
    }
}
