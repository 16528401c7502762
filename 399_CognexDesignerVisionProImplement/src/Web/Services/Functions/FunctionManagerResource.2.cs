/*
 * Publishes the function manager as the remote resource named "Functions". A Get on the empty path
 * returns the full function list. A child path is resolved to a FunctionDescriptorResource for the
 * function with that exact name, so invoking the child goes back through the same manager. Every
 * other verb and path throws NotSupportedException.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Functions
{
	/// <summary>
	/// Exported so that System.Composition finds it among the IRemoteResource implementations.
	/// </summary>
	[Export(typeof(IRemoteResource))]
	internal class FunctionManagerResource : BaseResourceTree
	{
		private readonly IFunctionManager functionManager;

		[ImportingConstructor]
		public FunctionManagerResource(IFunctionManager functionManager)
		{
			Name = "Functions";

			this.functionManager = functionManager;
		}

		public override object Get(string path)
		{
			// Only the exact empty string matches here, and a null path falls through to the
			// exception.
			if (string.Empty.Equals(path)) {
				return functionManager.Functions;
			}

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
			// string.Equals compares ordinally and is case-sensitive, and with duplicate names the
			// first in the list wins. An unknown name throws instead of returning null.
			var descriptor = functionManager.Functions.FirstOrDefault(f => f.Name.Equals(path));
			if (descriptor == null) {
				throw new NotSupportedException("Unknown function");
			}

			return new FunctionDescriptorResource(descriptor, functionManager, this);
		}
	}
}
