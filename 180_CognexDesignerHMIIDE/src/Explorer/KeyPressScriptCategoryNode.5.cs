using System;
using System.Windows;
using System.Windows.Input;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

using Actions = Cognex.Designer.IDE.Internal.Actions;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    /// <summary>
    /// Defines the class <see cref="KeyPressScriptCategoryNode"/> that represents a key press script category node.
    /// </summary>
    /// <seealso cref="Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptCategoryNode" />
    internal class KeyPressScriptCategoryNode : ScriptCategoryNode
    {
        /// <summary>
        /// Gets the description of this script category node.
        /// </summary>
        /// <value>
        /// The description of this script category node.
        /// </value>
        public override string Description { get { return Resources.AddScriptThatExecutesOnKeyPress; } }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <value>
        /// The help topic.
        /// </value>
        public override string HelpTopic
        {
            get { return "{2C04AAF2-ACB0-4abc-849D-BF54299B3DFC}"; }
        }

        /// <summary>
        /// Adds a new item to this parent node.
        /// </summary>
        /// <param name="pathToFolder">
        /// The path to the folder that this node is located. Relevant only if this parent node is a directory.
        /// </param>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            var keycombinationWindow = new KeyCombinationSelectorWindow();

            // A cancelled or closed dialog returns null or false, which converts to false and ends
            // the add without changes.
            if (!Convert.ToBoolean(WindowManager.ShowDialog2((Window) keycombinationWindow)))
            {
                return;
            }

            var key = keycombinationWindow.KeyCombination;
            // Key.None means no key was chosen, so no script is created.
            if (key.Key == Key.None)
            {
                return;
            }

            // The key combination's text is the script name, so choosing a combination that
            // already has a script opens that script instead of adding a duplicate.
            var scriptItem = Container.GetChild(key.ToString()) as ScriptItem;
            if (scriptItem == null)
            {
                scriptItem = new KeyPressScriptItem(Locator.Current.GetInstance<IRuntime>()) { Name = key.ToString() };
                this.Container.AddChild(scriptItem);
            }

            // The new or existing script is opened in the editor at its Handler() method.
            Actions.Scripts.Edit(scriptItem, "Handler()", -1, -1, -1);
        }

        /// <summary>
        /// Creates the node for the specified <paramref name="script" />.
        /// </summary>
        /// <param name="script">The custom script.</param>
        protected override IBaseNode CreateNode(object script)
        {
            var keyScript = script as KeyPressScriptItem;
            if (keyScript == null)
            {
                // Anything other than a KeyPressScriptItem, including null, is rejected, since the
                // node type needs the key press script.
                throw new ArgumentNullException("script", "Wrong object. Need HMI script");
            }

            return new KeyPressScriptNode(keyScript, this.ModeProvider, this.Register);
        }
    }
}
