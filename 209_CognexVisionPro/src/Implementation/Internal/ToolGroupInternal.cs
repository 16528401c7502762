/*
 * Declares two IUnknown-based COM interfaces bound by slot order. One lets a COM object hold a
 * managed implementation as a raw pointer and keep a weak count. The other builds such an object
 * from an implementation pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation.Internal
{
    //
    // The interface for enabling a managed instance to live behind a ComType.
    //
    [ComVisible(true)]
    [GuidAttribute("24C9AE4D-3A74-4058-A947-7E03075EA98C")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogComInternal
    {
        IntPtr GetImpl();
        void SetImpl(IntPtr val);

        void IncrementWeakCount();
        void DecrementWeakCount();
        void ClearWeakCount();
        /// <summary>
        /// The count comes back through an out parameter, not a return value.
        /// </summary>
        void GetWeakCount(out int val);
    }
    //
    // ToolGroupComanagedCreatorInterface
    //
    [ComVisible(true)]
    [GuidAttribute("174F47ED-44AE-4b1b-ABDC-DC237D5771DE")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogComanagedCreator
    {
        IntPtr CreateInstance(IntPtr impl);
    }
}
