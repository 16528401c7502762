/*
 * Exposes one named function as a remote resource whose only working operation is a Post to the
 * "Invoke" path, which forwards the arguments to the function manager under this name. Every other
 * verb, and Post with any other path, throws NotSupportedException.
 */
using System;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Functions
{
	internal class FunctionDescriptorResource : BaseResource
	{
		private readonly IFunctionManager functionManager;

		public FunctionDescriptorResource(FunctionDescriptor descriptor, IFunctionManager functionManager, IRemoteResource parent)
		{
			// Only the descriptor's name is kept, and Invoke looks the function up again by this
			// name.
			Name = descriptor.Name;
			Parent = parent;

			this.functionManager = functionManager;
		}

		#region Operations

		public override object Get(string path)
		{
			throw new NotSupportedException();
		}

		public object Invoke(params object[] args)
		{
			// Arguments pass through unchanged, and the result of ExecuteFunction becomes the Post
			// response.
			return functionManager.ExecuteFunction(Name, args);
		}

		public override void Listen(string path)
		{
			throw new NotSupportedException();
		}

		public override object Post(string path, object[] args)
		{
			if (path == "Invoke") {
				return Invoke(args);
			}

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

		#endregion
	}
}
