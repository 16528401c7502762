using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace std
{
    /// <summary>
    /// Managed representation of the C/C++ structure: <c>std::_Generic_error_category</c>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal unsafe struct _Generic_error_category
    {
        /// <summary>
        /// Holds 8 opaque bytes so the value has the native size; managed code never reads this
        /// field.
        /// </summary>
        long _dummy;

    } // struct _Generic_error_category
} // namespace std
