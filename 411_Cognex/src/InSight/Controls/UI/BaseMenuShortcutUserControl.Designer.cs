namespace Cognex.InSight.Controls.UI
{
    partial class BaseMenuShortcutUserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected MenuShortcutManager menuShortcutManager1;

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
            this.components = new System.ComponentModel.Container();
            this.menuShortcutManager1 = new MenuShortcutManager(this.components);
            this.SuspendLayout();
            // 
            // BaseMenuShortcutUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseMenuShortcutUserControl";
            this.ResumeLayout(false);
        }
    }
}
