namespace Cognex.VisionPro
{
    /// <summary>
    /// Interface for controlling the master clock frequency.
    /// </summary>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqMasterClockFrequency"]/CONTENT' />
    public interface ICogAcqMasterClockFrequency
    {
        /// <summary>
        /// Reads or sets the master clock frequency.
        /// </summary>
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqMasterClockFrequency"]/function[@vbname="MasterClockFrequency"]/CONTENT' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqMasterClockFrequency"]/function[@vbname="MasterClockFrequency"]/ERROR_HRESULTS' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqMasterClockFrequency"]/function[@vbname="MasterClockFrequency"]/EVENTS' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqMasterClockFrequency"]/function[@vbname="MasterClockFrequency"]/parameter[@retval="1"]/CONTENT' />
        double MasterClockFrequency { get; set; }
    }
}
