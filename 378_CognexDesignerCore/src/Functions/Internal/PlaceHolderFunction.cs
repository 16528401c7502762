/*
 * Stands in for a function that has arguments and a return type but no behaviour. It reports the
 * owner, arguments and return type given to its constructor, never reports itself as executable or
 * obsolete, and has empty information and references.
 */
using Cognex.Designer.Core.ObjectModel;
using System;

namespace Cognex.Designer.Core.Functions.Internal
{
    public class PlaceHolderFunction : ApplicationComponent, IFunction
    {
        readonly ArgumentDescriptor[] _args;
        private readonly IApplicationComponent _owner;
        readonly Type _returnType;


        public PlaceHolderFunction(IApplicationComponent owner, ArgumentDescriptor[] arguments, Type returnType)
        {
            _owner = owner;
            _returnType = returnType;
            _args = arguments;
        }

        #region IFunction Members

        public ArgumentDescriptor[] Arguments
        {
            get { return _args; }
        }

        public bool CanExecute
        {
            get { return false; }
        }

        public string Information
        {
            get { return string.Empty; }
        }

        public bool IsObsolete
        {
            get { return false; }
        }

        public IApplicationComponent Owner
        {
            get { return _owner; }
        }

        public string[] References
        {
            // A new empty array is built on each read.
            get { return new string[] { }; }
        }

        public Type ReturnType
        {
            get { return _returnType; }
        }

        /// <summary>
        /// Ignores the parameters and yields null, in line with CanExecute being false.
        /// </summary>
        public object Execute(object[] @params)
        {
            return null;
        }

        #endregion
    }
}
