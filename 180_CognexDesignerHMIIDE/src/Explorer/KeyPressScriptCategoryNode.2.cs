/*
 * Adds a "Key Press" category to the explorer and supplies its help topic and description; the
 * class is exported under its own type. Adding a new item shows a key combination dialog. It then
 * finds or creates a KeyPressScriptItem named after that combination and opens it in the script
 * editor. CreateNode wraps each child script of the category in a KeyPressScriptNode.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    [System.Composition.Export(typeof(KeyPressScriptCategoryNode))]
    internal class KeyPressScriptCategoryNode :  ScriptCategoryNode
    {
        public KeyPressScriptCategoryNode()
            : base("Key Press", Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Editor.Modes.IDevEnvModeProvider>(), Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Core.Internal.IRegister>())
        {
        }

        public override string Description
        {
            get { return "Key Press"; }
        }

        public override string HelpTopic {
            get { return "HMI.KeyPress"; }
        }

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            var selectorView = new KeyCombinationSelectorWindow();
            ScriptItem script = null;
            while (true)
            {
               
                // Cancelling the dialog, or confirming a combination whose Key is 0, returns
                // without creating or editing any script.
                if (selectorView.ShowDialog() != true)
                {
                    return;
                }

                // get User Input
                KeyCombination keyCombination = selectorView.KeyCombination;
                if(keyCombination.Key == 0)
                {
                    return;
                }

                // The combination's string form is the script name, so choosing a combination that
                // already has a script reuses that script instead of adding a second one.
                script = Container.GetChild(keyCombination.ToString()) as ScriptItem;
                if (script == null)
                {
                    script = new KeyPressScriptItem(Cognex.ServiceLocator.Locator.Current.GetInstance<IRuntime>());
                    script.Name = keyCombination.ToString();

                    Container.AddChild(script);
                }

                break;
            }

            // Opens whichever script was found or created.
            Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(script);
        }

        protected override IBaseNode CreateNode(object script)
        {
            // Throws ArgumentNullException for null and also for any object that is not a
            // KeyPressScriptItem.
            var scriptEventItem = script as KeyPressScriptItem;

            if (scriptEventItem == null)
            {
                throw new ArgumentNullException("script", "Must be KeyPressScriptItem");
            }

            return new KeyPressScriptNode(scriptEventItem);
        }
    }
}
