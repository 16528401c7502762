/*
 * Adds a menu item, exported for composition as an IMenuAction, that opens the ISC7800 reference
 * guide. The constructor reads the title and open action from the imported help items once, and
 * running the item later calls that stored action.
 */
using System;
using System.Composition;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
  /// <summary>
  /// IMenuAction for manual to display an ISC7800 InSight camera.
  /// </summary>
  [Export( typeof( IMenuAction ) )]
  class ISC7800ReferenceGuideAction : MenuActionBase
  {
    private readonly Action _open;
    /// <summary>
    /// ISC7800Reference guide menu action
    /// </summary>
    /// <param name="helpItems">Help Items</param>
    [ImportingConstructor]
    public ISC7800ReferenceGuideAction(IHelpItems helpItems )
    {
      this.Path = VisionProProjects.InSightISC7800AdapterName + "_ISC7800_ReferenceGuideMenuItem";
      this.Position = 1.4;
      this.ActionType = ActionType.MenuItem;
      var helpItem = helpItems.GetISC7800ReferenceGuide();
      this.DisplayName = helpItem.Title;
      this._open = helpItem.Open;
    }

    protected override void OnExecute( object obj )
    {
      // If the help item has no Open action, running the menu item does nothing instead of
      // throwing.
      if ( _open is null ) return;
      _open();
    }

    protected override bool CanExecute( object obj )
    {
      return true;
    }
  }
}
