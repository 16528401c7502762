/*
 * Exposes one named function as a remote resource whose only supported operation is a Post to
 * "Invoke", which passes the arguments to the function manager under this resource's name. Every
 * other verb throws NotSupportedException. FunctionManagerResource creates these when resolving a
 * child path, passing itself as Parent.
 */
using System;
using System.Reactive.Linq;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Functions
{
    internal class FunctionDescriptorResource : BaseResource
    {
        private readonly IFunctionManager _functionManager;

        public FunctionDescriptorResource(FunctionDescriptor descriptor, IFunctionManager functionManager, IRemoteResource parent)
        {
            Name = descriptor.Name;
            Parent = parent;
            _functionManager = functionManager;
        }

        public override object Get(string path)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Name is copied from the descriptor at construction and used as the key, so the manager
        /// looks the function up by name on each call rather than through the descriptor. The
        /// manager's result is returned unchanged.
        /// </summary>
        public object Invoke(params object[] args)
        {
            var res = _functionManager.ExecuteFunction(Name, args);
            return res;
        }

        public override void Listen(string path)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The path match is exact and case-sensitive: "invoke" falls through to
        /// NotSupportedException, whereas SystemResource ignores case.
        /// </summary>
        public override object Post(string path, object[] args)
        {
            if (path == "Invoke")
                return Invoke(args);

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
    }
}
