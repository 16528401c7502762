using System.Windows.Forms;

namespace Cognex.VisionPro.ResultsAnalysis
{
    /// <summary>
    /// Combine two utility classes into this control, since you need
    /// both interceptors.
    /// 1) Since the combobox leave event is disruptive, this lets you set 
    /// a control wide variable when you have an escape so we know not to 
    /// change the cell value...
    /// 2) Allow processing of control keys that are usually handled
    /// by the ComboBox, such as Tab, Shift-Tab, Up-Arrow, Down-Arrow.
    /// </summary>
    class KeyTrapComboBox : ComboBox
    {
        const int WM_KEYFIRST = 0x0100;
        const int WM_KEYLAST = 0x0109;
        const int WM_KEYDOWN = 0x0100;
        const int WM_KEYUP = 0x0101;
        const int WM_GETDLGCODE = 0x0087;
        const int DLGC_WANTARROWS = 1;
        const int DLGC_WANTALLKEYS = 4;

        bool aborting_ = false;

        protected override bool ProcessKeyPreview(ref Message m)
        {
            return base.ProcessKeyPreview(ref m);
        }

        public bool Aborting
        {
            get { return aborting_; }
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Without a parent there is nowhere to forward keys, so the combo handles them as
            // usual.
            if ((null != this.Parent))
            {
                Keys keyCode = keyData & Keys.KeyCode;
                Keys modifiers = keyData & Keys.Modifiers;

                if ((keyCode == Keys.Right) ||
                    (keyCode == Keys.Left) ||
                    (keyCode == Keys.Up) ||
                    (keyCode == Keys.Down))
                {
                    // only pre-process the keys if control-modified; otherwise, leave them unprocessed
                    if (modifiers == Keys.Control)
                    {
                        // Control+arrow goes to the parent's PreProcessMessage, which in
                        // MyDataGrid becomes cell navigation.
                        return this.Parent.PreProcessMessage(ref msg);
                    }
                    // Plain arrows are reported unhandled, so the combo keeps its own list and
                    // caret movement.
                    return false;
                }

                if (keyCode == Keys.Escape)
                {
                    try
                    {
                        // Aborting is true only while the parent handles Escape, so the Leave it
                        // triggers skips the commit; finally clears it even if that throws.
                        aborting_ = true;
                        this.Parent.PreProcessMessage(ref msg);
                    }
                    finally
                    {
                        aborting_ = false;
                    }
                    // Reported as handled so the combo does not act on Escape a second time.
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void WndProc(ref Message m)
        {
            // Since we've decided to handle all keys, it turns out that we (the combo box) are 
            // getting both WM_KEYDOWN and WM_KEYUP messages, but the parent grid is only handling the 
            // WM_KEYDOWN messages.  This means that we handle the keypresses twice
            // The grid handles thew WM_KEYUP messages and translates WM_KEYDOWN, so let the grid handle both.
            // NOTE: If we don't do this, we get twice as many repeats for repeating keys, like the arrows...
            // This has already been fixed in the parent grid.
            if (m.Msg == WM_KEYUP)
            {
                // Key-up messages stop here and never reach the base combo box.
                return;
            }
            base.WndProc(ref m);
        }
    }
}
