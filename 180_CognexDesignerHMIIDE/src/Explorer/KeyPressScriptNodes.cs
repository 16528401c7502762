/*
 * Explorer nodes for key-press scripts. The category node's add command asks the user for a key
 * combination. It then either reopens the script already named after that combination or creates,
 * adds and opens a new one. The combination's string form is both the script's name and its lookup
 * key in the container, so each combination maps to at most one script. The script nodes
 * themselves cannot be renamed.
 */
using System;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.HMI.IDE.Properties;
using System.Windows;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    internal partial class KeyPressScriptCategoryNode : ScriptCategoryNode
    {
        public override string Description
        {
            get
            {
                return Resources.AddScriptThatExecutesOnKeyPress;
            }
        }

        public override string HelpTopic
        {
            get
            {
                return KeyPressScriptCategoryNode.TopicPath;
            }
        }

        /// <summary>
        /// The dialog returns a nullable bool, and only an explicit true continues. A result of
        /// false or null, or a combination with no key, ends the method without any change.
        /// </summary>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            KeyCombinationSelectorWindow keyCombinationSelectorWindow = new KeyCombinationSelectorWindow();
            bool? flag = WindowManager.ShowDialog2(keyCombinationSelectorWindow);
            ScriptItem scriptItem;
            if (flag.HasValue && flag.Value)
            {
                // Get the actual key combination string for a unique name
                var keyCombo = keyCombinationSelectorWindow.KeyCombination;
                if (keyCombo.Key == System.Windows.Input.Key.None)
                    return;

                // Looking the name up first prevents duplicates: choosing an existing combination
                // opens its script instead of adding a second child with the same name.
                scriptItem = base.Container.GetChild(keyCombo.ToString()) as ScriptItem;
                if (scriptItem != null)
                {
                    // Open existing script and return
                    Scripts.Edit(scriptItem, KeyPressScriptCategoryNode.TopicPath);
                    return;
                }

                // Otherwise create a new key script
                var newCombination = new KeyPressScriptItem(Locator.Current.GetInstance<IRuntime>())
                {
                    Name = keyCombo.ToString()
                };
                scriptItem = newCombination;
            }
            else
            {
                return;
            }
            
            // Only a newly created script reaches this point. It is added to the container and
            // then opened for editing, while the existing-script branch above skips the add and
            // only edits.
            base.Container.AddChild(scriptItem);
            Scripts.Edit(scriptItem, KeyPressScriptCategoryNode.TopicPath);
        }

        protected override IBaseNode CreateNode(object script)
        {
            // Any subject other than a KeyPressScriptItem, null included, raises an exception
            // before a node is built, so the node always wraps a non-null key-press script.
            KeyPressScriptItem keyPressScriptItem = script as KeyPressScriptItem;
            if (!(script is KeyPressScriptItem))
            {
                throw new ArgumentNullException("Instance", KeyPressScriptCategoryNode.TopicPath);
            }
            return new KeyPressScriptNode(keyPressScriptItem, base.ModeProvider, base.Register);
        }
    }

    internal partial class KeyPressScriptNode : ScriptNode
    {
        /// <summary>
        /// Renaming is off both as a capability and in the menu. The script's name is the
        /// key-combination string that AddNewItemToParent searches for.
        /// </summary>
        public override bool CanRename
        {
            get { return false; }
        }

        public override bool ShowRename
        {
            get { return false; }
        }
    }
}
