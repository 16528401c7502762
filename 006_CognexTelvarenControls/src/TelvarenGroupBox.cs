/*
 * Draws a bordered grouping panel and passes refreshes on to its children. OnPaint draws the
 * indent, fills the body inside it and, only when Text is non-empty, insets again by the border
 * size to draw drop-shadowed text. All of this, and the base paint, runs inside the group-box
 * paint timing scope. The automation provider is built on first read and cached. Dispose releases
 * the components container made in InitializeComponent.
 */
using System.Windows.Automation.Provider;
using Cognex.Telvaren.Controls.Diagnostics;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Controls {
    /// <summary>
    /// Implements a control used to group other controls. Normally used to group
    /// radio buttons, group box has no associated behavior, but is useful for
    /// controlling the visual effect of the group box's contained controls.
    /// </summary>
    public class TelvarenGroupBox : TelvarenControl {
        System.ComponentModel.IContainer components;

        public TelvarenGroupBox() {
            InitializeComponent();
            Border = new TelvarenBorder();
            TextAlign = TelvarenAlignment.TopLeft;
        }


        protected override void OnPaint(ITelvarenSurface surface) {
            using (TelvarenControlPerformanceCounters.TelvarenGroupBoxPaint.Timing()) {
                var clientRect = TelvarenClientRect;

                DrawIndent(surface, clientRect);

                // The body is filled only inside the indent, so the indent drawn just above stays
                // visible.
                clientRect.Shrink(Border.IndentSize);

                DrawControlBody(surface, clientRect, TelvarenBackBrush);

                if (Text.Length > 0) {

                    // Text gets an extra border-size inset, and only when there is text to draw.
                    clientRect.Shrink(Border.Size);

                    DrawControlText(surface, Text, clientRect, TextDecoration.DropShadow, TelvarenForeBrush, TelvarenBackBrush);
                }
                // The base paint runs inside the timing scope, so its cost is counted in the
                // group-box counter.
                base.OnPaint(surface);
            }
        }


        protected override void PaintControlBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset,
            ITelvarenSurface surface) {
            base.PaintControlBackground(bounds, sourceOffset, surface);
        }


        public override void Refresh() {
            base.Refresh();

            foreach (System.Windows.Forms.Control ctrl in Controls) {
                ctrl.Refresh();
            }
        }


        public override IRawElementProviderFragment Provider {
            get {
                // The provider is built on the first read and stored in _provider, so later reads
                // return that same instance.
                return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenGroupBoxProvider"));
            }
        }


        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
    }
}
