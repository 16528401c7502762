using System;

namespace Cognex.Explorer.Win32
{
    /// <summary>
    /// The shell's SHCONTF flags: which items IShellFolder.EnumObjects lists (values of the Windows shell API).
    /// </summary>
    [Flags]
    internal enum SHCONTF
    {
        SHCONTF_FOLDERS = 0x0020,
        SHCONTF_NONFOLDERS = 0x0040,
        SHCONTF_INCLUDEHIDDEN = 0x0080,
    }
}
