/*
 * Forwards every IFunction member to the function passed to its constructor. The wrapper can be
 * used wherever an IFunction is expected, while the wrapped function supplies the arguments,
 * owner, return type, references and execution.
 */
using System;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Core.Functions.Internal
{
    public class RedirectFunction : ApplicationComponent, IFunction
    {
        /// <summary>
        /// Read on every member access, so a null function makes each member throw.
        /// </summary>
        private IFunction mFunction;


        public RedirectFunction(IFunction func)
        {
            mFunction = func;
        }

        #region IFunction Members

        public ArgumentDescriptor[] Arguments
        {
            get => mFunction.Arguments;
        }

        public bool CanExecute
        {
            get => mFunction.CanExecute;
        }

        public string Information
        {
            get => mFunction.Information;
        }

        public bool IsObsolete
        {
            get { return mFunction.IsObsolete; }
        }

        public IApplicationComponent Owner
        {
            get { return mFunction.Owner; }
        }

        public Type ReturnType
        {
            get { return mFunction.ReturnType; }
        }

        public string[] References
        {
            get { return mFunction.References; }
        }

        /// <summary>
        /// The parameter array is passed through as is.
        /// </summary>
        public object Execute(object[] @params)
        {
            return mFunction.Execute(@params);
        }

        #endregion
    }
}
