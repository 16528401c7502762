#region Using directives

using System.Runtime.InteropServices;

#endregion // Using directives

namespace Cognex.VisionPro
#region ICogAcqSettlingTime Interface
{
    #region ICogAcqSettlingTime Interface Documentation
    /// <summary>Interface for controlling the settling time of a camera.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettlingTime"]/CONTENT' />
    /// </remarks>
    #endregion // ICogAcqSettlingTime Interface Documentation
    public interface ICogAcqSettlingTime
    {
        #region SettlingTime
        #region SettlingTime Member Documentation
        /// <summary>Reads or sets the settling time in milliseconds.
        /// </summary>
        /// <value><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettlingTime"]/function[@vbname="SettlingTime"]/parameter[@retval="1"]/CONTENT' /></value>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettlingTime"]/function[@vbname="SettlingTime"]/ERROR_HRESULTS' /></exception>
        /// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettlingTime"]/function[@vbname="SettlingTime"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettlingTime"]/function[@vbname="SettlingTime"]/EVENTS' /></event>
        #endregion
        double SettlingTime
        {
            // The value is in milliseconds and is a double, so fractional times such as 2.5 ms can
            // be set.
            get;
			// Failures are documented as COMException, not the ArgumentOutOfRangeException used by
			// the range-image settings, so catch accordingly.
			set;
        }
        #endregion
    }
}
#endregion
