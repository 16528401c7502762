/*
 * Gives a 16-byte sequential layout, of which one long field is declared, with copying and
 * destroying both passed to Module1 routines that take the struct's address.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal unsafe struct exception_ptr
    {
        private long _Data;

        public static void CopyConstruct(exception_ptr* target, exception_ptr* source)
        {
            Module1.ExceptionPtrCopyConstruct(target, source);
        }

        public static void Destroy(exception_ptr* target)
        {
            Module1.ExceptionPtrDestroy(target);
        }
    }
}
