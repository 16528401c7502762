/*
 * Acts as object editor, script configurator and context-menu entry for script blocks. Opening a
 * block that has no Script definition runs Configure instead of the script editor. Configure
 * prompts for passwords of a protected block, and of a protected parent, when neither is already
 * open as a document. It then reconfigures the Script member and, on success, calls Open again.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
  [Export(typeof (IObjectEditor))]
  [Export(typeof (IScriptConfigurator))]
  [ExportContextMenuEntry(typeof (Cognex.Designer.Sequences.IDE.Properties.Resources), "_ReconfigureScriptIO", (string) null, OrderSet = 1.0, CategorySet = "0New")]
  [Shared]
  internal class ScriptBlockObjectEditor : SingleSubjectMenuItem, IObjectEditor, IScriptConfigurator
  {
    [ImportingConstructor]
    public ScriptBlockObjectEditor(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    public bool CanOpen(IApplicationComponent subject, string path = "")
    {
      // Accepts only script blocks, an empty path or the Script path, and only while the
      // environment is in edit mode. The menu item's visibility reuses this same test.
      return subject is ScriptBlock && (string.IsNullOrEmpty(path) || path == "Script") && base.ModeProvider.Mode == DevEnvMode.Edit;
    }

    public void Open(IApplicationComponent subject, string path = "")
    {
      ScriptBlock scriptBlock = (ScriptBlock) subject;
      if (scriptBlock.GetDefinition("Script") == null)
      {
        this.Configure(scriptBlock);
        return;
      }
      Scripts.Edit((IScriptableObject) scriptBlock, "Script", -1, -1, -1);
    }

    protected override void InternalExecuteDefault(object subject)
    {
      this.Configure((ScriptBlock) subject);
    }

    protected override bool InternalGetIsVisible(object subject)
    {
      return this.CanOpen(subject as IApplicationComponent);
    }

    protected override bool InternalGetIsEnabled(object subject)
    {
      return true;
    }

    public bool IsReconfigurable(IScriptableObject script)
    {
      return script is ScriptBlock;
    }

    public void Configure(IScriptableObject scriptableObject)
    {
      ScriptBlock scriptBlock = scriptableObject as ScriptBlock;
      if (scriptBlock == null)
        return;
      IDocumentManager documentManager = Locator.Current.GetInstance<IDocumentManager>((string) null);
      string password = (string) null;
      // A password is requested only when no open document has this block as its subject and the
      // block is protected. A failed or cancelled prompt aborts. In every other case password
      // stays null when passed to the reconfiguration.
      if (documentManager.CurrentDocuments.All<DocumentEditor>(doc => (object) doc.Subject != scriptBlock) && scriptBlock.IsProtected && !ProtectionHelper.TryGetComponentPassword((IProtectable) scriptBlock, out password))
        return;
      IProtectable protectableParent = (IProtectable) ProtectionHelper.GetProtectableParent(scriptableObject);
      // The parent's password only gates the operation and is not passed on. It is required when
      // the parent is protected and no open document has it as its subject.
      if (protectableParent != null && protectableParent.IsProtected && documentManager.CurrentDocuments.All<DocumentEditor>(doc => (object) doc.Subject != protectableParent))
      {
        string parentPassword;
        if (!ProtectionHelper.TryGetComponentPassword(protectableParent, out parentPassword))
          return;
      }
      if (!Scripts.ReconfigureScript((IScriptableObject) scriptBlock, "Script", password))
        return;
      // Runs only after a successful reconfiguration, so the editor opens on the newly configured
      // script.
      this.Open(scriptBlock, "");
    }
  }
}
