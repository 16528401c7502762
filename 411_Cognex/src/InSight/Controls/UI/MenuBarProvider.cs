/*
 * Exposes a MenuBar control to UI Automation as the root fragment of a provider tree. The
 * constructor registers fixed properties such as the menu-bar control type, names, help text and
 * the control's Name as automation id. First child, last child and hit testing all pass a menu
 * item through MenuFragment. MenuFragment wraps a RadMenuItem in a new MenuItemProvider linked
 * back to this root. Null or any other item type yields null, so automation clients see no element
 * there.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI.Controls;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>
  /// COM visibility with a fixed Guid lets the UI Automation core reach this provider through COM.
  /// </summary>
  [ComVisible(true)]
  [Guid("AE1114F0-5EF4-4F7B-9359-37DD4159D362")]
  public class MenuBarProvider : BaseFragmentRootProvider
  {
    /// <summary>UI Automation ProviderDescription property id.</summary>
    private const int ProviderDescriptionPropertyId = 30107;

    private readonly MenuBar mMenu;
    public MenuBarProvider(MenuBar menu)
    {
      mMenu = menu;
      SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.MenuBar.Id);
      SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, "menu bar");
      SetStaticProperty(ProviderDescriptionPropertyId, "Main Menu Bar Control");
      SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id, "This is the Main Menu Bar Control.");
      SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, true);
      SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, true);
      SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, true);
      // The automation id follows the control's Name, so renaming the control changes what
      // automation clients look up.
      SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, mMenu.Name);
      SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, "Main menu Bar");
    }

    #region - IRawElementProviderSimple Members -

    public override ProviderOptions ProviderOptions
    {
      get
      {
        // Marks the provider as hosted in the application process, with calls handled under COM
        // threading rules.
        return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;
      }
    }

    #endregion

    internal IRawElementProviderFragment MenuFragment(RadMenuItemBase item)
    {
      if (item == null)
      {
        return null;
      }
      var i = item as RadMenuItem;
      if (i != null)
      {
        // A fresh provider is built on every request, so repeated queries return distinct objects.
        return new MenuItemProvider(i, this);
      }
      return null;
    }

    #region - BaseFragmentRootProvider Members -

    protected override String GetName()
    {
      return "Main Menu Bar";
    }


    protected override IntPtr GetWindowHandle()
    {
      return mMenu.Handle;
    }

    protected override IRawElementProviderFragment GetFirstChild()
    {
      //get first
      return MenuFragment(mMenu.Items.FirstOrDefault() as RadMenuItemBase);
    }

    protected override IRawElementProviderFragment GetLastChild()
    {
      //get last
      return MenuFragment(mMenu.Items.LastOrDefault() as RadMenuItemBase);
    }

    public override IRawElementProviderFragment ElementProviderFromPoint(Double x, Double y)
    {
      RadMenuItem menuItem = null;
      try
      {
        // UI Automation passes screen coordinates. They are converted to the menu's client space,
        // and the casts drop any fractional part.
        Point p = mMenu.PointToClient(new Point((Int32)x, (Int32)y));
        menuItem = mMenu.ElementTree.GetElementAtPoint(p) as RadMenuItem;

      }
      catch (Exception)
      {
        // Any failure during hit testing is reported as no element rather than thrown to the
        // automation client.
        menuItem = null;
      }

      return MenuFragment(menuItem);
    }
    #endregion
  }
}
