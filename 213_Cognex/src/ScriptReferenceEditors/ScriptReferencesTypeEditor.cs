namespace ScriptReferenceEditors
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;

  using Cognex.Designer.Core.Internal.TypeLoader;
  using Cognex.Designer.IDE.Controls;
  using Cognex.Designer.IDE.TypeEditors;
  using Cognex.Designer.Scripting.CSharp;
  using Cognex.Designer.Scripting.CSharp.IDE;

  /// <summary>
  /// The script references type editor.
  /// </summary>
  internal class ScriptReferencesTypeEditor : AdvancedTypeEditor
  {
    #region Public Methods and Operators

    /// <summary>
    /// Attach the editor.
    /// </summary>
    /// <param name="editTarget">
    /// The edit target.
    /// </param>
    /// <param name="type">
    /// The type.
    /// </param>
    /// <param name="designTimeParameters">
    /// The design time parameters.
    /// </param>
    public override void Attach(object editTarget, Type type, object[] designTimeParameters)
    {
      base.Attach(editTarget, type, designTimeParameters);
      base.Editor.ExpandClicked -= this.OnExpandClicked;
      base.Editor.ExpandClicked += this.OnExpandClicked;
    }
    #endregion

    #region Methods
    /// <summary>
    /// The set control properties.
    /// </summary>
    protected override void SetControlProperties()
    {
      base.SetControlProperties();
      // The editor shows an ellipsis in place of the list value, which marks that the list is
      // edited in a separate window.
      base.Editor.HostedContent = StringTable.CommonEllipsisString;
    }

    /// <summary>
    /// Gets the assembly dll name of a reference.
    /// </summary>
    /// <param name="definition">
    /// The assembly definition.
    /// </param>
    /// <returns>
    /// The assembly dll name.
    /// </returns>
    private static string ToAssemblyDllName(CustomAssemblyDefinition definition)
    {
      return definition.AssemblyDllName;
    }

    /// <summary>
    /// Handle click on editor expand control.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void OnExpandClicked(object sender, EventArgs e)
    {
      ScriptReferencesWindow window = new ScriptReferencesWindow();
      // The current value is cast to a string list, so it must be an IList of strings. Any other
      // type throws here before the window opens.
      window.LoadReferences((IList<string>)base.Editor.Value);
      window.Owner = Window.GetWindow(base.Editor);
      window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      bool? result = window.ShowDialog();
      // ShowDialog returns null or false when the dialog is cancelled or closed, and in both cases
      // the value stays unchanged.
      if (result ?? false)
      {
        // The list is rebuilt from the window's references as DLL names and is not merged with the
        // old value, so entries removed in the window are dropped.
        var references = new ScriptReferenceList(window.References.Select(ToAssemblyDllName));
        foreach (var assembly in window.UserAddedAssemblies)
        {
          references.Add(assembly);
          // Each assembly added by the user is loaded right away, so its types are available
          // before the new value is assigned.
          TypeService.LoadAssembly(assembly, "XXXXXXXX", true);
        }

        // A new list object is assigned instead of changing the old one, so the editor sees the
        // value as changed.
        this.Editor.Value = references;
      }
    }
    #endregion
  }
}
