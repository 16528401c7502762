using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
namespace Cognex.VisionPro {
    /// <summary>
    /// Enumerates the standard mouse cursors that can be used with interactive graphics.  The selected cursor will appear in the display whenever the mouse is hovering near the interactive graphic.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogStandardCursorConstants""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enumerates the standard mouse cursors that can be used with interactive graphics.  The selected cursor will appear in the display whenever the mouse is hovering near the interactive graphic.")]
    public enum CogStandardCursorConstants {
        /// <summary>
        /// This cursor is the default for all interactive graphics.  It appears as a small '+' in the display.
        /// </summary>
        [CogDocSummaryAttribute("This cursor is the default for all interactive graphics.  It appears as a small '+' in the display.")]
        Default = -1,
        /// <summary>
        /// This cursor indicates an interactive graphic that may have associated TipText, but cannot be selected or manipulated in any way.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogStandardCursorConstants""]/constant[@name=""cogStandardCursorTipTextGraphic""]/CONTENT' />")]
        [CogDocSummaryAttribute("This cursor indicates an interactive graphic that may have associated TipText, but cannot be selected or manipulated in any way.")]
        TipTextGraphic,
        /// <summary>
        /// This cursor indicates an interactive graphic that can be selected, but not manipulated.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogStandardCursorConstants""]/constant[@name=""cogStandardCursorSelectableGraphic""]/CONTENT' />")]
        [CogDocSummaryAttribute("This cursor indicates an interactive graphic that can be selected, but not manipulated.")]
        SelectableGraphic,
        /// <summary>
        /// This cursor indicates an interactive graphic that can be selected and manipulated.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogStandardCursorConstants""]/constant[@name=""cogStandardCursorManipulableGraphic""]/CONTENT' />")]
        [CogDocSummaryAttribute("This cursor indicates an interactive graphic that can be selected and manipulated.")]
        ManipulableGraphic,
        /// <summary>
        /// This cursor indicates an interactive 'handle' graphic.  Manipulating the handle will change the size of the graphic to which the handle is attached.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogStandardCursorConstants""]/constant[@name=""cogStandardCursorUnconstrainedSizeHandle""]/CONTENT' />")]
        [CogDocSummaryAttribute("This cursor indicates an interactive 'handle' graphic.  Manipulating the handle will change the size of the graphic to which the handle is attached.")]
        UnconstrainedSizeHandle,
        /// <summary>
        /// This cursor indicates an interactive 'handle' graphic.  Manipulating the handle will change the size of the graphic to which the handle is attached, while retaining that graphic's aspect ratio.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogStandardCursorConstants""]/constant[@name=""cogStandardCursorAspectConstrainedSizeHandle""]/CONTENT' />")]
        [CogDocSummaryAttribute("This cursor indicates an interactive 'handle' graphic.  Manipulating the handle will change the size of the graphic to which the handle is attached, while retaining that graphic's aspect ratio.")]
        AspectConstrainedSizeHandle,
        /// <summary>
        /// This cursor indicates an interactive 'handle' graphic.  Manipulating the handle will change the rotation of the graphic to which the handle is attached.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogStandardCursorConstants""]/constant[@name=""cogStandardCursorRotateHandle""]/CONTENT' />")]
        [CogDocSummaryAttribute("This cursor indicates an interactive 'handle' graphic.  Manipulating the handle will change the rotation of the graphic to which the handle is attached.")]
        RotateHandle,
        /// <summary>
        /// This cursor indicates an interactive 'handle' graphic.  Manipulating the handle will change the skew of the graphic to which the handle is attached.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogStandardCursorConstants""]/constant[@name=""cogStandardCursorSkewHandle""]/CONTENT' />")]
        [CogDocSummaryAttribute("This cursor indicates an interactive 'handle' graphic.  Manipulating the handle will change the skew of the graphic to which the handle is attached.")]
        SkewHandle
    }
}
