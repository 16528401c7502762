namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
 using System.Composition;
 using Cognex.Designer.Editor.Modes;
 using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
 using Cognex.Designer.Sequences;
 using Properties;

 /// <summary>
 /// Exports a menu item to assign a bindable subject from the explorer to a binding target
 /// </summary>
 [ExportContextMenuEntry(typeof(Resources), nameof(Resources.AssignToControl), OrderSet = 0, CategorySet = "5Existing")]
 [Shared]
 public class AssignPinToControlContextMenuItem : AssignBindingSourceToBindingTargetMenuItem
 {
  /// <summary>
  /// Initializes a new instance of the <see cref="AssignPinToControlContextMenuItem"/> class.
  /// </summary>
  /// <param name="modeProvider">The mode provider</param>
  /// <param name="register">Register</param>
  /// <param name="providers">A list of service providers used to assign a binding to a service</param>
  [ImportingConstructor]
  public AssignPinToControlContextMenuItem(IDevEnvModeProvider modeProvider, Core.Internal.IRegister register, [ImportMany] IAutoBindingSubmenuProvider[] providers)
   : base(modeProvider, register, providers)
  {
  }

  /// <summary>
  /// Executes the default assign
  /// </summary>
  /// <param name="subject">Subject to map</param>
  protected override void InternalExecuteDefault(object subject)
  {
  }

  /// <summary>
  /// Returns true, if the item should be displayed in the context menu
  /// </summary>
  /// <param name="subject">The subject for potential mapping</param>
  /// <returns>True, if the item should be displayed in the context menu</returns>
  protected override bool InternalGetIsVisible(object subject)
  {
   // Only pins qualify. Other bindable subjects get no entry from this item, even though the base
   // class handles binding sources in general.
   return subject is Pin;
  }
 }
}
