/*
 * Tab control used as a page container with no visible tabs. Flat-button tabs with a fixed
 * one-pixel item height hide the tab strip.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pylon.Setup.Redistributable.BA
{
    public class WizardControl : TabControl
    {
        private const int TCM_ADJUSTRECT = 0x1328;

        private IContainer components;

        public WizardControl()
        {
            InitializeComponent();
            this.Appearance = TabAppearance.FlatButtons;
            this.ItemSize = new Size(0, 1);
            this.SizeMode = TabSizeMode.Fixed;
        }

        protected override void WndProc(ref Message m)
        {
            // Outside the designer, this message returns zero without reaching the base control,
            // so pages fill the whole control; tabs stay usable in design mode.
            if (m.Msg == TCM_ADJUSTRECT && !this.DesignMode)
            {
                m.Result = IntPtr.Zero;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
