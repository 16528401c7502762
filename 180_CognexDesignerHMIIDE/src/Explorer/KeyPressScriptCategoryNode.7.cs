/*
 * Explorer category node for key-press scripts, where each script is named after its key
 * combination. Adding an item shows a key-combination dialog, then either opens the script already
 * stored under that combination's string or creates, adds and opens a new one. CreateNode wraps
 * each child script in a KeyPressScriptNode that shares this category's mode provider and
 * register.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    class KeyPressScriptCategoryNode : ScriptCategoryNode
    {
        /// <summary>
        /// Get the description.
        /// </summary>
        public override string Description
        {
            get
            {
                return Resources.AddScriptThatExecutesOnKeyPress;
            }
        }

        /// <summary>
        /// Gets the help topic identifier.
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                return HelpTopics.HMI_KeyPressCategory;
            }
        }

        /// <summary>
        /// Adds a new script item to the explorer.
        /// </summary>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            KeyCombinationSelectorWindow keyCombinationSelector = new KeyCombinationSelectorWindow();
            // A dialog result that converts to false ends the command with nothing added or
            // opened.
            if (!Convert.ToBoolean(WindowManager.ShowDialog2(keyCombinationSelector)))
            {
                return;
            }

            KeyCombination selectedKeyCombination = keyCombinationSelector.KeyCombination;
            // Key.None means no key was chosen, so no script is created.
            if (selectedKeyCombination.Key == Key.None)
            {
                return;
            }

            // The combination's string is the child name, so this path opens an existing script
            // instead of adding a second one under the same name.
            var existingScript = this.Container.GetChild(selectedKeyCombination.ToString()) as ScriptItem;
            if (existingScript != null)
            {
                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(existingScript);
            }
            else
            {
                KeyPressScriptItem script = new KeyPressScriptItem(Locator.Current.GetInstance<IRuntime>());
                // The name is set before AddChild so later lookups by the same combination string
                // find this script.
                script.Name = selectedKeyCombination.ToString();
                this.Container.AddChild(script);
                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(script);
            }
        }

        protected override IBaseNode CreateNode(object script)
        {
            var keyPressScript = script as KeyPressScriptItem;
            // Null or any other type fails this check and throws before a node is built.
            if (!(script is KeyPressScriptItem))
            {
                throw new ArgumentNullException("script", "The script item was not of the expected type");
            }

            return new KeyPressScriptNode(keyPressScript, this.ModeProvider, this.Register);
        }
    }
}
