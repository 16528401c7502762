/*
 * Describes a panel control to the designer as a container proxy that re-exposes rotation as saved
 * and bindable and accepts paste.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Proxy for CjsPanel
    /// </summary>
    [DisplayName("Panel"), Category("Controls"), Description(typeof(ControlResources), "CjsPanelProxy_Description"), TypeName("CjsPanel"), DefaultComponentName("Panel") ]
    public class CjsPanelProxy : CjsContainerBaseProxy
    {
	   #region Properties

	   /// <summary>
	   /// Hiding the base property with new only adds the Saved and Bindable attributes; the value
	   /// is still read from and written to the base.
	   /// </summary>
	   [Saved, Bindable]
	   public new double Rotation
	   {
		  get { return base.Rotation; }
		  set { base.Rotation = value; }
	   }
	
	   public override bool AcceptPaste
	   {
		  get { return true; }
	   }
	
	   #endregion //Properties
	
	   #region Constructor

	   public CjsPanelProxy() : base()
	   {
	   }
	   
	   #endregion //Constructor
	}
}
