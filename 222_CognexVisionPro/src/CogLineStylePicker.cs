/*
 * An owner-drawn drop-down list that lets a user pick a graphic line style, with each entry drawn
 * as a sample line instead of text. The combo box is filled once from the enum's entries, and the
 * chosen entry becomes the Value property. Changes flow both ways: picking an entry sets Value
 * through the selection handler, and setting Value in code moves the selection through
 * UpdateComboBox. Each real change of Value raises ValueChanged and then PropertyChanged. The
 * property-liaison interface exposes the same Value untyped and turns access modes into the
 * control's Enabled state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro {
    /// <summary>
    /// 画线风格
    /// </summary>
    [ToolboxItem(false)]
    public class CogLineStylePicker : UserControl, INotifyPropertyChanged, ICogPropertyLiaisonControl {
        /// <summary>
        /// Backing field for Value, holding the enum's zero value until the constructor's first
        /// selection assigns it.
        /// </summary>
        private CogGraphicLineStyleConstants mValue;

        /// <summary>
        /// Raised by OnValueChanged after Value has taken a new value, before PropertyChanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event CogValueChangedEventHandler ValueChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event EventHandler ControlTouched;

        /// <summary>
        /// 初始化画线风格
        /// </summary>
        public CogLineStylePicker() {
            this.InitializeComponent();
            // Each item stored is the entry's Key, and the selection handler casts items straight
            // back to CogGraphicLineStyleConstants, so the list holds enum values and not display
            // strings.
            foreach (var item in Cognex.VisionPro.EnumExtensions.ToList<CogGraphicLineStyleConstants>()) {
                cbLineStyle.Items.Add(item.Key);
            }
            // Selecting index 0 runs the selection handler, which assigns the first entry to
            // Value; events fire only if that entry differs from the field's zero default.
            cbLineStyle.SelectedIndex = 0;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(CogGraphicLineStyleConstants))]
        [Category("Data")]
        public CogGraphicLineStyleConstants Value {
            get {
                return this.mValue;
            }
            set {
                // The equality guard stops a loop: UpdateComboBox and the selection handler would
                // otherwise keep setting each other, and unchanged assignments raise no events.
                if (value != this.mValue) {
                    this.mValue = value;
                    this.UpdateComboBox();
                    this.OnValueChanged();
                }
            }
        }

        /// <summary>
        /// 设置访问模式(只有读写模式下可用)
        /// </summary>
        /// <param name="state"></param>
        void ICogPropertyLiaisonControl.SetAccessMode(CogAccessModeConstants state) {
            // Any mode other than ReadWrite disables the control, so only code can change Value
            // then.
            this.Enabled = (state == CogAccessModeConstants.ReadWrite);
        }

        /// <summary>
        /// 重置状态
        /// </summary>
        void ICogPropertyLiaisonControl.ResetToInitialState() {
            // Assigns the enum's zero value; nothing is raised if Value already holds it.
            Value = 0;
        }

        /// <summary>
        /// 值发生改变
        /// </summary>
        protected virtual void OnValueChanged() {
            // Copying the delegate first means a handler removed on another thread cannot null it
            // between the check and the call.
            var valueChanged = ValueChanged;
            if (valueChanged != null) {
                valueChanged(this, new CogValueChangedEventArgs());
            }
            OnPropertyChanged("Value");
        }

        /// <summary>
        /// 属性发生改变
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 启用状态发生改变
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e) {
            ControlExtensions.PropagateTooltip(this);
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// 鼠标进入控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e) {
            ControlExtensions.PropagateTooltip(this);
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// 画线条Icon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CbLineStyleDrawItem(object sender, DrawItemEventArgs e) {
            // Index is -1 when the combo box has no item to paint, for example with an empty
            // selection.
            if (e.Index == -1) {
                return;
            }
            using (var pen = new Pen(SystemColors.InfoText, 2)) {
                DashStyle dashStyle;
                // Names that parse as a DashStyle set the pen's dash pattern; any other name
                // leaves the pen solid.
                if (Enum.TryParse(cbLineStyle.Items[e.Index].ToString(), out dashStyle)) {
                    pen.DashStyle = dashStyle;
                }
                // The highlight applies only to focused or selected rows in the open list, never
                // to the closed edit area, which is always drawn on white.
                bool isSelected = (e.State & (DrawItemState.Focus | DrawItemState.Selected)) != 0 &&
                    (e.State & DrawItemState.ComboBoxEdit) == 0;

                if (isSelected) {
                    using (Brush brush = new SolidBrush(SystemColors.Highlight)) {
                        e.Graphics.FillRectangle(brush, e.Bounds);
                        pen.Color = SystemColors.HighlightText;
                    }
                } else {
                    e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                }

                // The line spans the middle 90 percent of the row at half height; for bounds at
                // 0,0 sized 101 by 21 it runs from x 5 to x 95 at y 10, since each value is
                // truncated to int.
                e.Graphics.DrawLine(pen,
                    (int)(e.Bounds.Left + (e.Bounds.Width * 0.05)),
                    (int)(e.Bounds.Top + (e.Bounds.Height * 0.5)),
                    (int)(e.Bounds.Right - (e.Bounds.Width * 0.05)),
                    (int)(e.Bounds.Top + (e.Bounds.Height * 0.5))
                );
            }
        }

        /// <summary>
        /// Selected索引发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CbLineStyleSelectedIndexChanged(object sender, EventArgs e) {
            this.Value = (CogGraphicLineStyleConstants)cbLineStyle.Items[cbLineStyle.SelectedIndex];
        }

        /// <summary>
        /// 更新下拉框控件
        /// </summary>
        void UpdateComboBox() {
            cbLineStyle.SelectedIndexChanged -= new EventHandler(CbLineStyleSelectedIndexChanged);
            // The handler is detached around this assignment so moving the selection does not call
            // back into the Value setter; a Value not in the list gives IndexOf -1, which clears
            // the selection.
            cbLineStyle.SelectedIndex = cbLineStyle.Items.IndexOf(this.Value);
            cbLineStyle.SelectedIndexChanged += new EventHandler(CbLineStyleSelectedIndexChanged);
            // Forces a repaint so the closed box redraws its sample line for the new style.
            cbLineStyle.Invalidate();
        }

        #region Implementation of ICogPropertyLiaisonControl

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        object ICogPropertyLiaisonControl.Value {
            get {
                return this.Value;
            }
            set {
                // The object must be a boxed CogGraphicLineStyleConstants for this unboxing cast
                // to succeed.
                this.Value = (CogGraphicLineStyleConstants)value;
            }
        }

        /// <summary>
        /// Returns the Type of the Value property
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        System.Type ICogPropertyLiaisonControl.ValueType {
            get {
                return typeof(CogGraphicLineStyleConstants);
            }
        }

        void ICogPropertyLiaisonControl.SetValidationParameters(PropertyDescriptor validationParameters) {

        }
        #endregion Implementation of ICogPropertyLiaisonControl

        #region INotifyPropertyChanged Members

        /// <summary>
        /// 属性发生改变 通知界面
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion INotifyPropertyChanged Members

        private IContainer components;
        /// <summary>
        /// 销毁所有资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // The container is released only on an explicit Dispose, not during finalization.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent() {
            this.cbLineStyle = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbLineStyle
            // 
            this.cbLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLineStyle.FormattingEnabled = true;
            this.cbLineStyle.Location = new System.Drawing.Point(0, 0);
            this.cbLineStyle.Margin = new System.Windows.Forms.Padding(0);
            this.cbLineStyle.Name = "cbLineStyle";
            this.cbLineStyle.Size = new System.Drawing.Size(101, 21);
            this.cbLineStyle.TabIndex = 0;
            cbLineStyle.DrawItem += new DrawItemEventHandler(CbLineStyleDrawItem);
            cbLineStyle.SelectedIndexChanged += new EventHandler(CbLineStyleSelectedIndexChanged);
            // 
            // CogLineStylePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.cbLineStyle);
            this.Name = "CogLineStylePicker";
            this.Size = new System.Drawing.Size(101, 21);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owner-drawn, list-only combo box whose items are the enum values added in the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.ComboBox cbLineStyle;
    }
}
