/*
 * Creates one element from component metadata through the service locator, places it at the given
 * position and adds it to a parent container. Execute records the element's full handle name,
 * which Undo then uses to clear the element's selection and remove it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Commands;

internal class AddNewElementCommand : CommandBase
{
  private readonly ComponentMetadata _metadata;
  private readonly double _initialX;
  private readonly double _initialY;
  private readonly Handle _parentHandle;
  /// <summary>
  /// Null until the first run. After a run it holds the short name from the new handle, so any
  /// later run gives the instance that same name.
  /// </summary>
  private string _newElementShortName;
  private string _elementPath;

  public AddNewElementCommand(Handle parentHandle, ComponentMetadata addin, double initialX, double initialY)
  {
    this._parentHandle = parentHandle;
    this._metadata = addin;
    this._initialX = initialX;
    this._initialY = initialY;
  }

  public string ElementName
  {
    get => this._elementPath;

    private set => this._elementPath = value;
  }

  protected override string GetCommandType() => nameof (AddNewElementCommand);

  protected override bool InternalExecute()
  {
    var container = (IProjectComponentContainer)this._parentHandle.ToElement();
    var instance = (IProjectComponent)Locator.Current.GetInstance(this._metadata.Type, null);
    instance.Name = this._newElementShortName;
    var element = (IElement)instance;
    // The position is zeroed first so that Move starts from the origin and not from any position
    // the new instance already had.
    element.X = 0.0;
    element.Y = 0.0;
    element.Move(this._initialX, this._initialY);
    container.AddChild(element);
    this.ElementName = element.Handle.Name;
    this._newElementShortName = element.Handle.ShortName;
    return false;
  }

  protected override void InternalUndo()
  {
    UIHelper.Selection.RemoveSelection(this.ElementName);
    ProjectContentUtilities.RemoveComponent(this.ElementName);
  }
}
