// Stands in for the interop assembly of the Windows Script Host object model (wshom.ocx): the shell (WshShell) and
// the shortcut (IWshShortcut), called through IDispatch by member name. Only the members that the callers use.
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    /// <summary>The script host's shell.</summary>
    [ComImport, Guid("41904400-BE18-11D3-A28B-00104BD35090"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface WshShell
    {
        /// <summary>Makes a shortcut object for the .lnk path given; it is written by its Save.</summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateShortcut([MarshalAs(UnmanagedType.BStr)] string PathLink);
    }

    /// <summary>A shell shortcut (.lnk file).</summary>
    [ComImport, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWshShortcut
    {
        string TargetPath { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        void Save();
    }
}
