/*
 * Declares two enums and a COM class wrapper whose two extern methods the runtime forwards to the
 * object created from its Guid. The enum values and dispatch IDs must stay equal to the type
 * library's.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogCallTypeConstants
    {
        /// <summary>
        /// Each value is a distinct single bit, and the members are listed out of numeric order.
        /// </summary>
        cogCallTypeGet = 2,
        cogCallTypeLet = 4,
        cogCallTypeMethod = 1,
        cogCallTypeSet = 8
    }

    [SuppressUnmanagedCodeSecurity, Guid("61F7B4BC-8FF8-4B1C-97AE-DF984F5B0DA5"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class CogChangeEventConfigurationClass : ICogChangeEventConfiguration, CogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1003005)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1003006)]
        public virtual extern void ResumeAndFireEvent();
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogChangeEventIDs
    {
        cogChange_Change = 0x1d20
    }
}
