/*
 * Removes a set of components from one container and keeps serialized snapshots, taken at
 * construction, so Undo can rebuild and re-add them. Components are matched to their snapshots by
 * name when the command executes.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal.Commands;

namespace Cognex.Designer.HMI.IDE.Commands;

internal class DeleteCommand : CommandBase
{
  private readonly IProjectComponentContainer _container;
  private readonly ProjectContent[] _deleted;

  public DeleteCommand(
    IProjectComponentContainer container,
    params IProjectComponent[] componentsToDelete)
  {
    this._container = container;
    // Snapshots are made here, before any removal, one for each component in the order the
    // components were passed.
    this._deleted = ((IEnumerable<IProjectComponent>) componentsToDelete).Select<IProjectComponent, ProjectContent>((c => (ProjectContent) ProjectContentFactories.ToContent(c, (ILargeObjectTable) null, true))).ToArray<ProjectContent>();
  }

  protected override string GetCommandType() => nameof (DeleteCommand);

  protected override bool InternalExecute()
  {
    // Copied to an array so that removing children inside the loop does not change the collection
    // being searched.
    IProjectComponent[] array = this._container.ChildComponents.ToArray<IProjectComponent>();
    for(int index = 0; index < this._deleted.Length; ++index)
    {
      ProjectContent r = this._deleted[index];
      IProjectComponent child = ((IEnumerable<IProjectComponent>) array).FirstOrDefault<IProjectComponent>((c => c.Name == r.ContentPath));
      // Stops at the first snapshot that has no matching child. Children already removed stay
      // removed, and the result is false.
      if(child == null)
        return false;
      UIHelper.Selection.RemoveSelection(child as IElement);
      this._container.RemoveChild(child);
    }
    return true;
  }

  protected override void InternalUndo()
  {
    foreach(ProjectContent r in this._deleted)
    {
      IProjectComponent component = ProjectContentFactories.CreateInstance(r);
      this._container.AddChild(component);
    }
  }
}
