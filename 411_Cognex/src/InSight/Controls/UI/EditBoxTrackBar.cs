namespace Cognex.InSight.Controls.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Data;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.Enumerations;
    using System.ComponentModel;

    /// <summary>
    /// A TrackBar with editboxes.
    /// </summary>
    public partial class EditBoxTrackBar : UserControl, ICognexControl
    {
        /// <summary>
        /// Fixed editor size, shared by layout and overlap resolution.
        /// </summary>
        static readonly Size sEditorSize = new Size(32, 18);

        RadPanelElement mPanel;

        /// <summary>
        /// All editor updates are deferred, so a burst of track bar events leads to a single
        /// rebuild, layout or text refresh.
        /// </summary>
        DeferredAction mEnsureEditors;
        DeferredAction mPositionEditors;
        DeferredAction mUpdateEditorText;
        int mDecimalPlaces;
        string mStringFormat = @"N0";

        /// <summary>
        /// Initializes a new instance of the <see cref="EditBoxTrackBar"/> class.
        /// </summary>
        public EditBoxTrackBar()
        {
            InitializeComponent();
            InterceptArrowKeys = true;
            mEnsureEditors = new DeferredAction(EnsureEditors);
            mPositionEditors = new DeferredAction(PositionEditors);
            mUpdateEditorText = new DeferredAction(UpdateEditorText);

            trackBarElement.LabelStyle = TrackBarLabelStyle.None;
            trackBarElement.TickStyle = TickStyles.None;
            mPanel = new RadPanelElement();
            mPanel.MinSize = new Size(0, 20);
            mPanel.CanFocus = true;
            // The new panel has no children yet. This call is only needed by Dispose, which also
            // uses it.
            DisposePanelChildren();
            // Editors live in the scale container above the slide area.
            trackBarElement.TrackBarElement.BodyElement.ScaleContainerElement.Children.Add(mPanel);
            trackBarElement.TrackBarElement.BodyElement.IndicatorContainerElement.ChildrenChanged += trackBarElementIndicatorContainerElement_ChildrenChanged;
            trackBarElement.ValueChanged += trackBarElement_ValueChanged;
            trackBarElement.Ranges.CollectionChanged += trackBarElementRanges_CollectionChanged;
            mEnsureEditors.Invoke();
        }

        /// <summary>
        /// Gets or sets a minimum value for the trackbar position
        /// </summary>
        [Description("Gets or sets a minimum value for the trackbar position")]
        [Browsable(true)]
        [global::System.ComponentModel.Category("Behavior")]
        [DefaultValue(0.0f)]
        public float Minimum
        {
            get { return trackBarElement.Minimum; }
            set { trackBarElement.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets a maximum value for the trackbar position
        /// </summary>
        [Description("Gets or sets a maximum value for the trackbar position")]
        [global::System.ComponentModel.Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(20.0f)]
        public float Maximum
        {
            get { return trackBarElement.Maximum; }
            set { trackBarElement.Maximum = value; }
        }

        /// <summary>
        /// The float value that represents a position in trackbar.
        /// </summary>
        [Browsable(true)]
        [global::System.ComponentModel.Category("Behavior")]
        [Description("Gets or Sets TrackBar's value")]
        [DefaultValue(0.0f)]
        public float Value
        {
            get { return trackBarElement.Value; }
            set { trackBarElement.Value = value; }
        }

        /// <summary>
        /// Gets or Sets the Mode of the TrackBar
        /// </summary>
        [Description("Gets or Sets the Mode of the TrackBar")]
        [Browsable(true)]
        [DefaultValue(TrackBarRangeMode.SingleThumb)]
        public TrackBarRangeMode TrackBarMode
        {
            get { return trackBarElement.TrackBarMode; }
            set { trackBarElement.TrackBarMode = value; }
        }

        /// <summary>
        /// Gets the Range collection
        /// </summary>
        [Description("Gets the Range collection")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TrackBarRangeCollection Ranges
        {
            get { return trackBarElement.Ranges; }
        }

        /// <summary>
        /// Gets or Sets whether the SlideArea should be visible
        /// </summary>
        [Description("Gets or Sets whether the SlideArea should be visible")]
        [Browsable(true)]
        [DefaultValue(true)]
        [global::System.ComponentModel.Category("Appearance")]
        public bool ShowSlideArea
        {
            get { return trackBarElement.ShowSlideArea; }
            set { trackBarElement.ShowSlideArea = value; }
        }

        /// <summary>
        /// Occurs when the value of the controls changes
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        [Description("Occurs when the value of the controls changes")]
        public event EventHandler ValueChanged
        {
            add { trackBarElement.ValueChanged += value; }
            remove { trackBarElement.ValueChanged -= value; }
        }

        /// <summary>
        /// Gets or Sets whether the EditBox area should be visible
        /// </summary>
        [Description("Gets or Sets whether the EditBox area should be visible")]
        [Browsable(true)]
        [DefaultValue(true)]
        [global::System.ComponentModel.Category("Appearance")]
        public bool ShowEditBoxArea
        {
            get { return mPanel.Visibility == ElementVisibility.Visible; }
            set { mPanel.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }

        /// <summary>
        /// Gets or Sets the decimal places used when displaying values in the edit boxes
        /// </summary>
        [Description("Gets or Sets the decimal places used when displaying values in the edit boxes")]
        [Browsable(true)]
        [DefaultValue(0)]
        [global::System.ComponentModel.Category("Appearance")]
        public int DecimalPlaces
        {
            get { return mDecimalPlaces; }
            set
            {
                if (mDecimalPlaces != value)
                {
                    // Negative values are clamped to 0. Because the comparison uses the raw value,
                    // setting -1 again reruns the update.
                    mDecimalPlaces = Math.Max(0, value);
                    // For example, 2 gives "N2", so 3.14159 is shown as "3.14" using the current
                    // culture.
                    mStringFormat = string.Format(@"N{0}", mDecimalPlaces);
                    mUpdateEditorText.Invoke();
                }
            }
        }

        /// <summary>
        /// Gets or Sets if the TrackBar should respond to arrow keys
        /// </summary>
        [Browsable(true)]
        [Description("Gets or Sets if the TrackBar should respond to arrow keys")]
        [DefaultValue(true)]
        [global::System.ComponentModel.Category("Behavior")]
        public bool InterceptArrowKeys
        {
            get; set;
        }

        void DisposeElement(DisposableObject item) { item.Dispose(); }

        void DisposePanelChildren()
        {
            var children = mPanel.Children.ToArray();
            if(children.Length > 0)
            {
                // Children are removed before they are disposed so the panel never holds a
                // disposed element.
                Array.ForEach(children, c => mPanel.Children.Remove(c));
                Array.ForEach(children, DisposeElement);
                Array.Clear(children, 0, children.Length);
            }
        }

        void EnsureEditors()
        {
            // In single-thumb mode the first thumb gets no editor. In Range mode every thumb gets
            // one.
            var thumbs = from a in trackBarElement.TrackBarElement.BodyElement.IndicatorContainerElement.Children.OfType<TrackBarIndicatorElement>().SelectMany(indicator => indicator.Children.OfType<TrackBarThumbElement>(), (indicator, thumb) => new { indicator, thumb })
                         where !a.thumb.IsFirst || TrackBarMode == TrackBarRangeMode.Range
                         select a.thumb;

            // Iterate through children of parent and update the associated thumbs. Create
            // and add editors as necessary.
            int index = 0;
            foreach (var t in thumbs)
            {
                EditBoxEditorElement e;
                if (index == mPanel.Children.Count)
                {
                    e = new EditBoxEditorElement()
                    {
                        MinSize = sEditorSize,
                        MaxSize = sEditorSize,
                        TextAlign = HorizontalAlignment.Center,
                        Multiline = false,
                        AcceptsReturn = false,
                        AcceptsTab = false
                    };
                    mPanel.Children.Add(e);
                }
                else
                {
                    // Editors are reused by position. The panel holds only EditBoxEditorElement
                    // children.
                    e = mPanel.Children[index] as EditBoxEditorElement;
                }
                e.Thumb = t;
                index++;
            }

            // The index now points to the first item that's not needed. Remove all
            // unused editors.
            while (index < mPanel.Children.Count)
            {
                var e = mPanel.Children[index] as EditBoxEditorElement;
                e.Thumb = null;
                mPanel.Children.RemoveAt(index);
                // Surplus editors are detached from their thumbs before disposal so no thumb event
                // reaches a disposed editor.
                DisposeElement(e);
            }

            // The editors have been created and/or modified now. Reposition them
            mPositionEditors.Invoke();
        }

        /// <summary>
        /// Centers each editor over its thumb, clamps it to the panel, then spreads out any
        /// overlapping editors.
        /// </summary>
        void PositionEditors()
        {
            int min = 0;
            // The panel spans 0 to Width-1. Editors are clamped so that X lies in [0, max-32].
            int max = mPanel.Size.Width - 1;
            var entries = new List<EditBoxEditorElementEntry>();
            foreach (EditBoxEditorElement editor in mPanel.Children)
            {
                // Start with the current thumb position and editor size
                var thumb = editor.Thumb;
                var pt = thumb.LocationToControl();

                // Initial bounds are centered on the thumb above the slide area, clipped
                // against the panel
                pt.X += thumb.ThumbSize.Width / 2;
                pt.X -= sEditorSize.Width / 2;
                // For example, with a panel 200 wide, a thumb at 190 gives X = min(190, 199-32) =
                // 167.
                pt.X = Math.Max(min, Math.Min(pt.X, max - sEditorSize.Width));
                entries.Add(new EditBoxEditorElementEntry(editor, new RectangleF(pt, sEditorSize)));
                editor.Text = thumb.GetRangeValue().ToString(mStringFormat);
            }
            // With multiple editors, we must check for overlap and attempt
            // to resolve it.
            if (entries.Count > 1)
            {
                AdjustEditors(entries, ref min, ref max);
            }
            entries.ForEach(e => e.Arrange());
        }

        /// <summary>
        /// Entries are processed left to right. A locked entry has reached its final position and
        /// is not moved again by later pairs.
        /// </summary>
        void AdjustEditors(List<EditBoxEditorElementEntry> entries, ref int leftEdge, ref int rightEdge)
        {
            // Sort entries using left edge
            entries.Sort((a, b) => a.Bounds.X.CompareTo(b.Bounds.X));

            // Lock the left-most or right-most editors (whichever one is
            // already against an edge).
            var first = entries.First();
            var last = entries.Last();
            // An editor clamped against an edge cannot move, so it is locked, and its neighbour is
            // pushed away from it.
            if (first.Bounds.Left == leftEdge)
            {
                first.Locked = true;

                // Check for overlaps
                int next = 1;
                if (next < entries.Count)
                {
                    var a = entries[next];
                    float delta = a.Bounds.Left - first.Bounds.Right;
                    if (delta < 0)
                    {
                        // The overlap is negative here, so -delta moves the neighbour to the
                        // right.
                        a.Bounds.Offset(-delta, 0);
                        a.Locked = true;
                    }
                }
            }
            else if (last.Bounds.Right == rightEdge)
            {
                last.Locked = true;
                var prev = entries.Count - 2;
                if (prev > -1)
                {
                    var a = entries[prev];
                    float delta = a.Bounds.Right - last.Bounds.Left;
                    // A positive delta here is the overlap, which moves the previous editor to the
                    // left.
                    if (delta > 0)
                    {
                        a.Bounds.Offset(-delta, 0);
                        a.Locked = true;
                    }
                }
            }

            // Iterate through the sorted list of editors, calculate overlap between pairs
            // and attempt to accomodate the editors within the available space.
            for (int index = 1; index < entries.Count; ++index)
            {
                var a = entries[index - 1];
                var b = entries[index];

                // If both are already locked, these editors cannot be adjusted.
                if (a.Locked && b.Locked)
                {
                    continue;
                }

                // Calculate the amount of overlap
                float overlap = 0.0f;
                // The second test repeats the first, so only real overlaps give a nonzero amount.
                // Editors that are only close are left alone.
                if (a.RightEdge > b.LeftEdge)
                {
                    overlap = a.RightEdge - b.LeftEdge;
                }
                else if (b.LeftEdge < a.RightEdge)
                {
                    overlap = a.RightEdge - b.LeftEdge;
                }
                if (overlap == 0.0f)
                {
                    continue;
                }

                // Determine amount to adjust each of a and b.
                float half = 0.5f * overlap;

                // Adjust each editor by the nominal amount, taking into account
                // neighbors.
                if (a.Locked && !b.Locked)
                {
                    // a is locked, we need to adjust b by the entire overlap
                    // and lock it.
                    b.Offset(overlap, 0);
                    b.Locked = true;
                    continue;
                }
                if (!a.Locked && b.Locked)
                {
                    // b is locked, we need to adjust a instead of b.
                    a.Offset(-overlap, 0);
                    a.Locked = true;
                    continue;
                }

                // Both a and b are unlocked, we can adjust both a and b. If we were to adjust only
                // a and b by half the overlap, one or both would need to exceed the available space
                // which is not permitted. Therefore, we adjust a by half the overlap first and
                // then force it to fit within the bounds and adjust b by whatever is left from the
                // overlap.
                a.Offset(-half, 0.0f);
                // a is split half and half, but it may not go below 0. Whatever it could not take
                // is added to b. For example, an overlap of 10 with a.X = 2 moves a by 2 and b by
                // 8.
                float amount = a.Bounds.X;
                a.Bounds.X = Math.Max(0.0f, a.Bounds.X);
                amount = a.Bounds.X - amount;
                b.Offset(overlap - (half - amount), 0.0f);
                // b may not go past the right edge either. Whatever it could not take moves a
                // further to the left, again not below 0.
                float excess = b.Bounds.Right - rightEdge;
                if (excess > 0.0f)
                {
                    b.Offset(-excess, 0.0f);
                    a.Offset(-excess, 0.0f);
                    a.Bounds.X = Math.Max(0.0f, a.Bounds.X);
                }
                b.Locked = true;
                a.Locked = true;
            }
        }

        void UpdateEditorText()
        {
            foreach (EditBoxEditorElement editor in mPanel.Children)
            {
                var thumb = editor.Thumb;
                if (thumb != null)
                {
                    editor.Text = thumb.GetRangeValue().ToString(mStringFormat);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                trackBarElement.TrackBarElement.BodyElement.IndicatorContainerElement.ChildrenChanged -= trackBarElementIndicatorContainerElement_ChildrenChanged;
                trackBarElement.ValueChanged -= trackBarElement_ValueChanged;
                trackBarElement.Ranges.CollectionChanged -= trackBarElementRanges_CollectionChanged;
                if (mPanel != null)
                {
                    DisposePanelChildren();
                    mPanel.Dispose();
                    mPanel = null;
                }
                if (mEnsureEditors != null)
                {
                    mEnsureEditors.Dispose();
                    mEnsureEditors = null;
                }
                if (mPositionEditors != null)
                {
                    mPositionEditors.Dispose();
                    mPositionEditors = null;
                }
                if (mUpdateEditorText != null)
                {
                    mUpdateEditorText.Dispose();
                    mUpdateEditorText = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Size changes can arrive while the base constructor runs, before the deferred actions
            // exist.
            if (mPositionEditors != null)
            {
                mPositionEditors.Invoke();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool processed = false;
            if (InterceptArrowKeys)
            {
                // While an editor has focus, arrow keys move its caret instead of the thumb.
                var focused = mPanel.Children.Any(c => c.ContainsFocus);
                if (!focused)
                {
                    if (keyData == Keys.Left || keyData == Keys.Down)
                    {
                        trackBarElement.TrackBarElement.LeftButton.PerformClick();
                        processed = true;
                    }
                    else if (keyData == Keys.Right || keyData == Keys.Up)
                    {
                        trackBarElement.TrackBarElement.RightButton.PerformClick();
                        processed = true;
                    }
                }
            }
            if (processed)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        void trackBarElementIndicatorContainerElement_ChildrenChanged(object sender, ChildrenChangedEventArgs e)
        {
            mEnsureEditors.Invoke();
        }

        void trackBarElement_ValueChanged(object sender, EventArgs e)
        {
            mPositionEditors.Invoke();
        }

        void trackBarElementRanges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only changes to a range's value move thumbs. Other collection changes are handled
            // through indicator ChildrenChanged.
            if (e.Action == NotifyCollectionChangedAction.ItemChanged)
            {
                mPositionEditors.Invoke();
            }
        }
    }

    /// <summary>
    /// Working layout state for one editor during overlap resolution.
    /// </summary>
    class EditBoxEditorElementEntry
    {
        public EditBoxEditorElement Editor;
        /// <summary>
        /// This is a field, not a property, so Bounds.Offset changes the stored rectangle rather
        /// than a copy.
        /// </summary>
        public RectangleF Bounds;
        public bool Locked;

        public float LeftEdge { get { return Bounds.Left; } }
        public float RightEdge { get { return Bounds.Right; } }

        public EditBoxEditorElementEntry(EditBoxEditorElement editor, RectangleF bounds)
        {
            Editor = editor;
            Bounds = bounds;
        }
        public void Offset(float dx, float dy)
        {
            Bounds.Offset(dx, dy);
        }
        public void Arrange()
        {
            // DesiredBoundsSet makes later arrange passes keep these bounds.
            Editor.DesiredBounds = Bounds;
            Editor.DesiredBoundsSet = true;
            Editor.Arrange(Bounds);
        }
    }
}
