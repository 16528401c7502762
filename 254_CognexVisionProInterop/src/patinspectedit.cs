/*
 * Declares the COM interop surface of a visual control: a coclass wrapper exposing Refresh, its
 * dispatch event interface carrying Resize, and a sink class that receives those Resize calls.
 * When the control raises Resize through the event interface, the sink forwards it to whatever
 * parameterless delegate is stored in its field.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CogPatInspectEdit_SinkHelper : __CogPatInspectEdit
    {
        /// <summary>
        /// Read by Resize on every event; while null, Resize calls do nothing.
        /// </summary>
        public __CogPatInspectEdit_ResizeEventHandler m_ResizeDelegate;
        public int m_dwCookie;

        internal __CogPatInspectEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ResizeDelegate = null;
        }

        public void Resize()
        {
            // Lets the sink exist with no handler attached; without the check a raised Resize
            // would throw NullReferenceException.
            if (this.m_ResizeDelegate != null)
            {
                this.m_ResizeDelegate();
            }
        }
    }

    [Guid("373CCE8B-8510-4366-9B63-2FC010178B85"), TypeLibType(TypeLibTypeFlags.FControl), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.__CogPatInspectEdit\0\0"), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class CogPatInspectEditClass : _CogPatInspectEdit, CogPatInspectEdit, __CogPatInspectEdit_Event
    {
        /// <summary>
        /// Same DispId as _CogPatInspectEdit.Refresh, so both reach one COM member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809353)]
        public virtual extern void Refresh();
    }

    [Guid("B60808BD-B0CB-4E17-B0BC-47994A48D4AF"), SuppressUnmanagedCodeSecurity, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short) 0x1090)]
    [ComImport]
    public interface __CogPatInspectEdit
    {
        /// <summary>
        /// PreserveSig stops failure HRESULTs from this call being turned into exceptions.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        void Resize();
    }

    [Guid("66E83867-9BD7-4753-A5DE-F5F3A42AB75F"), SuppressUnmanagedCodeSecurity, TypeLibType((short) 0x10d0)]
    [ComImport]
    public interface _CogPatInspectEdit
    {
        [DispId(1610809353), MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
    }

    /// <summary>
    /// Parameterless to match the signature of __CogPatInspectEdit.Resize.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogPatInspectEdit_ResizeEventHandler();
}
