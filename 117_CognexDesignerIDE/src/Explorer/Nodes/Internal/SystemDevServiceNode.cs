/*
 * Builds the System branch of the explorer as a single shared development service. Every exported
 * SystemBaseNode part is injected into the constructor, and Start attaches each of them as a child
 * of this node. Stop leaves them in place.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    [Shared]
    [Export(typeof(IDevService))]
    internal class SystemDevServiceNode : ExplorerBaseNode, IDevService
    {
        /// <summary>
        /// Held until Start, so the children appear only once the service has been started.
        /// </summary>
        private readonly IEnumerable<SystemBaseNode> systemNodes;
        private bool enabled;

        [ImportingConstructor]
        public SystemDevServiceNode(IDevEnvModeProvider modeProvider, IRegister register, [ImportMany] IEnumerable<SystemBaseNode> systemNodes) : base(modeProvider, register)
        {
            this.systemNodes = systemNodes;
        }

        /// <summary>
        /// Plain stored flag; setting it has no other effect in this class.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                this.enabled = value;
            }
        }

        /// <summary>
        /// Fixed at 0 and also exposed as CustomIndex, so this branch always reports index 0.
        /// </summary>
        public int Index
        {
            get { return 0; }
        }

        public override double CustomIndex
        {
            get { return (double)this.Index; }
        }

        public override string Text
        {
            get
            {
                return IDE.Properties.Resources.System;
            }
        }
        

        public override System.Windows.Media.ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/Cognex.Designer.IDE;component/Resources/Icons/SystemHS.png"));
            }
        }

        public override string HelpTopic => "MsId_Project_and_System";

        public void Start()
        {
            foreach (SystemBaseNode node in this.systemNodes)
            {
                this.AddChild(node);
            }
        }

        public void Stop()
        {
            //nop
        }

        public override bool CanHaveChildren()
        {
            return true;
        }
    }
}
