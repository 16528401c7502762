using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    public partial class FocusMetricGraph : UserControl
    {
        private IContainer components;
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.SuspendLayout( );
            // 
            // FocusMetricGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "FocusMetricGraph";
            this.Size = new System.Drawing.Size( 395, 33 );
            this.Paint += new System.Windows.Forms.PaintEventHandler( this.OnPaintProgressBar );
            this.ResumeLayout( false );
        }
    }
}
