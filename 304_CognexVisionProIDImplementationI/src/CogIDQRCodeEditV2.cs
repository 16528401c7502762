/*
 * Builds an editing panel for QR Code settings on the inherited base panel. It holds a model-type
 * drop-down bound to "Model", two check boxes in a group bound to "IgnorePolarity" and
 * "FlexibleGridSize", and a numeric box bound to "MaxGridSize". The constructor creates the
 * controls, then localizes their text and tooltips, then applies SubjectInUse. The nested combo
 * box exposes its selection as a CogIDQRCodeModelConstants through ICogPropertyLiaisonControl,
 * raising ValueChanged only when the user commits a choice. LocalizeStrings also stores a table of
 * model names in the drop-down's Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    public class CogIDQRCodeEditV2 : CogIDEditBase
    {
        private IContainer components;
        private CogIDQRCodeModelConstantsComboBox cboModelType;
        private Label lblModelType;
        private CheckBox chkFlexGridSize;
        private CheckBox chkIgnorePolarity;
        private GroupBox grpTrainParams;
        private CogNumericUpDown numMaxGridSize;
        private Label lblMaxGridSize;

        public CogIDQRCodeEditV2() : this(false, false) { }
        /// <summary>
        /// The base receives only the two flags, with subjectInUse forced to false. The caller's
        /// value is assigned at the end, once the controls exist and their text is set.
        /// </summary>
        public CogIDQRCodeEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            this.LocalizeStrings();
            this.SubjectInUse = subjectInUse;
        }
        /// <summary>
        /// Must run after InitializeComponent because it writes to every control field. The model
        /// label and drop-down share one tooltip, and so do the max grid size label and the numeric
        /// box.
        /// </summary>
        private void LocalizeStrings()
        {
            this.chkIgnorePolarity.Text = LocalizeString("RkIgnorePolarity");
            this.chkFlexGridSize.Text = LocalizeString("RkFlexibleGridSize");
            this.lblModelType.Text = LocalizeString("RkQRModel");
            this.grpTrainParams.Text = LocalizeString("RkOverrideTrainedParams");
            this.lblMaxGridSize.Text = LocalizeString("RkMaxGridSize");

            this.mToolTips.SetToolTip(this.chkIgnorePolarity, LocalizeString("RkIgnorePolarityTip"));
            this.mToolTips.SetToolTip(this.chkFlexGridSize, LocalizeString("RkFlexibleGridSizeTip"));
            this.mToolTips.SetToolTip(this.lblModelType, LocalizeString("RkQRModelTip"));
            this.mToolTips.SetToolTip(this.cboModelType, LocalizeString("RkQRModelTip"));
            this.mToolTips.SetToolTip(this.lblMaxGridSize, LocalizeString("RkMaxGridSizeTip"));
            this.mToolTips.SetToolTip(this.numMaxGridSize, LocalizeString("RkMaxGridSizeTip"));
            // Hashtable.Add throws on a repeated key, so the four constants must be distinct
            // values. The table covers Model1, Model2, Micro and All but not Model2AndMicro, which
            // the drop-down's own list does include. The list items take their text from
            // LocalizeString directly, not from this table.
            Hashtable mimo = new Hashtable();
            mimo.Add(CogIDQRCodeModelConstants.Model1, LocalizeString("RkModel1"));
            mimo.Add(CogIDQRCodeModelConstants.Model2, LocalizeString("RkModel2"));
            mimo.Add(CogIDQRCodeModelConstants.Micro, LocalizeString("RkMicro"));
            mimo.Add(CogIDQRCodeModelConstants.All, LocalizeString("RkQRModelAll"));
            cboModelType.Tag = mimo;            
        }
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
        }       

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }          

        /// <summary>
        /// The drop-down is bound to "Model" with no SetElectric or subject-in-use mode. Both check
        /// boxes are electric and Disabled while the subject is in use, and they sit inside
        /// grpTrainParams, so its layout is suspended and resumed together with pnlBasePanel's.
        /// numMaxGridSize is electric, starts at 49 and ranges from 49 to 177 in steps of 4. The
        /// step fits the range exactly: 49 + 32 × 4 = 177, giving 33 reachable values.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblModelType = new Label();
            this.cboModelType = new CogIDQRCodeModelConstantsComboBox();
            this.chkIgnorePolarity = new CheckBox();
            this.chkFlexGridSize = new CheckBox();
            this.grpTrainParams = new GroupBox();
            this.lblMaxGridSize = new Label();
            this.numMaxGridSize = new CogNumericUpDown();
            this.pnlBasePanel.SuspendLayout();
            this.grpTrainParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.numMaxGridSize);
            this.pnlBasePanel.Controls.Add(this.lblMaxGridSize);
            this.pnlBasePanel.Controls.Add(this.grpTrainParams);
            this.pnlBasePanel.Controls.Add(this.cboModelType);
            this.pnlBasePanel.Controls.Add(this.lblModelType);
            this.pnlBasePanel.Size = new System.Drawing.Size(322, 267);
            // 
            // lblModelType
            // 
            this.lblModelType.AutoSize = true;
            this.lblModelType.Location = new System.Drawing.Point(12, 6);
            this.lblModelType.Name = "lblModelType";
            this.lblModelType.Size = new System.Drawing.Size(73, 13);
            this.lblModelType.TabIndex = 6;
            this.lblModelType.Text = "~Model Type:";
            // 
            // cboModelType
            // 
            this.cboModelType.FormattingEnabled = true;
            this.cboModelType.Location = new System.Drawing.Point(15, 22);
            this.cboModelType.Name = "cboModelType";
            this.mPropertyProvider.SetPath(this.cboModelType, "Model");
            this.cboModelType.Size = new System.Drawing.Size(180, 21);
            this.cboModelType.TabIndex = 7;
            // 
            // chkIgnorePolarity
            // 
            this.chkIgnorePolarity.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkIgnorePolarity, true);
            this.chkIgnorePolarity.Location = new System.Drawing.Point(13, 17);
            this.chkIgnorePolarity.Name = "chkIgnorePolarity";
            this.mPropertyProvider.SetPath(this.chkIgnorePolarity, "IgnorePolarity");
            this.chkIgnorePolarity.Size = new System.Drawing.Size(100, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkIgnorePolarity, CogSubjectInUseModeConstants.Disabled);
            this.chkIgnorePolarity.TabIndex = 8;
            this.chkIgnorePolarity.Text = "~Ignore Polarity";
            this.chkIgnorePolarity.UseVisualStyleBackColor = true;
            // 
            // chkFlexGridSize
            // 
            this.chkFlexGridSize.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkFlexGridSize, true);
            this.chkFlexGridSize.Location = new System.Drawing.Point(13, 36);
            this.chkFlexGridSize.Name = "chkFlexGridSize";
            this.mPropertyProvider.SetPath(this.chkFlexGridSize, "FlexibleGridSize");
            this.chkFlexGridSize.Size = new System.Drawing.Size(113, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkFlexGridSize, CogSubjectInUseModeConstants.Disabled);
            this.chkFlexGridSize.TabIndex = 9;
            this.chkFlexGridSize.Text = "~Flexible Grid Size";
            this.chkFlexGridSize.UseVisualStyleBackColor = true;
            // 
            // grpTrainParams
            // 
            this.grpTrainParams.Controls.Add(this.chkIgnorePolarity);
            this.grpTrainParams.Controls.Add(this.chkFlexGridSize);
            this.grpTrainParams.Location = new System.Drawing.Point(12, 51);
            this.grpTrainParams.Name = "grpTrainParams";
            this.grpTrainParams.Size = new System.Drawing.Size(189, 60);
            this.grpTrainParams.TabIndex = 10;
            this.grpTrainParams.TabStop = false;
            this.grpTrainParams.Text = "~Override Trained Params";
            // 
            // lblMaxGridSize
            // 
            this.lblMaxGridSize.AutoSize = true;
            this.lblMaxGridSize.Location = new System.Drawing.Point(15, 123);
            this.lblMaxGridSize.Name = "lblMaxGridSize";
            this.lblMaxGridSize.Size = new System.Drawing.Size(82, 13);
            this.lblMaxGridSize.TabIndex = 11;
            this.lblMaxGridSize.Text = "~Max Grid Size:";
            // 
            // numMaxGridSize
            // 
            this.mElectricProvider.SetElectric(this.numMaxGridSize, true);
            this.numMaxGridSize.Increment = 4D;
            this.numMaxGridSize.IncrementModeStrict = true;
            this.numMaxGridSize.Location = new System.Drawing.Point(114, 119);
            this.numMaxGridSize.Maximum = 177D;
            this.numMaxGridSize.Minimum = 49D;
            this.numMaxGridSize.Name = "numMaxGridSize";
            this.mPropertyProvider.SetPath(this.numMaxGridSize, "MaxGridSize");
            this.numMaxGridSize.Size = new System.Drawing.Size(63, 20);
            this.numMaxGridSize.TabIndex = 12;
            this.numMaxGridSize.Value = 49D;
            // 
            // CogIDQRCodeEditV2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "CogIDQRCodeEditV2";
            this.Size = new System.Drawing.Size(322, 267);
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.grpTrainParams.ResumeLayout(false);
            this.grpTrainParams.PerformLayout();
            this.ResumeLayout(false);
        }

        #region ComboBox
        /// <summary>
        /// Drop-down of five QR model choices. Every entry must be a
        /// CogIDQRCodeModelConstantsComboBoxEnumItem, because Value casts SelectedItem and the
        /// setter's loop casts each item.
        /// </summary>
        private class CogIDQRCodeModelConstantsComboBox : ComboBox, ICogPropertyLiaisonControl, IDisposable
        {
            public CogIDQRCodeModelConstantsComboBox()
                : base()
            {
                // Filling the list here means an empty localized name makes constructing the combo
                // box, and so InitializeComponent, throw.
                InitializeItems();
            }

                     
            /// <summary>
            /// SelectionChangeCommitted fires only for a user's choice, so setting Value from code
            /// changes the selection without raising ValueChanged.
            /// </summary>
            protected override void OnSelectionChangeCommitted(EventArgs e)
            {
                OnValueChanged(new CogValueChangedEventArgs());
                base.OnSelectionChangeCommitted(e);
            }

            private void InitializeItems()
            {
                // Display order is Model1, Model2, Micro, Model2AndMicro, All. Each item's text
                // must be non-empty, or its constructor throws ArgumentException.
                this.Items.AddRange(new object[] {                    
                    new CogIDQRCodeModelConstantsComboBoxEnumItem(LocalizeString("RkModel1"), CogIDQRCodeModelConstants.Model1),
                    new CogIDQRCodeModelConstantsComboBoxEnumItem(LocalizeString("RkModel2"), CogIDQRCodeModelConstants.Model2),
                    new CogIDQRCodeModelConstantsComboBoxEnumItem(LocalizeString("RkMicro"), CogIDQRCodeModelConstants.Micro),
                    new CogIDQRCodeModelConstantsComboBoxEnumItem(LocalizeString("RkModel2AndMicro"), CogIDQRCodeModelConstants.Model2AndMicro),
                    new CogIDQRCodeModelConstantsComboBoxEnumItem(LocalizeString("RkQRModelAll"), CogIDQRCodeModelConstants.All)});
            }

            #region ICogPropertyLiaisonControl メンバ
            object ICogPropertyLiaisonControl.Value
            {
                get
                {
                    // Returns the enum value, and the enum's zero value when nothing is selected.
                    return this.SelectedItem != null ? ((CogIDQRCodeModelConstantsComboBoxEnumItem)this.SelectedItem).Value : (CogIDQRCodeModelConstants)0;
                }
                // Compares boxed values with object.Equals, so only a CogIDQRCodeModelConstants
                // equal to one of the five items selects anything. Any other value, including a
                // boxed int, leaves the selection as it was.
                set
                {
                    foreach (CogIDQRCodeModelConstantsComboBoxEnumItem i in Items)
                    {
                        if (object.Equals(i.Value, value))
                        {
                            this.SelectedItem = i;
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Reports the enum type that Value carries, which is the type the getter returns and
            /// the setter compares against.
            /// </summary>
            Type ICogPropertyLiaisonControl.ValueType
            {
                get { return typeof(CogIDQRCodeModelConstants); }
            }

            private CogValueChangedEventHandler mValueChangedDelegate;

            event CogValueChangedEventHandler ICogPropertyLiaisonControl.ValueChanged
            {
                add { mValueChangedDelegate += value; }
                remove { mValueChangedDelegate -= value; }
            }

            /// <summary>
            /// Reads the delegate into a local so the null test and the call use the same delegate.
            /// </summary>
            protected virtual void OnValueChanged(CogValueChangedEventArgs e)
            {
                CogValueChangedEventHandler d = mValueChangedDelegate;
                if (d != null) d(this, e);
            }

            private EventHandler mControlTouchedDelegate;

            event EventHandler ICogPropertyLiaisonControl.ControlTouched
            {
                add { mControlTouchedDelegate += value; }
                remove { mControlTouchedDelegate -= value; }
            }

            protected virtual void OnControlTouched()
            {
                EventHandler d = mControlTouchedDelegate;
                if (d != null) d(this, EventArgs.Empty);
            }


            /// <summary>
            /// Only Available enables the drop-down; any other access mode disables it.
            /// </summary>
            void ICogPropertyLiaisonControl.SetAccessMode(CogAccessModeConstants state)
            {
                this.Enabled = (state == CogAccessModeConstants.Available);
            }


            /// <summary>
            /// Accepts the descriptor and does nothing with it; the choices are limited to the
            /// fixed item list.
            /// </summary>
            void ICogPropertyLiaisonControl.SetValidationParameters(PropertyDescriptor propDesc) { }


            /// <summary>
            /// Clearing removes the selection. After the rebuild, Value reports
            /// (CogIDQRCodeModelConstants)0 until a value is assigned.
            /// </summary>
            void ICogPropertyLiaisonControl.ResetToInitialState()
            {
                this.Items.Clear();
                InitializeItems();
            }

            /// <summary>
            /// Routes the interface call to the Component Dispose(bool) overload.
            /// </summary>
            void IDisposable.Dispose()
            {
                Dispose(true);
            }

            #endregion ICogPropertyLiaisonControl メンバ




            /// <summary>
            /// Pairs display text with an enum value. ToString supplies the text the combo box
            /// shows for the item.
            /// </summary>
            private class CogIDQRCodeModelConstantsComboBoxEnumItem
            {
                private readonly string mText;
                private readonly CogIDQRCodeModelConstants mValue;

                /// <summary>
                /// Rejects null or empty text with ArgumentException, so every item shows some
                /// text.
                /// </summary>
                public CogIDQRCodeModelConstantsComboBoxEnumItem(String text, CogIDQRCodeModelConstants value)
                {
                    if (String.IsNullOrEmpty(text))
                    {
                        throw new ArgumentException();
                    }
                    this.mText = text;
                    this.mValue = value;
                }

                public CogIDQRCodeModelConstants Value
                {
                    get
                    {
                        return mValue;
                    }
                }

                public override string ToString()
                {
                    return mText;
                }
            }
        }
        #endregion
    }
}
