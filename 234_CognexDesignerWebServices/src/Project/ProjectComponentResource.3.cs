using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Resources;
using Cognex.Diagnostics;
using Cognex.Remoting;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebServices.Project
{
  internal partial class ProjectComponentResource : ReflectionResource
  {
    /// <summary>
    /// Lists the names of the child Project components.
    /// </summary>
    /// <returns>the list of Project components.</returns>
    public string[] List
    {
      
      get
      {
        var l = new List<string>();
        var comp = GetContainer(ProjectComponent);
        foreach (IProjectComponent c in comp.ChildComponents)
        {
          l.Add(c.Name);
        }

        return l.ToArray();
      }
    }

    /// <summary>
    /// Adds the content as a child of the current ProjectComponent.
    /// </summary>
    /// <param name="childContent">the content to add.</param>
    
    public void Add(ProjectContent childContent)
    {
      var comp = GetContainer(ProjectComponent);
      // The type is resolved first so CanContain can refuse content this container does not accept
      // before any instance is created.
      var type = SystemTypeResolver.TypeFromName(childContent.ContentTypeId);
      if (!comp.CanContain(type))
      {
        throw new FormatException("Cannot add child ProjectComponent " + childContent.ContentTypeId);
      }

      comp.AddChild(ProjectContentFactories.CreateInstance(childContent));
    }

    /// <summary>
    /// Gets the content of a child ProjectComponent, or falls back to a getter member.
    /// </summary>
    /// <param name="path">name of a child ProjectComponent, or empty to get the content of this one.</param>
    /// <returns></returns>
    
    public override object Get(string path)
    {
      if (path == null)
      {
        throw new ArgumentNullException("comp");
      }

      // An empty path returns this component's own content; it is checked before the container
      // cast so non-container components still answer it.
      if (path == string.Empty)
      {
        return ProjectContentFactories.ToContent(ProjectComponent, null, true);
      }

      var comp = ProjectComponent as IProjectComponentContainer;
      IProjectComponent c1 = null;
      if (comp != null)
      {
        // Lookup here ignores case, while FindChildComponent compares names exactly, so Get can
        // return a child that CreateChildResource or Remove would not find.
        c1 = comp.ChildComponents.FirstOrDefault(c => c.Name.Equals(path, StringComparison.OrdinalIgnoreCase));
      }

      if (c1 != null)
      {
        return ProjectContentFactories.ToContent(c1, null, true);
      }
      else
      {
        // A path that names no child falls back to the reflected members, so a child named like a
        // member such as List hides that member here.
        return base.Get(path);
      }
    }

    
    /// <summary>
    /// A PUT on this resource stores content through its parent: a component parent adds it as a
    /// child, a project parent applies it to the whole project under this resource's name. Any
    /// other parent is rejected, and a value that is not ProjectContent fails the cast.
    /// </summary>
    public override void Put(string path, object value)
    {
      // put objects
      var me = Parent as ProjectComponentResource;
      if (me != null)
      {
        me.Add((ProjectContent)value);
        return;
      }
      else
      {
        var p = Parent as ProjectResource;
        if (p != null)
        {
          p.Apply((ProjectContent)value, Name);
          return;
        }
        else
        {
          throw new NotSupportedException();
        }
      }
    }

    /// <summary>
    /// Removes the ProjectComponent by name.
    /// </summary>
    /// <param name="name">the name of the child ProjectComponent to remove.</param>
    
    public void Remove(string name)
    {
      IProjectComponentContainer comp = GetContainer(ProjectComponent);
      IProjectComponent c = FindChildComponent(comp, name);
      // If no child has this exact name, the lookup yields null and that null is passed on to
      // RemoveChild.
      comp.RemoveChild(c);
    }

    /// <summary>
    /// Creates a child resource.
    /// </summary>
    /// <param name="path">optional child path.</param>
    /// <returns>the child resource.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override IRemoteResource CreateChildResource(string path)
    {
      // The empty path maps to a content resource for this component rather than to a child
      // component resource.
      if (string.Empty.Equals(path, StringComparison.OrdinalIgnoreCase))
      {
        return new ProjectContentResource((ProjectContent)ProjectContentFactories.ToContent(ProjectComponent, null, true), this);
      }

      return new ProjectComponentResource(FindChildComponent(GetContainer(ProjectComponent), path), this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IProjectComponent FindChildComponent(IProjectComponentContainer c, string name) =>
      c.ChildComponents.FirstOrDefault(child => string.Equals(child.Name, name));

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IProjectComponentContainer GetContainer(IProjectComponent c)
    {
      IProjectComponentContainer co = c as IProjectComponentContainer;
      // Components that cannot hold children fail here, so List, Add and Remove throw
      // NotSupportedException on them.
      if (c is IProjectComponentContainer == false)
      {
        throw new NotSupportedException("This Project Component does not contain child Project Components.");
      }

      return co;
    }
  }
}
