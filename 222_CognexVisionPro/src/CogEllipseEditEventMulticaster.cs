using System;

namespace Cognex.VisionPro
{

	/// <summary>
	/// This class handles event multicasting for the CogEllipseEdit control
	/// </summary>
	public class CogEllipseEditEventMulticaster : Cognex.VisionPro.Interop.__CogEllipseEdit
	{
		// Construction/Destruction Code
		// --------------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent control</param>
		public CogEllipseEditEventMulticaster(Cognex.VisionPro.CogEllipseEdit parent) 
		{
			// Change signals are forwarded to this control; a null parent makes each one throw.
			this.parent = parent;
		}

        //=====================================================================
        #region Virtual Method Overrides

        /// <summary>
        /// Raises the on change event
        /// </summary>
        public virtual void Change()
		{
			EventArgs empty = new EventArgs();
			// The parent, not this multicaster, is passed as sender so handlers see the control
			// they subscribed to.
			parent.RaiseOnChange(parent, empty);
		}
        #endregion

        // Internal Data Members
        //=====================================================================
        #region Data Members

        private CogEllipseEdit parent;

        #endregion
    }
}
