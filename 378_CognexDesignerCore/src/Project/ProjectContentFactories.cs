using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Project.Internal;

namespace Cognex.Designer.Core.Project
{
  /// <summary>
  /// Provides factory instance(s) for converting between various <see cref="ProjectContent"/> instances and their <see cref="IProjectComponent"/> instance.
  /// </summary>
  public static class ProjectContentFactories
  {
    /// <summary>
    /// Shared and unsynchronised. Registration order is kept, and each ApplicationFactory call
    /// takes a snapshot of it.
    /// </summary>
    private static readonly List<IProjectContentFactory> _factories = new List<IProjectContentFactory>();
    /// <summary>
    /// Fallback that every composite receives after the registered factories.
    /// </summary>
    private static readonly IProjectContentFactory _defaultFactory = new DefaultProjectFactory();

    /// <summary>
    /// Gets the default application-wide project factory
    /// </summary>
    /// <remarks>
    /// Returns a factory instance that delegates to all known custom factories registered via <see cref="RegisterFactory"/>.
    /// If no matches are found, the <see cref="DefaultProjectFactory"/> instance gets tapped
    /// </remarks>
    public static IProjectContentFactory ApplicationFactory => new CompositeProjectFactory(_factories.ToArray(), _defaultFactory);

    /// <summary>
    /// Registers a custom factory for use in converting between <see cref="ProjectContent"/> and <see cref="IProjectComponent"/> instances.
    /// </summary>
    /// <param name="factory">Factory to register</param>
    public static void RegisterFactory(IProjectContentFactory factory) => _factories.Add(factory);

    /// <summary>
    /// Clears all registered <see cref="IProjectContentFactory"/> instances
    /// </summary>
    public static void ClearAll() => _factories.Clear();

    /// <summary>
    /// Returns a new instance of <see cref="IProjectComponent"/> based on the specified <see cref="ProjectContent"/> data.
    /// </summary>
    /// <param name="content">Content containing the data with which to instantiate the component.</param>
    /// <returns>A new instance of <see cref="IProjectComponent"/></returns>
    public static IProjectComponent CreateInstance(this ProjectContent content) =>
      content.CreateInstance((ILargeObjectTable)null);

    /// <summary>
    /// Returns a new instance of <see cref="IProjectComponent"/> based on the specified <see cref="ProjectContent"/> data.
    /// </summary>
    /// <param name="content">Content containing the data with which to instantiate the component.</param>
    /// <param name="externalObjects">Reference to large object table that will handle creation of large objects</param>
    /// <returns>A new instance of <see cref="IProjectComponent"/></returns>
    public static IProjectComponent CreateInstance(this ProjectContent content, ILargeObjectTable externalObjects)
    {
      // A null table falls back to the shared default, so callers can omit it.
      if (externalObjects == null)
      {
        externalObjects = LargeObjectConverters.DefaultLargeObjectTable;
      }

      // ApplicationFactory builds a new composite on every call, so factories registered or
      // cleared since the last call are seen.
      return ApplicationFactory.CreateInstance(content, externalObjects);
    }

    /// <summary>
    /// Returns a <see cref="ProjectContent"/> object which describes the specified <see cref="Core.Project.IProjectComponent"/>.
    /// </summary>
    /// <param name="projectItem">Instance of <see cref="IProjectComponent"/> for which to build content</param>
    /// <param name="externalObjects">Large object table reference to handle storage of large objects</param>
    /// <param name="includeChildren">Flag indicating whether or not child components should be crawled and collected</param>
    /// <returns>Serializable object (i.e., <see cref="ProjectContent"/> object) containing all persistable data for the component.</returns>
    public static ProjectContent ToContent(this IProjectComponent projectItem, ILargeObjectTable externalObjects = null, bool includeChildren = true)
    {
      // A null table falls back to the shared default, as in CreateInstance.
      if (externalObjects == null)
      {
        externalObjects = LargeObjectConverters.DefaultLargeObjectTable;
      }

      // Without children only the factory the composite would pick is asked, as the composite
      // is what crawls child components.
      if (!includeChildren)
      {
        return (_factories.FirstOrDefault(f => f.CanCreate(projectItem.GetType())) ?? _defaultFactory).ToContent(projectItem, externalObjects);
      }

      // The composite is rebuilt here too and picks up the current set of registered factories.
      return ApplicationFactory.ToContent(projectItem, externalObjects);
    }
  }
}
