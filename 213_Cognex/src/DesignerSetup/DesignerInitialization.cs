/*
 * Registers the C# script editor, two settings views and the assembly reference type editor with
 * the designer libraries during framework initialization.
 */
namespace DesignerSetup
{
  using System.Windows;

  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal.ExternalAssemblyReferences;
  using Cognex.Designer.IDE.Controls;
  using Cognex.Designer.IDE.TypeEditors;
  using Cognex.Designer.IDE.Views;
  using Cognex.Designer.Scripting.CSharp;
  using Cognex.Designer.Scripting.CSharp.IDE;
  using Cognex.Designer.Scripting.CSharp.IDE.Editor;
  using Cognex.Designer.Scripting.CSharp.Internal;
  using Cognex.Designer.Scripting.IDE.Internal;

  using KJ8et3f6e72tqHKM5s;
  using ScriptReferenceEditors;
  using ScriptSettingsEditor;

  /// <summary>
  /// Called on framework intialization.
  /// </summary>
  internal class DesignerInitialization : IInitialization
  {
    #region Public Methods and Operators

    /// <summary>
    /// Entry point for framework initialization step.
    /// </summary>
    /// <returns>
    /// True if successful, otherwise false.
    /// </returns>
    public bool Initialize()
    {
      // Maps the script language design name from the string table to CSharpEditor in the script
      // editor library.
      ScriptEditorLibrary.RegisterEditor(StringTable.HACK_TextEditorScriptLanguageDesignName, typeof(CSharpEditor));
      // Each view registration pairs a settings type with its view model type and view type.
      ViewManager.RegisterView(typeof(CSharpScriptSettings), typeof(CSharpScriptSettingsViewModel), typeof(CSharpScriptSettingsView));
      ViewManager.RegisterView(typeof(ExternalAssemblyReferenceSettings), typeof(ExternalAssemblyReferenceSettingsViewModel), typeof(ExternalAssemblyReferenceSettingsView));
      // Links the assembly name browser design name to ScriptReferencesTypeEditor.
      TypeEditorLibrary.RegisterEditor(StringTable.HACK_AssemblyNameBrowserDesignName, typeof(ScriptReferencesTypeEditor));
      // The result is always true, since no step here reports failure.
      return true;
    }
    #endregion
  }
}
