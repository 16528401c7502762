#region Using directives

using System.Runtime.InteropServices;

#endregion // Using directives

namespace Cognex.VisionPro
#region ICogAcqSample Interface
{
    #region ICogAcqSample Interface Documentation
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/CONTENT' />
    /// </remarks>
    /// <summary>Interface for subsampling.
    /// </summary>
    #endregion // ICogAcqSample Interface Documentation
    public interface ICogAcqSample
    {
        #region SampleX
        #region SampleX Member Documentation
		/// <summary>Get or set X sampling.
		/// </summary>
        /// <value><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleX"]/parameter[@retval="1"]/CONTENT' /></value>
        /// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleX"]/CONTENT' /></remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleX"]/ERROR_HRESULTS' /></exception>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleX"]/EVENTS' /></event>
        #endregion
        int SampleX
        {
            // Take the value from GetSupportedSampleXValues on this same object rather than
            // hard-coding one, because the supported set is reported at run time.
            get;
            // While SampleValuesLocked is true, this setter also overwrites SampleY.
            set;
        }
        #endregion
        #region SampleY
        #region SampleY Member Documentation
		/// <summary>Get or set Y sampling.
		/// </summary>
		/// <value><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleY"]/parameter[@retval="1"]/CONTENT' /></value>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleY"]/ERROR_HRESULTS' /></exception>
		/// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleY"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleY"]/EVENTS' /></event>
        #endregion
        int SampleY
        {
            get;
            // Order matters while the values are locked. Setting SampleX to 2 and then SampleY to
            // 4 leaves both at 4, because the last write sets both.
            set;
        }
        #endregion
        #region SampleValuesLocked
        #region SampleValuesLocked Member Documentation
		/// <summary>Returns whether SampleX and SampleY are locked together.If this property is true then setting either SampleX or SampleY will cause the other to be set to the same value.
		/// </summary>
        /// <value><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleValuesLocked"]/parameter[@retval="1"]/CONTENT' /></value>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleValuesLocked"]/ERROR_HRESULTS' /></exception>
		/// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleValuesLocked"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SampleValuesLocked"]/EVENTS' /></event>
        #endregion
        bool SampleValuesLocked
        {
            // Only a getter is declared, so the lock cannot be released through this interface.
            // Check it before giving X and Y different values.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }
        #endregion
        #region GetSupportedSampleXValues
		#region GetSupportedSampleXValues Member Documentation
        /// <summary>Returns the set of values that may be used with the SampleX property.
        /// </summary>
        /// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SupportedSampleXValues"]/parameter[@retval="1"]/CONTENT' /></returns>
        /// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SupportedSampleXValues"]/ERROR_HRESULTS' /></exception>
        /// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SupportedSampleXValues"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SupportedSampleXValues"]/EVENTS' /></event>
		#endregion
        int[] GetSupportedSampleXValues();
        #endregion
        #region GetSupportedSampleYValues
		#region GetSupportedSampleYValues Member Documentation
		/// <summary>Returns the set of values that may be used with the SampleY property.
		/// </summary>
		/// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SupportedSampleYValues"]/parameter[@retval="1"]/CONTENT' /></returns>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SupportedSampleYValues"]/ERROR_HRESULTS' /></exception>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SupportedSampleYValues"]/EVENTS' /></event>
		/// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSample"]/function[@vbname="SupportedSampleYValues"]/CONTENT' /></remarks>
		#endregion
        int[] GetSupportedSampleYValues();
        #endregion
    }
}
#endregion
