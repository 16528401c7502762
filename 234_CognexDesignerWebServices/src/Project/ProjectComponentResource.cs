/*
 * Exposes one project component as a remote resource whose children are its contained components,
 * so a path can walk down the component tree. Reads return a ProjectContent snapshot built by
 * ProjectContentFactories.ToContent, either of this component or of a named child. Put hands
 * written content to the parent: a parent component adds it as a new child, and the top-level
 * ProjectResource applies it to the root of this name. Listing, adding, removing and child lookup
 * all go through AsContainer, which rejects components that cannot hold children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Remoting;

namespace Cognex.Designer.WebServices.Project
{
  internal partial class ProjectComponentResource : ReflectionResource
  {
    private readonly IProjectComponent _component;

    public ProjectComponentResource(IProjectComponent component, IRemoteResource parent)
      : base(parent, component.Name)
    {
      this._component = component;
    }

    /// <summary>
    /// Names of the direct children in the container's enumeration order; AsContainer throws
    /// NotSupportedException when the component holds no children.
    /// </summary>
    public string[] List
    {
      get
      {
        var list = new List<string>();
        IProjectComponentContainer projectComponentContainer = this.AsContainer(this._component);
        if (projectComponentContainer == null)
          return list.ToArray();
        using (IEnumerator<IProjectComponent> enumerator = projectComponentContainer.ChildComponents.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            IProjectComponent current = enumerator.Current;
            list.Add(current.Name);
          }
        }
        return list.ToArray();
      }
    }

    public void Add(ProjectContent childContent)
    {
      IProjectComponentContainer componentContainer = this.AsContainer(this._component);
      // The type is resolved from the content's type id and checked with no instance content, so a
      // container that refuses that type fails with FormatException before anything is created.
      if (!componentContainer.CanContain(SystemTypeResolver.TypeFromName(childContent.ContentTypeId), (ProjectContent) null))
        throw new FormatException("Invalid content type " + childContent.ContentTypeId);
      componentContainer.AddChild(ProjectContentFactories.CreateInstance(childContent));
    }

    public override object Get(string path)
    {
      if (path == null)
        throw new System.ArgumentNullException("path");
      if (path == string.Empty)
        return (object) ProjectContentFactories.ToContent(this._component, (ILargeObjectTable) null, true);
      if (this._component is IProjectComponentContainer projectComponentContainer)
      {
        // Child names match case-insensitively here, so a path of "Camera" finds a child named
        // "camera"; no match falls through to the base lookup.
        IProjectComponent projectComponent = projectComponentContainer.ChildComponents.FirstOrDefault<IProjectComponent>((System.Func<IProjectComponent, bool>) (c => c.Name.Equals(path, System.StringComparison.OrdinalIgnoreCase)));
        if (projectComponent != null)
          return (object) ProjectContentFactories.ToContent(projectComponent, (ILargeObjectTable) null, true);
      }
      return base.Get(path);
    }

    public override void Put(string path, object value)
    {
      // The value goes to the parent rather than being stored here, and the path argument is not
      // used; a value that is not ProjectContent fails the cast.
      ProjectComponentResource parent1 = this.Parent as ProjectComponentResource;
      if (parent1 != null)
        parent1.Add((ProjectContent) value);
      else if (!(this.Parent is ProjectResource parent2))
        throw new System.NotSupportedException();
      else
        parent2.Apply((ProjectContent) value, this.Name);
    }

    public void Remove(string name)
    {
      IProjectComponentContainer componentContainer = this.AsContainer(this._component);
      IProjectComponent child = ProjectComponentResource.FindChild(componentContainer, name);
      componentContainer.RemoveChild(child);
    }

    protected override IRemoteResource CreateChildResource(string path)
    {
      // "content" in any case opens a read-only view of this component's snapshot; any other
      // segment is taken as a child name matched by FindChild.
      return string.Equals("content", path, System.StringComparison.OrdinalIgnoreCase) ? (IRemoteResource) new ProjectContentResource(ProjectContentFactories.ToContent(this._component, (ILargeObjectTable) null, true), (IRemoteResource) this) : (IRemoteResource) new ProjectComponentResource(ProjectComponentResource.FindChild(this.AsContainer(this._component), path), (IRemoteResource) this);
    }

    private static IProjectComponent FindChild(
      IProjectComponentContainer container,
      string name)
    {
      // Unlike Get, this match is exact and case-sensitive, and it returns null when no child has
      // the name.
      return container.ChildComponents.FirstOrDefault<IProjectComponent>((System.Func<IProjectComponent, bool>) (c => string.Equals(c.Name, name)));
    }

    private IProjectComponentContainer AsContainer(IProjectComponent component)
    {
      IProjectComponentContainer componentContainer = component as IProjectComponentContainer;
      return !(component is IProjectComponentContainer) ? throw new System.NotSupportedException("target does not support this operation") : componentContainer;
    }
  }
}
