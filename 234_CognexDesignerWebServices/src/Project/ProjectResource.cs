/*
 * Serves as the "project" entry point for remote access, exported through MEF as an
 * IRemoteResource and reading components from the injected register. Get builds ProjectContent
 * snapshots of the whole project or of one component by path, or returns the list of root names.
 * Child paths become ProjectComponentResource wrappers, and those call back into Apply when
 * content is written at root level; this resource's own write, post and listen verbs are
 * unsupported.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.WebServices.Project
{
  [Export(typeof (IRemoteResource))]
  internal class ProjectResource : BaseResourceTree
  {
    private readonly IProjectSource _projectSource;
    private readonly Core.Internal.IRegister _register;

    [ImportingConstructor]
    public ProjectResource(Core.Internal.IRegister register, IProjectSource projectSource)
    {
      this._register = register;
      this._projectSource = projectSource;
      this.Name = "project";
    }

    public void Apply(ProjectContent content, string path)
    {
      // Paths that do not name a root component are ignored without error.
      if (!(this._register.GetComponent(path) is IProjectComponentRoot component))
        return;
      component.Apply(content, LargeObjectConverters.DefaultLargeObjectTable);
    }

    public override object Get(string path)
    {
      if (path == null)
        throw new System.ArgumentNullException("path");
      if (path == string.Empty)
      {
        ProjectContent projectContent = new ProjectContent();
        projectContent.ContentPath = "project";
        projectContent.ContentTypeId = "project";
        // Each root's snapshot becomes a sub-content of a synthetic "project" node, so one call
        // returns the whole tree.
        foreach (ProjectContent content in this._register.FindComponents(typeof (IProjectComponentRoot)).OfType<IProjectComponentRoot>().Select<IProjectComponentRoot, ProjectContent>((System.Func<IProjectComponentRoot, ProjectContent>) (r => ProjectContentFactories.ToContent((IProjectComponent) r, (ILargeObjectTable) null, true))))
          projectContent.SubContents.Add(content);
        return (object) projectContent;
      }
      if (path.Equals("<rootList>", System.StringComparison.OrdinalIgnoreCase))
        return (object) this._register.FindComponents(typeof (IProjectComponentRoot)).OfType<IProjectComponentRoot>().Select<IProjectComponentRoot, string>((System.Func<IProjectComponentRoot, string>) (r => r.Name)).ToArray<string>();
      // Trailing slashes or backslashes are stripped, so "cam1/" and "cam1" name the same
      // component.
      path = path.TrimEnd('\\', '/');
      if (!this._register.Exists(path))
        throw new NotSupportedException("Path does not exist");
      return (object) ProjectContentFactories.ToContent((IProjectComponent) this._register.GetComponent(path), (ILargeObjectTable) null, true);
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
      // A path that is not a project component throws NullReferenceException rather than returning
      // null.
      return this._register.GetComponent(path) is IProjectComponent component ? (IRemoteResource) new ProjectComponentResource(component, (IRemoteResource) this) : throw new System.NullReferenceException();
    }
  }
}
