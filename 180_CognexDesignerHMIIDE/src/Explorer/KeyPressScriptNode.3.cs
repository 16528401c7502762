/*
 * Explorer node for a key-press script that blocks renaming, both the action and its visible
 * command. The script's name is the key combination it answers to.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    internal class KeyPressScriptNode : ScriptNode
    {
        public override bool CanRename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Hides the command as well, so it is not offered at all.
        /// </summary>
        public override bool ShowRename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }
    }
}
