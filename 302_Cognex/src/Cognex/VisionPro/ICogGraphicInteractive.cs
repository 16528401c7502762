/*
 * Defines the contract for a graphic that a user can work with in a display. It covers whether the
 * graphic can be selected and whether it is, its tool-tip text, and the color, line style and
 * pixel line width it uses while selected or while dragged. It also covers the cursor shown over
 * it, its enabled degrees of freedom, and two events that report a drag in progress and a finished
 * drag. It extends ICogGraphic, so any implementer can also be handled as a plain graphic. Each
 * member carries its documentation twice: once as XML doc comments whose include elements point
 * into a merged XML file, and once as CogDoc attributes that repeat the same summary and include
 * paths in the assembly's metadata. The two bool properties declare one-byte marshaling on both
 * accessors, so their getters and setters agree on the wire size of the value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Interface of an interactive graphic.
    /// </summary>
    /// <include
    ///path='//interface[@name="ICogGraphicInteractive"]/CONTENT'
    ///file='CognexCore.merged.xml'/>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/CONTENT' />")]
    [CogDocSummary("Interface of an interactive graphic.")]
    public interface ICogGraphicInteractive : ICogGraphic
    {
        /// <summary>
        /// Interactive property allow this graphic object to be selected. See GraphicDOFEnable for information on governing interactive manipulation of an object.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="Interactive"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="Interactive"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="Interactive"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="Interactive"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"Interactive\"]/CONTENT' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"Interactive\"]/ERROR_HRESULTS' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"Interactive\"]/EVENTS' />")]
        [CogDocSummary("Interactive property allow this graphic object to be selected. See GraphicDOFEnable for information on governing interactive manipulation of an object.")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"Interactive\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        bool Interactive
        {
            // Marshals the value returned by the Interactive getter as a single unsigned byte,
            // where zero means false and nonzero means true. Without this attribute, bool would
            // use the default interop form, which is a four-byte Win32 BOOL under platform invoke
            // or a two-byte VARIANT_BOOL under COM. Code on the unmanaged side must read exactly
            // one byte here. The attribute on the setter below must keep the same type, or a value
            // written through the setter and read back through the getter would cross the boundary
            // in two different sizes.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            // The param target applies the one-byte marshaling to the setter's implicit value
            // argument, matching the getter's return. For example, assigning true passes the
            // single byte 1. If this attribute were dropped while the getter's stayed, the setter
            // alone would revert to the default multi-byte boolean layout.
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Text to describe this graphic in a tool tip.  Newline characters can be used to create multi-line tip text.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="TipText"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="TipText"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="TipText"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="TipText"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocSummary("Text to describe this graphic in a tool tip.  Newline characters can be used to create multi-line tip text.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"TipText\"]/CONTENT' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"TipText\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"TipText\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"TipText\"]/ERROR_HRESULTS' />")]
        string TipText { get; set; }

        /// <summary>
        /// True when the shape is selected in a display.
        /// </summary>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="Selected"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="Selected"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="Selected"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="Selected"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"Selected\"]/CONTENT' />")]
        [CogDocSummary("True when the shape is selected in a display.")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"Selected\"]/EVENTS' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"Selected\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"Selected\"]/ERROR_HRESULTS' />")]
        bool Selected
        {
            // Uses the same one-byte return marshaling as Interactive, so both boolean members of
            // this interface share one interop representation. Selected is a separate value from
            // Interactive: each has its own accessors, and nothing in this interface ties one to
            // the other. Any rule linking selection to interactivity therefore rests with the
            // implementing class.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            // Passes the assigned Selected value as one unsigned byte, matching the getter above.
            // If this marshaling type is changed, change the getter's at the same time, so that
            // setting and then reading Selected both use one byte at the boundary.
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Color of this graphic when selected.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedColor"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedColor"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedColor"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedColor"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedColor\"]/ERROR_HRESULTS' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedColor\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedColor\"]/EVENTS' />")]
        [CogDocSummary("Color of this graphic when selected.")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedColor\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        CogColorConstants SelectedColor { get; set; }

        /// <summary>
        /// Line style of this graphic when selected.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedLineStyle"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedLineStyle"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedLineStyle"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedLineStyle"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedLineStyle\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedLineStyle\"]/EVENTS' />")]
        [CogDocSummary("Line style of this graphic when selected.")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedLineStyle\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedLineStyle\"]/ERROR_HRESULTS' />")]
        CogGraphicLineStyleConstants SelectedLineStyle { get; set; }

        /// <summary>
        /// Line width of this graphic when selected.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedLineWidthInScreenPixels"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedLineWidthInScreenPixels"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedLineWidthInScreenPixels"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="SelectedLineWidthInScreenPixels"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocSummary("Line width of this graphic when selected.")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedLineWidthInScreenPixels\"]/ERROR_HRESULTS' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedLineWidthInScreenPixels\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedLineWidthInScreenPixels\"]/EVENTS' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"SelectedLineWidthInScreenPixels\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        int SelectedLineWidthInScreenPixels { get; set; }

        /// <summary>
        /// Color of this graphic when dragged.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragColor"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragColor"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragColor"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragColor"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragColor\"]/CONTENT' />")]
        [CogDocSummary("Color of this graphic when dragged.")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragColor\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragColor\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragColor\"]/ERROR_HRESULTS' />")]
        CogColorConstants DragColor { get; set; }

        /// <summary>
        /// Line style of this graphic when dragged.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragLineStyle"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragLineStyle"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragLineStyle"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragLineStyle"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragLineStyle\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Line style of this graphic when dragged.")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragLineStyle\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragLineStyle\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragLineStyle\"]/EVENTS' />")]
        CogGraphicLineStyleConstants DragLineStyle { get; set; }

        /// <summary>
        /// Line width of this graphic when dragged.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragLineWidthInScreenPixels"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragLineWidthInScreenPixels"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragLineWidthInScreenPixels"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="DragLineWidthInScreenPixels"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragLineWidthInScreenPixels\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragLineWidthInScreenPixels\"]/ERROR_HRESULTS' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragLineWidthInScreenPixels\"]/CONTENT' />")]
        [CogDocSummary("Line width of this graphic when dragged.")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"DragLineWidthInScreenPixels\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        int DragLineWidthInScreenPixels { get; set; }

        /// <summary>
        /// Mouse cursor to be displayed when the mouse is over the graphic.  The cursor will be visible only if the graphic is interactive.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="MouseCursor"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="MouseCursor"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="MouseCursor"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="MouseCursor"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"MouseCursor\"]/EVENTS' />")]
        [CogDocSummary("Mouse cursor to be displayed when the mouse is over the graphic.  The cursor will be visible only if the graphic is interactive.")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"MouseCursor\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"MouseCursor\"]/ERROR_HRESULTS' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"MouseCursor\"]/CONTENT' />")]
        CogStandardCursorConstants MouseCursor { get; set; }

        /// <summary>
        /// Interactive Degree of freedom for a graphic object.  Allows access to each graphic's GraphicDOFEnable property without knowing the specific graphic type.
        /// </summary>
        /// <value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="GraphicDOFEnableBase"]/parameter[@retval="1"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// </value>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="GraphicDOFEnableBase"]/CONTENT'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="GraphicDOFEnableBase"]/ERROR_HRESULTS'
        ///file='CognexCore.merged.xml'/>
        /// <include
        ///path='//interface[@name="ICogGraphicInteractive"]/function[@vbname="GraphicDOFEnableBase"]/EVENTS'
        ///file='CognexCore.merged.xml'/>
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"GraphicDOFEnableBase\"]/ERROR_HRESULTS' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"GraphicDOFEnableBase\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"GraphicDOFEnableBase\"]/EVENTS' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicInteractive\"]/function[@vbname=\"GraphicDOFEnableBase\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocSummary("Interactive Degree of freedom for a graphic object.  Allows access to each graphic's GraphicDOFEnable property without knowing the specific graphic type.")]
        CogGraphicDOFConstants GraphicDOFEnableBase { get; set; }

        /// <summary>
        /// Occurs when an interactive graphic is being dragged.
        /// </summary>
        [CogDocSummary("Occurs when an interactive graphic is being dragged.")]
        event CogDraggingEventHandler Dragging;

        /// <summary>
        /// Occurs after the drag operation of an interactive graphic is complete.
        /// </summary>
        [CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
        event CogDraggingStoppedEventHandler DraggingStopped;
    }
}
