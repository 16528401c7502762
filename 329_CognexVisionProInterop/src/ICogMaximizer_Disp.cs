/*
 * Declares a hidden, dispatchable view derived from ICogMaximizer that repeats its Execute member.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, Guid("0078CD82-5234-4C98-9F9C-25AD39986D21")]
    public interface ICogMaximizer_Disp : ICogMaximizer
    {
        /// <summary>
        /// This repeats the base signature because a derived COM interface gets its layout only
        /// from its own declarations. It has no DispId, unlike the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int Execute([In] int LowLimit, [In] int HighLimit, [In] int Tolerance);
    }
}
