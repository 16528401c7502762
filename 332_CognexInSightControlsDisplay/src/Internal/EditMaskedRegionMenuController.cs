/*
 * Supplies the context-menu commands for editing a masked region graphic on the display. A menu is
 * offered only when the region permits creating, deleting and moving graphics all at once;
 * otherwise the collection comes back empty. Each item is a command bound to the region, with an
 * execute callback and a can-execute callback that asks the region whether the action is possible
 * right now. After adding or deleting a mask, the interactive graphics layer rebuilds its edit
 * handles so the handles on screen match the changed region.
 */
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.Internal
{
  internal class EditMaskedRegionMenuController
  {
    private readonly SolmetorDisplayableMaskedRegion mMaskedRegion;
    private readonly SolmetorInSightDisplayInteractiveGraphics mInteractiveGraphics;

    public EditMaskedRegionMenuController(SolmetorDisplayableMaskedRegion graphic,
                                          SolmetorInSightDisplayInteractiveGraphics interactiveGraphics)
    {
      mMaskedRegion = graphic;
      mInteractiveGraphics = interactiveGraphics;
    }

    /// <summary>
    /// Builds a new list and new command objects on every read, so each caller gets a fresh
    /// collection that reflects the region's current edit permissions.
    /// </summary>
    public ISolmetorEditableGraphicMenuItemCollection MenuItems
    {
      get
      {
        // Add these items if edits are allowed
        List<ISolmetorEditableGraphicMenuItem> menuItems =
                      new List<ISolmetorEditableGraphicMenuItem>();           
        if (AnyEditsAllowed)
        {
          menuItems.Add(AddMaskMenuItem);
          menuItems.Add(DeleteMaskMenuItem);   
        }

        return new SolmetorEditableGraphicMenuItemCollection(menuItems);
      }
    }

    /// <summary>
    /// All three edit flags must be allowed; if any one is denied, neither Add nor Delete is
    /// offered.
    /// </summary>
    private bool AnyEditsAllowed
    {
      get
      {
        return mMaskedRegion.CanEdit(Graphic.SolmetorEditFlags.CreateGraphic) &&
               mMaskedRegion.CanEdit(Graphic.SolmetorEditFlags.DeleteGraphic) &&
               mMaskedRegion.CanEdit(Graphic.SolmetorEditFlags.EditLocation);
      }
    }

    private ISolmetorEditableGraphicMenuItem AddMaskMenuItem
    {
      get
      {
        string menuCaption = Resources.InSightDisplay.AddMask;
        return new SolmetorEditableGraphicMenuCommand(mMaskedRegion,
                                                 menuCaption,
                                                 AddMask,
                                                 CanAddMask);        
      }
    }

    private ISolmetorEditableGraphicMenuItem DeleteMaskMenuItem
    {
      get
      {
        string menuCaption = Resources.InSightDisplay.DeleteMask;
        return new SolmetorEditableGraphicMenuCommand(mMaskedRegion,
                                                 menuCaption,
                                                 DeleteMask,
                                                 CanDeleteMask);
      }
    }

    private bool CanAddMask(object param)
    {
      return mMaskedRegion.CanAdd();
    }

    /// <summary>
    /// The handle refresh must follow the change to the region so that handles are drawn for the
    /// new mask region.
    /// </summary>
    private void AddMask(object param)
    {
      mMaskedRegion.AddMaskRegion();
      mInteractiveGraphics.RefreshEditHandles(true);
    }

    private bool CanDeleteMask(object param)
    {
      return mMaskedRegion.CanDelete();
    }

    /// <summary>
    /// Removes whichever mask region is currently selected, then refreshes the handles so the
    /// deleted region's handles disappear.
    /// </summary>
    private void DeleteMask(object param)
    {
      mMaskedRegion.DeleteSelectedMaskRegion();
      mInteractiveGraphics.RefreshEditHandles(true);
    }
  }
}
