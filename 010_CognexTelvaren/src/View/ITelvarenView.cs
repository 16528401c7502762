/*
 * Defines a view component that holds content inside frame bounds and maps between frame and
 * client coordinates with a pair of transforms. It receives mouse and keystroke input through
 * handlers that each return a bool, supports hit testing, mouse capture and selection, and reports
 * a preferred size for a given scale and bounding size. Bounds, status text, tooltip and selection
 * each come with a change event.
 */
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using System;

namespace Cognex.Telvaren.View {
  public interface ITelvarenView : ITelvarenComponent, ITelvarenNamedItem, ITelvarenGraphic, IDisposable, ITelvarenTagContainer {
    object Content { get; set; }

    /// <summary>
    /// Read-only here, while ClientBounds can be set; FrameBoundsChanged reports changes to it.
    /// </summary>
    TelvarenRectangleF FrameBounds { get; }

    event EventHandler FrameBoundsChanged;

    TelvarenRectangleF ClientBounds { get; set; }

    TelvarenThickness Margin { get; set; }

    float Scale { get; set; }

    event EventHandler ClientBoundsChanged;

    /// <summary>
    /// The two transforms run in opposite directions, frame to client and client to frame.
    /// </summary>
    ITelvarenTransform2DLinear FrameToClientTransform { get; }

    ITelvarenTransform2DLinear ClientToFrameTransform { get; }

    string StatusInformation { get; }

    event EventHandler StatusInformationChanged;

    string ToolTip { get; }

    bool MouseCaptured { get; set; }

    event EventHandler ToolTipChanged;

    bool OnMouseMove (TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers);

    /// <summary>
    /// Only the mouse-down handler receives a click count.
    /// </summary>
    bool OnMouseDown (TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers);

    bool OnMouseUp (TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers);

    ITelvarenView HitTest (TelvarenVector2F location);

    bool OnKeystroke (TelvarenKeystroke keystroke);

    bool AllowSelection { get; set; }

    bool Selected { get; set; }

    event EventHandler SelectedChanged;

    bool Enabled { get; set; }

    bool Visible { get; set; }

    bool Secured { get; set; }

    /// <summary>
    /// Takes the scale and the bounding size the view must fit within, and returns a size as a
    /// vector.
    /// </summary>
    TelvarenVector2F GetPreferredSize (float scale, TelvarenVector2F boundingSize);
  }
}
