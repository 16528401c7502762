using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Properties;

namespace Cognex.Designer.Remote.Project
{
    /// <summary>
    /// The <see cref="IProject"/> implementation used as a stub that ignores all calls and returns a
    /// sort of "null content".
    /// </summary>
    internal class NullProject : IProject
    {
        /// <summary>
        /// No constructor or member assigns this field, so ResourceData always returns null.
        /// </summary>
        private readonly ILargeObjectTable _resourceData;

        /// <summary>
        /// Gets <c>null</c> for every request.
        /// </summary>
        /// <param name="path">The project content path.</param>
        /// <returns>The <see cref="ProjectContent"/> object.</returns>
        public ProjectContent GetContent(string path)
        {
            // The path is ignored and no lookup happens, so null or unknown paths also give null.
            return null;
        }

        /// <summary>
        /// Gets <see cref="string.Empty"/> for every request.
        /// </summary>
        /// <param name="path">The project content path.</param>
        /// <returns>The value.</returns>
        public string GetValue(string path)
        {
            // Unlike RemoteProject.GetValue, which returns null, this stub returns an empty
            // string.
            return string.Empty;
        }

        /// <summary>
        /// Gets <c>null</c> for every request.
        /// </summary>
        /// <typeparam name="T">The type of the metadata to return.</typeparam>
        /// <param name="path">The project content path.</param>
        /// <returns>The metadata.</returns>
        public T GetMetaData<T>(string path) where T : class
        {
            // No request is made; the class constraint is what allows null for any T.
            return null;
        }

        /// <summary>
        /// Gets the resource data, which is never set for this stub.
        /// </summary>
        public ILargeObjectTable ResourceData { get { return _resourceData; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public NullProject()
        {
        }
    }
}
