using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Cognex.Reflection;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Controls
{
  /// <summary>
  /// Main menu bar.
  /// </summary>
  public class MenuBar : RadMenu
  {
    /// <summary>
    /// This is the same text as typeof(RadMenu).FullName. Caliburn.Inspect complained if it
    /// was simply RadMenu.
    /// </summary>
    private static readonly string themeClassName = typeof(RadMenu).FullName;

    /// <summary>
    /// These hold private RadMenu members looked up by name once in the static constructor, so a
    /// renamed or removed member fails when the type is first used, not at each access.
    /// </summary>
    private static readonly FieldInfo sShouldShowChildren;
    private static readonly FieldInfo sHighLightCycleCompleted;
    private static readonly FieldInfo sMenuState;
    private static readonly SetBooleanDelegate sShowMenuKeyboardCues;

    /// <summary>
    /// The list is static, so every menu bar shares it and a listener stays referenced until
    /// removed. Listeners are asked in the order they were added.
    /// </summary>
    private static readonly List<IFirstStageMnemonicActivationListener> sListeners = new List<IFirstStageMnemonicActivationListener>();
    /// <summary>
    /// Records whether the last deselected enabled item with children had its popup open, so moving
    /// to a neighbouring item can keep submenus showing.
    /// </summary>
    private bool mPrevItemWithChildren;

    static MenuBar()
    {
      Reflector<RadMenu> reflector = Reflector.For<RadMenu>();
      sShouldShowChildren = reflector.GetFieldInfo("_shouldShowChildren");
      sHighLightCycleCompleted = reflector.GetFieldInfo("highLightCycleCompleted");
      sMenuState = reflector.GetFieldInfo("menuState");
      // The private setter is bound to an open-instance delegate, so each call passes the menu as
      // the first argument instead of going through reflection.
      sShowMenuKeyboardCues = (SetBooleanDelegate)Delegate.CreateDelegate(typeof(SetBooleanDelegate), reflector.GetPropertyInfo("ShowMenuKeyboardCues").GetSetMethod(true));
    }

    /// <summary>
    /// Adds the specified listener for first stage mnemonic activation.
    /// </summary>
    /// <param name="listener">The listener to add.</param>
    public static void AddListener(IFirstStageMnemonicActivationListener listener)
    {
      sListeners.Add(listener);
    }

    /// <summary>
    /// Removes the specified listener.
    /// </summary>
    /// <param name="listener">The listener to remove.</param>
    /// <returns>True, if the listener was removed, false otherwise.</returns>
    public static bool RemoveListener(IFirstStageMnemonicActivationListener listener)
    {
      return sListeners.Remove(listener);
    }

    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override string ThemeClassName
    {
      get
      {
        return themeClassName;
      }

      set
      {
        // Can't set it, so don't do anything here.
      }
    }

    /// <summary>
    /// These wrappers write straight into the base class's private state, skipping whatever the
    /// base would normally do when that state changes.
    /// </summary>
    private bool shouldShowChildren
    {
      set
      {
        sShouldShowChildren.SetValue(this, value);
      }
    }

    private bool highLightCycleCompleted
    {
      set
      {
        sHighLightCycleCompleted.SetValue(this, value);
      }
    }

    private RadMenuState menuState
    {
      get
      {
        return (RadMenuState)sMenuState.GetValue(this);
      }
    }

    private bool ShowMenuKeyboardCues
    {
      set
      {
        sShowMenuKeyboardCues(this, value);
      }
    }

    private void PerformItemClick(RadMenuItemBase item)
    {
      item.ShowChildItems();
      item.DropDown.SelectFirstVisibleItem();
      item.PerformClick();
    }

    /// <summary>
    /// Returns true when the key was used at the top level. While a popup is open the key belongs
    /// to the drop-down, and the menu only leaves menu mode when that drop-down can take the
    /// mnemonic.
    /// </summary>
    private bool FindAndSelectItem(char keyData)
    {
      RadMenuItemBase selected = GetSelectedItem() as RadMenuItemBase;
      if ((selected != null) && selected.IsPopupShown)
      {
        if (selected.DropDown.CanProcessMnemonic(keyData))
        {
          SetMenuState(RadMenuState.NotInMenuMode);
        }

        return false;
      }

      List<RadItem> foundItems = new List<RadItem>();
      int selectedIndex = -1;
      foreach (RadMenuItemBase item in this.Items)
      {
        char testValue = keyData;
        if (item.Enabled && Control.IsMnemonic(testValue, item.Text) && item.Visibility == Telerik.WinControls.ElementVisibility.Visible)
        {
          foundItems.Add(item);
          if (selected == item)
          {
            // Remembers where the current selection sits among the matches, so the next press of
            // the same key moves to the following match.
            selectedIndex = foundItems.Count - 1;
          }
        }
      }

      if (foundItems.Count == 1)
      {
        RadMenuItemBase currentItem = GetSelectedItem() as RadMenuItemBase;
        if ((currentItem != null) && currentItem.IsPopupShown)
        {
          currentItem.HideChildItems();
        }

        foundItems[0].Select();
        RadMenuItemBase newItem = GetSelectedItem() as RadMenuItemBase;
        if (newItem != null)
        {
          // The click is posted rather than run here, so it happens after the current key message
          // is finished.
          this.BeginInvoke(new Action<RadMenuItemBase>(PerformItemClick), newItem);
        }

        return true;
      }
      else if (foundItems.Count > 0)
      {
        if ((selected != null) && selected.IsPopupShown)
        {
          selected.HideChildItems();
        }

        // Cycles through items that share a mnemonic. With nothing matched selected the index is
        // -1, so the first press lands on match 0; with three matches and match 2 selected, the
        // next press goes back to 0.
        selectedIndex = (selectedIndex + 1) % foundItems.Count;
        foundItems[selectedIndex].Focus();
        foundItems[selectedIndex].Select();
        return true;
      }

      return false;
    }

    // This differs from the implementation of RadMenu.ProcessMenuMnemonic in that we don't support the pattern of:
    // - File -> Exit
    // - Tools -> Exit
    // pressing "E" twice for FIle, Exit both. Overall bug on the feature. Want to prevent clicking Exit unless a further
    // mnemonic is pressed.
    protected override bool ProcessMnemonic(char charCode)
    {
      // Mnemonics are only handled once the menu is armed or the mouse is down on it, so a bare
      // letter key in any other state never reaches the items.
      if ((this.menuState != RadMenuState.Ready) && (this.menuState != RadMenuState.LeftMouseDownReceived))
      {
        return false;
      }

      if (this.FindAndSelectItem(charCode))
      {
        return true;
      }

      return false;
    }

    // This differs from the telerik implementation in that we only turn on key processing if not performing mnemonics.
    // Otherwise we are unable on subsequent uses to perform mnemonics.
    protected override void OnMenuStateChanged(RadMenuState oldState, RadMenuState newState)
    {
      // Each state sets the same four flags, so adding a case should set all of them to keep the
      // state from a previous case from leaking through.
      switch (newState)
      {
        case RadMenuState.NotInMenuMode:
          this.ShowMenuKeyboardCues = false;
          this.shouldShowChildren = false;
          this.highLightCycleCompleted = false;
          this.ProcessKeyboard = false;
          RadMenuItemBase currentItem = this.GetSelectedItem() as RadMenuItemBase;
          if (currentItem != null)
          {
            currentItem.Deselect();
          }

          break;
        case RadMenuState.LeftMouseDownReceived:
          this.ProcessKeyboard = false;  // KEY CHANGE 1, Check ProcessMnemonic
          this.ShowMenuKeyboardCues = true;
          this.highLightCycleCompleted = false;
          break;
        case RadMenuState.Ready:
          this.ProcessKeyboard = true;
          this.highLightCycleCompleted = true;
          this.ShowMenuKeyboardCues = true;
          break;
        case RadMenuState.Selected:
          this.ProcessKeyboard = true;
          this.ShowMenuKeyboardCues = false;
          this.highLightCycleCompleted = false;
          break;
      }
    }

    // We close the menu if they are not inside of it, but we allow them to click sub menus (things with child items) that
    // do not have drop downs visible.
    protected override void PreprocessMouseEvent(ref Message msg)
    {
      // The low word of LParam is taken as x and the high word as y, in the coordinates the
      // message carries.
      Point location = new Point((int)msg.LParam.ToInt64());
      RadMenuItemBase processedItem = GetCurrentProcessedItem(this);
      if (processedItem == null)
      {
        return;
      }

      if (this.Bounds.Contains(location) && this.menuState == RadMenuState.LeftMouseDownReceived)
      {
        if (processedItem.IsPopupShown)
        {
          if (!processedItem.ControlBoundingRectangle.Contains(location))
          {
            SetMenuState(RadMenuState.NotInMenuMode);
            return;
          }
        }

        if (!processedItem.ControlBoundingRectangle.Contains(location))
        {
          SetMenuState(RadMenuState.NotInMenuMode);
          processedItem.Deselect();
          return;
        }
      }

      // Any click that is not on a drop-down item with children leaves menu mode; clicks on
      // submenu parents keep the menu open.
      if ((!processedItem.HasChildren) || (!processedItem.IsOnDropDown))
      {
        SetMenuState(RadMenuState.NotInMenuMode);
      }
    }

    protected override void OnItemDeselected(Telerik.WinControls.ItemSelectedEventArgs args)
    {
      if (args.Item is RadMenuItemBase)
      {
        RadMenuItemBase current = args.Item as RadMenuItemBase;
        current.Selected = false;

        // If an item has children and it is not selected, had children and was not selected, show its children.
        this.shouldShowChildren = current.IsPopupShown || (((!current.HasChildren) || (!current.Enabled)) && this.mPrevItemWithChildren);

        if (current.HasChildren && current.Enabled)
        {
          this.mPrevItemWithChildren = current.IsPopupShown;
        }
      }
    }

    protected override bool ProcessFirstStageMnemonicActivation(ref Message m, Keys keyData)
    { // Prevent some access keys from calling down to the menu. (like Alt+N)
      // The first listener that handles the message stops the menu from starting mnemonic
      // activation, and later listeners are not asked.
      foreach (IFirstStageMnemonicActivationListener listener in sListeners)
      {
        if (listener.ProcessMessage(ref m, keyData))
        {
          return false;
        }
      }

      return base.ProcessFirstStageMnemonicActivation(ref m, keyData);
    }

    protected override void WndProc(ref Message m)
    {
      const int WM_GETOBJECT = 0x003D;
      switch (m.Msg)
      {
        // UI Automation clients get MenuBarProvider for this window instead of the default
        // provider; every other message goes to the base class.
        case WM_GETOBJECT:
          m.Result = AutomationInteropProvider.ReturnRawElementProvider(
            m.HWnd, m.WParam, m.LParam, new MenuBarProvider(this));
          return;

        default:
          base.WndProc(ref m);
          return;
      }
    }

    private delegate void SetBooleanDelegate(RadMenu menu, bool value);
  }
}
