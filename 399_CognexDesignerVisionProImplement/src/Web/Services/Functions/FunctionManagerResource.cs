/*
 * Root "Functions" node of the remote resource tree, exported through MEF as an IRemoteResource. A
 * Get on the empty path returns the manager's whole function collection. A child path is treated
 * as a function name and resolved to a FunctionDescriptorResource, which shares this manager so
 * that invocation goes through the same instance. All other verbs throw NotSupportedException.
 */
using System;
using System.Composition;
using System.Linq;
using System.Reactive.Linq;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Functions
{
    /// <summary>
    /// Functions
    /// </summary>
    [Export(typeof(IRemoteResource))]
    internal class FunctionManagerResource : BaseResourceTree
    {
        private readonly IFunctionManager _functionManager;

        [ImportingConstructor]
        public FunctionManagerResource(IFunctionManager functionManager)
        {
            Name = "Functions";
            _functionManager = functionManager;
        }

        #region IRemoteResource

        public override object Get(string path)
        {
            // Only the node itself (the empty path) is readable. A null path makes Equals return
            // false, so it also ends in NotSupportedException.
            if (string.Empty.Equals(path))
                return _functionManager.Functions;
            
            throw new NotSupportedException();
        }

        public override void Listen(string path)
        {
            throw new NotSupportedException();
        }

        public override object Post(string path, object[] args)
        {
            throw new NotSupportedException();
        }

        public override void Put(string path, object value)
        {
            throw new NotSupportedException();
        }

        public override void Unlisten(string path)
        {
            throw new NotSupportedException();
        }

        protected override IRemoteResource CreateChildResource(string path)
        {
            // The name match is ordinal and case-sensitive, and if two functions share a name the
            // first one wins. An unknown name throws rather than returning null, unlike
            // SystemResource's child lookup.
            var function = _functionManager.Functions.FirstOrDefault(f => f.Name.Equals(path));
            if (function == null)
                throw new NotSupportedException("Resource not found");

            return new FunctionDescriptorResource(function, _functionManager, this);
        }
        #endregion
    }
}
