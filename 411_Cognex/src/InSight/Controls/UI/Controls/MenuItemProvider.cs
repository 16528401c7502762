/*
 * Exposes menu items and separators to UI Automation as COM-visible providers built on
 * BaseMenuFragmentProvider. Each constructor records fixed property values through
 * SetStaticProperty, and the item provider also answers first-child and last-child navigation from
 * its own sub-items.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Controls
{
  /// <summary>
  /// Each provider class carries its own fixed COM GUID.
  /// </summary>
  [ComVisible(true)]
  [Guid("DD9C41E6-924F-4C3E-8FB7-13E563C6A92B")]
  class MenuItemProvider : BaseMenuFragmentProvider
  {
    /// <summary>
    /// Kept so child navigation can read the item's sub-items after construction.
    /// </summary>
    private readonly RadMenuItem mItem;

    public MenuItemProvider(RadMenuItem item, IRawElementProviderFragment parent)
      : base(item, parent)
    {
      mItem = item;
      // The control type, localized type and help text are fixed strings; only the automation id
      // and name come from the item.
      SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.MenuItem.Id);
      SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, "menu item");
      // Uses a literal property id rather than a field of AutomationElementIdentifiers.
      SetStaticProperty(30107, "RadMenuItem");
      // The automation id comes from the item's Name and the automation name from its
      // AccessibleName, so the two can differ.
      SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, mItem.Name);
      SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id, "A Menu Item");
      SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, mItem.AccessibleName);
    }

    /// <summary>
    /// An empty item list, or a first item that is not a RadMenuItemBase, hands null to
    /// MenuFragment.
    /// </summary>
    protected override IRawElementProviderFragment GetFirstChild()
    {
      return MenuFragment(mItem.Items.FirstOrDefault() as RadMenuItemBase);
    }

    /// <summary>
    /// Same as GetFirstChild but for the last sub-item.
    /// </summary>
    protected override IRawElementProviderFragment GetLastChild()
    {
      return MenuFragment(mItem.Items.LastOrDefault() as RadMenuItemBase);
    }
  }


  /// <summary>
  /// A separator is reported with the Separator control type and with its own fixed class name and help
  /// text.
  /// </summary>
  [ComVisible(true)]
  [Guid("457C1BAE-4D0F-4D21-8131-A8E481B5631C")]
  class MenuSeperatorItemProvider : BaseMenuFragmentProvider
  {
    public MenuSeperatorItemProvider(RadMenuSeparatorItem item, IRawElementProviderFragment parent)
      : base(item, parent)
    {
      SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.Separator.Id);
      SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, "menu seperator item");
      SetStaticProperty(30107, "A menu item separator");
      SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, item.Name);
      SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id, "A menu item sperator");
      SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, item.AccessibleName);
    }
  }
}
