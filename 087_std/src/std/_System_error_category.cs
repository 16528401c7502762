using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace std
{
    /// <summary>
    /// Managed representation of the C/C++ structure: <c>std::_System_error_category</c>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal unsafe struct _System_error_category
    {
        /// <summary>
        /// Keeps the struct at 8 bytes with 8-byte alignment; managed code never reads this field.
        /// </summary>
        long _dummy;

    } // struct _System_error_category
} // namespace std
