using System.ComponentModel;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Diagnostics;
using System.Windows.Automation.Provider;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// GroupBox control.  Draws an indented frame and body around its child controls
    /// and displays its caption text.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class TelvarenGroupBox : TelvarenControl
    {
        #region Constructors

        /// <summary>
        /// Basic constructor
        /// </summary>
        public TelvarenGroupBox() : base()
        {
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Border is set after InitializeComponent so the designer setup cannot overwrite it.
            Border = new TelvarenBorder();
            TextAlign = TelvarenAlignment.Left;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Paint the body of the control
        /// </summary>
        /// <param name="surface"> ITelvarenSurface
        /// which provides the paint canvas.</param>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            using (TelvarenTraceControls.GUI.TelvarenControls.TraceBlock("TelvarenGroupBoxPaint"))
            {
                //draw some frame
                TelvarenRectangleF clientRect = this.TelvarenClientRect;
                // The indent is drawn on the full client rectangle before it is shrunk.
                this.DrawIndent(surface, clientRect);
                //Now, render the buttons using TelvarenButton's drawing - shrink the client rect
                //to make sure we don't paint over the indent...notice the groupbox itself has no indent
                //since we clip off the ends of the indent on the labels as well.
                clientRect.Shrink((float)Border.IndentSize);
                DrawControlBody(surface, clientRect, this.TelvarenBackBrush);
                //Render and display the caption text.
                if (Text.Length > 0)
                {
                    // Text is inset again by the border so the caption sits inside the frame and
                    // body.
                    clientRect.Shrink((float)Border.Size);
                    DrawControlText(surface, Text, clientRect,
                        TextDecoration.DropShadow,
                        this.TelvarenForeBrush,
                        this.TelvarenBackBrush
                        );
                }
                // Base painting runs last, on top of the frame, body and caption.
                base.OnPaint(surface);
            }
        }

        /// <summary>
        /// Paints just the background of the container control in such a way that the
        /// contained controls can directly use the controls background image. Controls
        /// will combine this with their own by passing a non zero source offset.
        /// </summary>
        /// <param name="bounds">The bounds in destination space where we expect
        /// background paint to land.</param>
        /// <param name="sourceOffset">The offset to be used for a portion of the source image,
        ///  reflecting the position of the bounds in source image space.</param>
        /// <param name="surface"> ITelvarenSurface which provides
        /// the paint canvas.</param>
        protected override void PaintControlBackground(TelvarenRectangleF bounds,
            TelvarenVector2F sourceOffset, ITelvarenSurface surface)
        {
            base.PaintControlBackground(bounds, sourceOffset, surface);
        }

        /// <summary>
        /// Refreshes this control and all of its child controls.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            foreach (System.Windows.Forms.Control control in this.Controls)
            {
                // Children are refreshed explicitly after the group box itself.
                control.Refresh();
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Retrieves or creates a Automation Provider class instance for supporting
        /// UI Automation properties or controlling UI elements without physical input. 
        /// </summary>
        public override IRawElementProviderFragment Provider
        {
            get
            {
                return _provider ??
                        (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenGroupBoxProvider"));
            }
        }

        #region Private / Protected Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
