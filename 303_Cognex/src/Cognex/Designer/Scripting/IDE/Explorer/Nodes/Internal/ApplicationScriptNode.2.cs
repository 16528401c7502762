/*
 * Represents an application script in the explorer tree. It hands everything to the base script
 * node and overrides only the rename and delete checks, so this node can be neither renamed nor
 * removed.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;
using System;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    public class ApplicationScriptNode : ScriptNode
    {
        public ApplicationScriptNode(ScriptItem script, Type parentType, IDevEnvModeProvider modeProvider, Core.Internal.IRegister register)
            : base(script, parentType, modeProvider, register)
        {
        }

        public override bool CanRename
        {
            get { return false; }
        }

        /// <summary>
        /// Both rename flags return false, so renaming is neither offered nor allowed for this
        /// node.
        /// </summary>
        public override bool ShowRename
        {
            get { return false; }
        }

        public override bool CanDelete()
        {
            return false;
        }
    }
}
