/*
 * Declares the COM interface for the verify edit control, joining its method interface and its
 * event interface under one coclass.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [TypeLibType((short) 0x10d0), CoClass(typeof(Cog2DSymVerifyEditClass)), Guid("A6902A73-9DF4-42FA-940C-38BB8302E501")]
    public interface Cog2DSymVerifyEdit : _Cog2DSymVerifyEdit, __Cog2DSymVerifyEdit_Event
    {
    }
}
