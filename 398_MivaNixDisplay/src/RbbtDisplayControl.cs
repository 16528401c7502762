/*
 * Implements the display control's properties and methods as thin forwarders to the native
 * functions declared in InteropSupport. Every member first throws ObjectDisposedException if
 * _interopHandle is null. It then passes Conversion.ToHandle(this) as the native instance and runs
 * ThrowIfError on the returned status, and only after that does it convert or return the out
 * value. Plain values such as bool, double, int, Color32, enums and IntPtr are returned as
 * received; native objects come back through Conversion.GetObject<T>, and strings through
 * Conversion.GetString. Nothing is cached on the managed side, so every read is a fresh native
 * call.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.Display
{
    namespace Private
    {
        public partial class RbbtDisplayControl
        {
            /// <summary>
            /// Read-only; InteropSupport declares no setter for it. The pointer is returned exactly
            /// as the native getter writes it, with no conversion.
            /// </summary>
            public override IntPtr Hwnd
            {
                get
                {
                    // The disposal test runs before Conversion.ToHandle(this), so a null handle
                    // never reaches native code. Every member in this file opens with the same
                    // test.
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    // Conversion.ToHandle(this) produces the IntPtr instance argument the native
                    // getter expects. The return value is only a status, and the window handle
                    // arrives in val.
                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_Hwnd(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr val);
                    // Runs before val is returned, so a failing native call throws instead of
                    // handing back whatever val holds.
                    e.ThrowIfError();
                    return val;
                }
                
            }
            /// <summary>
            /// Both directions cross as native objects. The getter wraps the returned InstanceData
            /// with GetObject&lt;IImage&gt;, and the setter unwraps the managed image with
            /// Conversion.ToHandle.
            /// </summary>
            public override IImage Image
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_Image(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData val);
                    e.ThrowIfError();
                    // The conversion runs on each read, so this getter does not keep or reuse a
                    // managed image object of its own.
                    return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(val);
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    // The setter has no result. Its only output is the status, which is checked
                    // inline on the call.
                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_Image(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Read-only. Callers change graphics through the returned container, because no setter
            /// can replace it.
            /// </summary>
            public override InteractiveGraphicsContainer Graphics
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_Graphics(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData val);
                    e.ThrowIfError();
                    return Cognex.Rbbt.Interop.Conversion.GetObject<InteractiveGraphicsContainer>(val);
                }
                
            }
            /// <summary>
            /// Bool properties like this one cross as one byte in both directions, because the
            /// extern parameters carry MarshalAs I1.
            /// </summary>
            public override bool AutoFitWithGraphics
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_AutoFitWithGraphics(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_AutoFitWithGraphics(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A plain bool property, read and written with no managed-side logic.
            /// </summary>
            public override bool DrawingEnabled
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_DrawingEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_DrawingEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Overrides the base Enabled with a native flag. Setting it makes one native call and
            /// changes no managed state.
            /// </summary>
            public override bool Enabled
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// The grid and the sub-pixel grid each have their own flag and color. Each property
            /// calls only its own export, so setting one here does not touch the other.
            /// </summary>
            public override bool GridEnabled
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_GridEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_GridEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// The sub-pixel grid flag, independent of GridEnabled in this wrapper.
            /// </summary>
            public override bool SubPixelGridEnabled
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_SubPixelGridEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_SubPixelGridEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Color32 is copied by value both ways. Changing a field of the returned struct does
            /// not change the display until the value is assigned back through the setter.
            /// </summary>
            public override Color32 BackColor
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_BackColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_BackColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// The grid color, with the same by-value rule as BackColor.
            /// </summary>
            public override Color32 GridColor
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_GridColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_GridColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// The sub-pixel grid color, by value.
            /// </summary>
            public override Color32 SubPixelGridColor
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_SubPixelGridColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_SubPixelGridColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A bool flag with a getter and a setter.
            /// </summary>
            public override bool PopupMenu
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_PopupMenu(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_PopupMenu(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Both AutoFit and AutoFitWithGraphics are separate native flags, each read and
            /// written through its own export.
            /// </summary>
            public override bool AutoFit
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_AutoFit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_AutoFit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A bool flag forwarded as is.
            /// </summary>
            public override bool MaintainImageRegion
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_MaintainImageRegion(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_MaintainImageRegion(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// No range check here. A value outside PanXMin to PanXMax is sent as given, so any
            /// clamping or rejection is up to the native side, and a rejection reaches the caller
            /// through ThrowIfError.
            /// </summary>
            public override double PanX
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_PanX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_PanX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// The same rules as PanX, with PanYMin and PanYMax as the related read-only limits.
            /// </summary>
            public override double PanY
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_PanY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_PanY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Read-only and read fresh on each access. The limits are never written from managed
            /// code.
            /// </summary>
            public override double PanXMax
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_PanXMax(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                
            }
            /// <summary>
            /// The lower horizontal limit, read-only.
            /// </summary>
            public override double PanXMin
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_PanXMin(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                
            }
            /// <summary>
            /// The upper vertical limit, read-only.
            /// </summary>
            public override double PanYMax
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_PanYMax(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                
            }
            /// <summary>
            /// The lower vertical limit, read-only.
            /// </summary>
            public override double PanYMin
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_PanYMin(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                
            }
            /// <summary>
            /// The setter sends any double, including zero or a negative value, without a managed
            /// check.
            /// </summary>
            public override double Zoom
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_Zoom(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_Zoom(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A bool flag for the horizontal scroll bar, independent of the vertical one.
            /// </summary>
            public override bool HorizontalScrollBar
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_HorizontalScrollBar(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_HorizontalScrollBar(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// The vertical counterpart, set through its own export.
            /// </summary>
            public override bool VerticalScrollBar
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_VerticalScrollBar(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_VerticalScrollBar(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// The enum is forwarded without Enum.IsDefined, so a cast integer outside the named
            /// constants reaches native code unchanged.
            /// </summary>
            public override DisplayScalingMethodConstants ScalingMethod
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_ScalingMethod(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out DisplayScalingMethodConstants val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_ScalingMethod(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Same enum forwarding as ScalingMethod.
            /// </summary>
            public override DisplayMouseModeConstants MouseMode
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_MouseMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out DisplayMouseModeConstants val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_MouseMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A double sensitivity with no managed range check.
            /// </summary>
            public override double MouseWheelSensitivity
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_MouseWheelSensitivity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_MouseWheelSensitivity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Same enum forwarding as the other mode properties.
            /// </summary>
            public override DisplayMouseWheelModeConstants MouseWheelMode
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_MouseWheelMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out DisplayMouseWheelModeConstants val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_MouseWheelMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A raw IntPtr in both directions. The wrapper neither creates nor releases the cursor
            /// it stores or returns.
            /// </summary>
            public override IntPtr UserDefinedMouseCursor
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_UserDefinedMouseCursor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_UserDefinedMouseCursor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Read-only. The tree is converted with GetObject&lt;CoordinateSpaceTree&gt; on each
            /// read.
            /// </summary>
            public override CoordinateSpaceTree UserDisplayTree
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_UserDisplayTree(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData val);
                    e.ThrowIfError();
                    return Cognex.Rbbt.Interop.Conversion.GetObject<CoordinateSpaceTree>(val);
                }
                
            }
            /// <summary>
            /// Read-only, converted in the same way as UserDisplayTree.
            /// </summary>
            public override CoordinateSpaceTree UserPixelTree
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_UserPixelTree(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData val);
                    e.ThrowIfError();
                    return Cognex.Rbbt.Interop.Conversion.GetObject<CoordinateSpaceTree>(val);
                }
                
            }
            /// <summary>
            /// A bool flag with one-byte marshaling.
            /// </summary>
            public override bool InteractiveGraphicTipsEnabled
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_InteractiveGraphicTipsEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_InteractiveGraphicTipsEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A bool flag. Selection below reads the resulting set of selected graphics.
            /// </summary>
            public override bool MultiSelectionEnabled
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_MultiSelectionEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_MultiSelectionEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Read-only. The graphic comes back through GetObject&lt;IGraphicInteractive&gt;.
            /// </summary>
            public override IGraphicInteractive AttentionGraphic
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_AttentionGraphic(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData val);
                    e.ThrowIfError();
                    return Cognex.Rbbt.Interop.Conversion.GetObject<IGraphicInteractive>(val);
                }
                
            }
            /// <summary>
            /// A read-only bool reported separately from AttentionGraphic.
            /// </summary>
            public override bool IsAttentionGraphicHandle
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_IsAttentionGraphicHandle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                
            }
            /// <summary>
            /// Read-only collection. There is no setter, so callers work with the returned
            /// collection object.
            /// </summary>
            public override GraphicInteractiveCollection Selection
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_Selection(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData val);
                    e.ThrowIfError();
                    return Cognex.Rbbt.Interop.Conversion.GetObject<GraphicInteractiveCollection>(val);
                }
                
            }
            /// <summary>
            /// Reads and writes the predefined color map through one enum value.
            /// </summary>
            public override DisplayColorMapPredefinedConstants ColorMapPredefined
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapPredefined(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out DisplayColorMapPredefinedConstants val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapPredefined(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Sets only the lower clip color. SetColorMapClipColors sends lower and upper together
            /// in one native call.
            /// </summary>
            public override Color32 ColorMapLowerClipColor
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapLowerClipColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapLowerClipColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Sets only the upper clip color, the counterpart of ColorMapLowerClipColor.
            /// </summary>
            public override Color32 ColorMapUpperClipColor
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapUpperClipColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapUpperClipColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Setting the lower and upper limits through these two properties takes two native
            /// calls; SetColorMapRoiLimits sends both in one. Neither path checks the order of the
            /// limits in managed code.
            /// </summary>
            public override double ColorMapLowerRoiLimit
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapLowerRoiLimit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapLowerRoiLimit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// The upper ROI limit, the counterpart of ColorMapLowerRoiLimit.
            /// </summary>
            public override double ColorMapUpperRoiLimit
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapUpperRoiLimit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapUpperRoiLimit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A 32-bit int sent as is, with no managed check for zero or negative values.
            /// </summary>
            public override int TouchDistance
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_TouchDistance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_TouchDistance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Int forwarding, the same as TouchDistance.
            /// </summary>
            public override int DoubleTapZoomCycleLength
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_DoubleTapZoomCycleLength(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_DoubleTapZoomCycleLength(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A double forwarded without a range check.
            /// </summary>
            public override double DoubleTapZoomSensitivity
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_DoubleTapZoomSensitivity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_DoubleTapZoomSensitivity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A bool flag for the status bar itself. The pixel value and zoom parts have separate
            /// flags below.
            /// </summary>
            public override bool StatusBarEnabled
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A bool flag for the pixel value part of the status bar.
            /// </summary>
            public override bool StatusBarPixelValueEnabled
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarPixelValueEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarPixelValueEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// A bool flag for the zoom part of the status bar.
            /// </summary>
            public override bool StatusBarZoomEnabled
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarZoomEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val);
                    e.ThrowIfError();
                    return val;
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarZoomEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// The getter reads a native string pointer with Conversion.GetString. The setter
            /// marshals value as UTF-8, and a null value is sent as a null pointer.
            /// </summary>
            public override string StatusBarSpaceName
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr val);
                    e.ThrowIfError();
                    return Cognex.Rbbt.Interop.Conversion.GetString(val);
                }
                set
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
                
            }
            /// <summary>
            /// Read-only int, returned as the native side reports it. SuspendChangedEvent and
            /// ResumeAndRaiseChangedEvent are the methods in this file that share the ChangedEvent
            /// name.
            /// </summary>
            public override int ChangedEventSuspended
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int val);
                    e.ThrowIfError();
                    return val;
                }
                
            }
            /// <summary>
            /// A read-only collection converted with GetObject&lt;GraphicInteractiveCollection&gt;.
            /// </summary>
            public override GraphicInteractiveCollection LostAndFound
            {
                get
                {
                    if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                    InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Get_LostAndFound(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData val);
                    e.ThrowIfError();
                    return Cognex.Rbbt.Interop.Conversion.GetObject<GraphicInteractiveCollection>(val);
                }
                
            }
            /// <summary>
            /// Unlike object.ToString, this override throws ObjectDisposedException when the handle
            /// is null. String interpolation or concatenation with a disposed wrapper therefore
            /// throws instead of printing a type name.
            /// </summary>
            public override string ToString()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr val);
                e.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(val);
            }
            /// <summary>
            /// Passes the parent window pointer unchanged and returns nothing but a possible
            /// exception.
            /// </summary>
            public override void Create(IntPtr parentHwnd)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Create_0_void_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), parentHwnd).ThrowIfError();
            }
            /// <summary>
            /// Width and height are forwarded as ints in that order, with no managed check for zero
            /// or negative sizes.
            /// </summary>
            public override void Resize(int width, int height)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Resize_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), width, height).ThrowIfError();
            }
            /// <summary>
            /// The no-argument Fit has its own export; it does not call one of the other overloads.
            /// </summary>
            public override void Fit()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Fit_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
            }
            /// <summary>
            /// Sends graphicsToo as a one-byte bool to the bool Fit export.
            /// </summary>
            public override void Fit(bool graphicsToo)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Fit_0_bool(Cognex.Rbbt.Interop.Conversion.ToHandle(this), graphicsToo).ThrowIfError();
            }
            /// <summary>
            /// Sends the fit mode enum unchecked.
            /// </summary>
            public override void Fit(DisplayFitModeConstants fitMode)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Fit_0_MivaNix_Display_DisplayFitModeConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fitMode).ThrowIfError();
            }
            /// <summary>
            /// The graphic is turned into a native handle with Conversion.ToHandle(graphic) before
            /// the call.
            /// </summary>
            public override void Fit(IGraphicInteractive graphic)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Fit_0_const_std_shared_ptr_MivaNix_IGraphicInteractive_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(graphic)).ThrowIfError();
            }
            /// <summary>
            /// The names go across as UTF-8 strings, toSpace first. The resulting transform is
            /// converted with GetObject&lt;ITransform2D&gt; only after the status check.
            /// </summary>
            public override ITransform2D GetTransform(string toSpace, string fromSpace)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_GetTransform_0_const_std_string_ref__1_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), toSpace, fromSpace, out InstanceData val);
                e.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<ITransform2D>(val);
            }
            /// <summary>
            /// Sends x, y and the anchor method for the screen anchor.
            /// </summary>
            public override void SetScreenPanAnchor(double x, double y, DisplayPanAnchorConstants method)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_SetScreenPanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, method).ThrowIfError();
            }
            /// <summary>
            /// The image-space variant, with the same argument order as SetScreenPanAnchor.
            /// </summary>
            public override void SetImagePanAnchor(double x, double y, DisplayPanAnchorConstants method)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_SetImagePanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, method).ThrowIfError();
            }
            /// <summary>
            /// The caller's out arguments are passed straight to the native call, so x, y and
            /// method receive the native values directly, with no temporary copy.
            /// </summary>
            public override void GetImagePanAnchor(out double x, out double y, out DisplayPanAnchorConstants method)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_GetImagePanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out x, out y, out method).ThrowIfError();
            }
            /// <summary>
            /// The screen-space variant, with the same out forwarding.
            /// </summary>
            public override void GetScreenPanAnchor(out double x, out double y, out DisplayPanAnchorConstants method)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_GetScreenPanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out x, out y, out method).ThrowIfError();
            }
            /// <summary>
            /// Returns the native cursor pointer unchanged. The caller decides what to do with it,
            /// for example passing it to UserDefinedMouseCursor.
            /// </summary>
            public override IntPtr GetStandardMouseCursor(StandardCursorConstants cursorConstant)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_GetStandardMouseCursor_0_MivaNix_StandardCursorConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), cursorConstant, out IntPtr val);
                e.ThrowIfError();
                return val;
            }
            /// <summary>
            /// Returns the bitmap as a raw IntPtr. Nothing here wraps or releases it.
            /// </summary>
            public override IntPtr CreateContentBitmap(DisplayContentBitmapConstants content, int bitmapSize)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), content, bitmapSize, out IntPtr val);
                e.ThrowIfError();
                return val;
            }
            /// <summary>
            /// Converts contentRect with Conversion.ToHandle and passes it as a pointer. The result
            /// is again a raw IntPtr.
            /// </summary>
            public override IntPtr CreateContentBitmap(DisplayContentBitmapConstants content, Rectangle contentRect, int bitmapSize)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_const_MivaNix_Rectangle_ref__2_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), content, Cognex.Rbbt.Interop.Conversion.ToHandle(contentRect), bitmapSize, out IntPtr val);
                e.ThrowIfError();
                return val;
            }
            /// <summary>
            /// The path is sent as UTF-8. Any file error reaches the caller through ThrowIfError.
            /// </summary>
            public override void SaveContentToImageFile(string filePath, ImageFileFormatConstants format)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_SaveContentToImageFile_0_const_std_string_ref__1_MivaNix_Display_ImageFileFormatConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), filePath, format).ThrowIfError();
            }
            /// <summary>
            /// Forwards a single call with no arguments and no result.
            /// </summary>
            public override void OpenSaveImageDialog()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_OpenSaveImageDialog_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
            }
            /// <summary>
            /// Clears the 8-bit grey map with one call and no arguments.
            /// </summary>
            public override void ClearImage8GreyColorMap()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_ClearImage8GreyColorMap_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
            }
            /// <summary>
            /// The 16-bit counterpart of ClearImage8GreyColorMap.
            /// </summary>
            public override void ClearImage16GreyColorMap()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_ClearImage16GreyColorMap_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
            }
            /// <summary>
            /// Sends the path as UTF-8. A failure to load surfaces through ThrowIfError.
            /// </summary>
            public override void LoadColorMap(string filepath)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_LoadColorMap_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), filepath).ThrowIfError();
            }
            /// <summary>
            /// Sends the path as UTF-8, mirroring LoadColorMap.
            /// </summary>
            public override void SaveColorMap(string filepath)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_SaveColorMap_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), filepath).ThrowIfError();
            }
            /// <summary>
            /// Forwards a single call with no arguments and no result.
            /// </summary>
            public override void OpenColorMapDialog()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_OpenColorMapDialog_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
            }
            /// <summary>
            /// The byte index covers 0 to 255, so no managed value of the parameter falls outside
            /// that table size.
            /// </summary>
            public override Color32 GetImage8GreyColorMap(byte index)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_GetImage8GreyColorMap_0_uint8_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out Color32 val);
                e.ThrowIfError();
                return val;
            }
            /// <summary>
            /// The ushort index covers 0 to 65535, the full 16-bit table range.
            /// </summary>
            public override Color32 GetImage16GreyColorMap(ushort index)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_GetImage16GreyColorMap_0_uint16_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out Color32 val);
                e.ThrowIfError();
                return val;
            }
            /// <summary>
            /// Sends both clip colors in one call, lower first.
            /// </summary>
            public override void SetColorMapClipColors(Color32 lowerColor, Color32 upperColor)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_SetColorMapClipColors_0_MivaNix_Color32_1_MivaNix_Color32(Cognex.Rbbt.Interop.Conversion.ToHandle(this), lowerColor, upperColor).ThrowIfError();
            }
            /// <summary>
            /// Sends both limits in one call. lowerLimit is not checked against upperLimit before
            /// sending.
            /// </summary>
            public override void SetColorMapRoiLimits(double lowerLimit, double upperLimit)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_SetColorMapRoiLimits_0_double_1_double(Cognex.Rbbt.Interop.Conversion.ToHandle(this), lowerLimit, upperLimit).ThrowIfError();
            }
            /// <summary>
            /// Writes one 8-bit table entry. Filling the whole table takes 256 calls, one per
            /// index.
            /// </summary>
            public override void SetImage8GreyColorMap(byte index, Color32 color)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_SetImage8GreyColorMap_0_uint8_t_1_MivaNix_Color32(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, color).ThrowIfError();
            }
            /// <summary>
            /// Writes one 16-bit table entry. A full table takes 65536 calls.
            /// </summary>
            public override void SetImage16GreyColorMap(ushort index, Color32 color)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_SetImage16GreyColorMap_0_uint16_t_1_MivaNix_Color32(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, color).ThrowIfError();
            }
            /// <summary>
            /// The no-argument form has its own export and does not call the sized overload.
            /// </summary>
            public override void TuneColorMap()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_TuneColorMap_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
            }
            /// <summary>
            /// Forwards colorMapSize unchecked.
            /// </summary>
            public override void TuneColorMap(int colorMapSize)
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_TuneColorMap_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), colorMapSize).ThrowIfError();
            }
            /// <summary>
            /// A single forwarded call. The managed side keeps no count to compare against
            /// SuspendChangedEvent.
            /// </summary>
            public override void ResumeAndRaiseChangedEvent()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
            }
            /// <summary>
            /// Forwarded one-for-one with no managed counter or try/finally. Pairing it with
            /// ResumeAndRaiseChangedEvent is up to the caller.
            /// </summary>
            public override void SuspendChangedEvent()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
            }
            /// <summary>
            /// The metadata object is converted with GetObject&lt;MivaNix.Meta.TypeMeta&gt; after
            /// the status check.
            /// </summary>
            public override MivaNix.Meta.TypeMeta GetTypeMeta()
            {
                if (_interopHandle is null) throw new ObjectDisposedException("Handle");

                InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData val);
                e.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(val);
            }
        }
    }
}
