namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;

    /// <summary>
    /// Represents an HMI Page control that acts as a container for other HMI Page controls.
    /// </summary>
    /// <externdoc>
    /// <links>
    /// <link linkid="HmiControls.Core.Intro">Working with Controls</link>
    /// <link userinterface="hmi-commands.file">Online Command Reference</link>
    /// <link userinterface="designer.file">Creating a Control on an HMI Page</link>
    /// <link userinterface="hmi-functions.file">Functions Reference</link>
    /// <link userinterface="hmi-getstarted.file">Get to Know the HMI</link>
    /// <link userinterface="hmi-properties.file">Object Properties Pane</link>
    /// <link userinterface="hmi-pages-controls.file">Controls</link>
    /// <link userinterface="layout-sizing-objects.file">Layout Tasks</link>
    /// <link linkid="HmiControlProperties.DesignTimeImage2">Design Time Image 2</link>
    /// </links>
    /// </externdoc>
    [TypeName("CjsContainer")]
    [Description(typeof(ControlResources), "CjsContainerProxy_Description")]
    public abstract class CjsContainerProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// CjsContainerProxy default constructor.
        /// </summary>
        protected CjsContainerProxy()
            :base()
        {
        }
    }
}
