#region Using directives

using System.Runtime.InteropServices;

#endregion // Using directives

namespace Cognex.VisionPro
#region ICogAcqReadoutDirection Interface
{
    #region ICogAcqReadoutDirection Interface Documentation
    /// <summary>Interface for readout direction.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqReadoutDirection"]/CONTENT' />
    /// </remarks>
    #endregion // ICogAcqReadoutDirection Interface Documentation
    public interface ICogAcqReadoutDirection
    {
        #region HorizontalReadoutReversed
        #region HorizontalReadoutReversed Member Documentation
		/// <summary>Get or set whether horizontal readout direction is reversed.
		/// </summary>
		/// <value><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqReadoutDirection"]/function[@vbname="HorizontalReadoutReversed"]/parameter[@retval="1"]/CONTENT' /></value>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqReadoutDirection"]/function[@vbname="HorizontalReadoutReversed"]/ERROR_HRESULTS' /></exception>
		/// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqReadoutDirection"]/function[@vbname="HorizontalReadoutReversed"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqReadoutDirection"]/function[@vbname="HorizontalReadoutReversed"]/EVENTS' /></event>
        #endregion
        bool HorizontalReadoutReversed
        {
            // U1 marshals the flag as one byte, and the setter uses the same attribute so reads
            // and writes agree in size.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
			[param: MarshalAs(UnmanagedType.U1)]
            set;
        }
        #endregion // HorizontalReadoutReversed
        #region VerticalReadoutReversed
        #region VerticalReadoutReversed Member Documentation
		/// <summary>Get or set whether vertical readout direction is reversed.
		/// </summary>
		/// <value><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqReadoutDirection"]/function[@vbname="VerticalReadoutReversed"]/parameter[@retval="1"]/CONTENT' /></value>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqReadoutDirection"]/function[@vbname="VerticalReadoutReversed"]/ERROR_HRESULTS' /></exception>
		/// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqReadoutDirection"]/function[@vbname="VerticalReadoutReversed"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqReadoutDirection"]/function[@vbname="VerticalReadoutReversed"]/EVENTS' /></event>
        #endregion
        bool VerticalReadoutReversed
        {
            // Reversing this together with HorizontalReadoutReversed turns the image by 180
            // degrees. Reversing only one of them mirrors the image about a single axis.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
			[param: MarshalAs(UnmanagedType.U1)]
            set;
        }
        #endregion
    }
}
#endregion
