/*
 * Abstract base for IProject implementations that returns a held large-object table as
 * ResourceData and leaves content, metadata and value lookup by id to subclasses.
 */
using Cognex.Designer.Core.Project;

namespace ProjectStubs
{
	/// <summary>
	/// A project that exposes its resource data.
	/// </summary>
	internal abstract class StubProject : Cognex.Designer.Core.Project.IProject
	{
		readonly Cognex.Designer.Core.Project.ILargeObjectTable _largeObjectTable;

		public Cognex.Designer.Core.Project.ILargeObjectTable ResourceData
		{
			get { return _largeObjectTable; }
		}

		public abstract Cognex.Designer.Core.ProjectContent GetContent(string id);

		/// <summary>
		/// T must be a reference type.
		/// </summary>
		public abstract T GetMetaData<T>(string id) where T : class;

		public abstract string GetValue(string id);
	}
}
