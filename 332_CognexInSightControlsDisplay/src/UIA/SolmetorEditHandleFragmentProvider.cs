using System;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.UIA
{
  /// <summary>Represents an edit handle</summary>
  /// <remarks>Provides access to an edit handle for a <see cref="SolmetorEditableDisplayGraphicProvider"/>.
  /// Instances are inserted as children of a SolmetorEditableDisplayGraphicProvider instance. These instances are replicas of the edit handles
  /// represented by the SolmetorInSightDisplay focused graphic control. Invoking an instance sets the focused graphic control
  /// keyboard edit mode to this edit handle keyboard edit mode. The focused graphic control can then be manipulated
  /// by the keyboard as described by its InvokeHelpText. Invoking again toggles the edit mode off.</remarks>
  internal class SolmetorEditHandleFragmentProvider : BaseFragmentProvider, IInvokeProvider
  {
    /// <summary>
    /// index is this handle's position among the parent's handle fragments and drives sibling
    /// navigation.
    /// </summary>
    public SolmetorEditHandleFragmentProvider(SolmetorInSightDisplayContainer container, 
      IRawElementProviderFragmentRoot root, SolmetorEditableDisplayGraphicProvider parent, 
      SolmetorEditHandle handle, int index)
        : base(parent, root)
    {
      mContainer = container;
      mParentProvider = parent;
      mHandle = handle;
      mIndex = index;
      // Captured once; later changes to the handle's edit mode are not seen by this fragment.
      this.EditMode = mHandle.KeyboardEditMode;
      // Name is the handle type name plus its index when present, e.g. a handle type with index 2
      // yields that type name followed by "2".
      mName = mHandle.GetType().Name + (mHandle.Index.HasValue ? mHandle.Index.ToString() : "");

      SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, mName);
      SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.Custom.Id);

      // Kept out of the control and content views and not focusable, so it shows only in the raw
      // UIA tree.
      SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, false);
      SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, false);
      SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, false);
      SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id,
        mName + ". Invoking this UIA Provider will set the Focus Graphic's " +
      "keyboard edit mode to this edit handle's mode. The Focuse Graphic can then be manipulated via the keyboard. " +
      "Invoking again toggles the edit mode off.");
      SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, typeof(SolmetorEditHandle).Name);
      SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, mName);
      // UIA_ProviderDescriptionPropertyId
      SetStaticProperty(30107, typeof(SolmetorEditHandleFragmentProvider).Name);
    }

    // Invoke this provider sets the focused graphic control's keyboard edit mode to this edit handle's edit mode.
    public void Invoke()
    {
      // Invoking the handle that is already active turns editing off; comparison is by edit mode,
      // so another handle with the same mode also counts as active.
      if ((mParentProvider.InvokedHandle != null) && (mParentProvider.InvokedHandle.EditMode.Equals(EditMode)))
      {
        mParentProvider.InvokedHandle = null;
        // Zero passed to SetKeyboardEditMethod accompanies clearing the active handle.
        mContainer.Display.InteractiveGraphics.SetKeyboardEditMethod(0);
      }
      else
      {
        // Recorded on the parent so only one handle at a time is the active one.
        mParentProvider.InvokedHandle = this;
        mContainer.Display.InteractiveGraphics.SetKeyboardEditMethod(this.EditMode);
      }
    }

    /// <summary>Returns this instance's name.</summary>
    /// <returns>String. This instance's name.</returns>
    protected override string GetName()
    {
      return mName;
    }

    /// <summary>Returns ProviderOptions.ServerSideProvider.</summary>
    public override ProviderOptions ProviderOptions
    {
      get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
    }

    /// <summary>Returns the IInvokeProvider interface identified by patternId; otherwise the base class pattern provider.</summary>
    public override object GetPatternProvider(int patternId)
    {
      // Return the invoke pattern
      if (patternId == InvokePatternIdentifiers.Pattern.Id)
      {
        return this;
      }
      return base.GetPatternProvider(patternId);
    }

    /// <summary>Retrieves a unique identifier for this UI Automation element.</summary>
    /// <returns>Integer array of length 2 consisting of the constant 3
    /// and the hash code of this instance's edit handle.</returns>
    public override int[] GetRuntimeId()
    {
      // Derived from the handle's hash code, so two fragments for the same handle share a runtime
      // id.
      int[] runtimeId = new int[2] { 3, mHandle.GetHashCode() };
      return runtimeId;
    }

    /// <summary>Finds and returns the boundary rectangle (Rect) encompassing this instance's UI Automation element.</summary>
    /// <returns>Rect that specifies the bounding rectangle.</returns>
    public override System.Windows.Rect BoundingRectangle
    {
      // Handles have no bounds of their own and report the whole graphic's rectangle.
      get { return mParentProvider.BoundingRectangle; }
    }

    /// <summary>Gets an IRawElementProviderFragment for this fragment instance's next sibling.</summary>
    /// <returns>IRawElementProviderFragment instance if this fragment has a next sibling; otherwise null.</returns>
    protected override IRawElementProviderFragment GetNextSibling()
    {
      // Siblings are rebuilt on demand by index; the parent yields null past either end.
      return mParentProvider.CreateEditHandleFragment(mIndex + 1);
    }

    /// <summary>Gets this instance's previous sibling fragment.</summary>
    /// <returns> IRawElementProviderFragment. This fragment's previous sibling fragment; otherwise null.</returns>
    protected override IRawElementProviderFragment GetPreviousSibling()
    {
      return mParentProvider.CreateEditHandleFragment(mIndex - 1);
    }

    /// <summary>Parent container providing access to the display control and its InSight sensor.</summary>
    private readonly SolmetorInSightDisplayContainer mContainer;

    /// <summary>Parent InSight display graphic provider.</summary>
    private readonly SolmetorEditableDisplayGraphicProvider mParentProvider;

    /// <summary>Edit handle.</summary>
    private readonly SolmetorEditHandle mHandle;

    /// <summary>Index of edit handle.</summary>
    private readonly int mIndex;

    /// <summary>My name.</summary>
    private readonly string mName;

    /// <summary>Keyboard edit mode</summary>
    internal SolmetorEditFlags EditMode;
  }
}
