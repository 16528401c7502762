/*
 * Abstract category node that also acts as a development service. Subclasses supply an Index,
 * which the node reports as its CustomIndex. The service Start and Stop calls go to overridable
 * hooks that do nothing by default, and the node listens for mode changes to clear the selection
 * of its children.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    public abstract class ServiceCategoryNode : CategoryNode, IDevService
    {
        public abstract int Index { get; }

        protected ServiceCategoryNode(string displayName, IDevEnvModeProvider modeProvider, IRegister register) : base(displayName, modeProvider, register)
        {
            modeProvider.ModeChanged += this.OnModeChanged;
        }

        public override double CustomIndex
        {
            get
            {
                return this.Index;
            }
        }

        public void Start()
        {
            this.OnStart();
        }

        public void Stop()
        {
            this.OnStop();
        }

        protected virtual void OnStart()
        { 
            //nop
        }

        protected virtual void OnStop()
        {
            //nop
        }

        /// <summary>
        /// Only direct children are deselected; deeper descendants keep their selection state.
        /// </summary>
        private void OnModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            // When switching off and end runtime Mode unselect all nodes to avoid that 
            // the selected nodes are refreshed in the userfacing property grid
            if (e.Mode == DevEnvMode.Standby || e.Mode == DevEnvMode.Simulating)
            {
                foreach (var node in this.Children)
                {
                    node.IsSelected = false;
                }
            }
        }
    }
}
