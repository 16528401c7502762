using System;

namespace Cognex.VisionPro
{

	/// <summary>
	/// This class handles event multicasting for the CogToolRegion control
	/// </summary>
	public class CogToolRegionEventMulticaster : Cognex.VisionPro.Interop.__CogToolRegion
	{
		// Construction/Destruction Code
		// --------------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent control</param>
		public CogToolRegionEventMulticaster(Cognex.VisionPro.CogToolRegion parent) 
		{
			this.parent = parent;
		}

        //=====================================================================
        #region Virtual Method Overrides

   
        /// <summary>
        /// Raises the resize event
        /// </summary>
        public virtual void Resize()
		{
			EventArgs empty = new EventArgs();
			// Sender is the parent control, matching the other forwarded events.
			parent.RaiseOnResizeEvent(parent, empty);
		}
   
        /// <summary>
        /// Raises the on new region event
        /// </summary>
        /// <param name="interactiveRegion">An interactive region</param>
        public virtual void NewRegion(ref Cognex.VisionPro.Interop.ICogGraphicInteractive interactiveRegion)
		{
			// The incoming region is wrapped so handlers can inspect or swap it before it is
			// returned.
			CogToolRegion_NewRegionEvent newRegionEvent = new CogToolRegion_NewRegionEvent(interactiveRegion);
			parent.RaiseOnNewRegion(parent, newRegionEvent);
			// Copies back whatever the event holds after handlers run, so a region a handler
			// replaced is what the native caller receives through the ref parameter.
			interactiveRegion = newRegionEvent.interactiveRegion;
		}
    
        /// <summary>
        /// Raises the  change event
        /// </summary>
        public virtual void Change()
		{
			EventArgs empty = new EventArgs();
			parent.RaiseOnChange(parent, empty);
		}
        #endregion

        // Internal Data Members
        //=====================================================================
        #region Data Members

        private CogToolRegion parent;

        #endregion
    }
}
