/*
 * Splits one command-line string into separate arguments using the Windows shell's parsing rules.
 * SplitCommandLine hands the string to CommandLineToArgvW, which returns a single native block
 * holding an array of string pointers. It walks that array through small non-inlined wrappers over
 * Marshal and Type, copies each entry into a managed string, and then releases the block with
 * LocalFree.
 */
namespace CommandLineInterop
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [SuppressUnmanagedCodeSecurity]
    internal static class CommandLineNative
    {

        [DllImport("shell32.dll", EntryPoint = "CommandLineToArgvW", CharSet = CharSet.Unicode)]
        private static extern IntPtr CommandLineToArgvW([MarshalAs(UnmanagedType.LPWStr)] string commandLine, out int argumentCount);

        [DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr memory);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] SplitCommandLine(string commandLine)
        {
            string[] result;
            IntPtr ptr = IntPtr.Zero;
            try
            {
                int num;
                ptr = CommandLineToArgvW(commandLine, out num);
                // A null block means the call failed, so the method throws before allocating or
                // copying anything.
                if (ptr == IntPtr.Zero)
                {
                    throw new Win32Exception();
                }
                result = new string[num];
                for (int num2 = 0; num2 < num; num2++)
                {
                    // Entry i sits at byte offset i times the pointer size; for example, entry 2
                    // is at offset 16 in a 64-bit process.
                    IntPtr ptr2 = ReadIntPtrAt(ptr, num2 * Marshal.SizeOf(TypeFromHandle(typeof(IntPtr).TypeHandle)));
                    result[num2] = (string)PtrToUnicodeString(ptr2);
                }
                return result;
            }
            finally
            {
                // This runs after a normal return and after a throw, so the native block is freed
                // only once every entry has been copied into a managed string.
                LocalFree(ptr);
            }
        }

        // Type.GetTypeFromHandle(RuntimeTypeHandle handle)
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type TypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        // Marshal.ReadIntPtr(IntPtr ptr, int ofs)
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr ReadIntPtrAt(IntPtr ptr, int offset)
        {
            return Marshal.ReadIntPtr(ptr, offset);
        }

        // Marshal.PtrToStringUni(IntPtr ptr)
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PtrToUnicodeString(IntPtr ptr)
        {
            return Marshal.PtrToStringUni(ptr);
        }

        public delegate IntPtr WndProcHandler(WindowMessage uMsg, IntPtr wParam, IntPtr lParam, out bool handled);
    }

}
