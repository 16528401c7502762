/*
 * Implements IProjectSource with no content: each of its three members returns null, whatever path
 * or metadata type is requested.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.Implementation.Project
{
	public class EmptyProjectSource : IProjectSource
	{
		public ProjectContent GetContent(string path)
		{
			return null;
		}

		public T GetMetaData<T>(string path) where T : class
		{
			return null;
		}

		public ILargeObjectTable ResourceData => null;
	}
}
