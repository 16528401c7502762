namespace Cognex.Designer.HMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Bindings;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.HMI;
    using Cognex.Designer.HMI.AdvBrushes;
    using Cognex.Designer.HMI.Controls.Properties;
    using Cognex.Designer.Scripting;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using System.Windows.Media;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.Core.Internal;

    /// <summary>
    /// Allows the user to select an item from a list
    /// </summary>
    [TypeName("WPFSelectionBox")]
    [Description(typeof(Resources), "AllowsTheUserToSelectAnItemFromAPredefinedList")]
    [Category(typeof(Resources), "UserInputs", "User Inputs")]
    [DisplayName(typeof(Resources), "SelectionBox")]
    public partial class SelectionBox : Element
    {
        /// <summary>
        /// Whether the selection changed handler has been attached.
        /// </summary>
        private bool _startupCompleteSet;

        /// <summary>
        /// Backing field for Foreground
        /// </summary>
        private BrushBase _foreground;

        /// <summary>
        /// List of combo box items.
        /// </summary>
        private List<SelectionBoxItem> _itemList;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionBox"/> class.
        /// </summary>
        public SelectionBox()
        {
            // The list must exist before InitializeComponent so that the Items getter never
            // returns null, even for a control with no configured items.
            this._itemList = new List<SelectionBoxItem>();

            this.InitializeComponent();

            // Addresses the scenario where the developer sets the Foreground before SelectionChangedEventArgs handler is published.
            this.Foreground_ = cboSelection.Foreground.ToAdvBrush();

            // The handler can only be attached after InitializeComponent, because cboSelection
            // does not exist before then.
            this.SetStartupComplete();
        }

        #region General

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        /// <value>The font size.</value>
        [Bindable]
        [Editable(0)]
        [DisplayName(typeof(Resources), "FontSize")]
        [Category(typeof(Resources), "Appearance")]
        public double FontSize_
        {
            get { return cboSelection.FontSize; }
            set { cboSelection.FontSize = value; }
        }

        /// <summary>
        /// Gets/Sets the foreground color of the text
        /// </summary>
        [Editable(0)]
        [ExpandableAttribute]
        [TypeEditor("Brush", new object[0])]
        [DisplayName(typeof(Resources), "FontColor")]
        [Category(typeof(Resources), "Appearance")]
        public BrushBase Foreground_
        {
            get { return _foreground; }
            set
            {
                // The value must not be null, since its InternalBrush is read on the next line.
                _foreground = value;
                cboSelection.Foreground = _foreground.InternalBrush;
                OnPropertyChanged("Foreground_");
            }
        }

        /// <summary>
        /// Gets/Sets the horizontal alignment for the content within the control's text area.
        /// </summary>
        [Editable(0)]
        [DisplayName(typeof(Resources), "HorizontalAlignment")]
        [Category(typeof(Resources), "Appearance")]
        public new HorizontalAlignment HorizontalTextAlignment
        {
            get { return this.cboSelection.HorizontalContentAlignment; }
            set { this.cboSelection.HorizontalContentAlignment = value; }
        }

        /// <summary>
        /// Gets/Sets if selection box should be read only.
        /// </summary>
        [Bindable]
        [Editable(0)]
        [DisplayName("IsReadOnly")]
        [Category(typeof(Resources), "Appearance")]
        public bool IsReadOnly
        {
            get { return this.cboSelection.IsReadOnly; }
            set { this.cboSelection.IsReadOnly = value; }
        }

        /// <summary>
        /// Gets/Sets the items in the ComboBox
        /// </summary>
        [Editable(0)]
        [DisplayName(typeof(Resources), "Items")]
        [Category(typeof(Resources), "FrequentlyUsed")]
        [TypeEditor("Collection", new object[] { typeof(ComboBoxType) })]
        public SelectionBoxItem[] Items
        {
            get
            {
                return this._itemList.ToArray();
            }

            set
            {
                // A null assignment is stored as an empty list, so the getter always returns an
                // array.
                if (value == null)
                {
                    value = new SelectionBoxItem[0];
                }

                // The array is copied, so later edits to the caller's array do not change the
                // list.
                this._itemList = new List<SelectionBoxItem>(value);
                // The ComboBox shows each item's Display and reports its Value as SelectedValue,
                // which SelectedItem converts to a string.
                this.cboSelection.DisplayMemberPath = "Display";
                this.cboSelection.SelectedValuePath = "Value";

                // If an item was selected, clearing the items raises SelectionChanged, which
                // republishes the selection and runs the SelectionChanged script.
                this.cboSelection.Items.Clear();

                if (_itemList == null)
                {
                    return;
                }

                foreach (var item in this._itemList)
                {
                    this.cboSelection.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the SelectedIndex of the ComboBox
        /// </summary>
        [Bindable]
        [PublishedAttribute]
        [DispatcherAttribute("UI")]
        [Editable(0)]
        [DisplayName(typeof(Resources), "SelectedIndex__2")]
        [Category(typeof(Resources), "Behavior")]
        public int SelectedIndex
        {
            get { return this.cboSelection.SelectedIndex; }
            set
            {
                // Returning on an equal index avoids publishing a change that did not happen.
                if (value == this.cboSelection.SelectedIndex) return;
                this.cboSelection.SelectedIndex = value;

                // While read-only, the new index is not published to bindings. The
                // SelectionChanged script still runs through ComboBoxSelectionChanged.
                if (this.IsReadOnly) return;

                // Since ComboBox doesn't publish its SelectedIndex_, this method will update the published value to keep them in sync
                this.OnPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Gets/Sets the selected value of the ComboBox
        /// </summary>
        [Bindable]
        [PublishedAttribute]
        [DispatcherAttribute("UI")]
        [Editable(0)]
        [DisplayName(typeof(Resources), "SelectedItem")]
        [Category(typeof(Resources), "Behavior")]
        public string SelectedItem
        {
            get
            {
                return Convert.ToString(this.cboSelection.SelectedValue);
            }

            set
            {
                // Both sides are compared as strings, and a null SelectedValue converts to an
                // empty string. For example, assigning "" while nothing is selected returns here
                // without touching the ComboBox.
                if (string.Equals(Convert.ToString(this.cboSelection.SelectedValue), value))
                {
                    return;
                }

                this.cboSelection.SelectedValue = value;

                // While read-only, the new value is not published to bindings, as with
                // SelectedIndex.
                if (this.IsReadOnly) return;

                // Since ComboBox doesn't publish its SelectedValue_, this method will update the published value to keep them in sync
                this.OnPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Gets/Sets the tab order for the control
        /// </summary>
        [Bindable]
        [Editable(0)]
        [DisplayName(typeof(Resources), "TabIndex")]
        [Category(typeof(Resources), "Behavior")]
        public int TabOrder
        {
            get { return this.cboSelection.TabIndex; }
            set { this.cboSelection.TabIndex = value; }
        }

        /// <summary>
        /// Gets/Sets the vertical alignment for the content within the control's text area.
        /// </summary>
        [Editable(0)]
        [DisplayName(typeof(Resources), "VerticalAlignment")]
        [Category(typeof(Resources), "Appearance")]
        public new VerticalAlignment VerticalTextAlignment
        {
            get { return this.cboSelection.VerticalContentAlignment; }
            set { this.cboSelection.VerticalContentAlignment = value; }
        }

        /// <summary>
        /// Gets the points to script as part of this control.
        /// </summary>
        /// <returns>
        /// The script points.
        /// </returns>
        protected override ScriptablePoint[] GetScriptPoints()
        {
            // The argument order must match the array that ComboBoxSelectionChanged passes to
            // RunScript, which is index first and value second.
            var onValueChange = new ScriptablePoint("SelectionChanged", "SelectionChanged", Cognex.Designer.HMI.Controls.Properties.Resources.ScriptCalledWheneverTheSelectedItemChanges, null, typeof(void))
            {
                Arguments = new[]
                            {
                                new ArgumentDescriptor("SelectedIndex", typeof(int)),
                                new ArgumentDescriptor("SelectedItem", typeof(object))
                            }
            };

            return new[] { onValueChange };
        }

        /// <summary>
        /// Called by Designer to disable this element.
        /// </summary>
        protected override void InternalDisableComplete()
        {
            base.InternalDisableComplete();

            if (_itemList != null)
            {
                // Null entries in the list are skipped.
                foreach (var item in _itemList)
                {
                    if (item != null)
                    {
                        item.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Called by Designer to enable this element.
        /// </summary>
        protected override void InternalEnableComplete()
        {
            base.InternalEnableComplete();

            if (_itemList == null)
            {
                return;
            }

            // Null entries in the list are skipped, as in InternalDisableComplete.
            foreach (var item in _itemList)
            {
                if (item != null)
                {
                    item.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sets focus to the element
        /// </summary>
        protected override void SetFocus()
        {
            this.cboSelection.Focus();
        }

        #endregion General

        #region Events

        /// <summary>
        /// Fires event that publishes changes from ComboBox
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Selection changed event arguments.</param>
        private void ComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A read-only box still changes selection when the index or value is set in code. Only
            // publishing to bindings is suppressed here.
            if (!this.IsReadOnly)
            {
                this.OnPropertyChanged("SelectedIndex");
                this.OnPropertyChanged("SelectedItem");
            }

            // The script runs whether or not the box is read-only. It reads the selection after
            // the change, so the index is -1 and the item is "" when the selection was cleared.
            this.RunScript("SelectionChanged", new[] { (object)this.SelectedIndex, this.SelectedItem });
        }

        /// <summary>
        /// Attaches the selection changed handler to the combo box once.
        /// </summary>
        private void SetStartupComplete()
        {
            // The loop body returns on its first pass, so this acts as a single check. The flag
            // stops the handler from being attached twice, which would publish and run the script
            // twice per change.
            while (!_startupCompleteSet)
            {
                this.cboSelection.SelectionChanged += this.ComboBoxSelectionChanged;
                _startupCompleteSet = true;
                return;
            }
        }

        #endregion Events

        /// <summary>
        /// Combo Box type
        /// </summary>
        public class ComboBoxType : ITypeList
        {
            #region ITypeList Members

            /// <summary>
            /// ITypeList member
            /// </summary>
            public Type[] Types
            {
                get
                {
                    // The Items collection editor offers only SelectionBoxItem as the type to
                    // create.
                    return new[] { typeof(SelectionBoxItem) };
                }
            }

            #endregion ITypeList Members
        }
    }
}
