/*
 * A Windows Forms control hosts a Telerik drop-down list that fills its client area. It forwards
 * data-binding, selection and sizing properties to that list and re-raises the list's
 * SelectedIndexChanged and PopupClosed events with itself as sender. The inner list builds a
 * custom element that adds a top-docked panel with a prompt label and a text box to the popup.
 * Each text change refreshes the list's data layer, which re-runs a filter that keeps items whose
 * text contains the typed text, ignoring case. Visual items skip painting where they overlap that
 * panel, and the popup gets a minimum height large enough for the panel plus two rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.UI.Resources;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.Controls.UI
{
    [DefaultEvent("SelectedIndexChanged")]
    public class FilterableDropDownList : Control, ICognexControl
    {
        #region Constants

        /// <summary>
        /// Given as assembly-qualified names so the designer resolves the editor and converter by
        /// name at design time, with no compile-time reference to System.Design.
        /// </summary>
        private const string DataMemberFieldEditorTypeName = "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design";

        private const string DataMemberFieldConverterTypeName = "System.Windows.Forms.Design.DataMemberFieldConverter, System.Design";

        #endregion

        #region Fields

        /// <summary>
        /// Shared by the constructor and DefaultSize, so the starting size and the designer's
        /// default size are both 100 by 20.
        /// </summary>
        private static readonly Size sInitialSize = new Size(100, 20);

        #endregion

        #region Members

        /// <summary>
        /// Created once in the constructor and docked to fill this control; every delegating
        /// property below reads or writes it or its element.
        /// </summary>
        private readonly FilterableRadDropDownList mMultiColumnComboBox;

        /// <summary>
        /// Cached element of the inner list, so filter properties and DropDownWidth go straight to
        /// the custom element.
        /// </summary>
        private readonly FilterableDropDownListElement mElement;
        #endregion
        #region ctor

        public FilterableDropDownList()
        {
            Size = sInitialSize;
 
            mMultiColumnComboBox = new FilterableRadDropDownList
            {
                Dock = DockStyle.Fill,
                DropDownStyle = RadDropDownStyle.DropDownList,
                DropDownSizingMode = SizingMode.UpDownAndRightBottom,
                Name = "cboInternalDropDown"
            };
            // Element is the FilterableDropDownListElement that the inner list made in its
            // CreateDropDownListElement override; the subscriptions below depend on it being set
            // by this point.
            mElement = (FilterableDropDownListElement)mMultiColumnComboBox.Element;
            ((PopupEditorBaseElement)mElement).PopupClosed += OnPopupClosed;
            // Both handlers re-raise the element's events with this control as sender, so
            // subscribers see the wrapper and not the inner list.
            mElement.SelectedIndexChanged += OnSelectedIndexChanged;
            // Layout is suspended around the add, and ResumeLayout(false) does not force an
            // immediate layout pass; the docked child is laid out on the next pass.
            SuspendLayout();
            Controls.Add(mMultiColumnComboBox);
            ResumeLayout(false);
            // Writes through to the element's prompt label, so it must run after mElement is
            // assigned; it also sets the value that ShouldSerializeFilterPrompt treats as the
            // default.
            FilterPrompt = UIControls.DefaultFilterPrompt;
        }

        #endregion

        #region Properties

        #region Delegating Public Properties

        [Browsable(true)]
        [DefaultValue(null)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [AttributeProvider(typeof(IListSource))]
        [Description("The data structure that generates the items in the drop down.")]
        public object DataSource
        {
            get => mMultiColumnComboBox.DataSource;
            set => mMultiColumnComboBox.DataSource = value;
        }

        [Browsable(true)]
        [DefaultValue(null)]
        [Editor(DataMemberFieldEditorTypeName, typeof(UITypeEditor))]
        [TypeConverter(DataMemberFieldConverterTypeName)]
        [Description("The name of the field that will be used for the text.")]
        public string DisplayMember
        {
            get => mMultiColumnComboBox.DisplayMember;
            set => mMultiColumnComboBox.DisplayMember = value;
        }

        [Browsable(true)]
        [DefaultValue(SizingMode.UpDownAndRightBottom)]
        [Description("The drop down sizing mode.")]
        public SizingMode DropDownSizingMode
        {
            get => mMultiColumnComboBox.DropDownSizingMode;
            set => mMultiColumnComboBox.DropDownSizingMode = value;
        }

        [Browsable(true)]
        [DefaultValue(RadDropDownStyle.DropDownList)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description("Specifies the style of the drop down.")]
        public RadDropDownStyle DropDownStyle
        {
            get => mMultiColumnComboBox.DropDownStyle;
            set => mMultiColumnComboBox.DropDownStyle = value;
        }

        [Browsable(true)]
        [DefaultValue(-1)]
        [Description("The width of the of the drop down portion.")]
        public int DropDownWidth
        {
            // Unlike most properties here, this one reads and writes the element directly rather
            // than the inner control.
            get => mElement.DropDownWidth;
            set => mElement.DropDownWidth = value;
        }

        [Browsable(true)]
        [DefaultValue(16)]
        [Description("The number of items to show in the drop down portion.")]
        public int DefaultItemsCountInDropDown
        {
            get => mMultiColumnComboBox.DefaultItemsCountInDropDown;
            set => mMultiColumnComboBox.DefaultItemsCountInDropDown = value;
        }

        [Localizable(true)]
        [Description("The text that prompts the user for a filter.")]
        public string FilterPrompt
        {
            get => mElement.FilterPrompt;
            set => mElement.FilterPrompt = value;
        }

        /// <summary>
        /// Follows the designer's ShouldSerialize/Reset naming pattern. A DefaultValue attribute
        /// cannot be used because the default comes from a resource at run time. The prompt is
        /// written to designer code only when it differs from that resource string.
        /// </summary>
        private bool ShouldSerializeFilterPrompt()
        {
            return FilterPrompt != UIControls.DefaultFilterPrompt;
        }

        private void ResetFilterPrompt()
        {
            FilterPrompt = UIControls.DefaultFilterPrompt;
        }

        /// <summary>
        /// Runtime-only and never serialized. Assigning it changes the text box, which raises
        /// TextChanged and so re-filters the list.
        /// </summary>
        [Localizable(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FilterText
        {
            get => mElement.FilterText;
            set => mElement.FilterText = value;
        }

        [Browsable(true)]
        [DefaultValue("")]
        [Description("The prompt text that is displayed when the TextBox contains no text.")]
        [Localizable(true)]
        public string FilterNullText
        {
            get => mElement.FilterNullText;
            set => mElement.FilterNullText = value;
        }

        [Localizable(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FilterAccessibleName
        {
            get => mElement.FilterAccessibleName;
            set => mElement.FilterAccessibleName = value;
        }

        [Localizable(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FilterAccessibleDescription
        {
            get => mElement.FilterAccessibleDescription;
            set => mElement.FilterAccessibleDescription = value;
        }

        /// <summary>
        /// Selection properties are runtime state, hidden from the property grid and not
        /// serialized; they pass straight through to the inner list.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get => mMultiColumnComboBox.SelectedIndex;
            set => mMultiColumnComboBox.SelectedIndex = value;
        }

        [Browsable(false)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadListDataItem SelectedItem
        {
            get => mMultiColumnComboBox.SelectedItem;
            set => mMultiColumnComboBox.SelectedItem = value;
        }

        [Browsable(false)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValue
        {
            get => mMultiColumnComboBox.SelectedValue;
            set => mMultiColumnComboBox.SelectedValue = value;
        }

        [Browsable(true)]
        [DefaultValue(null)]
        [Editor(DataMemberFieldEditorTypeName, typeof(UITypeEditor))]
        [TypeConverter(DataMemberFieldConverterTypeName)]
        [Description("The name of the field that will be used for the value.")]
        public string ValueMember
        {
            get => mMultiColumnComboBox.ValueMember;
            set => mMultiColumnComboBox.ValueMember = value;
        }

        #endregion

        /// <summary>
        /// Returns the same 100 by 20 size the constructor assigns.
        /// </summary>
        protected override Size DefaultSize => sInitialSize;

        #endregion

        #region Events

        public event EventHandler SelectedIndexChanged;
        public event EventHandler PopupClosed;

        /// <summary>
        /// Passes the original popup-closed arguments through and replaces only the sender.
        /// </summary>
        private void OnPopupClosed(object sender, RadPopupClosedEventArgs e)
        {
            PopupClosed?.Invoke(this, e);
        }

        /// <summary>
        /// The position-changed arguments are forwarded typed only as EventArgs, so handlers must
        /// cast to read the position.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
        }

        #endregion

        #region Subtypes

        /// <summary>
        /// Inner list whose only job is to create the filterable element and keep it reachable
        /// through Element.
        /// </summary>
        private class FilterableRadDropDownList : RadDropDownList
        {
            /// <summary>
            /// The getter returns RadDropDownList's full name, so theme lookups treat this subclass
            /// like the stock list.
            /// </summary>
            private static readonly string sCachedThemeClassName = typeof(RadDropDownList).FullName;
            public FilterableDropDownListElement Element { get; private set; }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Clears the element reference on disposing so this control stops holding it
                    // once base disposal runs.
                    Element = null;
                }
                base.Dispose(disposing);
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override string ThemeClassName
            {
                get => sCachedThemeClassName;
                // The value is passed to the base setter, but the getter above ignores it and
                // always returns the cached name.
                set { base.ThemeClassName = value; }
            }

            /// <summary>
            /// Telerik calls this to build the list's main element; storing the element here is
            /// what makes the cast in the outer constructor valid.
            /// </summary>
            protected override RadDropDownListElement CreateDropDownListElement()
            {
                Element = new FilterableDropDownListElement();
                return Element;
            }
        }

        #endregion
    }

    /// <summary>
    /// Drop-down element that adds a filter panel above the popup list and hides items that do not
    /// match the typed filter text.
    /// </summary>
    internal class FilterableDropDownListElement : RadDropDownListElement
    {
        private LightVisualElement mFilterPrompt;
        private RadTextBoxControl mFilterTextBox;
        private StackLayoutElement mStackLayout;
        private RadPanelElement mPanel;
        private RadHostItem mTextBoxHost;

        #region ctor

        public FilterableDropDownListElement()
        {
            AutoSizeItems = false;
            DropDownAnimationEnabled = false;
            // Every visual item the list creates becomes a FilterableListVisualItem bound to this
            // element, which is how IsOverlapping is consulted while painting.
            ListElement.CreatingVisualItem += OnCreatingVisualItem;
            // Must run in the constructor, because the property accessors below dereference
            // mFilterPrompt and mFilterTextBox without null checks.
            InitializeFilter();
        }

        #endregion

        #region Properties

        public string FilterPrompt
        {
            get => mFilterPrompt.Text;
            set => mFilterPrompt.Text = value;
        }

        public string FilterText
        {
            get => mFilterTextBox.Text;
            set => mFilterTextBox.Text = value;
        }

        public string FilterNullText
        {
            get => mFilterTextBox.NullText;
            set => mFilterTextBox.NullText = value;
        }

        public string FilterAccessibleName
        {
            get => mFilterTextBox.AccessibleName;
            set => mFilterTextBox.AccessibleName = value;
        }

        public string FilterAccessibleDescription
        {
            get => mFilterTextBox.AccessibleDescription;
            set => mFilterTextBox.AccessibleDescription = value;
        }

        /// <summary>
        /// Makes themes style this element as a plain RadDropDownListElement.
        /// </summary>
        protected override Type ThemeEffectiveType => typeof(RadDropDownListElement);

        #endregion

        #region Methods

        /// <summary>
        /// Compares the item's and the panel's control bounding rectangles, both in the same
        /// control coordinates; any intersection counts. For example, an item spanning y 40 to 60
        /// overlaps a panel spanning y 0 to 50.
        /// </summary>
        internal bool IsOverlapping(RadListVisualItem item)
        {
            var visibleItemRectangleOnScreen = item.ControlBoundingRectangle;
            var filterPanelRectangleOnScreen = mPanel.ControlBoundingRectangle;
            return visibleItemRectangleOnScreen.IntersectsWith(filterPanelRectangleOnScreen);
        }

        private void InitializeFilter()
        {
            // The list calls this predicate for each data item whenever its data layer refreshes.
            Filter = IsListItemVisible;
            // Horizontal row with a single gray fill color and 12 pixels of padding on every side,
            // holding the prompt and then the text box.
            mStackLayout = new StackLayoutElement
            {
                Orientation = Orientation.Horizontal,
                StretchHorizontally = true,
                DrawFill = true,
                BackColor = Color.Gray,
                NumberOfColors = 1,
                Padding = new Padding(12),
                NotifyParentOnMouseInput = false
            };
            // Sized to its own text and not stretched horizontally; its initial text matches the
            // default the outer control also assigns.
            mFilterPrompt = new LightVisualElement
            {
                Text = UIControls.DefaultFilterPrompt,
                AutoSizeMode = RadAutoSizeMode.WrapAroundChildren,
                StretchHorizontally = false,
                Alignment = ContentAlignment.MiddleLeft
            };
            mStackLayout.Children.Add(mFilterPrompt);

            // Hosted through RadHostItem because it is a control, not a visual element.
            mFilterTextBox = new RadTextBoxControl
            {
                BackColor = Color.White
            };
            // Unsubscribed in DisposeManagedResources.
            mFilterTextBox.TextChanged += OnFilterTextChanged;
            mTextBoxHost = new RadHostItem(mFilterTextBox)
            {
                StretchVertically = false
            };
            mStackLayout.Children.Add(mTextBoxHost);

            mPanel = new RadPanelElement();
            mPanel.Children.Add(mStackLayout);
            // Only marks the panel as top-docked; it joins the popup layout when OnLoaded inserts
            // it into the list element's parent.
            Telerik.WinControls.Layouts.DockLayoutPanel.SetDock(mPanel, Telerik.WinControls.Layouts.Dock.Top);
        }

        /// <summary>
        /// Refreshing the data layer re-evaluates Filter for every item. The null-conditionals skip
        /// the call if the list or its data layer is absent, and any exception is logged instead of
        /// escaping the TextChanged handler.
        /// </summary>
        private void InvokeRowFilter()
        {
            try
            {
                ListElement?.DataLayer?.Refresh();
            }
            catch (Exception exception)
            {
                ExceptionHelper.LogAndDebug(exception);
            }
        }

        /// <summary>
        /// A null, empty or whitespace-only filter shows every item. Otherwise the item text must
        /// contain the filter as an ordinal, case-insensitive substring, and the filter is not
        /// trimmed. For example, "ab" matches "Cab" and "ABC", while " ab" requires a leading
        /// space. An item with null text is treated as empty, so it is hidden by any non-blank
        /// filter.
        /// </summary>
        private bool IsListItemVisible(RadListDataItem item)
        {
            string filterText = mFilterTextBox?.Text;
            if (string.IsNullOrWhiteSpace(filterText))
            {
                return true;
            }

            string itemText = item?.Text ?? string.Empty;
            return itemText.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) > -1;
        }

        #endregion

        #region Event processors

        /// <summary>
        /// The panel is inserted first among the list element's siblings, and the Contains check
        /// stops a second insert if loading repeats. If Parent is null, the comparison with false
        /// is false, so nothing is inserted.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            if (ListElement.Parent?.Children?.Contains(mPanel) == false)
            {
                ListElement.Parent.Children.Insert(0, mPanel);
            }
        }

        /// <summary>
        /// Only raises the base popup height, never lowers it or changes the width. The minimum is
        /// the larger of 120 and the panel's desired height plus two item heights, rounded up. For
        /// example, a 50 panel with 20 items gives 90, so the result is 120, while a 100 panel
        /// gives 140. If anything throws, the popup falls back to 120 by 120 and the error is
        /// logged.
        /// </summary>
        protected override Size GetPopupSize(RadPopupControlBase popup, bool measure)
        {
            const int sMinHeight = 120;
            Size result;
            try
            {
                int itemHeight = ListElement.ItemHeight;
                int popupMinHeight = Math.Max(sMinHeight, (int)Math.Ceiling((mPanel.DesiredSize.Height + itemHeight * 2)));
                result = base.GetPopupSize(popup, measure);
                if (result.Height < popupMinHeight)
                {
                    result.Height = popupMinHeight;
                }
            }
            catch (Exception exception)
            {
                result = new Size(sMinHeight, sMinHeight);
                ExceptionHelper.LogAndDebug(exception);
            }
            return result;
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Detaches the filter handler before base disposal so text changes stop reaching this
        /// element.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (mFilterTextBox != null)
            {
                mFilterTextBox.TextChanged -= OnFilterTextChanged;
            }
            base.DisposeManagedResources();
        }

        /// <summary>
        /// Re-filters on every text change, including each keystroke.
        /// </summary>
        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            InvokeRowFilter();
        }

        /// <summary>
        /// Replaces the default visual item with one that can ask this element about overlap.
        /// </summary>
        private void OnCreatingVisualItem(object sender, CreatingVisualListItemEventArgs e)
        {
            e.VisualItem = new FilterableListVisualItem(this);
        }

        #endregion

        #region Subclasses

        /// <summary>
        /// List item that skips drawing itself wherever it would cover the filter panel.
        /// </summary>
        private class FilterableListVisualItem : RadListVisualItem
        {
            private FilterableDropDownListElement mDropDown;

            public FilterableListVisualItem(FilterableDropDownListElement dropDown)
            {
                mDropDown = dropDown;
            }

            protected override Type ThemeEffectiveType => typeof(RadListVisualItem);

            protected override void DisposeManagedResources()
            {
                // Drops the back-reference on dispose; after that, PaintElement treats the item as
                // overlapping and draws nothing.
                mDropDown = null;
                base.DisposeManagedResources();
            }
            protected override void PaintElement(Telerik.WinControls.Paint.IGraphics graphics, float angle, SizeF scale)
            {
                // Paints nothing when the item intersects the filter panel, or when it has no
                // owning element, because a null result defaults to true. Items under the panel
                // are therefore not drawn over the prompt and text box.
                if (mDropDown?.IsOverlapping(this) ?? true)
                {
                    return;
                }
                base.PaintElement(graphics, angle, scale);
            }
        }

        #endregion
    }
}
