using Cognex.InSight.Extensions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class DM300HPILBankControl : LightBankUserControl
    {
        IContainer components = null;

        public DM300HPILBankControl()
        {
            this.InitializeComponent();

            foreach (var checkbox in panel1.Controls.OfType<Cognex.Controls.CheckBox>())
            {
                checkbox.CheckedChanged += this.checkBox_CheckedChanged;
                checkbox.DrawFocusOnEmptyText = true;
            }
        }

        public override System.Drawing.Image LightImage
        {
            get
            {
                return this.panel1.BackgroundImage;
            }
            set
            {
                this.panel1.BackgroundImage = value;
            }
        }

        public override LightBankEnabledFlags BankEnables
        {
            get
            {
                return this.GetFlags();
            }
            set
            {
                this.chkWestInside.Checked = value.HasFlag(LightBankEnabledFlags.Bank1);
                this.chkWestOutside.Checked = value.HasFlag(LightBankEnabledFlags.Bank2);
                this.chkNorthInside.Checked = value.HasFlag(LightBankEnabledFlags.Bank3);
                this.chkNorthOutside.Checked = value.HasFlag(LightBankEnabledFlags.Bank4);
                this.chkEastInside.Checked = value.HasFlag(LightBankEnabledFlags.Bank5);
                this.chkEastOutside.Checked = value.HasFlag(LightBankEnabledFlags.Bank6);
                this.chkSouthInside.Checked = value.HasFlag(LightBankEnabledFlags.Bank7);
                this.chkSouthOutside.Checked = value.HasFlag(LightBankEnabledFlags.Bank8);
            }
        }

        protected override System.Drawing.Image GetLightImage()
        {
            return Properties.Resources.DM300HPIL;
        }

        private LightBankEnabledFlags GetFlags()
        {
            var bank = LightBankEnabledFlags.None;
           
            if (this.chkWestInside.Checked) bank |= LightBankEnabledFlags.Bank1;
            if (this.chkWestOutside.Checked) bank |= LightBankEnabledFlags.Bank2;
            if (this.chkNorthInside.Checked) bank |= LightBankEnabledFlags.Bank3;
            if (this.chkNorthOutside.Checked) bank |= LightBankEnabledFlags.Bank4;
            if (this.chkEastInside.Checked) bank |= LightBankEnabledFlags.Bank5;
            if (this.chkEastOutside.Checked) bank |= LightBankEnabledFlags.Bank6;
            if (this.chkSouthInside.Checked) bank |= LightBankEnabledFlags.Bank7;
            if (this.chkSouthOutside.Checked) bank |= LightBankEnabledFlags.Bank8;
            
            return bank;
        }

        void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            this.OnBankEnablesChanged(e);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DM300HPILBankControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkSouthInside = new Cognex.Controls.CheckBox();
            this.chkSouthOutside = new Cognex.Controls.CheckBox();
            this.chkEastOutside = new Cognex.Controls.CheckBox();
            this.chkEastInside = new Cognex.Controls.CheckBox();
            this.chkNorthOutside = new Cognex.Controls.CheckBox();
            this.chkNorthInside = new Cognex.Controls.CheckBox();
            this.chkWestOutside = new Cognex.Controls.CheckBox();
            this.chkWestInside = new Cognex.Controls.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chkSouthInside);
            this.panel1.Controls.Add(this.chkSouthOutside);
            this.panel1.Controls.Add(this.chkEastOutside);
            this.panel1.Controls.Add(this.chkEastInside);
            this.panel1.Controls.Add(this.chkNorthOutside);
            this.panel1.Controls.Add(this.chkNorthInside);
            this.panel1.Controls.Add(this.chkWestOutside);
            this.panel1.Controls.Add(this.chkWestInside);
            this.panel1.Name = "panel1";
            // 
            // chkSouthInside
            // 
            resources.ApplyResources(this.chkSouthInside, "chkSouthInside");
            this.chkSouthInside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(148)))), ((int)(((byte)(146)))));
            this.chkSouthInside.Name = "chkSouthInside";
            this.chkSouthInside.UseVisualStyleBackColor = false;
            // 
            // chkSouthOutside
            // 
            resources.ApplyResources(this.chkSouthOutside, "chkSouthOutside");
            this.chkSouthOutside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(148)))), ((int)(((byte)(146)))));
            this.chkSouthOutside.Name = "chkSouthOutside";
            this.chkSouthOutside.UseVisualStyleBackColor = false;
            // 
            // chkEastOutside
            // 
            resources.ApplyResources(this.chkEastOutside, "chkEastOutside");
            this.chkEastOutside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(178)))));
            this.chkEastOutside.Name = "chkEastOutside";
            this.chkEastOutside.UseVisualStyleBackColor = false;
            // 
            // chkEastInside
            // 
            resources.ApplyResources(this.chkEastInside, "chkEastInside");
            this.chkEastInside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(178)))));
            this.chkEastInside.Name = "chkEastInside";
            this.chkEastInside.UseVisualStyleBackColor = false;
            // 
            // chkNorthOutside
            // 
            resources.ApplyResources(this.chkNorthOutside, "chkNorthOutside");
            this.chkNorthOutside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(178)))));
            this.chkNorthOutside.Name = "chkNorthOutside";
            this.chkNorthOutside.UseVisualStyleBackColor = false;
            // 
            // chkNorthInside
            // 
            resources.ApplyResources(this.chkNorthInside, "chkNorthInside");
            this.chkNorthInside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(178)))));
            this.chkNorthInside.Name = "chkNorthInside";
            this.chkNorthInside.UseVisualStyleBackColor = false;
            // 
            // chkWestOutside
            // 
            resources.ApplyResources(this.chkWestOutside, "chkWestOutside");
            this.chkWestOutside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(178)))));
            this.chkWestOutside.Name = "chkWestOutside";
            this.chkWestOutside.UseVisualStyleBackColor = false;
            // 
            // chkWestInside
            // 
            resources.ApplyResources(this.chkWestInside, "chkWestInside");
            this.chkWestInside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(178)))));
            this.chkWestInside.Name = "chkWestInside";
            this.chkWestInside.UseVisualStyleBackColor = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // DM300HPILBankControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DM300HPILBankControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private Cognex.Controls.CheckBox chkSouthInside;
        private Cognex.Controls.CheckBox chkSouthOutside;
        private Cognex.Controls.CheckBox chkEastOutside;
        private Cognex.Controls.CheckBox chkEastInside;
        private Cognex.Controls.CheckBox chkNorthOutside;
        private Cognex.Controls.CheckBox chkNorthInside;
        private Cognex.Controls.CheckBox chkWestOutside;
        private Cognex.Controls.CheckBox chkWestInside;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
