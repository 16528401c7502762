/*
 * Lets the user pick one CogColorConstants value from an owner-drawn drop-down list, or any other
 * color through the standard Windows color dialog. The constructor fills the list from
 * EnumExtensions.ToList, skips Custom, and then appends Custom so that it is the last entry.
 * Setting Value moves the combo selection while its change handler is detached, then raises
 * ValueChanged and PropertyChanged. A user's selection goes back through the change handler into
 * Value. Picking Custom opens the dialog only after Load has run, and the user's palette colors
 * are kept in a static array that every picker shares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

using ColorDialog = System.Windows.Forms.ColorDialog; // Disambiguate between VisionPro.ColorDialog in Controls and System.Windows.Forms.ColorDialog

namespace Cognex.VisionPro
{
    /// <summary>
    /// <b>CogColorPicker</b> is a control that provides a GUI for working with a simple list of predefined colors.
    /// </summary>
    [ToolboxItem(false)]
    public class CogColorPicker :
        System.Windows.Forms.UserControl, System.ComponentModel.INotifyPropertyChanged, ICogPropertyLiaisonControl
    {
        /// <summary>
        /// Backing store for Value. The combo is synced to it only when it changes, so the list
        /// shows no selection until the first assignment of a different value.
        /// </summary>
        private CogColorConstants mValue;
        /// <summary>
        /// Set by the Load handler. Until then, selecting the Custom entry does nothing, so
        /// selections made during initialization never open the color dialog.
        /// </summary>
        private bool mLoadCompleted = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbSelectedColor;

        /// <summary>
        /// Static, so custom colors defined in one picker's dialog are offered again by every later
        /// dialog in the process. It starts with no entries.
        /// </summary>
        private static int[] mCustomColors = new int[] { };

        /// <summary>
        /// Initializes a new instance of the <see cref="CogColorPicker"/> class. 
        /// </summary>
        public CogColorPicker()
        {
            InitializeComponent();

            // Each display name is looked up under "RkCogColor" followed by the entry's Value
            // string. Custom is filtered out here and added after the loop so it always ends the
            // list.
            foreach (var color in EnumExtensions.ToList<CogColorConstants>().Where(x => x.Key != CogColorConstants.Custom))
            {
                cbSelectedColor.Items.Add(new ColorInfo
                {
                    Color = color.Key,
                    ColorName = GetString(string.Format("RkCogColor{0}", color.Value))
                });
            }

            cbSelectedColor.Items.Add(new ColorInfo
            {
                Color = CogColorConstants.Custom,
                ColorName = GetString("RkCogColorCustom")
            });
        }

        void ICogPropertyLiaisonControl.SetAccessMode(CogAccessModeConstants state)
        {
            // Any access mode other than ReadWrite disables the whole control.
            Enabled = state == CogAccessModeConstants.ReadWrite;
        }
        /// <summary>
        /// Validation parameters are accepted and ignored, because a fixed color list has nothing
        /// to range-check.
        /// </summary>
        void ICogPropertyLiaisonControl.SetValidationParameters(System.ComponentModel.PropertyDescriptor validationParameters)
        {
        }
        void ICogPropertyLiaisonControl.ResetToInitialState()
        {
            // Goes through the setter, so the combo and the events change only if Value is not
            // already Cyan.
            Value = CogColorConstants.Cyan;
        }

        /// <summary>
        /// Gets or sets the predefined color value.
        /// </summary>
        /// <value>
        /// A <see cref="CogColorConstants"/> value indicating the color to use.
        /// </value>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
            TypeConverter(typeof(CogColorConstants)),
            Category("Data"),
        ]
        public CogColorConstants Value {
            get {
                return mValue;
            }
            set
            {
                // Equal assignments are ignored, so no events fire and the combo is left alone.
                // This also ends the cycle when the selection handler writes back the value the
                // combo already shows.
                if (mValue != value)
                {
                    mValue = value;
                    // The combo is updated before the events are raised, so handlers observe a
                    // selection that matches the new value.
                    UpdateComboBox();
                    OnValueChanged();
                }
            }
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        object ICogPropertyLiaisonControl.Value
        {
            get { return Value; }
            // An unboxing cast, so null or a boxed value of an unrelated type throws here.
            set { Value = (CogColorConstants)value; }
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        Type ICogPropertyLiaisonControl.ValueType
        {
            get { return typeof(CogColorConstants); }
        }

        /// <summary>
        /// Occurs when <see cref="CogColorPicker.Value"/> has been changed.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        ]
        public event CogValueChangedEventHandler ValueChanged;

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        ]
        public event PropertyChangedEventHandler PropertyChanged;

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public event System.EventHandler ControlTouched;

        /// <exclude/>
        protected void OnValueChanged()
        {
            // Copying the delegate to a local first means a handler that unsubscribes between the
            // null check and the call cannot cause a null invocation.
            CogValueChangedEventHandler eh = ValueChanged;
            if (eh != null)
            {
                eh(this, new Cognex.VisionPro.Implementation.CogValueChangedEventArgs());
            }

            // Every ValueChanged is followed by PropertyChanged with the name "Value", for data
            // binding.
            OnPropertyChanged("Value");
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            ControlExtensions.PropagateTooltip(this);

            base.OnEnabledChanged(e);
        }
        protected override void OnMouseEnter(System.EventArgs e)
        {
            ControlExtensions.PropagateTooltip(this);

            base.OnMouseEnter(e);
        }

        /// <summary>
        /// One list entry, pairing a color constant with its localized name. ToString returns the
        /// name, which the combo uses as the item text.
        /// </summary>
        class ColorInfo
        {
            public CogColorConstants Color { get; set; }
            public string ColorName { get; set; }

            public override string ToString()
            {
                return ColorName;
            }
        }
        /// <summary>
        /// Every combo item as a ColorInfo, in list order. It is used to find the entry that
        /// matches a color.
        /// </summary>
        private IEnumerable<ColorInfo> ColorInfos { get { return cbSelectedColor.Items.OfType<ColorInfo>(); } }

        private string GetString(string key)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), key);
        }

        private void UpdateComboBox()
        {
            // A value with no entry of its own, such as a color chosen in the dialog, falls back
            // to the Custom entry. SingleOrDefault throws if two entries share a color.
            var item = ColorInfos.SingleOrDefault(x => x.Color == Value) ?? ColorInfos.Single(x => x.Color == CogColorConstants.Custom);

            // The handler is detached while the index is set in code, so the change does not feed
            // back into Value or open the dialog. It is reattached afterwards.
            cbSelectedColor.SelectedIndexChanged -= CbSelectedColorSelectedIndexChanged;
            cbSelectedColor.SelectedIndex = cbSelectedColor.Items.IndexOf(item);
            cbSelectedColor.SelectedIndexChanged += CbSelectedColorSelectedIndexChanged;
            // The Custom entry's edit area shows a swatch of the current Value. When Value moves
            // from one custom color to another, the index stays the same, so an explicit repaint
            // is needed.
            cbSelectedColor.Invalidate();
        }

        private void CbSelectedColorDrawItem(object sender, DrawItemEventArgs e)
        {
            // Background and focus are drawn even for index -1, so an empty edit area is still
            // cleared.
            e.DrawBackground();
            e.DrawFocusRectangle();

            if (e.Index < 0)
                return;

            Debug.Assert(cbSelectedColor.Items[e.Index] is ColorInfo);
            var colorInfo = cbSelectedColor.Items[e.Index] as ColorInfo;
            var color = colorInfo.Color;
            // In the closed edit box, the Custom entry paints the actual custom Value. In the open
            // list it stays Custom, so no swatch is drawn there.
            if (color == CogColorConstants.Custom && (e.State & DrawItemState.ComboBoxEdit) > 0)
                color = Value;
            var colorName = colorInfo.ColorName;
            // Only rows still at Custom, such as the dropdown row or a Value that is itself
            // Custom, get the alternate dropdown caption. A custom color in the edit box keeps the
            // plain Custom name beside its swatch.
            if (color == CogColorConstants.Custom)
                colorName = GetString("RkColorPickerDropdownItemCustom");

            // Selected rows use the highlight-text pen, so the swatch border and the text contrast
            // with the highlighted background.
            var pen = ((e.State & DrawItemState.Selected) > 0) ? SystemPens.HighlightText : SystemPens.ControlText;

            // The swatch is 10x8 pixels, inset by 2 pixels, and is drawn only if it fits inside
            // the item. The text then shifts 14 pixels right; for bounds at X=0 with width 101,
            // the text starts at X=14 and is 87 pixels wide.
            var colorRectangle = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 10, 8);
            if (e.Bounds.Contains(colorRectangle) && color != CogColorConstants.Custom)
            {
                // The enum value is treated as an OLE color integer, the same form the custom
                // dialog writes back through ToOle.
                using (Brush b = new SolidBrush(ColorTranslator.FromOle((int)color)))
                {
                    var textRectangle = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 14, e.Bounds.Height);
                    textRectangle.Offset(14, 0);
                    e.Graphics.FillRectangle(b, colorRectangle);
                    e.Graphics.DrawRectangle(pen, colorRectangle);
                    e.Graphics.DrawString(colorName, cbSelectedColor.Font, pen.Brush, textRectangle);
                }
            }
            else
            {
                e.Graphics.DrawString(colorName, cbSelectedColor.Font, pen.Brush, e.Bounds);
            }
        }

        private void CbSelectedColorSelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection maps to Custom.
            if (cbSelectedColor.SelectedIndex < 0)
            {
                Value = CogColorConstants.Custom;
                return;
            }

            Debug.Assert(cbSelectedColor.Items[cbSelectedColor.SelectedIndex] is ColorInfo);
            var selectedItem = cbSelectedColor.Items[cbSelectedColor.SelectedIndex] as ColorInfo;
            if (selectedItem.Color == CogColorConstants.Custom)
            {
                // Before Load, a Custom selection is left as is: no dialog opens and Value does
                // not change.
                if (mLoadCompleted)
                {
                    // Reset combo to what it was before selection.
                    UpdateComboBox();

                    // Show custom item dialog to user
                    using (var g = new ColorDialog { Color = ColorTranslator.FromOle((int)Value), CustomColors = mCustomColors })
                    {
                        // Modal. The combo was already reset to the old Value, so Cancel leaves
                        // the previous selection showing.
                        var r = g.ShowDialog();
                        if (r == DialogResult.OK)
                        {
                            // The chosen color becomes an OLE integer cast to the enum. If it
                            // equals a predefined entry, UpdateComboBox selects that entry;
                            // otherwise it selects Custom.
                            Value = (CogColorConstants)ColorTranslator.ToOle(g.Color);
                        }
                        // The palette is kept even when the dialog is cancelled.
                        mCustomColors = g.CustomColors;
                    }
                }
            }
            else
            {
                // A predefined entry goes through the setter, which raises the change events.
                Value = selectedItem.Color;
            }
        }

        private void CogColorPickerLoad(object sender, EventArgs e)
        {
            mLoadCompleted = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList forbids free text, and OwnerDrawFixed makes CbSelectedColorDrawItem paint
        /// every row and the edit area.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbSelectedColor = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbSelectedColor
            // 
            this.cbSelectedColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSelectedColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSelectedColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectedColor.DropDownWidth = 101;
            this.cbSelectedColor.FormattingEnabled = true;
            this.cbSelectedColor.Location = new System.Drawing.Point(0, 0);
            this.cbSelectedColor.Name = "cbSelectedColor";
            this.cbSelectedColor.Size = new System.Drawing.Size(101, 21);
            this.cbSelectedColor.TabIndex = 0;
            this.cbSelectedColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CbSelectedColorDrawItem);
            this.cbSelectedColor.SelectedIndexChanged += new System.EventHandler(this.CbSelectedColorSelectedIndexChanged);
            // 
            // CogColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbSelectedColor);
            this.Name = "CogColorPicker";
            this.Size = new System.Drawing.Size(101, 21);
            this.Load += new System.EventHandler(this.CogColorPickerLoad);
            this.ResumeLayout(false);
        }
    }
}
