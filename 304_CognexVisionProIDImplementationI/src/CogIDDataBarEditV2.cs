/*
 * Builds an editing panel for DataBar settings: a label and a drop-down of DataBar types on the
 * inherited base panel, with the drop-down bound to the subject property path "Type". The nested
 * combo box exposes the selected enum through ICogPropertyLiaisonControl. Its Value maps between
 * list items and enum values, ValueChanged fires when the user commits a choice, and SetAccessMode
 * enables or disables it. Each list item is a private wrapper pairing localized text with a
 * CogIDDataBarTypeConstants value. The constructor builds the controls, then localizes their text,
 * then applies SubjectInUse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    public class CogIDDataBarEditV2 : CogIDWithLengthRangeEditBase
    {
        private IContainer components;
        private Label lblType;
        private CogIDDataBarTypeConstantsComboBox cboDataBarType;

        /// <summary>
        /// Same as passing false for both flags.
        /// </summary>
        public CogIDDataBarEditV2()
            : this(false, false)
        {
        }
        /// <summary>
        /// The base always receives false for subjectInUse, plus the fixed values 1 and 56. The
        /// caller's flag is assigned last, after InitializeComponent has created the controls that
        /// LocalizeStrings writes to; running LocalizeStrings first would touch null fields.
        /// </summary>
        public CogIDDataBarEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, 1, 56)
        {
            InitializeComponent();
            this.LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Replaces the designer placeholder "~DataBar Type:" with the localized label, and gives
        /// the label and the drop-down the same tooltip text.
        /// </summary>
        private void LocalizeStrings()
        {
            lblType.Text = LocalizeString("RkDataBarType");
            mToolTips.SetToolTip(this.lblType, LocalizeString("RkDataBarTypeTip"));
            mToolTips.SetToolTip(this.cboDataBarType, LocalizeString("RkDataBarTypeTip"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds both controls to pnlBasePanel. The drop-down is bound to "Type", marked electric
        /// and set Disabled while the subject is in use; the label has no binding. Each
        /// SetChildIndex(…, 0) moves a control to the front, so lblType, moved last, ends in front
        /// of the drop-down.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboDataBarType = new CogIDDataBarTypeConstantsComboBox();
            this.lblType = new Label();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.lblType);
            this.pnlBasePanel.Controls.Add(this.cboDataBarType);
            this.pnlBasePanel.Controls.SetChildIndex(this.cboDataBarType, 0);
            this.pnlBasePanel.Controls.SetChildIndex(this.lblType, 0);
            // 
            // cboDataBarType
            // 
            this.mElectricProvider.SetElectric(this.cboDataBarType, true);
            this.cboDataBarType.FormattingEnabled = true;
            this.cboDataBarType.Location = new System.Drawing.Point(15, 75);
            this.cboDataBarType.Name = "cboDataBarType";
            this.mPropertyProvider.SetPath(this.cboDataBarType, "Type");
            this.cboDataBarType.Size = new System.Drawing.Size(192, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboDataBarType, CogSubjectInUseModeConstants.Disabled);
            this.cboDataBarType.TabIndex = 6;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(12, 55);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(83, 13);
            this.lblType.TabIndex = 7;
            this.lblType.Text = "~DataBar Type:";
            // 
            // CogIDDataBarEditV2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "CogIDDataBarEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #region ComboBox

        /// <summary>
        /// Drop-down of four fixed DataBar types. Every entry must be a
        /// CogIDDataBarTypeConstantsComboBoxEnumItem, because the Value getter casts SelectedItem
        /// and the setter's loop casts each item; any other object in Items makes those casts
        /// throw.
        /// </summary>
        private class CogIDDataBarTypeConstantsComboBox : ComboBox, ICogPropertyLiaisonControl, IDisposable
        {
            public CogIDDataBarTypeConstantsComboBox()
                : base()
            {
                // Filling the list in the constructor means it exists before any Value is
                // assigned. An empty localized name makes this constructor throw.
                InitializeItems();
            }
            
            /// <summary>
            /// SelectionChangeCommitted fires only for a user's choice, so assigning Value from
            /// code selects an item without raising ValueChanged.
            /// </summary>
            protected override void OnSelectionChangeCommitted(EventArgs e)
            {
                OnValueChanged(new CogValueChangedEventArgs());
                base.OnSelectionChangeCommitted(e);
            }

            private void InitializeItems()
            {
                // Item order sets display order: DataBar, Limited, Expanded, All. Each text comes
                // from LocalizeString, and the item constructor throws ArgumentException if that
                // text is null or empty.
                this.Items.AddRange(new object[] {
                    new CogIDDataBarTypeConstantsComboBoxEnumItem(LocalizeString("RkDataBar"), CogIDDataBarTypeConstants.DataBar),
                    new CogIDDataBarTypeConstantsComboBoxEnumItem(LocalizeString("RkLimited"), CogIDDataBarTypeConstants.Limited),
                    new CogIDDataBarTypeConstantsComboBoxEnumItem(LocalizeString("RkExpanded"), CogIDDataBarTypeConstants.Expanded),
                    new CogIDDataBarTypeConstantsComboBoxEnumItem(LocalizeString("RkAll"), CogIDDataBarTypeConstants.All) });
            }

            #region ICogPropertyLiaisonControl メンバ
            object ICogPropertyLiaisonControl.Value
            {
                get
                {
                    // Returns the enum value, and the enum's zero value when nothing is selected.
                    return this.SelectedItem != null ? ((CogIDDataBarTypeConstantsComboBoxEnumItem)this.SelectedItem).Value : default(CogIDDataBarTypeConstants);
                }
                // Linear search using object.Equals on boxed values, so a match needs the same
                // enum type. A boxed int, or a value not among the four items, leaves the current
                // selection unchanged.
                set
                {
                    foreach (CogIDDataBarTypeConstantsComboBoxEnumItem i in Items)
                    {
                        if (object.Equals(i.Value, value))
                        {
                            this.SelectedItem = i;
                            break;
                        }
                    }
                }
            }

            Type ICogPropertyLiaisonControl.ValueType
            {
                get { return typeof(CogIDDataBarTypeConstants); }
            }

            private CogValueChangedEventHandler mValueChangedDelegate;

            /// <summary>
            /// Handlers attached through the interface are stored in mValueChangedDelegate and
            /// invoked from OnValueChanged.
            /// </summary>
            event CogValueChangedEventHandler ICogPropertyLiaisonControl.ValueChanged
            {
                add { mValueChangedDelegate += value; }
                remove { mValueChangedDelegate -= value; }
            }

            /// <summary>
            /// Reads the delegate into a local before the null test, so the test and the call use
            /// the same delegate even if a handler is removed in between.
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
            /// Enables the drop-down only for Available; every other access mode disables it.
            /// </summary>
            void ICogPropertyLiaisonControl.SetAccessMode(CogAccessModeConstants state)
            {
                this.Enabled = (state == CogAccessModeConstants.Available);
            }
            
            
            void ICogPropertyLiaisonControl.SetValidationParameters(PropertyDescriptor propDesc) { }


            /// <summary>
            /// Clearing the list drops the selection. After the four items are rebuilt, Value
            /// returns the enum's zero value until a value is set again.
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
            /// Pairs display text with an enum value. The combo box shows each item's ToString,
            /// which returns the text, because no DisplayMember is set.
            /// </summary>
            private class CogIDDataBarTypeConstantsComboBoxEnumItem
            {
                private readonly string mText;
                private readonly CogIDDataBarTypeConstants mValue;

                public CogIDDataBarTypeConstantsComboBoxEnumItem(String text, CogIDDataBarTypeConstants value)
                {
                    if (String.IsNullOrEmpty(text))
                    {
                        throw new ArgumentException();
                    }
                    this.mText = text;
                    this.mValue = value;
                }

                public CogIDDataBarTypeConstants Value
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
