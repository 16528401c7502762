/*
 * Passes a new SmartLineEdit view to the base edit control and exposes the edited CogSmartLineTool
 * through a typed Subject property backed by the base subject.
 */
using Cognex.VisionPro;
using Cognex.VisionProUI.SmartLine.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.SmartLine
{
    public class CogSmartLineEditV2 : CogWpfHostToolEditControlBase
    {
        public CogSmartLineEditV2()
            : base(new SmartLineEdit())
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogSmartLineTool Subject
        {
            // A null subject gives null; a subject of another type makes the cast throw.
            get => (CogSmartLineTool)GetSubject();
            set => base.SetSubject(value);
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Name = "CogSegmentEditV2";
            this.Size = new Size(1100, 700);
        }
    }
}
