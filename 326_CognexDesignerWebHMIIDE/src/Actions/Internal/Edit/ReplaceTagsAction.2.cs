/*
 * Adds Replace Tags to the Edit menu and calls WebHMIActions.ReplaceTags when run. It is the only
 * HMIAction subclass shown that overrides CanExecute, so it can execute whatever the mode or
 * current document. The base class still sets its visibility from the current document.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit
{
    [Export(typeof(IMenuAction))]
    internal class ReplaceTagsAction : HMIAction
    {
        [ImportingConstructor]
        public ReplaceTagsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.ReplaceTa_gs;
            Path = "Edit|Replace Tags";
            Position = 6.1;
            ToolTip = Prop.Resources.ReplaceTags;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/GoToReference_5542.png"));
        }
        protected override void OnExecute(object obj)
        {
            WebHMIActions.ReplaceTags();
        }

        /// <summary>
        /// Returning true replaces the base check that requires both Program mode and a
        /// WebUIDocumentEditor.
        /// </summary>
        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
