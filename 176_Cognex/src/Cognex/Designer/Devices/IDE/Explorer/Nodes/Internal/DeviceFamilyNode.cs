using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// The explorer node that holds the device nodes of one device family (category); a device node leaves it when its
    /// device is removed.
    /// </summary>
    public class DeviceFamilyNode : ExplorerBaseNode
    {
        private readonly string family;

        public DeviceFamilyNode(string family, IDevEnvModeProvider modeProvider, IRegister register)
            : base(modeProvider, register)
        {
            this.family = family;
        }

        public override string Text => this.family;

        public void RemoveDeviceNode(IBaseNode node)
        {
            this.RemoveChild(node);
        }
    }
}
