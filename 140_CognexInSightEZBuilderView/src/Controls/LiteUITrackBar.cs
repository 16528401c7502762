/*
 * Extends the trackbar with a numeric edit box and a small arrow image under each thumb, arrow-key
 * stepping, and an optional percentage mode. Thumbs and edit boxes are linked through Tag
 * properties: a thumb's Tag holds its edit box, and the box's Tag holds a NumericEditTag with the
 * arrow, the thumb and the value to restore on Escape. Committing a box by Enter, focus loss or an
 * arrow key writes into Ranges or Value. Value and range changes flow back into the boxes through
 * UpdateEditBoxValue, and OnPaint moves boxes and arrows under their thumbs. In percentage mode
 * the base control holds scaled values while the public Minimum, Maximum, Value and Ranges keep
 * the caller's units, and two collection handlers keep the scaled and unscaled ranges in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Controls {
    public class LiteUITrackBar : Cognex.InSight.Controls.UI.TrackBar {
        public LiteUITrackBar() {
            // Captured before anything changes it, so that leaving percentage mode (which sets the
            // frequency to 0) can restore the starting value.
            mOriginalSmallTickFrequency = SmallTickFrequency;

            // Goes through the new TrackBarMode setter, which hooks base.ValueChanged for
            // single-thumb mode and builds the edit boxes for the current thumbs.
            TrackBarMode = TrackBarRangeMode.SingleThumb;
            NumericEditVisibility = ElementVisibility.Visible;
            AllowArrowKeys = true;

            TrackBarElement.BackColor = Color.Empty;
            TickStyle = Telerik.WinControls.Enumerations.TickStyles.None;

            UpdateIndicatorColor();

            toolTip = new System.Windows.Forms.ToolTip();

            SnapMode = TrackBarSnapModes.None;
            // Set last so that the edit boxes created above take the zero decimal places and get
            // their widths recomputed.
            DecimalPlaces = 0;
        }

        /// <summary>
        /// Releases in dependency order: the range-sync handlers and ValueChanged subscription
        /// first, then the edit boxes and arrows that the thumbs reference, then the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // The unscaled range collection exists only in percentage mode with two thumbs, so
                // only then does it have to be detached and emptied.
                if (mIsPercentageMode) {
                    if (TrackBarMode == TrackBarRangeMode.Range || TrackBarMode == TrackBarRangeMode.StartFromTheBeginning) {
                        CleanupOriginalRanges();
                    }
                }

                if (TrackBarMode == TrackBarRangeMode.SingleThumb)
                    base.ValueChanged -= TrackBar_ValueChanged;

                RemoveEditBoxesAndArrows();
                toolTip.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised after a box is created and added to Controls, and before a removed box is
        /// disposed, so subscribers can attach or detach their own handling.
        /// </summary>
        public event LiteUITrackBarNumericEditEventHandler NumericEditAdded, NumericEditRemoved;

        /// <summary>
        /// The loops below assume that the indicator at position i belongs to Ranges[i].
        /// </summary>
        private IEnumerable<TrackBarIndicatorElement> Indicators {
            get {
                return TrackBarElement.BodyElement.IndicatorContainerElement.Children.OfType<TrackBarIndicatorElement>();
            }
        }

        /// <summary>
        /// True for both two-thumb modes; in these the start thumb gets its own edit box and Ranges
        /// is used in place of Value.
        /// </summary>
        private bool IsMultipleThumbs {
            get {
                return (TrackBarMode == TrackBarRangeMode.Range || TrackBarMode == TrackBarRangeMode.StartFromTheBeginning);
            }
        }

        private readonly int mOriginalSmallTickFrequency;

        private int mDecimalPlaces;
        private bool mIsPercentageMode;
        private ElementVisibility mNumericEditVisibility;
        /// <summary>
        /// In percentage mode these hold Minimum, Maximum and Value in the caller's units; the base
        /// control holds each of them divided by mRatio.
        /// </summary>
        private float mOriginalMaximum;
        private float mOriginalMinimum;
        private float mOriginalValue;
        /// <summary>
        /// Unscaled copy of the ranges shown through the public Ranges property in percentage mode;
        /// created lazily by EnsurePercentageRanges and released by CleanupOriginalRanges.
        /// </summary>
        private TrackBarRangeCollection mPercentageRanges;
        /// <summary>
        /// One hundredth of the caller's span, so for Minimum 0 and Maximum 200 the ratio is 2 and
        /// a Value of 50 is stored in the base control as 25; it is 0 when Minimum equals Maximum.
        /// </summary>
        private float mRatio;

        private static readonly char ThousandsSeparator;
        private const char CarriageReturn = '\r';
        private const char Escape = (char)27;
        /// <summary>
        /// The keys that the edit boxes intercept: Enter commits, the group separator is dropped,
        /// and Escape reverts.
        /// </summary>
        private static readonly HashSet<char> sKeyPressChars;

        private const int NumericEditHeight = 17;
        private const int PictureBoxWidth = 8;
        private const int PictureBoxHeight = 4;
        private const int CharacterWidth = 6;
        private const int NumericEditPadding = 6;

        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Reads the current culture's group separator once for all instances.
        /// </summary>
        static LiteUITrackBar() {
            var numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            try {
                // Single throws unless the separator is exactly one character, and in that case
                // the comma is used.
                ThousandsSeparator = numberFormat.NumberGroupSeparator.Single();
            } catch (Exception ex) {
                ExceptionHelper.LogAndDebug(ex);
                ThousandsSeparator = ',';
            }
            sKeyPressChars = new HashSet<char> { CarriageReturn, ThousandsSeparator, Escape };
        }

        /// <summary>
        /// Accessors for Start and End, so one loop body can process both ends of a range.
        /// </summary>
        private static readonly ObjectProperty<TrackBarRange, float> sPropStart = ObjectProperty.Create((TrackBarRange r) => r.Start);
        private static readonly ObjectProperty<TrackBarRange, float> sPropEnd = ObjectProperty.Create((TrackBarRange r) => r.End);
        /// <summary>
        /// Pairs a base range with its unscaled counterpart under one accessor, exposing both as
        /// decimal so rounding and the round-trip check run in decimal arithmetic.
        /// </summary>
        private class TrackBarRangeValueRatio {
            private readonly ObjectProperty<TrackBarRange, float> mProperty;
            private readonly TrackBarRange mRatio;

            private readonly TrackBarRange mValue;

            public TrackBarRangeValueRatio(TrackBarRange value, TrackBarRange ratio, ObjectProperty<TrackBarRange, float> property) {
                mValue = value;
                mRatio = ratio;
                mProperty = property;
            }

            public decimal Value {
                get {
                    return (decimal)mProperty[mValue];
                }
                set {
                    mProperty[mValue] = (float)value;
                }
            }

            public decimal Ratio {
                get {
                    return (decimal)mProperty[mRatio];
                }
                set {
                    mProperty[mRatio] = (float)value;
                }
            }
        }

        // This is to avoid code duplication when the ranges are in synch and one is edited
        private void mOriginalRanges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Pushes unscaled values into the base ranges by dividing by mRatio; the reverse
            // handler is unhooked meanwhile so these writes do not feed back into the unscaled
            // collection.
            base.Ranges.CollectionChanged -= Ranges_CollectionChanged;
            for (int i = 0; i < Ranges.Count; ++i) {
                // this check is to avoid dividing by 0 since it would produce incorrect values in the dependent collection
                if (!mRatio.Equals(0)) {
                    base.Ranges[i].Start = mPercentageRanges[i].Start / mRatio;
                    base.Ranges[i].End = mPercentageRanges[i].End / mRatio;
                }
            }

            base.Ranges.CollectionChanged += Ranges_CollectionChanged;

            UpdateEditBoxValue();
        }

        /// <summary>
        /// Pulls values from the base ranges into the unscaled collection, rounding each to
        /// DecimalPlaces; the forward handler is unhooked meanwhile so the writes do not bounce
        /// back.
        /// </summary>
        private void Ranges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            mPercentageRanges.CollectionChanged -= mOriginalRanges_CollectionChanged;
            var decimalRatio = (decimal)mRatio;

            bool done = false;
            // The done flag ends both loops as soon as one base value has been snapped.
            for (int i = 0; !done && i < mPercentageRanges.Count; ++i) {
                // this check is to avoid dividing by 0 since it would produce incorrect values in the dependent collection
                if (!mRatio.Equals(0)) {
                    var valueRatios = new[] { new TrackBarRangeValueRatio(base.Ranges[i], mPercentageRanges[i], sPropStart), new TrackBarRangeValueRatio(base.Ranges[i], mPercentageRanges[i], sPropEnd) };

                    foreach (var valueRatio in valueRatios) {
                        var value = valueRatio.Value;
                        // Scales to the caller's units and rounds, for example a base Start of
                        // 12.3 with ratio 2 and no decimals gives 24.6, which rounds to 25.
                        var ratio = Math.Round(value * decimalRatio, mDecimalPlaces, MidpointRounding.AwayFromZero); ;

                        var roundTrip = ratio / decimalRatio;
                        // If dividing the rounded figure back does not give the base value, the
                        // thumb is moved onto the representable position instead: in the example
                        // 25 / 2 = 12.5 replaces 12.3. A later pass with 12.5 round-trips exactly
                        // and stores 25 in the unscaled range.
                        if (!SolmetorMath.AreEpsilonEqual(value, roundTrip, epsilon: 0.00001M)) {
                            valueRatio.Value = roundTrip;
                            done = true;
                            break;
                        } else {
                            valueRatio.Ratio = ratio;
                        }
                    }
                }
            }

            mPercentageRanges.CollectionChanged += mOriginalRanges_CollectionChanged;

            UpdateEditBoxValue();
        }

        /// <summary>
        /// Refreshes the edit box before raising the control's own ValueChanged, so listeners see
        /// the box already matching; it is subscribed only in single-thumb mode.
        /// </summary>
        private void TrackBar_ValueChanged(object sender, EventArgs e) {
            UpdateEditBoxValue();

            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        /// <summary>
        /// Only the three intercepted keys are marked handled; every other key reaches the edit
        /// box.
        /// </summary>
        private void numericEdit_KeyPress(object sender, KeyPressEventArgs e) {
            var keyChar = e.KeyChar;

            if (sKeyPressChars.Contains(keyChar)) {
                var numericEdit = sender as NumericEdit;
                if (keyChar == CarriageReturn) {
                    HandleCarriageReturn(numericEdit);
                } else if (keyChar == ThousandsSeparator) {
                    // the thousands separator is swallowed
                } else if (keyChar == Escape) {
                    RestoreNumericEditOriginalValue(numericEdit);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Leaving a box commits its text the same way as Enter, and thumb selection is cleared if
        /// focus has left the whole control.
        /// </summary>
        private void numericEdit_LostFocus(object sender, EventArgs e) {
            HandleCarriageReturn(sender as NumericEdit);
            UpdateThumbFocus();
        }

        /// <summary>
        /// Selecting the matching thumb lets arrow keys move the thumb whose box was clicked.
        /// </summary>
        private void numericEdit_GotFocus(object sender, EventArgs e) {
            var numericEdit = sender as NumericEdit;
            if (numericEdit == null)
                return;

            // Stored so that Escape can bring the box back to what it showed when focus arrived.
            SaveNumericEditOriginalValue(numericEdit);

            var thumb = GetThumb(numericEdit);
            if (thumb == null)
                return;

            thumb.SelectThumb();
        }

        /// <summary>
        /// Hides the base event; it fires only in single-thumb mode, from TrackBar_ValueChanged.
        /// </summary>
        public new event EventHandler ValueChanged;

        public void SetToolTip(string caption, string title = null) {
            toolTip.ToolTipTitle = title;
            toolTip.SetToolTip(this, caption);
        }

        public void HideToolTip() {
            toolTip.Hide(this);
        }

        /// <summary>
        /// Gives every indicator's range element the same solid fill, with no gradient.
        /// </summary>
        public void UpdateIndicatorColor() {
            foreach (TrackBarIndicatorElement indicatorElement in TrackBarElement.BodyElement.IndicatorContainerElement.Children) {
                indicatorElement.RangeElement.BackColor = LiteUIConstants.TrackBarIndicatorColor;
                indicatorElement.RangeElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }
        }

        protected virtual void OnNumericEditAdded(LiteUITrackBarNumericEditEventArgs e) {
            var handler = NumericEditAdded;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnNumericEditRemoved(LiteUITrackBarNumericEditEventArgs e) {
            var handler = NumericEditRemoved;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Only the first indicator is handled. With two thumbs a selected start or end thumb moves
        /// alone, a selected range moves both, and with nothing selected nothing moves; with a
        /// single thumb the end thumb moves.
        /// </summary>
        private void HandleArrowKey(bool increase) {
            var indicator = Indicators.First();
            var startThumb = indicator.StartThumbElement;
            var endThumb = indicator.EndThumbElement;
            var range = indicator.RangeInfo;
            if (IsMultipleThumbs) {
                if (startThumb.IsSelected) {
                    ProcessIncrement(startThumb, increase);
                    return;
                }

                if (endThumb.IsSelected) {
                    ProcessIncrement(endThumb, increase);
                    return;
                }

                if (range.IsSelected) {
                    ProcessIncrement(startThumb, increase);
                    ProcessIncrement(endThumb, increase);
                    return;
                }
            } else {
                ProcessIncrement(endThumb, increase);
            }
        }

        /// <summary>
        /// Writes a box's value into the trackbar by finding the thumb whose Tag is this box; the
        /// matching indicator index selects the range to update. Does nothing when
        /// DetachNumericEdit is set.
        /// </summary>
        private void HandleCarriageReturn(NumericEdit numericEdit) {
            if (DetachNumericEdit)
                return;

            if (numericEdit != null) {
                // Reverses the IsNegative display offset before the value reaches the trackbar.
                float newValue = ConvertToTrackBarValue((float)numericEdit.Value);
                var indicatorElements = Indicators.ToArray();
                for (int i = 0; i < indicatorElements.Length; ++i) {
                    var startThumb = indicatorElements[i].StartThumbElement;
                    if ((object)numericEdit == startThumb.Tag) {
                        Ranges[i].Start = newValue;
                        break;
                    }

                    var endThumb = indicatorElements[i].EndThumbElement;
                    if ((object)numericEdit == endThumb.Tag) {
                        if (IsMultipleThumbs)
                            Ranges[i].End = newValue;
                        else
                            Value = newValue;

                        break;
                    }
                }
                // The committed value becomes the new Escape target.
                SaveNumericEditOriginalValue(numericEdit);
            }
        }

        /// <summary>
        /// Boxes without a NumericEditTag are skipped.
        /// </summary>
        private void SaveNumericEditOriginalValue(NumericEdit numericEdit) {
            var tag = numericEdit.Tag as NumericEditTag;
            if (tag == null)
                return;

            tag.OriginalValue = numericEdit.Value;
        }

        private void RestoreNumericEditOriginalValue(NumericEdit numericEdit) {
            var tag = numericEdit.Tag as NumericEditTag;
            if (tag == null)
                return;

            numericEdit.Value = tag.OriginalValue;
            numericEdit.SelectAllText();
        }

        /// <summary>
        /// Steps by clicking the box's spin button, so one arrow-key press moves by the box's
        /// increment and is clamped like a spin click, then commits through HandleCarriageReturn.
        /// </summary>
        private void ProcessIncrement(TrackBarThumbElement thumb, bool increase) {
            var numericEdit = GetNumericEdit(thumb);
            if (increase)
                numericEdit.SpinElement.ButtonUp.PerformClick();
            else
                numericEdit.SpinElement.ButtonDown.PerformClick();
            HandleCarriageReturn(numericEdit);
        }

        /// <summary>
        /// Centres the arrow under the thumb, for example a 12 px thumb and the 8 px arrow give a 2
        /// px offset from the thumb's left edge.
        /// </summary>
        private Point CalculateArrowLocation(TrackBarThumbElement thumb, PictureBox arrow) {
            var thumbLocation = thumb.LocationToControl();
            return new Point(thumbLocation.X + (thumb.Size.Width - arrow.Width) / 2,
                             thumbLocation.Y + thumb.Size.Height);
        }

        /// <summary>
        /// A bottom margin on the body element leaves room under the track for the arrows and
        /// boxes.
        /// </summary>
        private void UpdateSpaceForEditBoxes(int height) {
            TrackBarElement.BodyElement.Margin = new Padding(0, 0, 0, height);
        }

        /// <summary>
        /// Recomputes mRatio from the stored span and rescales the base limits, for example Minimum
        /// 100 and Maximum 300 give ratio 2 and base limits 50 to 150. With a zero ratio the base
        /// limits stay as they are.
        /// </summary>
        private void UpdateMinMax() {
            var previousRatio = mRatio;
            mRatio = (mOriginalMaximum - mOriginalMinimum) / 100.0f;

            if (!mRatio.Equals(0)) {
                base.Minimum = mOriginalMinimum / mRatio;
                base.Maximum = mOriginalMaximum / mRatio;
            }

            // The stored values are reprojected only when the ratio actually changed.
            if (previousRatio != mRatio) {
                RefreshPercentageValues();
            }
        }

        /// <summary>
        /// Converts the unscaled values into base positions with the current ratio; any result
        /// outside the base limits is left unapplied instead of being written.
        /// </summary>
        private void RefreshPercentageValues() {
            if (IsMultipleThumbs) {
                if (mPercentageRanges != null) {
                    for (int i = 0; i < Ranges.Count; i++) {
                        if (!mRatio.Equals(0)) {
                            float ratioStart = mPercentageRanges[i].Start / mRatio;

                            if (base.Minimum <= ratioStart && ratioStart <= base.Maximum)
                                base.Ranges[i].Start = ratioStart;

                            float ratioEnd = mPercentageRanges[i].End / mRatio;

                            if (base.Minimum <= ratioEnd && ratioEnd <= base.Maximum)
                                base.Ranges[i].End = ratioEnd;
                        }
                    }
                }
            } else {
                if (!mRatio.Equals(0)) {
                    float ratio = mOriginalValue / mRatio;
                    if (base.Minimum <= ratio && ratio <= base.Maximum) {
                        base.Value = ratio;
                    }
                }
            }
        }

        /// <summary>
        /// Detaches both sync handlers and empties the unscaled collection, disposing the owner
        /// element created for it; failures are logged and the field is cleared regardless.
        /// </summary>
        private void CleanupOriginalRanges() {
            if (mPercentageRanges != null) {
                mPercentageRanges.CollectionChanged -= mOriginalRanges_CollectionChanged;
                base.Ranges.CollectionChanged -= Ranges_CollectionChanged;

                try {
                    mPercentageRanges.Minimum = float.MinValue;
                    mPercentageRanges.Maximum = float.MaxValue;
                    mPercentageRanges.Owner.Dispose();
                    mPercentageRanges.Clear();
                } catch (Exception ex) {
                    ExceptionHelper.LogAndDebug(ex);
                }

                mPercentageRanges = null;
            }
        }

        /// <summary>
        /// The unscaled collection gets a throwaway element as owner and the current mode, and both
        /// sync handlers are hooked once, at creation.
        /// </summary>
        private TrackBarRangeCollection EnsurePercentageRanges() {
            if (mPercentageRanges == null) {
                mPercentageRanges = new TrackBarRangeCollection(new RadTrackBarElement());
                mPercentageRanges.Mode = TrackBarMode;

                mPercentageRanges.CollectionChanged += mOriginalRanges_CollectionChanged;
                base.Ranges.CollectionChanged += Ranges_CollectionChanged;
            }

            return mPercentageRanges;
        }

        /// <summary>
        /// Only thumbs that still have a box in their Tag are cleaned up, so repeated calls are
        /// harmless.
        /// </summary>
        private void RemoveEditBoxesAndArrows() {
            if (NumericEditVisibility == ElementVisibility.Visible) {
                foreach (var indicator in Indicators) {
                    if (IsMultipleThumbs && indicator.StartThumbElement.Tag != null)
                        RemoveEditBoxAndArrow(indicator.StartThumbElement);
                    if (indicator.EndThumbElement.Tag != null)
                        RemoveEditBoxAndArrow(indicator.EndThumbElement);
                }
            }
        }

        /// <summary>
        /// The box's Tag is taken first and then cleared, so the arrow can still be reached before
        /// the box is released.
        /// </summary>
        private void RemoveEditBoxAndArrow(TrackBarThumbElement thumb) {
            var editBox = thumb.Tag as NumericEdit;
            var tag = editBox.Tag as NumericEditTag;
            editBox.Tag = null;

            PictureBox arrow = tag.Arrow;
            Controls.Remove(arrow);
            arrow.Dispose();
            arrow = null;

            Controls.Remove(editBox);
            editBox.KeyPress -= numericEdit_KeyPress;
            editBox.LostFocus -= numericEdit_LostFocus;
            editBox.GotFocus -= numericEdit_GotFocus;
            // Raised while the box is still undisposed.
            OnNumericEditRemoved(new LiteUITrackBarNumericEditEventArgs(editBox));
            editBox.Dispose();
            editBox = null;

            tag.Dispose();
            tag = null;
        }

        private void AddEditBoxes() {
            if (NumericEditVisibility == ElementVisibility.Visible) {
                foreach (var indicator in Indicators) {
                    if (IsMultipleThumbs)
                        AddEditBoxAndArrowForThumb(indicator.StartThumbElement);
                    AddEditBoxAndArrowForThumb(indicator.EndThumbElement);
                }
            }
        }

        private PictureBox GetArrow(NumericEdit numericEdit) {
            var tag = numericEdit.Tag as NumericEditTag;
            if (tag == null)
                return null;
            return tag.Arrow;
        }

        private TrackBarThumbElement GetThumb(NumericEdit numericEdit) {
            var tag = numericEdit.Tag as NumericEditTag;
            if (tag == null)
                return null;
            return tag.Thumb;
        }

        private NumericEdit GetNumericEdit(TrackBarThumbElement thumb) {
            return thumb.Tag as NumericEdit;
        }

        /// <summary>
        /// Builds the two-way link between thumb and box: the thumb's Tag holds the box, and the
        /// box's Tag holds its arrow and thumb.
        /// </summary>
        private void AddEditBoxAndArrowForThumb(TrackBarThumbElement thumb) {
            var numericEdit = CreateNumericEdit();
            Controls.Add(numericEdit);
            thumb.Tag = numericEdit;

            var arrow = CreateArrow();
            Controls.Add(arrow);
            numericEdit.Tag = NumericEditTag.Create(arrow, thumb);

            OnNumericEditAdded(new LiteUITrackBarNumericEditEventArgs(numericEdit));
        }

        /// <summary>
        /// Bounds the boxes in display units through ConvertToEditBoxValue, so with IsNegative the
        /// box range runs from Minimum minus Maximum up to 0.
        /// </summary>
        private void UpdateEditBoxesMinMax() {
            if (DetachNumericEdit)
                return;

            foreach (var indicator in Indicators) {
                if (IsMultipleThumbs)
                    UpdateEditBoxMinMax(indicator.StartThumbElement);
                UpdateEditBoxMinMax(indicator.EndThumbElement);
            }
        }

        /// <summary>
        /// Widths are recomputed here because the text length of the limits depends on them.
        /// </summary>
        private void UpdateEditBoxMinMax(TrackBarThumbElement thumb) {
            var numericEdit = thumb.Tag as NumericEdit;
            numericEdit.Minimum = (decimal)ConvertToEditBoxValue(Minimum);
            numericEdit.Maximum = (decimal)ConvertToEditBoxValue(Maximum);
            UpdateNumericEditWidth(numericEdit);
        }

        /// <summary>
        /// Copies the current range ends or Value into the boxes in display units; skipped entirely
        /// when DetachNumericEdit is set.
        /// </summary>
        private void UpdateEditBoxValue() {
            if (DetachNumericEdit)
                return;

            var indicatorElements = Indicators.ToArray();
            for (int i = 0; i < indicatorElements.Length; ++i) {
                if (IsMultipleThumbs) {
                    var startThumb = indicatorElements[i].StartThumbElement;
                    var startNumericEdit = startThumb.Tag as NumericEdit;
                    var startValue = (decimal)ConvertToEditBoxValue(Ranges[i].Start);
                    // A value outside the box's limits leaves the box showing its previous value.
                    if (startNumericEdit.Minimum <= startValue && startValue <= startNumericEdit.Maximum) {
                        startNumericEdit.Value = startValue;
                    }
                }

                var endThumb = indicatorElements[i].EndThumbElement;
                var endNumericEdit = endThumb.Tag as NumericEdit;
                var endValue = IsMultipleThumbs ? (decimal)ConvertToEditBoxValue(Ranges[i].End) : (decimal)ConvertToEditBoxValue(Value);
                if (endNumericEdit.Minimum <= endValue && endValue <= endNumericEdit.Maximum) {
                    endNumericEdit.Value = endValue;
                }
            }
        }

        /// <summary>
        /// Applies the DecimalPlaces setting to every box and resizes each to fit the longer
        /// formatted limit.
        /// </summary>
        private void UpdateEditBoxDecimalPlaces() {
            var indicatorElements = Indicators.ToArray();
            for (int i = 0; i < indicatorElements.Length; ++i) {
                if (IsMultipleThumbs) {
                    var startThumb = indicatorElements[i].StartThumbElement;
                    var startNumericEdit = startThumb.Tag as NumericEdit;
                    startNumericEdit.DecimalPlaces = mDecimalPlaces;
                    UpdateNumericEditWidth(startNumericEdit);
                }

                var endThumb = indicatorElements[i].EndThumbElement;
                var endNumericEdit = endThumb.Tag as NumericEdit;
                endNumericEdit.DecimalPlaces = mDecimalPlaces;
                UpdateNumericEditWidth(endNumericEdit);
            }
        }

        /// <summary>
        /// Creates a fixed-height box without spin buttons or group separators, centred text and
        /// the current decimal places, and hooks the key and focus handlers that commit or revert
        /// edits.
        /// </summary>
        private NumericEdit CreateNumericEdit() {
            var numericEdit = new NumericEdit();
            numericEdit.AutoSize = false;
            numericEdit.ShowUpDownButtons = false;
            numericEdit.ThousandsSeparator = false;
            numericEdit.SpinElement.Shape = new RoundRectShape(1);
            numericEdit.SpinElement.TextBoxItem.Parent.Padding = new Padding(0);
            numericEdit.DecimalPlaces = mDecimalPlaces;
            UpdateNumericEditWidth(numericEdit);
            numericEdit.Height = NumericEditHeight;
            numericEdit.SpinElement.TextBoxItem.Margin = new Padding(0);
            numericEdit.TextAlignment = HorizontalAlignment.Center;
            numericEdit.KeyPress += numericEdit_KeyPress;
            numericEdit.LostFocus += numericEdit_LostFocus;
            numericEdit.GotFocus += numericEdit_GotFocus;
            return numericEdit;
        }

        /// <summary>
        /// Sizes the box for the longer of its formatted limits at 6 px a character plus 6 px, for
        /// example limits 0 and 100 with one decimal give "100.0", 5 characters, hence 36 px; a
        /// minus sign counts as a character.
        /// </summary>
        private void UpdateNumericEditWidth(NumericEdit numericEdit) {
            string thousandSeparatorSymbol = numericEdit.ThousandsSeparator ? "N" : "F";
            string format = string.Format("{0}{1}", thousandSeparatorSymbol, numericEdit.DecimalPlaces);
            var minLength = numericEdit.Minimum.ToString(format).Length;
            var maxLength = numericEdit.Maximum.ToString(format).Length;
            var numberLength = Math.Max(minLength, maxLength);
            numericEdit.Width = numberLength * CharacterWidth + NumericEditPadding;
        }

        private PictureBox CreateArrow() {
            var arrow = new PictureBox();
            arrow.BackColor = Color.Transparent;
            arrow.Image = Properties.Resources.TrackBarArrow;
            arrow.Width = PictureBoxWidth;
            arrow.Height = PictureBoxHeight;
            return arrow;
        }

        /// <summary>
        /// Centres the box under the thumb and below the arrow, then clamps it inside the control,
        /// for example a thumb at x 2 and 10 px wide with a 30 px box gives -8, clamped to 0.
        /// </summary>
        private Point CalculateNumericEditLocation(TrackBarThumbElement thumb, NumericEdit numericEdit) {
            var thumbLocation = thumb.LocationToControl();
            var arrow = GetArrow(numericEdit);
            int x = thumbLocation.X - (numericEdit.Width - thumb.Size.Width) / 2;
            int y = thumbLocation.Y + arrow.Height + thumb.Size.Height;
            x = Math.Max(0, Math.Min(x, Width - numericEdit.Width));
            return new Point(x, y);
        }

        /// <summary>
        /// Pushes two overlapping boxes apart one pixel at a time, start box left first and then
        /// end box right, until they no longer overlap or neither can move. For example 30 px boxes
        /// at 40 and 50 in a wide control end up at 30 and 60.
        /// </summary>
        private Tuple<Point, Point> CorrectLocations(Point startEditBoxStartPoint,
                                                     NumericEdit startNumericEdit,
                                                     Point endEditBoxStartPoint,
                                                     NumericEdit endNumericEdit) {
            var needsCorrection = HasCollosion(startEditBoxStartPoint, startNumericEdit, endEditBoxStartPoint);
            while (needsCorrection && (LocationCanGoLeft(startEditBoxStartPoint) || LocationCanGoRight(endEditBoxStartPoint, endNumericEdit))) {
                if (LocationCanGoLeft(startEditBoxStartPoint)) {
                    startEditBoxStartPoint.X--;
                }

                needsCorrection = HasCollosion(startEditBoxStartPoint, startNumericEdit, endEditBoxStartPoint);
                if (needsCorrection && LocationCanGoRight(endEditBoxStartPoint, endNumericEdit)) {
                    endEditBoxStartPoint.X++;
                }
            }

            return new Tuple<Point, Point>(startEditBoxStartPoint, endEditBoxStartPoint);
        }

        /// <summary>
        /// True when the start box's right edge lies past the end box's left edge.
        /// </summary>
        private bool HasCollosion(Point startEditBoxStartPoint, NumericEdit startNumericEdit, Point endEditBoxStartPoint) {
            return startEditBoxStartPoint.X + startNumericEdit.Width > endEditBoxStartPoint.X;
        }

        private bool LocationCanGoLeft(Point point) {
            return point.X > 0;
        }

        private bool LocationCanGoRight(Point point, NumericEdit numericEdit) {
            return point.X + numericEdit.Width < Width;
        }

        /// <summary>
        /// With IsNegative set the boxes show the distance below Maximum, for example a value of 30
        /// with Maximum 100 is shown as -70.
        /// </summary>
        private float ConvertToEditBoxValue(float originalValue) {
            if (IsNegative)
                return originalValue - Maximum;
            return originalValue;
        }

        /// <summary>
        /// Inverse of ConvertToEditBoxValue, so -70 with Maximum 100 becomes 30.
        /// </summary>
        private float ConvertToTrackBarValue(float originalValue) {
            if (IsNegative)
                return originalValue + Maximum;
            return originalValue;
        }

        /// <summary>
        /// Selection is kept while focus sits anywhere inside the control, including its edit
        /// boxes.
        /// </summary>
        private void UpdateThumbFocus() {
            if (ContainsFocus)
                return;

            ClearSelectedThumbs();
        }

        /// <summary>
        /// Deselects every thumb in every indicator; nothing is refreshed when none was selected.
        /// </summary>
        private void ClearSelectedThumbs() {
            var selectedTuples = Indicators.SelectMany((indicator) => indicator.Children.OfType<TrackBarThumbElement>(), (indicator, thumb) => new { indicator, thumb }).Where(a => a.thumb.IsSelected);
            var selectedThumbs = selectedTuples.Select(a => a.thumb).ToArray();
            if (selectedThumbs.Length == 0)
                return;

            // After deselecting, the ranges are refreshed, the current thumb is cleared and a new
            // measure is requested so the selection visuals are redrawn.
            Array.ForEach(selectedThumbs, (t) => t.IsSelected = false);
            this.TrackBarElement.BodyElement.IndicatorContainerElement.RefreshRanges();
            this.TrackBarElement.CurrentThumb = null;
            this.TrackBarElement.BodyElement.IndicatorContainerElement.InvalidateMeasure();
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);

            /* Only take focus if the client has opted into it. */
            if (AllowArrowKeys) {
                Focus();
            }
        }

        /// <summary>
        /// Arrow keys are taken only when AllowArrowKeys is set and focus is within the control:
        /// Left and Down decrease, Right and Up increase. Returning true keeps the base control
        /// from also acting on them.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            bool handled = false;
            if (keyData.IsArrowKey() && AllowArrowKeys && ContainsFocus) {
                if (keyData == Keys.Left || keyData == Keys.Down) {
                    HandleArrowKey(false);
                    handled = true;
                } else if (keyData == Keys.Right || keyData == Keys.Up) {
                    HandleArrowKey(true);
                    handled = true;
                }
            }
            return handled || base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Repositions the arrows and boxes on every paint so they follow the thumbs after drags,
        /// resizes and value changes.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (NumericEditVisibility == ElementVisibility.Visible) {
                var indicatorElements = Indicators.ToArray();
                foreach (var indicator in indicatorElements) {
                    var endThumb = indicator.EndThumbElement;
                    var endNumericEdit = endThumb.Tag as NumericEdit;
                    var endArrow = GetArrow(endNumericEdit);

                    if (IsMultipleThumbs) {
                        var startThumb = indicator.StartThumbElement;
                        var startNumericEdit = startThumb.Tag as NumericEdit;
                        var startArrow = GetArrow(startNumericEdit);

                        // When both boxes show the same value, both arrows and boxes are anchored
                        // to the same visible thumb, and CorrectLocations then spreads the boxes
                        // apart.
                        if (startNumericEdit.Value == endNumericEdit.Value) {
                            if (startThumb.IsElementVisible)
                                endThumb = startThumb;
                            else
                                startThumb = endThumb;
                        }

                        startArrow.Location = CalculateArrowLocation(startThumb, startArrow);
                        endArrow.Location = CalculateArrowLocation(endThumb, endArrow);

                        var startEditBoxStartPoint = CalculateNumericEditLocation(startThumb, startNumericEdit);
                        var endEditBoxStartPoint = CalculateNumericEditLocation(endThumb, endNumericEdit);
                        var locations = CorrectLocations(startEditBoxStartPoint, startNumericEdit, endEditBoxStartPoint, endNumericEdit);
                        startNumericEdit.Location = locations.Item1;
                        endNumericEdit.Location = locations.Item2;
                    } else {
                        endArrow.Location = CalculateArrowLocation(endThumb, endArrow);
                        endNumericEdit.Location = CalculateNumericEditLocation(endThumb, endNumericEdit);
                    }
                }
            }
        }

        /// <summary>
        /// Losing focus clears thumb selection unless focus stayed within the control.
        /// </summary>
        protected override void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);

            UpdateThumbFocus();
        }

        /// <summary>
        /// When set, the boxes show values as offsets below Maximum; see ConvertToEditBoxValue.
        /// </summary>
        public bool IsNegative { get; set; }

        /// <summary>
        /// In percentage mode callers get the unscaled collection, which the sync handlers mirror
        /// into the base ranges, so range values stay in the caller's units.
        /// </summary>
        public new TrackBarRangeCollection Ranges {
            get {
                if (!mIsPercentageMode) {
                    return base.Ranges;
                }

                return EnsurePercentageRanges();
            }
        }

        /// <summary>
        /// Per-box state: its arrow, its thumb and the value Escape restores.
        /// </summary>
        private class NumericEditTag : IDisposable {
            private PictureBox arrow;
            private decimal originalValue;
            private TrackBarThumbElement thumb;

            public NumericEditTag(PictureBox arrow, TrackBarThumbElement thumb) {
                this.arrow = arrow;
                this.thumb = thumb;
            }

            public PictureBox Arrow {
                get { return arrow; }
            }

            public TrackBarThumbElement Thumb {
                get { return thumb; }
            }

            public decimal OriginalValue {
                get { return originalValue; }
                set { originalValue = value; }
            }

            /// <summary>
            /// Only drops the references; the arrow itself is removed and disposed by
            /// RemoveEditBoxAndArrow.
            /// </summary>
            public void Dispose() {
                arrow = null;
                thumb = null;
            }

            public static NumericEditTag Create(PictureBox arrow, TrackBarThumbElement thumb) {
                return new NumericEditTag(arrow, thumb);
            }
        }

        /// <summary>
        /// Reports the RadTrackBar type as the theme class and ignores assignments.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName {
            get { return typeof(RadTrackBar).FullName; }
            set { }
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override bool AutoSize {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the TrackBar should be in percentage mode.
        /// </summary>
        public bool IsPercentageMode {
            get { return mIsPercentageMode; }
            // Switching on keeps the caller-visible Minimum, Maximum and Value while the base
            // control is rescaled; switching off restores the stored values and the original tick
            // frequency.
            set {
                if (mIsPercentageMode != value) {
                    mIsPercentageMode = value;
                    if (mIsPercentageMode) {
                        float originalValue = base.Value;
                        // Stored before Minimum is reassigned, because that setter already
                        // computes the ratio from mOriginalMaximum.
                        mOriginalMaximum = base.Maximum;
                        SmallTickFrequency = 0;
                        Minimum = base.Minimum;
                        Maximum = mOriginalMaximum;
                        Value = originalValue;

                        if (IsMultipleThumbs) {
                            EnsurePercentageRanges();
                        }
                    } else {
                        // Minimum, Maximum and Value now go straight to the base control, because
                        // the mode flag is already cleared.
                        SmallTickFrequency = mOriginalSmallTickFrequency;
                        Minimum = mOriginalMinimum;
                        Maximum = mOriginalMaximum;
                        Value = mOriginalValue;

                        if (IsMultipleThumbs) {
                            CleanupOriginalRanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The old boxes are removed before the mode changes because the thumbs they are tied to
        /// may change with it; afterwards the unscaled ranges, the ValueChanged hook and the boxes
        /// are rebuilt for the new mode.
        /// </summary>
        public new TrackBarRangeMode TrackBarMode {
            get { return base.TrackBarMode; }
            set {
                RemoveEditBoxesAndArrows();
                base.TrackBarMode = value;

                if (mIsPercentageMode) {
                    if (value == TrackBarRangeMode.Range || value == TrackBarRangeMode.StartFromTheBeginning) {
                        EnsurePercentageRanges();
                    } else {
                        CleanupOriginalRanges();
                    }
                }

                // Unhooking first keeps repeated mode changes from adding a second subscription.
                base.ValueChanged -= TrackBar_ValueChanged;
                if (TrackBarMode == TrackBarRangeMode.SingleThumb)
                    base.ValueChanged += TrackBar_ValueChanged;
                else
                    base.ValueChanged -= TrackBar_ValueChanged;

                AddEditBoxes();
            }
        }

        /// <summary>
        /// In percentage mode the value is kept in the caller's units and also bounds the unscaled
        /// ranges, and the base limits are derived from it through UpdateMinMax.
        /// </summary>
        public new float Minimum {
            get { return mIsPercentageMode ? mOriginalMinimum : base.Minimum; }
            set {
                if (mIsPercentageMode) {
                    mOriginalMinimum = value;

                    if (IsMultipleThumbs && mPercentageRanges != null) {
                        mPercentageRanges.Minimum = value;
                    }

                    UpdateMinMax();
                } else {
                    base.Minimum = value;
                }

                UpdateEditBoxesMinMax();
            }
        }

        /// <summary>
        /// Mirrors Minimum: stored unscaled in percentage mode, then the ratio and base limits are
        /// recomputed, and the box limits are refreshed in either mode.
        /// </summary>
        public new float Maximum {
            get { return mIsPercentageMode ? mOriginalMaximum : base.Maximum; }
            set {
                if (mIsPercentageMode) {
                    mOriginalMaximum = value;

                    if (IsMultipleThumbs && mPercentageRanges != null) {
                        mPercentageRanges.Maximum = value;
                    }

                    UpdateMinMax();
                } else {
                    base.Maximum = value;
                }

                UpdateEditBoxesMinMax();
            }
        }

        /// <summary>
        /// In percentage mode the base value is scaled by the ratio, for example base 25 with ratio
        /// 2 reads as 50; with a zero ratio the base value passes through unchanged.
        /// </summary>
        public new float Value {
            get {
                if (mIsPercentageMode) {
                    return mRatio.Equals(0) ? base.Value : base.Value * mRatio;
                }

                return base.Value;
            }
            set {
                if (mIsPercentageMode) {
                    // Kept so that leaving percentage mode or a ratio change can restore this
                    // exact value.
                    mOriginalValue = value;

                    if (mRatio.Equals(0)) {
                        base.Value = value;
                    } else {
                        base.Value = value / mRatio;
                    }
                } else {
                    base.Value = value;
                }

                UpdateEditBoxValue();
            }
        }

        /// <summary>
        /// Every change first removes the current boxes. Collapsed frees the reserved space,
        /// Visible rebuilds the boxes with limits and values and reserves 21 px, and any other
        /// value leaves no boxes while still reserving the space.
        /// </summary>
        public ElementVisibility NumericEditVisibility {
            get { return mNumericEditVisibility; }
            set {
                RemoveEditBoxesAndArrows();
                mNumericEditVisibility = value;
                if (value == ElementVisibility.Collapsed) {
                    UpdateSpaceForEditBoxes(0);
                    return;
                } else if (value == ElementVisibility.Visible) {
                    AddEditBoxes();
                    UpdateEditBoxesMinMax();
                    UpdateEditBoxValue();
                }
                UpdateSpaceForEditBoxes(EditAreaHeight);
            }
        }

        /// <summary>
        /// Applies both to the boxes and to the rounding of values copied into the unscaled ranges.
        /// </summary>
        public int DecimalPlaces {
            get { return mDecimalPlaces; }
            set {
                mDecimalPlaces = value;
                UpdateEditBoxDecimalPlaces();
            }
        }

        /// <summary>
        /// Arrow height plus box height, 4 + 17 = 21 px.
        /// </summary>
        private int EditAreaHeight {
            get { return PictureBoxHeight + NumericEditHeight; }
        }

        [DefaultValue(true)]
        public bool AllowArrowKeys { get; set; }

        /// <summary>
        /// When set, the boxes no longer write into the trackbar, and value and limit changes are
        /// no longer copied into them.
        /// </summary>
        [DefaultValue(false)]
        public bool DetachNumericEdit { get; set; }
    }
}
