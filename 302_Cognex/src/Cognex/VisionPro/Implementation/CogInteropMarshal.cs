/*
 * Converts objects between two marshalling layers by taking an IUnknown pointer from one side and
 * wrapping it with the other. The two converters pair Marshal and CogMarshal in opposite order.
 * The cursor method follows the second converter's path, then casts the result to IPictureDisp.
 * Null input yields null throughout.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using stdole;

namespace Cognex.VisionPro.Implementation
{
    public class CogInteropMarshal
    {
        public static object GetObjectForInteropInterface(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            // GetIUnknownForObject adds a reference to the returned pointer, and the Release below
            // drops it again once the wrapper has been made.
            IntPtr iunknownForObject = Marshal.GetIUnknownForObject(obj);
            object objectForIUnknown = CogMarshal.GetObjectForIUnknown(iunknownForObject);
            Marshal.Release(iunknownForObject);
            return objectForIUnknown;
        }

        public static object GetInteropInterfaceForObject(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            // Same round trip as above in the opposite direction, with the same balancing Release.
            IntPtr iUnknownForObject = CogMarshal.GetIUnknownForObject(obj);
            object objectForIUnknown = Marshal.GetObjectForIUnknown(iUnknownForObject);
            Marshal.Release(iUnknownForObject);
            return objectForIUnknown;
        }

        /// <summary>
        /// The exception that an interop call's failure stands for: a COM failure maps to the framework's exception
        /// for its code; any other exception is itself.
        /// </summary>
        public static Exception GetExceptionForInteropException(Exception e)
        {
            COMException com = e as COMException;
            // When GetExceptionForHR yields null, the caller gets the original exception back.
            return (com != null ? Marshal.GetExceptionForHR(com.ErrorCode) : null) ?? e;
        }

        public static IPictureDisp GetPictureForCursor(Cursor cur)
        {
            object objectForIUnknown;
            if (cur == null)
            {
                objectForIUnknown = null;
            }
            else
            {
                IntPtr iUnknownForObject = CogMarshal.GetIUnknownForObject(cur);
                objectForIUnknown = Marshal.GetObjectForIUnknown(iUnknownForObject);
                Marshal.Release(iUnknownForObject);
            }
            // A null cursor casts to null, while an object lacking IPictureDisp throws
            // InvalidCastException here.
            return (IPictureDisp)objectForIUnknown;
        }
    }
}
