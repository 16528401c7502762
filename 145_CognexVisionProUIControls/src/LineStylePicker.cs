#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.Meta;
using System.Drawing.Drawing2D;
using EnumExtensions = Cognex.VisionPro.EnumExtensions;
#endregion

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Windows Forms control for choosing a line style value.
    /// </summary>
    [ToolboxItem(false)]
    public class LineStylePicker : UserControl, INotifyPropertyChanged, IPropertyLiaisonControl
    {

      private GraphicLineStyleConstants _mValue;

      private IContainer components;

      private ComboBox cbLineStyle;

      /// <summary>
      /// Initializes a new instance of the
      /// <see cref="LineStylePicker"/> class.
      /// </summary>
      public LineStylePicker()
      {			 
        InitializeComponent();
        // Each key is stored as an item and later unboxed to GraphicLineStyleConstants. Its
        // ToString text is matched against DashStyle names when drawn. The order here sets the
        // list order.
        foreach (var tpair in EnumExtensions.ToList<GraphicLineStyleConstants>())
        {
          this.cbLineStyle.Items.Add(tpair.Key);
        }

        this.cbLineStyle.BackColor = Control.DefaultBackColor;
        // The selection handler is already attached, so this sets Value to the first item.
        // ValueChanged fires here only when that item differs from the field's default.
        this.cbLineStyle.SelectedIndex = 0;
      }
        /// <summary>
        /// Occurs when the value of the <see cref="Value"/> property changed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event ValueChangedEventHandler ValueChanged;

        /// <summary>
        /// Occurs when the control is touched by the mouse or Enter key.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event EventHandler ControlTouched;

        /// <summary>
        /// Occurs when the value of a property has changed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the current value of the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(GraphicLineStyleConstants))]
        [System.ComponentModel.Category("Data")]
        public GraphicLineStyleConstants Value
        {
            get
            {
                return _mValue;
            }

            set
            {
                // Assigning the current value raises no events and leaves the list untouched.
                if (value != _mValue)
                {
                    _mValue = value;
                    // The list is synced before listeners run, so a ValueChanged handler reading
                    // the combo box sees the new entry.
                    UpdateComboBox();
                    OnValueChanged();
                }
            }
        }

       /// <summary>
        /// Gets or sets the current value of this control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        object IPropertyLiaisonControl.Value
        {
            get
            {
                return Value;
            }

            set
            {
               // A null value throws at this unboxing cast.
               Value = (GraphicLineStyleConstants)value;
            }
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Type IPropertyLiaisonControl.ValueType
        {
            get
            {
                return typeof(GraphicLineStyleConstants);
            }
        }

        /// <summary>
        /// Sets the access mode of the control.
        /// </summary>
        /// <param name="state">The access mode of the control.</param>
        void IPropertyLiaisonControl.SetAccessMode(AccessModeConstants state)
        {
            // Any mode other than ReadWrite disables the control.
            Enabled = (state == AccessModeConstants.ReadWrite);
        }

        /// <summary>
        /// Not implemented for control.
        /// </summary>
        /// <param name="validationParameters">The validation parameters.</param>
        void IPropertyLiaisonControl.SetValidationParameters(IPropertyMeta validationParameters)
        {            
        }

        /// <summary>
        /// Sets the control back to its initial state.
        /// </summary>
        void IPropertyLiaisonControl.ResetToInitialState()
        {
            // Resets to the enum's zero value, which may differ from the first item chosen in the
            // constructor. If zero has no item, the selection is cleared.
            Value = 0;
        }

        /// <summary>
        /// Called when [value changed].
        /// </summary>
        protected virtual void OnValueChanged()
        {
            // The local copy keeps the null check and the call on the same delegate even if a
            // handler is removed meanwhile.
            ValueChangedEventHandler handler = this.ValueChanged;
            if (handler != null)
            {
                // ValueChanged is always raised before PropertyChanged.
                handler(this, new ValueChangedEventArgs());
            }

            OnPropertyChanged("Value");
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises the System.Windows.Forms.Control.EnabledChanged event.
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            this.PropagateTooltip();

            base.OnEnabledChanged(e);

            // Disabling leaves the back color as it was; only enabling forces white.
            if (Enabled)
            {
              this.cbLineStyle.BackColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        ///  Raises the System.Windows.Forms.Control.MouseEnter event with tooltip.
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.PropagateTooltip();
            base.OnMouseEnter(e);
        }

        private void CbLineStyleDrawItem(object sender, DrawItemEventArgs e)
        {
          // Index is -1 when nothing is selected, for example after UpdateComboBox clears the
          // selection, so there is no item to draw.
          if(e.Index==-1)
          {
            return;
          }
          using (Pen p = new Pen(SystemColors.InfoText, 2))
          {
            DashStyle dash;

            // Only items whose text matches a DashStyle name get that pattern; any other item
            // draws with the pen's default solid style.
            if (Enum.TryParse(cbLineStyle.Items[e.Index].ToString(),out dash))
            {
              p.DashStyle = dash;
            }

          // The highlight is drawn only in the drop-down list; the closed edit part never gets it.
          if (((e.State & (DrawItemState.Focus | DrawItemState.Selected)) != 0) && ((e.State & DrawItemState.ComboBoxEdit) == 0))
          {
            using (Brush b = new SolidBrush(SystemColors.Highlight))
            {
              e.Graphics.FillRectangle(b, e.Bounds);
              p.Color = SystemColors.HighlightText;
            }
          }
          else
          {
            if (this.Enabled)
            {
              e.Graphics.FillRectangle(Brushes.White, e.Bounds);
            }
          }
          
          // The line spans the middle 90% of the width at half height, and the casts truncate. For
          // 101 x 21 bounds at the origin it runs from x 5 to x 95 at y 10.
          e.Graphics.DrawLine(p,(Int32)(e.Bounds.Left + e.Bounds.Width *0.05), (Int32)(e.Bounds.Top + e.Bounds.Height * 0.5), (Int32)(e.Bounds.Right - e.Bounds.Width * 0.05), (Int32)(e.Bounds.Top + e.Bounds.Height * 0.5));
        }
        }

        private void CbLineStyleSelectedIndexChanged(object sender, EventArgs e)
        {
          // Items[-1] throws, so code that sets SelectedIndex to -1 must detach this handler
          // first, as UpdateComboBox does.
          this.Value = (GraphicLineStyleConstants)this.cbLineStyle.Items[this.cbLineStyle.SelectedIndex];
        }

        private void UpdateComboBox()
        {
          // Detached so the programmatic selection does not re-enter the Value setter.
          this.cbLineStyle.SelectedIndexChanged -= this.CbLineStyleSelectedIndexChanged;
          // IndexOf gives -1 for a value with no item, which clears the selection.
          this.cbLineStyle.SelectedIndex = this.cbLineStyle.Items.IndexOf(this.Value);
          this.cbLineStyle.SelectedIndexChanged += this.CbLineStyleSelectedIndexChanged;
          this.cbLineStyle.Invalidate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are wired before the constructor fills and selects the items. OwnerDrawFixed is
        /// what makes DrawItem fire, and DropDownList keeps users from typing a value.
        /// </summary>
        private void InitializeComponent()
        {
          this.cbLineStyle = new ComboBox();
          this.SuspendLayout();
          // 
          // cbLineStyle
          // 
          this.cbLineStyle.DrawMode = DrawMode.OwnerDrawFixed;
          this.cbLineStyle.DropDownStyle = ComboBoxStyle.DropDownList;
          this.cbLineStyle.FormattingEnabled = true;
          this.cbLineStyle.Location = new Point(0, 0);
          this.cbLineStyle.Margin = new Padding(0);
          this.cbLineStyle.Name = "cbLineStyle";
          this.cbLineStyle.Size = new Size(101, 21);
          this.cbLineStyle.TabIndex = 0;
          this.cbLineStyle.DrawItem += new DrawItemEventHandler(this.CbLineStyleDrawItem);
          this.cbLineStyle.SelectedIndexChanged += new EventHandler(this.CbLineStyleSelectedIndexChanged);
          // 
          // LineStylePicker
          // 
          this.AutoScaleDimensions = new SizeF(6F, 13F);
          this.AutoScaleMode = AutoScaleMode.Font;
          this.AutoSize = true;
          this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
          this.Controls.Add(this.cbLineStyle);
          this.Name = "LineStylePicker";
          this.Size = new Size(101, 21);
          this.ResumeLayout(false);
        }

    }
}
