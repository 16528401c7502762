/*
 * Shows a job result history as a row of small result indicators to the right of a text area, with
 * a running switch and a two-half filter switch next to them and an optional error icon at the far
 * right edge. When a history subject is set, the control subscribes to its change events and
 * unsubscribes from the previous subject first. Those events reuse, create or remove indicators
 * through RefreshIndicators, and size and place them through LayoutIndicators. Clicking an
 * indicator checks it, unchecks the others, makes its record the subject's current item and sets
 * the control's own Checked. Indicator bitmaps are cached in static tables shared by all
 * indicators and are dropped whenever the indicator size changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// Allows the user to view a history of job results and to select
    /// which past result is the current one.
    /// </summary>
    public class CogJobResultHistoryEdit : CogEditControlBase
    { 
        /// <summary>
        /// Designer component container; Dispose disposes it only when it is non-null.
        /// </summary>
        private System.ComponentModel.Container components;
        
        /// <summary>
        /// Construction
        /// </summary>
        public CogJobResultHistoryEdit() : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Raised through OnCurrentResultChanged whenever the subject fires CurrentItemChanged.
        /// </summary>
        public event EventHandler CurrentResultChanged;

        /// <summary>
        /// CogUserResultIndicator controls in queue order: element i shows the i-th record of the
        /// subject's CurrentQueueViewer. Subject_CurrentItemIndexChanged indexes this list directly
        /// with CurrentItemIndex.
        /// </summary>
        ArrayList _leds = new ArrayList();
        bool _checked;
        /// <summary>
        /// Created lazily by LayoutIndicators, and only once at least one indicator exists.
        /// </summary>
        CogHistoryQueueRunningSwitch _flow;
        /// <summary>
        /// Designer-created picture box that stays invisible; OnPaint uses only its Image to draw
        /// the error icon.
        /// </summary>
        PictureBox _errorIndicator;
        /// <summary>
        /// Created lazily on the first LayoutIndicators call. Its Left edge sets the width of
        /// TextArea.
        /// </summary>
        CogHistoryQueueFilterSwitch _filter;
        bool _errorIconVisible;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer container; the base class is always
            // called.
            if (disposing)
                if (components != null)
                    components.Dispose();
            
            // always call base class method
            base.Dispose(disposing);
        }

        /// <summary>
        /// If set, an error icon appears at the right edge of the control
        /// </summary>
        public bool ErrorIconVisible
        {
            get
            {
                return _errorIconVisible;
            }
            set
            {
                // Only a real change repaints, and only the square error icon area is invalidated.
                if (_errorIconVisible != value)
                {
                    _errorIconVisible = value;
                    Invalidate(ErrorIconArea);
                }
            }
        }

        public new ICogJobResultHistory Subject
        {
            get
            {
                // The base subject is cast to ICogJobResultHistory, so a base subject of any other
                // type makes this getter throw InvalidCastException.
                return (ICogJobResultHistory)base.GetSubject();
            }
            set
            {
                base.SetSubject(value);
            }
        }

        /// <summary>
        /// The result whose data is currently displayed
        /// </summary>
        public ICogRecord CurrentResult
        {
            get
            {
                // Forwards to the subject's CurrentItem with no null check, so both accessors need
                // a non-null Subject.
                return Subject.CurrentItem;
            }
            set
            {
                Subject.CurrentItem = value;
            }
        }

        /// <summary>
        /// Indicates whether the control is placed in a checked, or pressed,
        /// state.  When the value is true, the control is in a checked state.
        /// </summary>
        public bool Checked
        {
            get
            {
              return _checked;
            }
            set
            {
                // Setting the current value again raises no events. CheckedChanging handlers may
                // cancel the change; if one does, _checked keeps its old value and CheckedChanged
                // is not raised.
                if (value != _checked)
                {
                    // Provide a checking mechanism.  Normally this event
                    // should not be cancelled.
                    CancelEventArgs arg = new CancelEventArgs(false);
                    OnCheckedChanging(arg);
                    if (arg.Cancel == false)
                    {
                      _checked = value;
                      OnCheckedChanged();
                    }
                }
            }
        }

        public event CancelEventHandler CheckedChanging;
        public event System.EventHandler CheckedChanged;
        public event System.EventHandler ErrorIconClicked;

        /// <summary>
        /// Called when the user clicks on the error icon
        /// </summary>
        protected virtual void OnErrorIconClicked()
        {
            if (ErrorIconClicked != null)
            {
                ErrorIconClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when the user clicks on the control
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // EventArgs carries no location, so the cursor position is read and mapped into client
            // coordinates to hit-test the error icon.
            Point pt = PointToClient(Cursor.Position);

            if (_errorIconVisible)
            {
                // The error icon is hit-tested only while it is drawn; a click elsewhere just
                // raises the normal Click.
                if (ErrorIconArea.Contains(pt))
                {
                    OnErrorIconClicked();
                }
            }
            // Click is always raised, including for error icon clicks. Child_Click also routes
            // indicator and switch clicks through this method.
            base.OnClick(e);
        }


        /// <summary>
        /// Called when the subject is about to change
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e)
        {
            // Handlers are removed from the old subject before it is replaced. Removing with a new
            // delegate works because delegates compare equal when they have the same target and
            // method.
            base.OnSubjectChanging(e);
            if (Subject != null)
            {
                Subject.CurrentItemChanged -= new EventHandler(Subject_CurrentItemChanged);
                Subject.CurrentItemIndexChanged -= new EventHandler(Subject_CurrentItemIndexChanged);
                Subject.CurrentQueueChanged -= new EventHandler(Subject_CurrentQueueChanged);
                Subject.LatestQueueItemChanged -= new EventHandler(Subject_LatestQueueItemChanged);
                Subject.QueueItemsChanged -= new EventHandler(Subject_QueueItemsChanged);
            }
        }

        /// <summary>
        /// Called when the subject has changed.
        /// </summary>
        protected override void OnSubjectChanged(EventArgs e)
        {
            // Handlers are attached to the new subject so that queue and current-item changes
            // drive the indicators.
            if (Subject != null)
            {
                Subject.CurrentItemChanged += new EventHandler(Subject_CurrentItemChanged);
                Subject.CurrentItemIndexChanged += new EventHandler(Subject_CurrentItemIndexChanged);
                Subject.CurrentQueueChanged += new EventHandler(Subject_CurrentQueueChanged);
                Subject.LatestQueueItemChanged += new EventHandler(Subject_LatestQueueItemChanged);
                Subject.QueueItemsChanged += new EventHandler(Subject_QueueItemsChanged);
            }

            // The switches exist only after LayoutIndicators has run; until then they take Subject
            // when LayoutIndicators creates them.
            if (_filter != null)
            {
                _filter.Subject = Subject;
            }
            if (_flow != null)
            {
                _flow.Subject = Subject;
            }

            // Reuses, creates or removes indicators to match the new subject's current queue, and
            // removes all of them when the subject is null.
            RefreshIndicators();

            base.OnSubjectChanged(e);
        }

        /// <summary>
        /// Called when the background needs to be painted.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Rectangle clipRectangle = pevent.ClipRectangle;

            // With a non-default BackColor, only the text area gets BackColor, and the indicator
            // strip is filled with the system control colour to match the BackColor given to the
            // child controls.
            if (BackColor != SystemColors.Control)
            {
                Rectangle textArea = TextArea;
                textArea.Intersect(pevent.ClipRectangle);

                using (Brush brush = new SolidBrush(BackColor))
                {
                    pevent.Graphics.FillRectangle(brush, textArea);
                }

                Rectangle indicatorArea = ClientRectangle;
                // The indicator strip starts where TextArea ends. For example, Width 384 with the
                // filter at Left 156 gives a strip at x 156 that is 228 pixels wide.
                indicatorArea.X = TextArea.Width;
                indicatorArea.Width -= TextArea.Width;
                indicatorArea.Intersect(pevent.ClipRectangle);

                pevent.Graphics.FillRectangle(SystemBrushes.Control, indicatorArea);
            }
            else
            {
                base.OnPaintBackground(pevent);
            }
        }

        /// <summary>
        /// Called when the control has resized
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Child sizes follow Height and positions follow Width, so every resize re-runs the
            // layout and repaints.
            LayoutIndicators();
            Invalidate();
        }

        /// <summary>
        /// Called when the control needs to be rendered.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);

            // Text is clipped to TextArea, so nothing is drawn once the filter switch sits at or
            // beyond the left edge.
            float width = TextArea.Width;
            if (width > 0)
            {
                SizeF stringSize = e.Graphics.MeasureString(Text, Font);
                // Centres the text vertically. For example, Height 24 and a text height of 13 give
                // y = 12 - 6.5 = 5.5.
                float y = (float)(Height / 2.0 - stringSize.Height / 2.0);

                Color foreColor = (Enabled) ? ForeColor : SystemColors.GrayText;
                using (Brush brush = new SolidBrush(foreColor))
                {
                    e.Graphics.DrawString(Text, Font, brush, new RectangleF(0, y, width, stringSize.Height));
                }
            }

            if (_errorIconVisible)
            {
                // The icon image is scaled into the Height-by-Height square at the right edge,
                // which LayoutIndicators leaves free.
                e.Graphics.DrawImage(_errorIndicator.Image, ErrorIconArea);
            }
        }

        /// <summary>
        /// Called just before Checked is about to change
        /// </summary>
        protected virtual void OnCheckedChanging(CancelEventArgs e)
        {
            if (CheckedChanging != null)
                CheckedChanging(this, e);
        }

        /// <summary>
        /// Called when Checked has changed
        /// </summary>
        protected virtual void OnCheckedChanged()
        {
            if (CheckedChanged != null)
                CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when CurrentResult has changed
        /// </summary>
        protected virtual void OnCurrentResultChanged()
        {
            if (CurrentResultChanged != null)
                CurrentResultChanged(this, EventArgs.Empty);
        }
  
        private Rectangle TextArea
        {
            get
            {
                // Runs from the left edge to the filter switch, or across the full width before
                // the filter exists.
                return new Rectangle(0, 0, (_filter != null) ? _filter.Left : Width, Height);
            }
        }

        private Rectangle ErrorIconArea
        {
            get
            {
                // A square as tall as the control at its right edge. For example, Width 384 and
                // Height 24 give (360, 0, 24, 24), the same place the designer gives the picture
                // box.
                return new Rectangle(Width - Height, 0, Height, Height);
            }
        }

        /// <summary>
        /// Places children from right to left: the newest indicator just left of the error icon
        /// square, then the running switch, then the remaining indicators. The filter's position
        /// comes from a fixed slot width, not from where the last indicator ended. For example,
        /// Height 24, Width 384 and MaxQueueLength 5 put the first indicator at 336, the flow
        /// switch at 312, later indicators at 288, 264 and so on, and the filter at 384 - 24 - 204
        /// = 156.
        /// </summary>
        private void LayoutIndicators()
        {
            int filterWidth = Height * 2;
            int flowWidth = (int)(Height / 2.0);
            int unrunAreaWidth = Height;
            // Slot width reserved for the queue. With Height 24 it is 24 + 12 + 48 = 84 before
            // queue slots are added.
            int queueSliderWidth = unrunAreaWidth + flowWidth + filterWidth;
            if (Subject != null)
                queueSliderWidth += Subject.MaxQueueLength * Height;

            int left = Width - Height;
            IEnumerator e = _leds.GetEnumerator();

            // Only the first (newest) indicator is placed before the running switch, which
            // separates it from the older ones.
            if (e.MoveNext())
            {
                CogUserResultIndicator led = (CogUserResultIndicator)e.Current;
                led.Size = new Size(Height, Height);
                left -= led.Width;
                led.Left = left;

                if (_flow == null)
                {
                    _flow = new CogHistoryQueueRunningSwitch();
                    _flow.Subject = Subject;
                    _flow.BackColor = SystemColors.Control;
                    // Child clicks are forwarded to this control's OnClick, so the error icon hit
                    // test and the Click event see them.
                    _flow.Click += new EventHandler(Child_Click);
                    Controls.Add(_flow);
                }

                _flow.Size = new Size(unrunAreaWidth, Height);
                left -= unrunAreaWidth;
                _flow.Left = left;
            }

            while (e.MoveNext())
            {
                CogUserResultIndicator led = (CogUserResultIndicator)e.Current;
                led.Size = new Size(Height, Height);
                left -= led.Width;
                led.Left = left;
            }

            if (_filter == null)
            {
                _filter = new CogHistoryQueueFilterSwitch();
                _filter.Subject = Subject;
                _filter.BackColor = SystemColors.Control;
                _filter.Click += new EventHandler(Child_Click);
                Controls.Add(_filter);
            }
            _filter.Size = new Size(filterWidth, Height);
            // The filter's position depends only on Width, Height and MaxQueueLength, not on the
            // loop above.
            left = Width - Height - queueSliderWidth;
            _filter.Left = left;
        }

        /// <summary>
        /// Walks the subject's current queue and _leds side by side, giving each existing indicator
        /// the next record and checking it when that record is the subject's CurrentItem. If the
        /// queue has more records than indicators, it creates indicators for the rest, starting
        /// with the record the loop stopped on, and lays them out again. Otherwise it removes and
        /// disposes the indicators left over past the last record, which is all of them when the
        /// subject is null.
        /// </summary>
        private void RefreshIndicators()
        {
            IEnumerator enumerator = (Subject != null) ? Subject.CurrentQueueViewer.GetEnumerator() : null;
            // The as-cast yields null for enumerators that are not disposable or when there is no
            // subject, and using accepts a null resource.
            using (enumerator as IDisposable)
            {
                IEnumerator leds = _leds.GetEnumerator();

                bool leftoverItems = false;
                if (Subject != null)
                {
                    while (enumerator.MoveNext())
                    {
                        if (leds.MoveNext())
                        {
                            CogUserResultIndicator led = (CogUserResultIndicator)leds.Current;
                            ICogRecord record = (ICogRecord)enumerator.Current;
                            led.Subject = record;
                            // Reference comparison: only the very same record object as
                            // CurrentItem is checked.
                            led.Checked = (record == Subject.CurrentItem);
                        }
                        else
                        {
                            // The enumerator still points at the record that found no indicator;
                            // the do-while below handles it first.
                            leftoverItems = true;
                            break;
                        }
                    }
                }

                if (leftoverItems)
                {
                    // A do-while, because the enumerator has already been advanced onto the first
                    // record that needs a new indicator.
                    do
                    {
                        ICogRecord record = (ICogRecord)enumerator.Current;
                        CogUserResultIndicator led = new CogUserResultIndicator();
                        led.Subject = (ICogRecord)enumerator.Current;
                        led.Checked = (record == Subject.CurrentItem);
                        led.BackColor = SystemColors.Control;

                        _leds.Add(led);

                        led.Click += new EventHandler(Child_Click);
                        led.CheckedChanging += new CancelEventHandler(led_CheckedChanging);
                        led.CheckedChanged += new EventHandler(led_CheckedChanged);
                        Controls.Add(led);
                    } while (enumerator.MoveNext());

                    // The layout is recalculated only when indicators were added; removing
                    // indicators leaves the positions unchanged.
                    LayoutIndicators();
                }
                else
                {
                    // The remaining indicators are copied first, because removing items from an
                    // ArrayList while enumerating it makes the enumerator throw
                    // InvalidOperationException.
                    ArrayList deleteList = new ArrayList();
                    while (leds.MoveNext())
                    {
                        deleteList.Add(leds.Current);
                    }

                    foreach (CogUserResultIndicator led in deleteList)
                    {
                        _leds.Remove(led);
                        // Handlers are detached before disposal, so the disposed indicator keeps
                        // no link back to this control.
                        led.Click -= new EventHandler(Child_Click);
                        led.CheckedChanging -= new CancelEventHandler(led_CheckedChanging);
                        led.CheckedChanged -= new EventHandler(led_CheckedChanged);
                        Controls.Remove(led);
                        led.Dispose();
                    }
                }
            }
        }

        private Color GetResultColor(int index)
        {
            // The index must lie between 0 and _leds.Count - 1; any other value throws.
            if (index < 0 || index >= _leds.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return ((CogUserResultIndicator)_leds[index]).StatusColor;
        }

        private static CogRunStatus GetRunStatus(ICogRecord record)
        {
            if (record == null)
                throw new ArgumentNullException("record");

            // The status comes from the record's "RunStatus" sub-record. The result is null when
            // that sub-record is missing or its content is not a CogRunStatus.
            ICogRecord statusRecord = record.SubRecords["RunStatus"];
            if (statusRecord == null)
                return null;
            return statusRecord.Content as CogRunStatus;
        }

        #region Windows.Forms Auto-generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogJobResultHistoryEdit));
            this._errorIndicator = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // _errorIndicator
            // 
            this._errorIndicator.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._errorIndicator.Image = ((System.Drawing.Image)(resources.GetObject("_errorIndicator.Image")));
            this._errorIndicator.Location = new System.Drawing.Point(360, 2);
            this._errorIndicator.Name = "_errorIndicator";
            this._errorIndicator.Size = new System.Drawing.Size(23, 21);
            this._errorIndicator.TabIndex = 0;
            this._errorIndicator.TabStop = false;
            this._errorIndicator.Visible = false;
            this.Controls.Add(this._errorIndicator);
            // 
            // CogJobResultHistoryEdit
            // 
            this.Name = "CogJobResultHistoryEdit";
            this.Size = new System.Drawing.Size(384, 24);
            ((System.ComponentModel.ISupportInitialize)(this._errorIndicator)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void Subject_CurrentItemChanged(object sender, EventArgs e)
        {
            OnCurrentResultChanged();
        }

        private void Subject_CurrentItemIndexChanged(object sender, EventArgs e)
        {
            // When the new index is past the existing indicators, the indicators are refreshed
            // first so the index can be used on _leds.
            if (Subject != null && Subject.CurrentItemIndex >= _leds.Count)
            {
                RefreshIndicators();
            }

            // An index of -1 means no current item, so every indicator is unchecked.
            if (Subject.CurrentItemIndex == -1)
            {
                foreach (CogUserResultIndicator led in _leds)
                {
                    if (led.Checked)
                    {
                        led.Checked = false;
                    }
                }
            }
            else
            {
                CogUserResultIndicator led = (CogUserResultIndicator)_leds[Subject.CurrentItemIndex];
                // Checking an indicator that was unchecked raises its CheckedChanged;
                // led_CheckedChanged then unchecks the others, makes its record current and sets
                // Checked.
                led.Checked = true;
            }
        }

        private void Subject_CurrentQueueChanged(object sender, EventArgs e)
        {
            RefreshIndicators();
        }

        /// <summary>
        /// Shifts the intensity offsets, which the indicators expose as Tag and apply to their
        /// colours in AdjustColor. When paused is true, only the first indicator steps through 0,
        /// 30 and 60, and the step past 60 resets it to 0. Otherwise each indicator takes the
        /// previous indicator's old value and the first gets its own value plus 10. For example,
        /// [0, 10, 20] becomes [10, 0, 10].
        /// </summary>
        private void AgeIndicators(bool paused)
        {
            if (paused)
            {
                if (_leds.Count > 0)
                {
                    CogUserResultIndicator led = (CogUserResultIndicator)_leds[0];
                    led.Tag += 30;
                    if (led.Tag > 60)
                    {
                        led.Tag = (int)0;
                    }
                }
            }
            else
            {
                int tag = -1;
                foreach (CogUserResultIndicator led in _leds)
                {
                    // Uses -1 as a "first element" marker. This works because the code here only
                    // ever stores non-negative values in Tag.
                    if (tag == -1)
                    {
                        tag = led.Tag;
                        led.Tag += 10;
                    }
                    else
                    {
                        int tmp = tag;
                        tag = led.Tag;
                        led.Tag = tmp;
                    }
                    if (led.Tag > 60)
                    {
                        led.Tag = 0;
                    }
                }
            }
        }

        private void Subject_LatestQueueItemChanged(object sender, EventArgs e)
        {
            // Steps the first indicator's offset, then points that indicator at the latest record
            // without rebuilding the rest of the strip.
            AgeIndicators(true);
            if (_leds.Count > 0)
            {
                CogUserResultIndicator led = (CogUserResultIndicator)_leds[0];
                led.Subject = Subject.LatestItem;
            }
            else
            {
                // With no indicators yet, a full refresh builds them from the queue.
                RefreshIndicators();
            }
        }

        private void Subject_QueueItemsChanged(object sender, EventArgs e)
        {
            // Ages the offsets before the refresh, so the reused indicators keep their shifted
            // offsets while receiving their new records.
            AgeIndicators(false);
            RefreshIndicators();
        }

        /// <summary>
        /// Vetoes unchecking the only checked indicator: the change is cancelled and the control's
        /// Checked is set instead. When another indicator is checked, the uncheck is allowed, which
        /// lets led_CheckedChanged clear the other indicators.
        /// </summary>
        private void led_CheckedChanging(object sender, CancelEventArgs e)
        {
            if (((CogUserResultIndicator)sender).Checked)
            {
                foreach (CogUserResultIndicator led in _leds)
                {
                    if (led.Checked && led != sender)
                    {
                        return;
                    }
                }
                Checked = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles a newly checked indicator: the others are unchecked first, which
        /// led_CheckedChanging allows because this one is already checked. Its record then becomes
        /// the subject's current item and Checked is set to true.
        /// </summary>
        private void led_CheckedChanged(object sender, System.EventArgs e)
        {
            CogUserResultIndicator led = (CogUserResultIndicator)sender;
            if (led.Checked)
            {
                foreach (CogUserResultIndicator otherLed in _leds)
                {
                    if (otherLed.Checked && otherLed != sender)
                    {
                        otherLed.Checked = false;
                    }
                }
                Subject.CurrentItem = led.Subject;
                Checked = true;
            }
        }

        /// <summary>
        /// Lets child controls feed their clicks into the parent's click handling.
        /// </summary>
        private void Child_Click(object sender, System.EventArgs e)
        {
            OnClick(e);
        }

        /// <summary>
        /// A square control that draws one history record as a shape. A green status draws a
        /// circle, yellow a hollow triangle and any other colour a hollow square. A checked
        /// indicator also gets a beveled edge. Brightness follows the intensity offset exposed as
        /// Tag.
        /// </summary>
        internal class CogUserResultIndicator : Control
        {
            private ICogRecord _subject;
            /// <summary>
            /// Shared by all indicators: the client rectangle last drawn. Any size change clears
            /// the whole image cache.
            /// </summary>
            private static Rectangle _indicatorArea = new Rectangle(0, 0, 0, 0);
            /// <summary>
            /// Shared image cache, keyed by intensity offset, then status colour, then back colour,
            /// and ending in a two-slot array for the unchecked and checked images.
            /// </summary>
            private static Hashtable _indicatorImageHashtables = new Hashtable();
            private bool _checked;
            /// <summary>
            /// Stays black until a record with a run status is assigned; black matches neither
            /// green nor yellow, so it is drawn as the hollow square.
            /// </summary>
            Color _statusColor = Color.Black;
            /// <summary>
            /// The brightness offset that AdjustColor adds to each colour channel; read and written
            /// through Tag.
            /// </summary>
            int _intensityOffset;

            public CogUserResultIndicator()
            {
            }

            public event EventHandler SubjectChanged;

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            public ICogRecord Subject
            {
                get
                {
                    // The same lock on this instance guards Subject, Tag, Checked and painting.
                    lock (this)
                    {
                        return _subject;
                    }
                }
                set
                {
                    lock (this)
                    {
                        // Only a different reference updates the colour, raises SubjectChanged and
                        // repaints.
                        if (value != _subject)
                        {
                            // GetRunStatus throws on a null record, so a null value is given no
                            // status and the previous colour is kept.
                            CogRunStatus status = (value != null) ? GetRunStatus(value) : null;
                            // A missing status, including a null value, leaves the previous colour
                            // in place.
                            if (status != null)
                            {
                                // Accept maps to green, Warning to yellow, and every other result
                                // to red.
                                switch (status.Result)
                                {
                                case CogToolResultConstants.Accept:
                                    _statusColor = Color.Green;
                                    break;
                                case CogToolResultConstants.Warning:
                                    _statusColor = Color.Yellow;
                                    break;
                                default:
                                    _statusColor = Color.Red;
                                    break;
                                }
                            }

                            _subject = value;
                            OnSubjectChanged();
                            Invalidate();
                        }
                    }
                }
            }
            public event CancelEventHandler CheckedChanging;
            public event EventHandler CheckedChanged;

            public Color StatusColor
            {
                get
                {
                    return _statusColor;
                }
            }

            /// <summary>
            /// Hides Control.Tag with an int so that AgeIndicators can do arithmetic on it. Every
            /// set repaints, even when the value is unchanged.
            /// </summary>
            public new int Tag
            {
                get
                {
                    lock (this)
                    {
                        return _intensityOffset;
                    }
                }
                set
                {
                    lock (this)
                    {
                        _intensityOffset = value;
                        Invalidate();
                    }
                }
            }

            public bool Checked
            {
                get
                {
                    lock (this)
                    {
                        return _checked;
                    }
                }
                set
                {
                    lock (this)
                    {
                        // Same cancel mechanism as the parent's Checked. Invalidate runs before
                        // CheckedChanged, and handlers run while the lock is held.
                        if (value != _checked)
                        {
                            // Provide a checking mechanism.  Normally this event
                            // should not be cancelled.
                            CancelEventArgs arg = new CancelEventArgs(false);
                            OnCheckedChanging(arg);
                            if (arg.Cancel == false)
                            {
                                _checked = value;
                                Invalidate();
                                OnCheckedChanged();
                            }
                        }
                    }
                }
            }

            protected virtual void OnSubjectChanged()
            {
                if (SubjectChanged != null)
                {
                    SubjectChanged(this, EventArgs.Empty);
                }
            }

            protected virtual void OnCheckedChanging(CancelEventArgs e)
            {
                if (CheckedChanging != null)
                {
                    CheckedChanging(this, e);
                }
            }

            protected virtual void OnCheckedChanged()
            {
                if (CheckedChanged != null)
                {
                    CheckedChanged(this, EventArgs.Empty);
                }
            }

            protected override void OnClick(EventArgs e)
            {
                // A click toggles the state; the parent's CheckedChanging handler cancels
                // unchecking the only checked indicator.
                Checked = !_checked;
                base.OnClick(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (!e.Graphics.IsClipEmpty)
                {
                    lock (this)
                    {
                        // The cached bitmap already matches the client size, so it is drawn
                        // unscaled at the origin.
                        e.Graphics.DrawImageUnscaled(GetImage(e.Graphics), 0, 0);
                    }
                }
            }

            /// <summary>
            /// Filled circle with a black outline. It is static and internal so the filter switch
            /// can draw the same shape.
            /// </summary>
            internal static void DrawPass(Graphics g, Brush b, Rectangle r)
            {
                g.FillEllipse(b, r);
                g.DrawEllipse(Pens.Black, r);
            }

            /// <summary>
            /// A downward-pointing filled triangle, then a smaller triangle moved upward and filled
            /// with the background, leaving a band. For example, a 20 by 20 rectangle shrinks by 6
            /// on each side to 8 by 8 and moves up 2.
            /// </summary>
            internal static void DrawWarn(Graphics g, Brush b, Rectangle r, Brush background)
            {
                FillTriangle(g, b, r);
                DrawTriangle(g, Pens.Black, r);

                int xInset = (int)(r.Width / -3.0);
                int yInset = (int)(r.Height / -3.0);
                int yOffset = (int)(r.Height / 9.0);
                r.Inflate(xInset, yInset);
                r.Y -= yOffset;
                FillTriangle(g, background, r);
                DrawTriangle(g, Pens.Black, r);
            }

            /// <summary>
            /// A filled square with an inner square cleared to the background. For example, 20 by
            /// 20 shrinks by 5 on each side to a 10 by 10 hole.
            /// </summary>
            internal static void DrawFail(Graphics g, Brush b, Rectangle r, Brush background)
            {
                g.FillRectangle(b, r);
                g.DrawRectangle(Pens.Black, r);
                int xInset = (int)(r.Width / -4.0);
                int yInset = (int)(r.Height / -4.0);
                r.Inflate(xInset, yInset);
                g.FillRectangle(background, r);
                g.DrawRectangle(Pens.Black, r);
            }

            /// <summary>
            /// Adds the offset to each channel; a channel that passes 255 has the offset taken off
            /// instead. For example, green (0, 128, 0) with offset 30 gives (30, 158, 30), and
            /// yellow (255, 255, 0) gives (225, 225, 30).
            /// </summary>
            private Color AdjustColor(Color color)
            {
                int r = color.R + _intensityOffset;
                int g = color.G + _intensityOffset;
                int b = color.B + _intensityOffset;

                if (r > 255)
                {
                    r -= _intensityOffset * 2;
                }

                if (g > 255)
                {
                    g -= _intensityOffset * 2;
                }

                if (b > 255)
                {
                    b -= _intensityOffset * 2;
                }

                return Color.FromArgb(r, g, b);
            }

            /// <summary>
            /// The vertices are top-left, top-right and bottom-middle, so the triangle points down.
            /// </summary>
            private static void FillTriangle(Graphics g, Brush b, Rectangle r)
            {
                Point topLeft = new Point(r.Left, r.Top);
                Point topRight = new Point(r.Right, r.Top);
                Point bottom = new Point((int)((r.Left + r.Right) / 2.0), r.Bottom);
                g.FillPolygon(b, new Point[] { topLeft, topRight, bottom });
            }

            /// <summary>
            /// Uses the same vertices as FillTriangle so the outline matches the fill.
            /// </summary>
            private static void DrawTriangle(Graphics g, Pen p, Rectangle r)
            {
                Point topLeft = new Point(r.Left, r.Top);
                Point topRight = new Point(r.Right, r.Top);
                Point bottom = new Point((int)((r.Left + r.Right) / 2.0), r.Bottom);
                g.DrawPolygon(p, new Point[] { topLeft, topRight, bottom });
            }

            /// <summary>
            /// Returns a cached bitmap for this size, offset, status colour, back colour and
            /// checked state, and draws it only the first time that combination is seen. The record
            /// itself is not part of the key, so indicators that share these values share one
            /// image.
            /// </summary>
            Image GetImage(Graphics g)
            {
                // Size is tracked across every indicator, so indicators of different sizes keep
                // clearing each other's cache.
                if (_indicatorArea.Size != ClientRectangle.Size)
                {
                    _indicatorImageHashtables.Clear();
                }
                _indicatorArea = ClientRectangle;

                Hashtable intensityOffsetTable =
                    (Hashtable)_indicatorImageHashtables[_intensityOffset];
                if (intensityOffsetTable == null)
                {
                    _indicatorImageHashtables[_intensityOffset] = intensityOffsetTable = new Hashtable();
                }

                Hashtable colorTable =
                    (Hashtable)intensityOffsetTable[_statusColor];
                if (colorTable == null)
                {
                    intensityOffsetTable[_statusColor] = colorTable = new Hashtable();
                }

                Image[] backColorTable =
                    (Image[])colorTable[BackColor];
                if (backColorTable == null)
                {
                    colorTable[BackColor] = backColorTable = new Image[2];
                }

                // Slot 0 holds the unchecked image and slot 1 the checked image.
                int index = _checked ? 1 : 0;
                Image image = backColorTable[index];
                if (image == null)
                {
                    // The bitmap is created with the resolution of the target Graphics and is kept
                    // in the cache.
                    image = backColorTable[index] = new Bitmap(_indicatorArea.Width, _indicatorArea.Height, g);
                    DrawIndicator(image);
                }
                return image;
            }

            void DrawIndicator(Image image)
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    Color indicatorFillColor = AdjustColor(_statusColor);
                    using (Brush lightFillBrush = new SolidBrush(indicatorFillColor))
                    {
                        using (Brush darkFillBrush = new SolidBrush(BackColor))
                        {
                            Rectangle r = _indicatorArea;
                            // Shrinks by one pixel so that Right and Bottom stay inside the
                            // bitmap, then leaves a one-pixel margin.
                            r.Size = new Size(r.Width-1,r.Height-1);
                            r.Inflate(-1, -1);

                            if (_statusColor == Color.Green)
                            {
                                DrawPass(g, lightFillBrush, r);
                            }
                            else if (_statusColor == Color.Yellow)
                            {
                                // The triangle and square get one extra pixel of margin compared
                                // with the circle.
                                r.Inflate(-1, -1);
                                DrawWarn(g, lightFillBrush, r, darkFillBrush);
                                r.Inflate(1, 1);
                            }
                            else
                            {
                                r.Inflate(-1, -1);
                                DrawFail(g, lightFillBrush, r, darkFillBrush);
                                r.Inflate(1, 1);
                            }

                            // A checked indicator gets a one-pixel bevel: white bottom and right
                            // edges, gray top and left edges.
                            if (_checked)
                            {
                                r = _indicatorArea;
                                r.Size = new Size(r.Width-1,r.Height-1);
                                g.DrawLine(Pens.White, r.Left, r.Bottom, r.Right, r.Bottom);
                                g.DrawLine(Pens.White, r.Right, r.Bottom, r.Right, r.Top);
                                g.DrawLine(Pens.Gray, r.Right, r.Top, r.Left, r.Top);
                                g.DrawLine(Pens.Gray, r.Left, r.Top, r.Left, r.Bottom);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Base for switches that track the subject's Running flag. The flag is read again when the
        /// subject is set and on each CurrentItemIndexChanged, and the switch repaints only when
        /// the flag changes. Subclasses decide what a click does and how the face is drawn.
        /// </summary>
        abstract class CogHistoryQueueRunningSwitchBase : Control
        {
            protected ICogJobResultHistory _subject;
            protected bool _running;

            public CogHistoryQueueRunningSwitchBase()
            {
            }

            public event System.EventHandler SubjectChanging;
            public event System.EventHandler SubjectChanged;

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            public ICogJobResultHistory Subject
            {
                get { return _subject; }
                // Every assignment, even of the same subject, runs the unsubscribe, assign and
                // subscribe steps in that order.
                set
                {
                    OnSubjectChanging();
                    _subject = value;
                    OnSubjectChanged();
                }
            }

            protected virtual void OnSubjectChanging()
            {
                if (_subject != null)
                {
                    _subject.CurrentItemIndexChanged -= new EventHandler(_subject_CurrentItemIndexChanged);
                }
                if (SubjectChanging != null)
                    SubjectChanging(this, EventArgs.Empty);
            }

            protected virtual void OnSubjectChanged()
            {
                if (_subject != null)
                {
                    if (_running != _subject.Running)
                    {
                        _running = _subject.Running;
                        Invalidate();
                    }

                    _subject.CurrentItemIndexChanged += new EventHandler(_subject_CurrentItemIndexChanged);
                }
                else if (_running)
                {
                    _running = false;
                    Invalidate();
                }

                if (SubjectChanged != null)
                    SubjectChanged(this, System.EventArgs.Empty);
            }

            protected override void OnClick(EventArgs e)
            {
                // Passes the cursor position in client coordinates, because click EventArgs
                // carries no location.
                OnProcessClick(PointToClient(Cursor.Position));
                base.OnClick(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (!e.Graphics.IsClipEmpty)
                {
                    OnDrawButtonFace(e);
                }
            }

            protected abstract void OnProcessClick(Point pt);
            protected abstract void OnDrawButtonFace(PaintEventArgs e);

            /// <summary>
            /// Running is checked again only when the current index changes; other subject events
            /// do not refresh it.
            /// </summary>
            private void _subject_CurrentItemIndexChanged(object sender, EventArgs e)
            {
                if (_subject != null && _subject.Running != _running)
                {
                    _running = _subject.Running;
                    Invalidate();
                }
            }
        }

        class CogHistoryQueueRunningSwitch : CogHistoryQueueRunningSwitchBase
        {
            public CogHistoryQueueRunningSwitch()
            {              
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            /// <summary>
            /// While running, a click selects index 1 if the queue holds at least two records.
            /// Otherwise it selects index 0 if the queue holds any record. With an empty queue, or
            /// no subject, nothing happens.
            /// </summary>
            protected override void OnProcessClick(Point pt)
            {
                if (_subject != null)
                {
                    if (_running)
                    {
                        if (_subject.CurrentQueueViewer.Count > 1)
                        {
                            _subject.CurrentItemIndex = 1;
                        }
                    }
                    else if (_subject.CurrentQueueViewer.Count > 0)
                    {
                        _subject.CurrentItemIndex = 0;
                    }
                }
            }

            /// <summary>
            /// Draws a left-pointing arrow inside a square. When not running, it adds a circle
            /// around the arrow and a diagonal line through it. For example, a 24 by 24 control
            /// gives a 15 by 15 square at (4, 4).
            /// </summary>
            protected override void OnDrawButtonFace(PaintEventArgs e)
            {
                if (_subject != null && !e.Graphics.IsClipEmpty)
                {
                    using (Pen p = new Pen(SystemColors.ControlText, 3))
                    {
                        Rectangle r = ClientRectangle;
                        r.Size = new Size(r.Width - 1, r.Height - 1);
                        r.Inflate(-4, -4);
                        // Trims the longer side so the symbol area is square.
                        if (r.Width > r.Height)
                        {
                            r.Width = r.Height;
                        }
                        else if (r.Height > r.Width)
                        {
                            r.Height = r.Width;
                        }

                        int middleY = (int)((r.Top + r.Bottom) / 2.0);
                        e.Graphics.DrawLine(p, r.Right, middleY, r.Left, middleY);
                        e.Graphics.DrawLine(p, r.Left, middleY, r.Left + 6, middleY - 4);
                        e.Graphics.DrawLine(p, r.Left, middleY, r.Left + 6, middleY + 4);


                        if (!_running)
                        {
                            using (Pen p2 = new Pen(SystemColors.ControlText, 2))
                            {
                                // The circle is drawn two pixels outside the arrow's square on
                                // each side.
                                r.Inflate(2, 2);
                                e.Graphics.DrawEllipse(p2, r);
                                int x2 = (int)Math.Ceiling(r.Width / 2.0);
                                int delta = (int)Math.Ceiling((x2 * Math.Cos(45))) + 1;
                                int middleX = (int)((r.Left + r.Right) / 2.0);
                                e.Graphics.DrawLine(p2, middleX + delta, middleY - delta, middleX - delta, middleY + delta);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two-half button that chooses the subject's queue: the right half selects Visited and the
        /// left half Unvisited. The left face shows overlapping pass, warn and fail shapes, and the
        /// right face shows only a fail shape. It repaints whenever the subject's current queue
        /// changes.
        /// </summary>
        class CogHistoryQueueFilterSwitch : System.Windows.Forms.Control
        {
            private ICogJobResultHistory _subject;

            public CogHistoryQueueFilterSwitch()
            {
            }

            public event System.EventHandler SubjectChanging;
            public event System.EventHandler SubjectChanged;

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            public ICogJobResultHistory Subject
            {
                get { return _subject; }
                set
                {
                    // Every assignment moves the CurrentQueueChanged handler from the old subject
                    // to the new one.
                    OnSubjectChanging();
                    _subject = value;
                    OnSubjectChanged();
                }
            }

            protected virtual void OnSubjectChanging()
            {
                if (_subject != null)
                {
                    _subject.CurrentQueueChanged -= new EventHandler(_subject_CurrentQueueChanged);
                }

                if (SubjectChanging != null)
                    SubjectChanging(this, EventArgs.Empty);
            }

            protected virtual void OnSubjectChanged()
            {
                if (_subject != null)
                {
                    Invalidate();
                    _subject.CurrentQueueChanged += new EventHandler(_subject_CurrentQueueChanged);
                }

                if (SubjectChanged != null)
                    SubjectChanged(this, System.EventArgs.Empty);
            }

            protected override void OnClick(EventArgs e)
            {
                if (_subject != null)
                {
                    // Splits at the horizontal midpoint; a click exactly on it selects Unvisited.
                    // For example, with width 48, X 25 selects Visited and X 24 selects Unvisited.
                    if (PointToClient(Cursor.Position).X > (ClientRectangle.X + ClientRectangle.Width / 2.0))
                    {
                        _subject.CurrentQueue = CogJobResultHistoryConstants.CogQueueConstants.Visited;
                    }
                    else
                    {
                        _subject.CurrentQueue = CogJobResultHistoryConstants.CogQueueConstants.Unvisited;
                    }
                }
                base.OnClick(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (_subject != null && !e.Graphics.IsClipEmpty)
                {
                    using (Brush b = new SolidBrush(this.BackColor))
                    {
                        Rectangle r = ClientRectangle;
                        r.Size = new Size(r.Width - 1, r.Height - 1);
                        // For example, width 48 gives r.Width 47 and halfWidth 23.5. The left half
                        // is 23 wide at 0, the right half is 23 wide at 24, and both are then
                        // inset by 1.
                        double halfWidth = r.Width / 2.0;
                        Rectangle left = new Rectangle(r.Location, new Size((int)Math.Floor(halfWidth), r.Height));
                        left.Inflate(-1, -1);
                        Rectangle right = new Rectangle((int)(r.X + Math.Ceiling(halfWidth)), r.Y, (int)Math.Floor(halfWidth), r.Height);
                        right.Inflate(-1, -1);

                        Rectangle dim = left;
                        // Shrinks the left face by a quarter on each side. For example, 21 by 21
                        // gives an inset of 6 and a 9 by 9 shape.
                        int dimGrowth = (int)Math.Floor(dim.Width / -4.0);
                        int dimHeight = (int)Math.Floor(dim.Height / -4.0);
                        dim.Inflate(dimGrowth, dimHeight);
                        // The fail shape sits in the bottom-right corner of the left face, the
                        // warn shape a quarter in from the top-left, and the pass shape at the
                        // top-left, each drawn over the one before.
                        dim.X = left.X + left.Width - dim.Width;
                        dim.Y = left.Y + left.Height - dim.Height;
                        CogUserResultIndicator.DrawFail(e.Graphics, Brushes.DarkGray, dim, b);

                        dim.X = left.X + (int)Math.Ceiling(left.Width / 4.0);
                        dim.Y = left.Y + (int)Math.Ceiling(left.Height / 4.0);
                        CogUserResultIndicator.DrawWarn(e.Graphics, Brushes.DarkGray, dim, b);

                        dim.X = left.X;
                        dim.Y = left.Y;
                        CogUserResultIndicator.DrawPass(e.Graphics, Brushes.DarkGray, dim);

                        dim = right;
                        dimGrowth = (int)Math.Floor(dim.Width / -4.0);
                        dimHeight = (int)Math.Floor(dim.Height / -4.0);
                        dim.Inflate(dimGrowth, dimHeight);
                        // The right face shows only the fail shape, a quarter in from its
                        // top-left.
                        dim.X = right.X + (int)Math.Ceiling(right.Width / 4.0);
                        dim.Y = right.Y + (int)Math.Ceiling(right.Height / 4.0);
                        CogUserResultIndicator.DrawFail(e.Graphics, Brushes.DarkGray, dim, b);

                        Rectangle unpressedButtonFace;
                        Rectangle pressedButtonFace;
                        // When the queue is Unvisited, the left half gets the raised edges and the
                        // right half the sunken ones; otherwise the reverse.
                        if (_subject.CurrentQueue == CogJobResultHistoryConstants.CogQueueConstants.Unvisited)
                        {
                            unpressedButtonFace = left;
                            pressedButtonFace = right;
                        }
                        else
                        {
                            unpressedButtonFace = right;
                            pressedButtonFace = left;
                        }

                        // Grows the face back by one pixel so the edges frame the inset drawing
                        // area.
                        unpressedButtonFace.Inflate(1, 1);
                        DrawButtonEdges(e.Graphics, unpressedButtonFace, false);

                        pressedButtonFace.Inflate(1, 1);
                        DrawButtonEdges(e.Graphics, pressedButtonFace, true);
                    }
                }
            }

            private void _subject_CurrentQueueChanged(object sender, EventArgs e)
            {
                // Repaints so the raised and sunken edges follow the new queue.
                Invalidate();
            }

            private static void DrawButtonEdges(Graphics g, Rectangle r, bool pressed)
            {
                // A pressed face gets gray top and left edges with white bottom and right edges;
                // an unpressed face gets the reverse.
                Pen topBorder = pressed ? Pens.Gray : Pens.White;
                Pen edgePen = pressed ? Pens.White : Pens.Gray;
                g.DrawLine(topBorder, r.Left, r.Top, r.Right, r.Top);
                g.DrawLine(topBorder, r.Left, r.Top, r.Left, r.Bottom);
                g.DrawLine(edgePen, r.Right, r.Bottom, r.Left, r.Bottom);
                g.DrawLine(edgePen, r.Right, r.Bottom, r.Right, r.Top);
            }
        }
    }
}
