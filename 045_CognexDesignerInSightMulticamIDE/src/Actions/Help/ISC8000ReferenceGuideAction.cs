using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
  /// <summary>
  /// IMenuAction for manual to display an ISC8000 InSight camera.
  /// </summary>
  [Export( typeof( IMenuAction ) )]
  class ISC8000ReferenceGuideAction : MenuActionBase
  {
    private readonly Action _open;
    /// <summary>
    /// ISC-8000InSeries Reference Guide menu action
    /// </summary>
    /// <param name="helpItems">Help Items</param>
    [ImportingConstructor]
    public ISC8000ReferenceGuideAction(IHelpItems helpItems )
    {
      // This suffix lacks the leading underscore and model part used by the ISC7800 entry.
      this.Path = VisionProProjects.InSightISC8000AdapterName + "ReferenceGuideMenuItem";
      // Position 1.5 places this entry just after the ISC7800 guide at 1.4.
      this.Position = 1.5;
      this.ActionType = ActionType.MenuItem;
      // Title and open action are copied once here.
      var helpItem = helpItems.GetISC8000ReferenceGuide();
      this.DisplayName = helpItem.Title;
      this._open = helpItem.Open;
    }

    protected override void OnExecute( object obj )
    {
      // A missing open action makes execution do nothing instead of throwing.
      if ( _open is null ) return;
      _open();
    }

    protected override bool CanExecute( object obj )
    {
      return true;
    }
  }
}
