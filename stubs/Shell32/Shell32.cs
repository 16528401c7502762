// Stands in for the interop assembly of the Windows shell's type library (shell32.dll): the dual automation
// interfaces Folder, FolderItem, FolderItems, FolderItemVerb and FolderItemVerbs, called through IDispatch with the
// type library's dispatch ids, and the special-folder constants. Only the members that the callers use.
using System.Collections;
using System.Runtime.InteropServices;

namespace Shell32
{
    /// <summary>The shell's special folders, as numbered by the type library (only those the callers name).</summary>
    public enum ShellSpecialFolderConstants
    {
        ssfDESKTOP = 0,
    }

    /// <summary>A shell folder.</summary>
    [ComImport, Guid("BBCBDE60-C3FF-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Folder
    {
        [DispId(0)] string Title { get; }
        [DispId(0x60020004)] FolderItems Items();
        [DispId(0x60020005)] FolderItem ParseName([MarshalAs(UnmanagedType.BStr)] string bName);
    }

    /// <summary>An item of a shell folder.</summary>
    [ComImport, Guid("FAC32C80-CBE4-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FolderItem
    {
        [DispId(0)] string Name { get; set; }
        [DispId(0x60020004)] string Path { get; }
        [DispId(0x60020006)] object GetFolder { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x6002000F)] FolderItemVerbs Verbs();
    }

    /// <summary>The items of a shell folder.</summary>
    [ComImport, Guid("744129E0-CBE5-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FolderItems : IEnumerable
    {
        [DispId(0x60020000)] int Count { get; }
        [DispId(0x60020003)] FolderItem Item([MarshalAs(UnmanagedType.Struct)] object index);
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
    }

    /// <summary>A verb (a context-menu command) of a shell item.</summary>
    [ComImport, Guid("08EC3E00-50B0-11CF-960C-0080C7F4EE85"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FolderItemVerb
    {
        [DispId(0)] string Name { get; }
        [DispId(0x60020003)] void DoIt();
    }

    /// <summary>The verbs of a shell item.</summary>
    [ComImport, Guid("1F8352C0-50B0-11CF-960C-0080C7F4EE85"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FolderItemVerbs : IEnumerable
    {
        [DispId(0x60020000)] int Count { get; }
        [DispId(0x60020003)] FolderItemVerb Item([MarshalAs(UnmanagedType.Struct)] object index);
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
    }
}
