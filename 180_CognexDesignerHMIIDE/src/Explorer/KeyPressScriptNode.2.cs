/*
 * Explorer node for a single key press script; its parent category type is
 * KeyPressScriptCategoryNode.
 */
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    internal class KeyPressScriptNode : ScriptNode
    {
        public KeyPressScriptNode(KeyPressScriptItem script)
            : base(script, typeof(KeyPressScriptCategoryNode), Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Editor.Modes.IDevEnvModeProvider>(), Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Core.Internal.IRegister>())
        {
        }

        /// <summary>
        /// Renaming is disabled, since the script's name is the key combination string it was given
        /// when it was created.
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
