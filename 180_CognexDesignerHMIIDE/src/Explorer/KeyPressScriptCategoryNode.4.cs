/*
 * Explorer category node for key-press scripts. Adding an item shows a dialog where the user picks
 * a key combination. That combination's ToString() is used as the script name, both to find an
 * existing script in the container and to name a new one, so each combination maps to at most one
 * script. The chosen script is then opened in the HMI script editor. CreateNode wraps each
 * key-press script child in a KeyPressScriptNode.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    internal class KeyPressScriptCategoryNode : ScriptCategoryNode
    {
        public override string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resources.AddScriptThatExecutesOnKeyPress;}
        }

        public override string HelpTopic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Constants.KeyPressScriptInHMIHelpTopic; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            var keyCombinationSelectorWindow = new KeyCombinationSelectorWindow();
            var dialogResult = WindowManager.ShowDialog2(keyCombinationSelectorWindow);
            // Only a true dialog result goes on. Cancelling or closing the dialog returns without
            // changing anything.
            if (Convert.ToBoolean(dialogResult))
            {
                KeyCombination keyCombination = keyCombinationSelectorWindow.KeyCombination;

                if (keyCombination.Key == Key.None) //in case someone managed to press OK with no key combination pressed.
                {
                    return;
                }

                // The lookup uses the same name a new script would get. Asking again for an
                // already-scripted combination therefore opens that script instead of adding a
                // second child with the same name.
                ScriptItem existingScript = ((ProjectComponentContainer)Container).GetChild(keyCombination.ToString()) as ScriptItem;
                if (existingScript != null)
                {
                    Scripts.Edit(existingScript, Constants.HMIScriptEditor);
                    return;
                }

                // The script gets the runtime from the service locator. Its name is set before it
                // is added, so the container receives it already keyed by its combination.
                var scriptItem = new KeyPressScriptItem(Locator.Current.GetInstance<IRuntime>())
                {
                    Name = keyCombination.ToString()
                };

                ((ProjectComponentContainer)Container).AddChild(scriptItem);
                // The editor is opened only after AddChild, so it works on a script that is
                // already part of the project.
                Scripts.Edit(scriptItem, Constants.HMIScriptEditor);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IBaseNode CreateNode(object script)
        {
            var scriptItem = script as KeyPressScriptItem;
            // Any object that is not a KeyPressScriptItem, null included, throws here. Past this
            // check, scriptItem is never null.
            if (script is KeyPressScriptItem == false)
            {
                throw new ArgumentNullException(nameof(script), Constants.KeyPressScriptCreationErrorMessage);
            }
            return new KeyPressScriptNode(scriptItem, ModeProvider, Register);
        }
    }
}
