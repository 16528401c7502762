namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.Attributes;

    /// <summary>
    /// Represents a container for HMI Page controls that can be accessed outside of the HMI Page.
    /// </summary>
    /// <externdoc>
    /// <links>
    /// <link linkid="HmiControls.Core.Intro">Working with Controls</link>
    /// <link linkid="Manual">Manual</link>
    /// <link userinterface="designer.file">Creating a Control on an HMI Page</link>
    /// <link userinterface="hmi-commands.file">Online Command Reference</link>
    /// <link linkid="Hmi.Designer">Designer</link>
    /// <link userinterface="hmi-functions.file">Functions Reference</link>
    /// <link userinterface="hmi-getstarted.file">Get to Know the HMI</link>
    /// <link userinterface="hmi-properties.file">Object Properties Pane</link> 
    /// <link linkid="HmiControlProperties.DesignTimeImage2">Design Time Image 2</link>
    /// <link userinterface="hmi-pages-controls.file">Controls</link>
    /// <link userinterface="hmi-create-page.file">Create an HMI page</link>
    /// <link userinterface="hmi-show-hide-page.file">Show and Hide HMI objects</link>
    /// <link userinterface="hmi-create-simulation.file">Create Online Simulation Applications</link>
    /// <link userinterface="hmi-tagbrowser.file">Tag Browser</link>
    /// <link userinterface="layout-sizing-objects.file">Layout Tasks</link>
    /// </links>
    /// </externdoc>
    [TypeName("CjsCompositeControl")]
    [Description(typeof(ControlResources), "CjsCompositeControlProxy_Description")]
    [Managed]
    public class CjsCompositeControlProxy : CjsPanelProxy
    {
        /// <externdoc>Whether you can paste a control or group of controls into or onto the particular control.</externdoc>
        /// <qualifiedName name="Cognex.Designer.Core.IControlProxy.AcceptDesignerPaste"/>
        public override bool AcceptDesignerPaste
        {
            // Always false, so the designer never pastes a control or a group of controls into
            // this container, even though the panel base it derives from holds child controls.
            get
            {
                // Constant result: no state or selection is consulted, so no case lets a paste
                // through.
                return false;
            }
        }

        /// <summary>
        /// CjsCompositeControlProxy default constructor.
        /// </summary>
        public CjsCompositeControlProxy()
            :base()
        {
        }
    }
}
