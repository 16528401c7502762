using System;
namespace Cognex.VisionPro
{
    /// <summary>
    /// Interface to a lookup table for mapping acquired images.
    /// </summary>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/CONTENT' />
    public interface ICogAcqLookupTable
    {
        /// <summary>
        /// Returns the number of lookup tables available to be set or read.
        /// </summary>
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="NumLookupTables"]/CONTENT' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="NumLookupTables"]/ERROR_HRESULTS' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="NumLookupTables"]/EVENTS' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="NumLookupTables"]/parameter[@retval="1"]/CONTENT' />
        int NumLookupTables { get; }

        /// <summary>
        /// Access the specified lookup table values as an array.
        /// </summary>
        /// <param name="index">
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/parameter[@name="Index"]/CONTENT' />
        /// </param>
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/CONTENT' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/ERROR_HRESULTS' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/EVENTS' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/parameter[@retval="1"]/CONTENT' />
        [Cognex.VisionPro.Implementation.Internal.CogMethodDescriptor("LookupTable")]
        byte[] GetLookupTable(int index);

        /// <summary>
        /// Access the specified lookup table values as an array.
        /// </summary>
        /// <param name="index">
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/parameter[@name="Index"]/CONTENT' />
        /// </param>
        /// <param name="value">
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/parameter[@name="Value"]/CONTENT' />
        /// </param>
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/CONTENT' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/ERROR_HRESULTS' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqLookupTable"]/function[@vbname="LookupTable"]/EVENTS' />
        [Cognex.VisionPro.Implementation.Internal.CogMethodDescriptor("LookupTable")]
        void SetLookupTable(int index, byte[] value);
    }
}
