using System;

namespace Cognex.VisionPro
{

	/// <summary>
	/// This class handles event multicasting for the CogFitEllipseEdit control
	/// </summary>
	public class CogFitEllipseEditEventMulticaster : Cognex.VisionPro.Interop.__CogFitEllipseEdit
	{
		// Construction/Destruction Code
		// --------------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent control</param>
		public CogFitEllipseEditEventMulticaster(Cognex.VisionPro.CogFitEllipseEdit parent) 
		{
			// Events are raised on this control; a null parent makes each forwarded signal throw.
			this.parent = parent;
		}

        //=====================================================================
        #region Virtual Method Overrides

        /// <summary>
        /// Raises the on resize event.
        /// </summary>
        public virtual void Resize()
		{
			EventArgs empty = new EventArgs();
			// The parent, not this multicaster, is passed as sender, so handlers see the control
			// they subscribed to.
			parent.RaiseOnResizeEvent(parent, empty);
		}
        #endregion

        // Internal Data Members
        //=====================================================================
        #region Data Members

        private CogFitEllipseEdit parent;
		
		#endregion
	}
}
