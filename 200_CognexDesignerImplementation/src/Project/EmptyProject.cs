namespace Cognex.Designer.Implementation.Project {
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Project;
	using Cognex.Designer.Core.Project.Internal;

	/// <summary>
	/// Null-object project: content, metadata and resource data are all null, but GetValue returns
	/// an empty string rather than null.
	/// </summary>
	public class EmptyProject : IProject {
		/// <summary>
		/// Retrieves the contents of a component.
		/// </summary>
		/// <param name="path">The component name. Must not be null.</param>
		public ProjectContent GetContent(string path) { return null; }

		/// <summary>
		/// Retrieves the value at a location. Value types will be of simple types that can be expressed in JSON.
		/// </summary>
		/// <param name="path">The path to retrieve.</param>
		/// <returns>The value as a string.</returns>
		public string GetValue(string path) { return string.Empty; }

		/// <summary>
		/// Gets entries from .meta using an included PropertyId Guid as parameter.
		/// </summary>
		/// <typeparam name="T">Gets what .meta value corresponds to PropertyId</typeparam>
		public T GetMetaData<T>(string path) where T: class => null;

		/// <summary>
		/// Provides access to the large object (resource data) storage.
		/// </summary>
		public ILargeObjectTable ResourceData => null;
	}
}
