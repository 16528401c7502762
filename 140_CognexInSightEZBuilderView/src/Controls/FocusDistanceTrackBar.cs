/*
 * Shows and edits a camera's focus distance through a track bar, a row of clickable percent labels
 * above it, and a detachable numeric edit. mDistance is the shared data source: the track bar's
 * Value is bound to its Position, and the numeric edit is bound to its Percent. User changes raise
 * mDistance.PropertyChanged, which runs SetFocusDistance to write the percent to the focus model
 * and acquire a new image. Values coming back from the focus model go through
 * UpdateDistanceTrackBarValue, which detaches that handler so they are not written back. Assigning
 * InSight builds the focus model and reads its range, and a state change to Primary triggers a
 * fresh read.
 */
using Cognex.InSight.Controls.Display.Internal.Focus;
using Cognex.Common;
using Cognex.Explorer.Diagnostics;
using Cognex.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Controls
{
    internal class FocusDistanceTrackBar : UserControl, IFocusDistanceRange
    {
        private readonly FocusDistance mDistance;
        /// <summary>
        /// Increased on each SetFocusDistance call; after yielding, a call writes only if no later
        /// call has started.
        /// </summary>
        private uint mSetFocusDistanceId = 0;
        /// <summary>
        /// Plays the same latest-call-wins role for GetFocusDistance.
        /// </summary>
        private uint mGetFocusDistanceId = 0;
        private FocusObjectModel mFocusModel;
        private SolmetorInSight mInSight;
        /// <summary>
        /// When true, the next time the control becomes visible it rereads the distance and clears
        /// the flag.
        /// </summary>
        private bool mPendingReadFocusDistance;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private LiteUITrackBar ctlFocusPosition;
        private TableLayoutPanel tlpFocusLabels;
        private Cognex.Controls.Label lblFocusNear;
        private Cognex.Controls.Label lblFocusFar;
        private System.Windows.Forms.Timer mReadFocusDistance;
        private System.Windows.Forms.Panel panelPercents;

        public FocusDistanceTrackBar()
        {
            InitializeComponent();
            // FocusDistance receives this control as its IFocusDistanceRange, so Minimum and
            // Maximum here define the range it works in.
            mDistance = new FocusDistance(this);
            mDistance.PropertyChanged += mDistance_PropertyChanged;
            // In the designer there is no device, so the percent labels and the track-bar bindings
            // are skipped.
            bool designTime = (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
            if (!designTime)
            {
                InitializePercentLabels();
                InitializeTrackBar();
            }
        }

        /// <summary>
        /// Set by ReadFocusModel. It is true once the focus model reports support, even if the
        /// later range setup throws, and false if that check is false or throws.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSupported { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            // The old device's handler is detached and the old focus model is disposed before the
            // new ones are attached; assigning null leaves the control without a focus model.
            set
            {
                if (mInSight != null)
                {
                    mInSight.StateChanged -= mInSight_StateChanged;
                }
                if (mFocusModel != null)
                {
                    mFocusModel.DistancePercentageChanged -= mFocusModel_DistancePercentageChanged;
                    mFocusModel.Dispose();
                    mFocusModel = null;
                }
                mInSight = value;
                if (mInSight != null)
                {
                    mInSight.StateChanged += mInSight_StateChanged;

                    mFocusModel = new FocusObjectModel(mInSight, true);
                    mFocusModel.DistancePercentageChanged += mFocusModel_DistancePercentageChanged;
                    ReadFocusModel();
                }
            }
        }

        /// <summary>
        /// Expressed in track-bar steps rather than percent; the float value from the track bar is
        /// truncated to int.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Minimum
        {
            get
            {
                return (int)ctlFocusPosition.Minimum;
            }
            set
            {
                ctlFocusPosition.Minimum = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Maximum
        {
            get
            {
                return (int)ctlFocusPosition.Maximum;
            }
            set
            {
                ctlFocusPosition.Maximum = value;
            }
        }

        /// <summary>
        /// Invariant culture guarantees '.' as the separator; for example 0.25 gives "0.25" and
        /// returns 2, and 4 returns 0.
        /// </summary>
        private static int CountDecimalPlaces(decimal n)
        {
            string[] nList = n.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
            if (nList.Length >= 2)
            {
                return nList[1].Length;
            }
            return 0;
        }

        /// <summary>
        /// Decimal stepping is exact, so the loop yields the 11 values 0, 0.1, … 1.0. The first
        /// label is pinned left, the last is right-aligned to the track-bar width, and the middle
        /// ones sit at width × i/10 × 1.1 minus a quarter of the label width. For example, i = 5 on
        /// a 200-pixel track bar gives 110 − width/4.
        /// </summary>
        private void InitializePercentLabels()
        {
            var panel = panelPercents;
            panel.SuspendLayout();
            var list = new List<decimal>();
            for (decimal p = 0; p <= 1; p += 0.1M)
            {
                list.Add(p);
            }
            for (int i = 0; i < list.Count; i++)
            {
                var d = list[i];
                var label = new System.Windows.Forms.Label();
                label.AutoSize = true;
                label.Click += lblPercent_Click;
                // P0 shows the fraction as a whole percent in the current culture, for example 0.3
                // as 30%, while Tag keeps the raw fraction for the click handler.
                label.Text = string.Format("{0:P0}", d);
                label.Tag = d;
                label.Padding = Padding.Empty;
                if (i == 0)
                {
                    panel.Controls.Add(label);
                    label.Anchor = AnchorStyles.Left;
                    label.Location = new Point(0, label.Location.Y);
                }
                else if (i == list.Count - 1)
                {
                    panel.Controls.Add(label);
                    label.Anchor = AnchorStyles.Right;
                    label.Location = new Point(ctlFocusPosition.Width - label.Width, label.Location.Y);
                }
                else
                {
                    panel.Controls.Add(label);
                    label.Anchor = AnchorStyles.Left;
                    var left = (int)(ctlFocusPosition.Width * (decimal)(i / (list.Count - 1d)) * 1.1M);
                    var l = label.Width / 4;
                    label.Location = new Point(left - l, label.Location.Y);
                }
            }
            panel.ResumeLayout(false);
        }

        private void InitializeTrackBar()
        {
            ctlFocusPosition.AllowArrowKeys = false;
            ctlFocusPosition.DetachNumericEdit = true;
            // OnPropertyChanged pushes each track-bar Value change into mDistance.Position
            // immediately, which raises the PropertyChanged event that drives SetFocusDistance.
            ctlFocusPosition.DataBindings.Add("Value", mDistance, "Position", false, DataSourceUpdateMode.OnPropertyChanged);
            ctlFocusPosition.NumericEditAdded += ctlFocusPosition_NumericEditAdded;
            ctlFocusPosition.NumericEditRemoved += ctlFocusPosition_NumericEditRemoved;
            ctlFocusPosition.NumericEditVisibility = ElementVisibility.Visible;
        }

        private void ReadFocusModel()
        {
            bool isSupported = false;
            try
            {
                if (mFocusModel.IsSupported)
                {
                    isSupported = true;

                    double percentRes = mFocusModel.PercentageResolution;
                    Minimum = 0;
                    // Each step is one PercentageResolution. For example, a resolution of 0.5
                    // gives Maximum 200, small ticks every 2 steps, large ticks every 20, and
                    // 100/200 = 0.5, so 1 decimal place. Integer division makes the tick frequency
                    // 0 when the range is under 100 or 10 steps.
                    Maximum = (int)(100.0 / percentRes);
                    UpdateDistanceTrackBarValue((decimal)mFocusModel.DistancePercentage);

                    var diff = Maximum - Minimum;
                    ctlFocusPosition.SmallTickFrequency = diff / 100;
                    ctlFocusPosition.LargeTickFrequency = diff / 10;

                    ctlFocusPosition.DecimalPlaces = CountDecimalPlaces(decimal.Divide(100, diff));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, and IsSupported is still assigned after the
                // catch.
                SolmetorTrace.LogError(ex, "ReadFocusModel");
            }

            IsSupported = isSupported;
        }

        private void GetNewImage()
        {
            // A manual acquisition is triggered only when the device is connected and not
            // acquiring live.
            if ((mInSight != null) && !mInSight.LiveAcquisition && mInSight.Sensor.SystemType != Sensor.SolmetorHostType.Disconnected)
            {
                mInSight.ManualAcquire();
            }
        }

        internal async void GetFocusDistance(bool refresh)
        {
            var id = ++mGetFocusDistanceId;
            // Ensure that we don't update the TrackBar.Value while setting it.
            await Task.Yield();

            if (refresh)
            {
                try
                {
                    ctlFocusPosition.TrackBarElement.UpdateLayout();
                }
                catch (Exception ex)
                {
                    ExceptionHelper.Log(ex);
                }
            }

            // Only the most recent call reads the model. For example, if calls 3 and 4 both yield,
            // call 3 sees the counter at 4 and skips. The layout refresh above runs regardless of
            // id.
            if (id == mGetFocusDistanceId)
            {
                try
                {
                    var value = (decimal)mFocusModel.DistancePercentage;
                    // The model value is rounded to the precision the track bar displays, for
                    // example 37.456 to 37.46 with 2 decimal places, so a difference too small to
                    // show does not update the position.
                    value = Math.Round(value, ctlFocusPosition.DecimalPlaces);
                    UpdateDistanceTrackBarValue(value);
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogError(ex, "GetFocusDistance");
                }
            }
        }

        /// <summary>
        /// Values within 0.000001 of the current percent are ignored. Otherwise our handler is
        /// removed around the assignment, so a value from the device does not trigger
        /// SetFocusDistance, while bound controls still receive the change notification.
        /// </summary>
        private void UpdateDistanceTrackBarValue(decimal value)
        {
            try
            {
                var old = mDistance.Percent;
                bool areEqual = SolmetorMath.AreEpsilonEqual(value, old, 0.000001m);
                if (!areEqual)
                {
                    mDistance.PropertyChanged -= mDistance_PropertyChanged;

                    mDistance.Percent = value;

                    mDistance.PropertyChanged += mDistance_PropertyChanged;
                }
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogError(ex, "UpdateDistanceTrackBarValue");
            }
        }

        /// <summary>
        /// Yielding coalesces a burst of changes, such as dragging the thumb, so that only the last
        /// change writes to the focus model and takes a new image; the percent is narrowed to
        /// float.
        /// </summary>
        private async void SetFocusDistance()
        {
            var id = ++mSetFocusDistanceId;
            await Task.Yield();

            if (id == mSetFocusDistanceId)
            {
                try
                {
                    mFocusModel.DistancePercentage = (float)mDistance.Percent;
                    GetNewImage();
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogError(ex, "SetFocusDistance");
                }
            }
        }
        
        private void RefreshFocusDistance(SolmetorInSightState state)
        {
            // The distance is reread only while the device is in the Primary state and focus is
            // supported.
            if ((state == SolmetorInSightState.Primary) && IsSupported)
            {
                GetFocusDistance(false);
            }
        }

        private void ReadFocusDistance()
        {
            var insight = mInSight;
            if (insight != null)
            {
                RefreshFocusDistance(insight.State);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && mPendingReadFocusDistance)
            {
                mPendingReadFocusDistance = false;
                ReadFocusDistance();
            }
        }

        private void mReadFocusDistance_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes each start produce a single read.
            mReadFocusDistance.Stop();
            ReadFocusDistance();
        }

        private void mFocusModel_DistancePercentageChanged(object sender, ValueEventArgs<float> e)
        {
            // The float from the device is converted to decimal and goes through the equality
            // check and handler detach in UpdateDistanceTrackBarValue.
            UpdateDistanceTrackBarValue(new decimal(e.Value));
        }

        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            RefreshFocusDistance(e.State);
        }

        private void mDistance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetFocusDistance();
        }

        private void lblPercent_Click(object sender, EventArgs e)
        {
            try
            {
                var label = sender as Control;
                var p = (decimal)label.Tag;
                // Tag holds a fraction from 0 to 1, so for example the 30% label gives 0.3 × 100 =
                // 30; this assignment raises PropertyChanged and sends the value to the device.
                mDistance.Percent = p * 100;
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        private void ctlFocusPosition_NumericEditAdded(object sender, LiteUITrackBarNumericEditEventArgs e)
        {
            var numericEdit = e.NumericEdit;
            // The numeric edit works in percent (0 to 100) through Percent, while the track bar
            // works in steps through Position.
            numericEdit.Minimum = 0;
            numericEdit.Maximum = 100;
            numericEdit.DataBindings.Add("Value", mDistance, "Percent", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void ctlFocusPosition_NumericEditRemoved(object sender, LiteUITrackBarNumericEditEventArgs e)
        {
            var numericEdit = e.NumericEdit;
            // Clearing the bindings stops a removed edit from reading or writing mDistance.
            numericEdit.DataBindings.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning null unsubscribes from the device and disposes the focus model.
                InSight = null;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The track bar's initialization is bracketed by BeginInit and EndInit so its properties
        /// are applied together, and the one-shot read timer is given a 50 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FocusDistanceTrackBar));
            tableLayoutPanel1 = new TableLayoutPanel();
            panelPercents = new System.Windows.Forms.Panel();
            ctlFocusPosition = new LiteUITrackBar();
            tlpFocusLabels = new TableLayoutPanel();
            lblFocusNear = new Cognex.Controls.Label();
            lblFocusFar = new Cognex.Controls.Label();
            mReadFocusDistance = new System.Windows.Forms.Timer(components);
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)ctlFocusPosition).BeginInit();
            tlpFocusLabels.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(panelPercents, 0, 0);
            tableLayoutPanel1.Controls.Add(ctlFocusPosition, 0, 1);
            tableLayoutPanel1.Controls.Add(tlpFocusLabels, 0, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelPercents
            // 
            panelPercents.BackColor = Color.Transparent;
            resources.ApplyResources(panelPercents, "panelPercents");
            panelPercents.Name = "panelPercents";
            // 
            // ctlFocusPosition
            // 
            ctlFocusPosition.DecimalPlaces = 0;
            resources.ApplyResources(ctlFocusPosition, "ctlFocusPosition");
            ctlFocusPosition.EnableAnalytics = false;
            ctlFocusPosition.IsNegative = false;
            ctlFocusPosition.IsPercentageMode = false;
            ctlFocusPosition.Name = "ctlFocusPosition";
            ctlFocusPosition.NumericEditVisibility = ElementVisibility.Collapsed;
            ctlFocusPosition.RootElement.AccessibleDescription = resources.GetString("ctlFocusPosition.RootElement.AccessibleDescription");
            ctlFocusPosition.RootElement.AccessibleName = resources.GetString("ctlFocusPosition.RootElement.AccessibleName");
            ctlFocusPosition.RootElement.Alignment = (ContentAlignment)resources.GetObject("ctlFocusPosition.RootElement.Alignment");
            ctlFocusPosition.RootElement.AngleTransform = (float)resources.GetObject("ctlFocusPosition.RootElement.AngleTransform");
            ctlFocusPosition.RootElement.FlipText = (bool)resources.GetObject("ctlFocusPosition.RootElement.FlipText");
            ctlFocusPosition.RootElement.Margin = (Padding)resources.GetObject("ctlFocusPosition.RootElement.Margin");
            ctlFocusPosition.RootElement.Text = resources.GetString("ctlFocusPosition.RootElement.Text");
            ctlFocusPosition.RootElement.TextOrientation = (System.Windows.Forms.Orientation)resources.GetObject("ctlFocusPosition.RootElement.TextOrientation");
            ctlFocusPosition.SnapMode = TrackBarSnapModes.None;
            ctlFocusPosition.TickStyle = Telerik.WinControls.Enumerations.TickStyles.None;
            // 
            // tlpFocusLabels
            // 
            resources.ApplyResources(tlpFocusLabels, "tlpFocusLabels");
            tlpFocusLabels.Controls.Add(lblFocusNear, 0, 0);
            tlpFocusLabels.Controls.Add(lblFocusFar, 2, 0);
            tlpFocusLabels.Name = "tlpFocusLabels";
            // 
            // lblFocusNear
            // 
            resources.ApplyResources(lblFocusNear, "lblFocusNear");
            lblFocusNear.BackColor = Color.Transparent;
            lblFocusNear.Name = "lblFocusNear";
            // 
            // lblFocusFar
            // 
            resources.ApplyResources(lblFocusFar, "lblFocusFar");
            lblFocusFar.BackColor = Color.Transparent;
            lblFocusFar.Name = "lblFocusFar";
            // 
            // mReadFocusDistance
            // 
            mReadFocusDistance.Interval = 50;
            mReadFocusDistance.Tick += mReadFocusDistance_Tick;
            // 
            // FocusDistanceTrackBar
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "FocusDistanceTrackBar";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)ctlFocusPosition).EndInit();
            tlpFocusLabels.ResumeLayout(false);
            tlpFocusLabels.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
