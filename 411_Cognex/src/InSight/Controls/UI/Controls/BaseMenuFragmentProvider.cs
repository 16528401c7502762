/*
 * Exposes one Telerik menu item to UI Automation as a keyboard-focusable control and content
 * element, with a read-only Value pattern that reports the item's Name. Navigating to a neighbour
 * uses SiblingAt to find the adjacent item among the parent's children, and MenuFragment wraps it
 * in a new provider each time. SiblingAt is a general extension that counts only the parent's
 * RadMenuItemBase children.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Controls
{
  [Guid("5CA6370E-F4BF-466F-9910-51407A05AE7F"), ComVisible(true)]
  class BaseMenuFragmentProvider : BaseFragmentProvider, IValueProvider
  {
    readonly RadMenuItemBase mItem;

    public BaseMenuFragmentProvider(RadMenuItemBase item, IRawElementProviderFragment parent)
      : base(parent, parent.FragmentRoot)
    {
      mItem = item;

      SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, true);
      SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, true);
      SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, true);
    }

    public override ProviderOptions ProviderOptions { get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; } }

    public override Rect BoundingRectangle
    {
      get
      {
        // The position comes from the item's accessible object bounds, while the width and height
        // come from the item's own Bounds.
        var result = new Rect(
          mItem.AccessibleObject.Bounds.X,
          mItem.AccessibleObject.Bounds.Y,
          mItem.Bounds.Size.Width,
          mItem.Bounds.Size.Height
        );
        return result;
      }
    }

    /// <summary>
    /// Returns a MenuItemProvider for a regular item, a separator provider for a separator, and
    /// null for null or any other item type. A null result ends navigation in that direction.
    /// </summary>
    internal IRawElementProviderFragment MenuFragment(RadMenuItemBase item)
    {
      if (item == null)
        return null;

      if (item is RadMenuItem)
        return new MenuItemProvider(((RadMenuItem)item), this);

      if (item is RadMenuSeparatorItem)
        return new MenuSeperatorItemProvider(((RadMenuSeparatorItem)item), this);

      return null;
    }
    /// <summary>
    /// SiblingAt returns null past either end of the list, so the first item has no previous
    /// sibling and the last has no next sibling.
    /// </summary>
    protected override IRawElementProviderFragment GetNextSibling() { return MenuFragment(mItem.SiblingAt(+1)); }
    protected override IRawElementProviderFragment GetPreviousSibling() { return MenuFragment(mItem.SiblingAt(-1)); }

    public override object GetPatternProvider(int patternId)
    {
      // Only the Value pattern is answered here; every other pattern id is left to the base
      // provider.
      if (patternId == ValuePatternIdentifiers.Pattern.Id)
        return this;

      return base.GetPatternProvider(patternId);
    }

    public override int[] GetRuntimeId()
    {
      var result = new int[2];
      result[0] = 3; // Seems to be what others use
      // Using the item's hash code means providers created separately for the same item report the
      // same runtime id.
      result[1] = mItem.GetHashCode();
      return result;
    }

    #region IValueProvider
    public virtual string Value { get { return mItem.Name; } }
    public virtual bool IsReadOnly { get { return true; } }
    /// <summary>
    /// Writes are ignored, in line with IsReadOnly always returning true.
    /// </summary>
    public virtual void SetValue(string value) { }
    #endregion
  }

  public static class BaseMenuFragExt
  {
    /// <summary>
    /// Finds the neighbour by position among the parent's RadMenuItemBase children. For children
    /// [A, B, C], B with +1 gives C, and A with -1 gives index -1 and so null. An item without a
    /// parent, or one missing from that list, also gives null.
    /// </summary>
    public static RadMenuItemBase SiblingAt(this RadMenuItemBase item, int offset)
    {
      if (item.Parent == null)
        return null;

      var temp = item.Parent.Children.OfType<RadMenuItemBase>().ToList();
      var i = temp.IndexOf(item);
      if (i < 0)
        return null;
      i += offset;
      if (i >= 0 && i < temp.Count)
        return temp[i];

      return null;
    }
  }

}
