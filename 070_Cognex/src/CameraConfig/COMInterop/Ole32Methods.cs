using System;
using System.Runtime.InteropServices;

namespace Cognex.CameraConfig.COMInterop
{
    /// <summary>
    /// P/Invoke entry to COM object creation. The return value is an HRESULT, where 0 means
    /// success.
    /// </summary>
    public class Ole32Methods
    {
        /// <summary>
        /// Mutable static, so any caller could change the context passed to CoCreateInstance.
        /// </summary>
        public static uint CLSCTX_INPROC_SERVER = 1;


        /*
            HRESULT CoCreateInstance(
            _In_   REFCLSID rclsid,
            _In_   LPUNKNOWN pUnkOuter OPTIONAL,
            _In_   DWORD dwClsContext,
            _In_   REFIID riid,
            _Out_  LPVOID *ppv
            );
            http://msdn.microsoft.com/en-us/library/windows/desktop/ms686615(v=vs.85).aspx
                rclsid
                    A reference to the CLSID of the object that is to be created.
                pUnkOuter
                    If NULL, indicates that the object is not being created as part of an aggregate. 
                    If non-NULL, pointer to the controlling IUnknown interface of the aggregate that the 
                    class object is being created to be a part of. 
                    For more information about aggregation, see the Remarks section. 
                    Note  An aggregatable object is a special case as it allows itself to be created as a part of an aggregate.
                dwClsContext
                    The context in which the code that manages the newly created object will run. 
                    The values are taken from the enumeration CLSCTX.
                riid
                    A reference to the identifier of the interface to be used to communicate with the object.
                ppv
                    Address of pointer variable that receives the interface pointer requested in riid. 
                    Upon successful return, *ppv contains the requested interface pointer. 
                    If the object does not support the interface specified in riid, the implementation must release the object 
                    and set *ppv to NULL.

            Return Value
                This function can return the standard return values E_INVALIDARG, E_OUTOFMEMORY, and E_UNEXPECTED, as well as the following:
                Value	                Description
                S_OK	                The component was successfully loaded.
                REGDB_E_CLASSNOTREG	    A specified class is not registered in the registration database. Also can indicate that the type of server you requested in the CLSCTX enumeration is not registered or the values for the server types in the registry are incorrect.
                CLASS_E_NOAGGREGATION	This class cannot be created as part of an aggregate.
                E_NOINTERFACE	        The specified class does not implement the requested interface, or the controlling IUnknown does not expose the requested interface.


        */

        [DllImport("ole32.Dll")]
        public static extern int CoCreateInstance(
            ref Guid clsid,
            [MarshalAs(UnmanagedType.IUnknown)] object inner,
            uint context,
            ref Guid uuid,
            [MarshalAs(UnmanagedType.IUnknown)] out object rReturnedComObject);
    }
}
