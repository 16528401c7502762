/*
 * Shows one of three 256-entry byte lookup maps of a blob segmentation parameter object as an
 * editable two-column grid. MapType picks which map, and InitializeFromSubject binds get and set
 * delegates and a change flag to it. Setup reads the map into one ByteWrap row per input value. A
 * cell edit raises the static ByteWrap.ValueWritten event, and ByteWrap_Changed writes the whole
 * map back, either directly or through the delegate queue. SubjectValuesChanged reloads the grid
 * when the subject reports a change to that map, unless the change came from this control's own
 * write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

using Cognex.VisionPro.Blob;

namespace Cognex.VisionPro.Blob {
    public class CogBlobPixelMapEditV2 : CogEditControlBaseV2 {

        // nestable delegates used for all maps.
        delegate void SetMapDelegate(byte[] Map);
        delegate byte[] GetMapDelegate();

        public enum MapTypeConstants { PreMap, PostMap, Map }; // must remain in numerical order

        public CogBlobPixelMapEditV2() : this(false, false) { }

        /// <summary>
        /// The base is built with false for its first argument, and SubjectInUse is set only after
        /// the grid and handlers are wired.
        /// </summary>
        public CogBlobPixelMapEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing) {
            InitializeComponent();
            this.dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            ByteWrap.ValueWritten += new EventHandler(ByteWrap_Changed);
            base.SubjectInUse = subjectInUse;
        }

        protected override void Dispose(bool disposing) {
            dataGridView1.DataError -= new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            dataGridView1.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            // ByteWrap.ValueWritten is static, so without this unsubscribe the event would keep
            // this control reachable and keep calling its handler.
            ByteWrap.ValueWritten -= new EventHandler(ByteWrap_Changed);
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;

        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 18;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(349, 512);
            this.dataGridView1.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Input";
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "Input";
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Output";
            this.Column2.HeaderText = "Output";
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "\"Input\"";
            this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "\"Output\"";
            this.dataGridViewTextBoxColumn2.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.HeaderText = "Column3";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            // 
            // CogBlobPixelMapEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "CogBlobPixelMapEditV2";
            this.Size = new System.Drawing.Size(349, 512);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Non-browsable type-specific subject property -- using .NET type instead of COM

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CogBlobSegmentationParams Subject {
            get {
                return (CogBlobSegmentationParams)(GetSubject());
            }
            set {
                SetSubject(value);
            }
        }

        /// <summary>
        /// Bitmask matched against CogChangedEventArgs.StateFlags; it holds the Sf flag of
        /// whichever map MapType selects.
        /// </summary>
        long mStateFlag;
        MapTypeConstants mMapType;
        public MapTypeConstants MapType {
            get { return mMapType; }
            set {
                // MapType can change only while there is no subject, because the delegates bound
                // in InitializeFromSubject would still point at the old map.
                if (mMapType != value) {
                    if (Subject != null) {
                        throw new Exception("We do not expect the MapType to change while we have a valid Subject");
                    } else {
                        mMapType = value;
                    }
                }
            }
        }

        SetMapDelegate mSetter;
        GetMapDelegate mGetter;
        protected override void InitializeFromSubject() {
            base.InitializeFromSubject();
            if (Subject == null) {
                mSetter = null;
                mGetter = null;
            } else {
                // Each case binds the setter, the getter and the state flag for the same map, so
                // reading, writing and change detection all refer to one array.
                switch (mMapType) {
                    case MapTypeConstants.PreMap:
                        mSetter = new SetMapDelegate(Subject.SetPreMap);
                        mGetter = new GetMapDelegate(Subject.GetPreMap);
                        mStateFlag = CogBlobSegmentationParams.SfGetPreMap;
                        break;
                    case MapTypeConstants.PostMap:
                        mSetter = new SetMapDelegate(Subject.SetPostMap);
                        mGetter = new GetMapDelegate(Subject.GetPostMap);
                        mStateFlag = CogBlobSegmentationParams.SfGetPostMap;
                        break;
                    case MapTypeConstants.Map:
                        mSetter = new SetMapDelegate(Subject.SetMap);
                        mGetter = new GetMapDelegate(Subject.GetMap);
                        mStateFlag = CogBlobSegmentationParams.SfGetMap;
                        break;
                }
            }
            Setup();
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e) {
            base.SubjectValuesChanged(sender, e);
            // UserEditFlag is true while ByteWrap_Changed is writing, which stops this control's
            // own write from rebuilding the grid in the middle of an edit. Example: a PreMap
            // editor ignores a change that carries only SfGetPostMap.
            if (!UserEditFlag && ((e.StateFlags & mStateFlag) != 0)) {
                Setup();
            }
        }
        #endregion

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            // The grid can reuse its editing control, so the handlers are removed before being
            // added again, which keeps exactly one of each attached.
            e.Control.KeyPress -= new KeyPressEventHandler(Control_KeyPress);
            e.Control.Disposed -= new EventHandler(Control_Disposed);
            e.Control.KeyPress += new KeyPressEventHandler(Control_KeyPress);
            e.Control.Disposed += new EventHandler(Control_Disposed);
        }

        private void Control_Disposed(object sender, EventArgs e) {
            ((Control)sender).Disposed -= new EventHandler(Control_Disposed);
            ((Control)sender).KeyPress -= new KeyPressEventHandler(Control_KeyPress);
        }

        private void Control_KeyPress(object sender, KeyPressEventArgs e) {
            // Blocks letters, punctuation (including '-'), separators, whitespace and symbols, so
            // digits and control keys such as Backspace still reach the cell.
            if (char.IsLetter(e.KeyChar) || char.IsPunctuation(e.KeyChar)  || 
                char.IsSeparator(e.KeyChar)|| char.IsWhiteSpace(e.KeyChar) || char.IsSymbol(e.KeyChar)) {
                e.Handled = true;
            }
        }


        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            // A value the converter rejects is undone in the editing text box, which puts back the
            // text from before the edit. The cast relies on both grid columns being text-box
            // columns.
            TextBox tb = (TextBox)(dataGridView1.EditingControl);
            tb.Undo();
        }

        class CogByteConverter : ByteConverter {
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
                int num = 0;
                string outString = value as string;
                // Examples: "" gives 0, "300" parses above 255 and gives 255, and "42" goes on to
                // the base ByteConverter and gives 42.
                if (outString != null && string.IsNullOrEmpty(outString)) {
                    return Convert.ToByte(0);
                } else {
                    if (int.TryParse(outString, out num)) {
                        if (num > 255) {
                            return Convert.ToByte(255);
                        }
                    }
                }
                return base.ConvertFrom(context, culture, value);
            }

        }
        /// <summary>
        /// Input is the row's index, which is also the input pixel value, and Output is the mapped
        /// byte shown in the editable column.
        /// </summary>
        public class ByteWrap {
            private byte mByte;
            private readonly int mIndex;
            public static event EventHandler ValueWritten;
            public ByteWrap(int i, byte b) {
                this.mIndex = i;
                this.mByte = b;
            }
            [TypeConverter(typeof(CogByteConverter))]
            public byte Output {
                get {
                    return this.mByte;
                }
                set {
                    // Writing the value the row already holds raises no event, so the map is not
                    // written back needlessly.
                    if (this.mByte != value) {
                        this.mByte = value;
                        OnValueWritten();
                    }
                }
            }

            public int Input {
                get {
                    return mIndex;
                }
            }

            private void OnValueWritten() {
                if (ByteWrap.ValueWritten != null) {
                    ByteWrap.ValueWritten(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// One row for each possible input byte value, 0 through 255.
        /// </summary>
        private const int NUM_ROWS = 256;
        bool UserEditFlag = false;
        public void EndEdit() {
            // Validates the focused control whatever its AutoValidate setting, so a cell that is
            // still being typed in goes through validation.
            Validate(false);
        }

        CogBlobPixelMapEditV2.ByteWrap[] mMapWrap;
        private void ByteWrap_Changed(object sender, EventArgs e) {
            ByteWrap written = sender as ByteWrap;
            // The event is shared by all ByteWrap instances, so rows that are not in this
            // control's current array are ignored.
            if (written == null || mMapWrap == null || Array.IndexOf(mMapWrap, written) < 0) {
                return;
            }
            CogBlobSegmentationParams subject = (CogBlobSegmentationParams)(base.GetSubject());
            // The whole map is rebuilt from every row and written at once; one changed cell still
            // sends all of the map's entries.
            byte[] map = Array.ConvertAll<ByteWrap, byte>(mMapWrap, UnWrapByte);
            // With a subject that is not in use, the map is written at once under UserEditFlag.
            // Otherwise the write waits on the delegate queue.
            if ((subject != null) && !base.SubjectInUse) {
                UserEditFlag = true;
                try {
                    mSetter(map);
                } finally {
                    UserEditFlag = false;
                }
            } else {
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(mSetter, new object[] { map }));
            }
        }
        static byte UnWrapByte(ByteWrap bWrap) {
            return bWrap.Output;
        }
        private void Setup() {
            this.AssertSafe();
            // With no subject the source is empty, so all 256 rows stay null; a shorter map leaves
            // only the rows past its end null.
            byte[] subjectMap = Subject != null ? mGetter() : new byte[0];
            ByteWrap[] wraps = new ByteWrap[NUM_ROWS];
            int index = 0;
            foreach (byte value in subjectMap) {
                wraps[index] = new ByteWrap(index, value);
                index++;
            }
            mMapWrap = wraps;
            // The grid binds to the array through the Input and Output properties named as the
            // columns' DataPropertyName.
            dataGridView1.DataSource = mMapWrap;
        }
    }
}
