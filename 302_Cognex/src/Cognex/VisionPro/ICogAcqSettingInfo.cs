#region Using directives

using System.Runtime.InteropServices;

#endregion // Using directives

namespace Cognex.VisionPro
#region ICogAcqSettingInfo Interface
{
    #region ICogAcqSettingInfo Interface Documentation
    /// <summary>Cognex Internal use only.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/CONTENT' />
    /// </remarks>
    #endregion // ICogAcqSettingInfo Interface Documentation
    public interface ICogAcqSettingInfo
    {
        #region IsPresent
        #region IsPresent Member Documentation
        /// <summary>Cognex Internal use only.
        /// </summary>
        /// <param name="settingID"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="IsPresent"]/parameter[@name="SettingID"]/CONTENT' /></param>
        /// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="IsPresent"]/parameter[@retval="1"]/CONTENT' /></returns>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="IsPresent"]/ERROR_HRESULTS' /></exception>
        /// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="IsPresent"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="IsPresent"]/EVENTS' /></event>
        #endregion
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsPresent(int settingID);
        #endregion // IsPresent
        #region DefaultValue
        #region DefaultValue Member Documentation
        /// <summary>Cognex Internal use only.
        /// </summary>
        /// <param name="settingID"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="DefaultValue"]/parameter[@name="SettingID"]/CONTENT' /></param>
        /// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="DefaultValue"]/parameter[@retval="1"]/CONTENT' /></returns>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="DefaultValue"]/ERROR_HRESULTS' /></exception>
        /// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="DefaultValue"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="DefaultValue"]/EVENTS' /></event>
        #endregion
        double DefaultValue(int settingID);
        #endregion // DefaultValue
        #region MinValue
        #region MinValue Member Documentation
        /// <summary>Cognex Internal use only.
        /// </summary>
        /// <param name="settingID"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MinValue"]/parameter[@name="SettingID"]/CONTENT' /></param>
        /// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MinValue"]/parameter[@retval="1"]/CONTENT' /></returns>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MinValue"]/ERROR_HRESULTS' /></exception>
        /// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MinValue"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MinValue"]/EVENTS' /></event>
        #endregion
        double MinValue(int settingID);
        #endregion // MinValue
        #region MaxValue
        #region MaxValue Member Documentation
        /// <summary>Cognex Internal use only.
        /// </summary>
        /// <param name="settingID"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MaxValue"]/parameter[@name="SettingID"]/CONTENT' /></param>
        /// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MaxValue"]/parameter[@retval="1"]/CONTENT' /></returns>
		/// <exception cref="System.Runtime.InteropServices.COMException"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MaxValue"]/ERROR_HRESULTS' /></exception>
        /// <remarks><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MaxValue"]/CONTENT' /></remarks>
		/// <event cref="Changed"><include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqSettingInfo"]/function[@vbname="MaxValue"]/EVENTS' /></event>
        #endregion
        double MaxValue(int settingID);
        #endregion // MaxValue
    }
}
#endregion
