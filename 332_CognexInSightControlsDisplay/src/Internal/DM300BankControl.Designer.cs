using Cognex.InSight.Extensions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class DM300BankControl : LightBankUserControl
    {
        IContainer components = null;

        public DM300BankControl()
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
            return Properties.Resources.DM300;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DM300BankControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkWestOutside = new Cognex.Controls.CheckBox();
            this.chkSouthOutside = new Cognex.Controls.CheckBox();
            this.chkWestInside = new Cognex.Controls.CheckBox();
            this.chkSouthInside = new Cognex.Controls.CheckBox();
            this.chkEastOutside = new Cognex.Controls.CheckBox();
            this.chkEastInside = new Cognex.Controls.CheckBox();
            this.chkNorthInside = new Cognex.Controls.CheckBox();
            this.chkNorthOutside = new Cognex.Controls.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chkWestOutside);
            this.panel1.Controls.Add(this.chkSouthOutside);
            this.panel1.Controls.Add(this.chkWestInside);
            this.panel1.Controls.Add(this.chkSouthInside);
            this.panel1.Controls.Add(this.chkEastOutside);
            this.panel1.Controls.Add(this.chkEastInside);
            this.panel1.Controls.Add(this.chkNorthInside);
            this.panel1.Controls.Add(this.chkNorthOutside);
            this.panel1.Name = "panel1";
            // 
            // chkWestOutside
            // 
            resources.ApplyResources(this.chkWestOutside, "chkWestOutside");
            this.chkWestOutside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.chkWestOutside.Name = "chkWestOutside";
            this.chkWestOutside.UseVisualStyleBackColor = false;
            // 
            // chkSouthOutside
            // 
            resources.ApplyResources(this.chkSouthOutside, "chkSouthOutside");
            this.chkSouthOutside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.chkSouthOutside.Name = "chkSouthOutside";
            this.chkSouthOutside.UseVisualStyleBackColor = false;
            // 
            // chkWestInside
            // 
            resources.ApplyResources(this.chkWestInside, "chkWestInside");
            this.chkWestInside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.chkWestInside.Name = "chkWestInside";
            this.chkWestInside.UseVisualStyleBackColor = false;
            // 
            // chkSouthInside
            // 
            resources.ApplyResources(this.chkSouthInside, "chkSouthInside");
            this.chkSouthInside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.chkSouthInside.Name = "chkSouthInside";
            this.chkSouthInside.UseVisualStyleBackColor = false;
            // 
            // chkEastOutside
            // 
            resources.ApplyResources(this.chkEastOutside, "chkEastOutside");
            this.chkEastOutside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.chkEastOutside.Name = "chkEastOutside";
            this.chkEastOutside.UseVisualStyleBackColor = false;
            // 
            // chkEastInside
            // 
            resources.ApplyResources(this.chkEastInside, "chkEastInside");
            this.chkEastInside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.chkEastInside.Name = "chkEastInside";
            this.chkEastInside.UseVisualStyleBackColor = false;
            // 
            // chkNorthInside
            // 
            resources.ApplyResources(this.chkNorthInside, "chkNorthInside");
            this.chkNorthInside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.chkNorthInside.Name = "chkNorthInside";
            this.chkNorthInside.UseVisualStyleBackColor = false;
            // 
            // chkNorthOutside
            // 
            resources.ApplyResources(this.chkNorthOutside, "chkNorthOutside");
            this.chkNorthOutside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.chkNorthOutside.Name = "chkNorthOutside";
            this.chkNorthOutside.UseVisualStyleBackColor = false;
            // 
            // DM300BankControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DM300BankControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private Cognex.Controls.CheckBox chkWestOutside;
        private Cognex.Controls.CheckBox chkWestInside;
        private Cognex.Controls.CheckBox chkNorthOutside;
        private Cognex.Controls.CheckBox chkNorthInside;
        private Cognex.Controls.CheckBox chkSouthInside;
        private Cognex.Controls.CheckBox chkSouthOutside;
        private Cognex.Controls.CheckBox chkEastInside;
        private Cognex.Controls.CheckBox chkEastOutside;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
