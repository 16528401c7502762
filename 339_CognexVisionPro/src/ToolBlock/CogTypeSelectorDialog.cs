/*
 * Modal form that hosts a CogTypeSelector and records whichever type the selector reports. The OK
 * button is enabled only while a type is selected. After OK, SelectedType builds a new
 * CogSelectedType from that type's assembly-qualified name. The form implements
 * ITypeSelectorDialog, so a caller can create it in another AppDomain and work with it through
 * that interface alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ToolBlock
{
    public class CogTypeSelectorDialog : Form, ITypeSelectorDialog
    {
        private List<CogReferencedAssembly> userAssems = new List<CogReferencedAssembly>();

        /// <summary>
        /// This field is overwritten on every selection-change event. A null value means no type is
        /// selected, and it keeps OK disabled.
        /// </summary>
        private Type mSelectedType;

        private IContainer components;
        private Button button1;
        private CogTypeSelector cogTypeSelector1;
        private Button button2;
        private Button button3;

        public CogTypeSelectorDialog()
        {
            InitializeComponent();
            cogTypeSelector1.SelectedNodeChanged += this.cogTypeSelector1_SelectedNodeChanged;
        }

        private void cogTypeSelector1_SelectedNodeChanged(object sender, CogTypeSelectorSelectedNodeChangedEventArgs e)
        {
            mSelectedType = e.SelectedType;
            this.RefreshSelectButtonState();
        }

        void RefreshSelectButtonState()
        {
            button1.Enabled = mSelectedType != null;
        }

        /// <summary>
        /// This returns null when nothing is selected. After an OK result it is non-null, because
        /// OK can only be clicked while a type is selected.
        /// </summary>
        public CogSelectedType SelectedType() 
        {
            if (mSelectedType == null)
                return null;

            return new CogSelectedType(mSelectedType.AssemblyQualifiedName);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it and returns this value from
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each assembly confirmed in CogAssemblyNameEdit is added to userAssems. The button that
        /// raises this is created with Visible set to false.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            CogAssemblyNameEdit nameEdit = new CogAssemblyNameEdit();
            if (nameEdit.ShowDialog() == DialogResult.OK)
            {
                this.userAssems.Add(nameEdit.ReferencedAssembly);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CogTypeSelectorDialog));
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.cogTypeSelector1 = new CogTypeSelector();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Enabled = false;
            this.button1.Location = new Point(282, 261);
            this.button1.Name = "button1";
            this.button1.Size = new Size(93, 27);
            this.button1.TabIndex = 0;
            this.button1.Text = "&Ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(12, 261);
            this.button2.Name = "button2";
            this.button2.Size = new Size(136, 27);
            this.button2.TabIndex = 5;
            this.button2.Text = "&Add Your Own Types";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button3.DialogResult = DialogResult.Cancel;
            this.button3.Location = new Point(381, 261);
            this.button3.Name = "button3";
            this.button3.Size = new Size(106, 27);
            this.button3.TabIndex = 6;
            this.button3.Text = "&Cancel";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // cogTypeSelector1
            // 
            this.cogTypeSelector1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cogTypeSelector1.Location = new Point(12, 12);
            this.cogTypeSelector1.Name = "cogTypeSelector1";
            this.cogTypeSelector1.Size = new Size(475, 243);
            this.cogTypeSelector1.TabIndex = 4;
            // 
            // CogTypeSelectorDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button3;
            this.ClientSize = new Size(499, 300);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.cogTypeSelector1);
            this.Controls.Add(this.button1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(405, 210);
            this.Name = "CogTypeSelectorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Type";
            this.ResumeLayout(false);
        }

        #region ITypeSelectorDialog Members

        /// <summary>
        /// This explicit interface member forwards to Form.ShowDialog, so a caller holding only the
        /// interface reference can show the form modally.
        /// </summary>
        DialogResult ITypeSelectorDialog.ShowDialog()
        {
            return ShowDialog();
        }

        #endregion

    }
}
