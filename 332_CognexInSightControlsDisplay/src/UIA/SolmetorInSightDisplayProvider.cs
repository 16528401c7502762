using System;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.UIA
{
  /// <summary>Provides access to the root fragment of an <see cref="SolmetorInSightDisplay"/> browse mode fragment.</summary>
  /// <remarks>Container class exposes the root fragment of an <see cref="SolmetorInSightDisplay"/> browse mode fragment.
  /// <para> The tree structure of this fragment consists of a <see cref="SolmetorInSightDisplayGraphicsContainer"/>
  /// fragment followed by a <see cref="SolmetorInSightDisplaySpreadsheetContainer"/> fragment.
  /// These classes share a common <see cref="SolmetorInSightDisplayContainer"/> instance.</para>
  /// <para>(see https://msdn.microsoft.com/en-us/library/ms747840)</para></remarks>
  internal class SolmetorInSightDisplayProvider : BaseFragmentRootProvider
  {
    /// <summary>Initializes a new instance of the SolmetorInSightDisplayProvider class</summary>
    /// <param name="display">The parent <see cref="SolmetorInSightDisplay"/> instance.</param>
    public SolmetorInSightDisplayProvider(SolmetorInSightDisplay display)
      : base()
    {
      // One container is created here and passed to every child fragment, so the whole tree shares
      // one display reference.
      mContainer = new SolmetorInSightDisplayContainer(display);
      SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, display.Name);
      SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.Custom.Id);
      SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, "Display Control");
      // UIA_ProviderDescriptionPropertyId
      SetStaticProperty(30107, "In-Sight Explorer: Display Control");
      SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id, "This is the display control responsible for drawing graphics and the spreadsheet.");
      SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, true);
      SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, true);
      SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, true);
    }

    /// <summary>Gets the parent <see cref="SolmetorInSightDisplay"/> instance.</summary>
    private SolmetorInSightDisplay Display
    {
      get { return mContainer?.Display; }
    }

    /// <summary>Creates a new SolmetorInSightDisplayGraphicsContainer fragment that is a graphic container child of this fragment.</summary>
    /// <returns>IRawElementProviderFragment. The new SolmetorInSightDisplayGraphicsContainer fragment. </returns>
    internal IRawElementProviderFragment CreateGraphicsContainerFragment()
    {
      return new SolmetorInSightDisplayGraphicsContainer(mContainer, this);
    }

    /// <summary>Creates a new SolmetorInSightDisplaySpreadsheetContainer fragment that is a spreadsheet container child of this fragment.</summary>
    /// <returns>IRawElementProviderFragment. The new SolmetorInSightDisplaySpreadsheetContainer fragment. </returns>
    internal IRawElementProviderFragment CreateSpreadsheetContainerFragment()
    {
      return new SolmetorInSightDisplaySpreadsheetContainer(mContainer, this);
    }

    /// <summary>Returns ProviderOptions.ServerSideProvider.</summary>
    public override ProviderOptions ProviderOptions
    {
      get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
    }

    /// <summary>Gets the windows handle of the SolmetorInSightDisplay.</summary>
    /// <returns>IntPtr. The windows handle of the static element representing this fragment</returns>
    protected override IntPtr GetWindowHandle()
    {
      // Returns IntPtr.Zero when no display is attached instead of throwing.
      return this.Display?.Handle ?? IntPtr.Zero;
    }

    protected override string GetName()
    {
      return "InSight Display Control";
    }

    /// <summary>Gets an IRawElementProviderFragment for this fragment instance's first child.</summary>
    /// <returns>IRawElementProviderFragment instance if this fragment has a first child: otherwise null.</returns>
    protected override IRawElementProviderFragment GetFirstChild()
    {
      // Graphics container comes first and the spreadsheet container last; these are the only two
      // children.
      return CreateGraphicsContainerFragment();
    }

    /// <summary>Gets an IRawElementProviderFragment for this fragment instance's last child.</summary>
    /// <returns>IRawElementProviderFragment instance if this fragment has a last child: otherwise null.</returns>
    protected override IRawElementProviderFragment GetLastChild()
    {
      return CreateSpreadsheetContainerFragment();
    }

    /// <summary>Parent container with access to the display control and its InSight sensor.</summary>
    private readonly SolmetorInSightDisplayContainer mContainer;
  }

}
