using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// True while the display's InSight is connected and the display is not read-only (a read-only
    /// display shows results it was handed, not a live sensor).
    /// </summary>
    internal sealed class DisplayConnected : DynamicValueInSightState
    {
        private readonly DisplayReadOnly mReadOnly;
        private bool mValue;

        public DisplayConnected(DisplayInSight inSight, DisplayReadOnly readOnly)
            : base(inSight, readOnly)
        {
            mReadOnly = readOnly;
        }

        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        protected override void ComputeValue()
        {
            SolmetorInSight inSight = mInSight.Value;
            bool value = inSight != null && inSight.State != SolmetorInSightState.NotConnected && !mReadOnly.Value;
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }
    }

    /// <summary>
    /// True while the connected InSight is online.
    /// </summary>
    internal sealed class DisplayOnLine : DynamicValueInSightState
    {
        private bool mValue;

        public DisplayOnLine(DisplayInSight inSight)
            : base(inSight)
        {
        }

        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        protected override void ComputeValue()
        {
            SolmetorInSight inSight = mInSight.Value;
            bool value = inSight != null && inSight.State == SolmetorInSightState.Online;
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }
    }

    /// <summary>
    /// The soft online switch of the connected InSight (false when none is connected).
    /// </summary>
    internal sealed class DisplaySoftOnLine : DynamicValueInSightState
    {
        private bool mValue;

        public DisplaySoftOnLine(DisplayInSight inSight)
            : base(inSight)
        {
        }

        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        protected override void ComputeValue()
        {
            SolmetorInSight inSight = mInSight.Value;
            bool value = false;
            try
            {
                value = inSight != null && inSight.State != SolmetorInSightState.NotConnected && inSight.SoftOnline;
            }
            catch (SolmetorException)
            {
            }
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }
    }

    /// <summary>
    /// True while the connected InSight acquires live images.
    /// </summary>
    internal sealed class DisplayLiveAcquisition : DynamicValueInSightProperty
    {
        private bool mValue;

        public DisplayLiveAcquisition(DisplayInSight inSight)
            : base(inSight)
        {
        }

        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        protected override void Attach(SolmetorInSight inSight)
        {
            inSight.StateChanged += inSight_StateChanged;
            inSight.LiveAcquisitionChanged += inSight_LiveAcquisitionChanged;
        }

        protected override void Detach(SolmetorInSight inSight)
        {
            inSight.StateChanged -= inSight_StateChanged;
            inSight.LiveAcquisitionChanged -= inSight_LiveAcquisitionChanged;
        }

        private void inSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            ComputeValue();
        }

        private void inSight_LiveAcquisitionChanged(object sender, EventArgs e)
        {
            ComputeValue();
        }

        protected override void ComputeValue()
        {
            SolmetorInSight inSight = mInSight.Value;
            bool value = false;
            try
            {
                value = inSight != null && inSight.State != SolmetorInSightState.NotConnected && inSight.LiveAcquisition;
            }
            catch (SolmetorException)
            {
            }
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }
    }

    /// <summary>
    /// The test-run state of the connected InSight (NoConfigLoaded when none is connected).
    /// </summary>
    internal sealed class DisplayTestRunState : DynamicValueInSightState
    {
        private SolmetorTestRunState mValue = SolmetorTestRunState.NoConfigLoaded;

        public DisplayTestRunState(DisplayInSight inSight)
            : base(inSight)
        {
        }

        public SolmetorTestRunState Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        protected override void ComputeValue()
        {
            SolmetorInSight inSight = mInSight.Value;
            SolmetorTestRunState value = inSight != null ? inSight.GetInternalIsp().TestRunState : SolmetorTestRunState.NoConfigLoaded;
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }
    }

    /// <summary>
    /// Answers the connected user's permissions for the display. A display that is not connected
    /// shows whatever it holds (every permission is visible) and lets nothing be modified that
    /// needs the sensor; a read-only or printing display modifies nothing.
    /// </summary>
    internal sealed class DisplayUserAccess : DynamicValueInSightState
    {
        private readonly DisplayConnected mConnected;
        private readonly DisplayReadOnly mReadOnly;
        private readonly DisplayIsPrinting mIsPrinting;
        private ISolmetorConnectedUser mUser;

        public DisplayUserAccess(DisplayInSight inSight, DisplayConnected connected, DisplayActiveResultSet activeResultSet,
            DisplayJobInfo jobInfo, DisplayReadOnly readOnly, DisplayIsPrinting isPrinting)
            : base(inSight, connected, activeResultSet, jobInfo, readOnly, isPrinting)
        {
            mConnected = connected;
            mReadOnly = readOnly;
            mIsPrinting = isPrinting;
        }

        public bool HasVisiblePermission(string permission)
        {
            Validate();
            if (mUser == null)
                return true;
            return mUser.HasVisiblePermission(permission);
        }

        public bool HasModifyPermission(string permission)
        {
            Validate();
            if (mReadOnly.Value || mIsPrinting.Value)
                return false;
            if (mUser == null)
                return !mConnected.Value;
            return mUser.HasModifyPermission(permission);
        }

        protected override void ComputeValue()
        {
            SolmetorInSight inSight = mInSight.Value;
            ISolmetorConnectedUser user = null;
            if (inSight != null && mConnected.Value)
                user = inSight.ConnectedUser;
            // The user object may keep its identity while its rights change (a log-on), so a
            // change is always reported.
            mUser = user;
            OnChanged();
        }
    }

    /// <summary>
    /// The function table of the connected InSight; a print display is handed its source's table.
    /// </summary>
    internal sealed class DisplayFunctionTable : DynamicValueInSightState
    {
        private SolmetorFunctionTable mValue;

        public DisplayFunctionTable(DisplayInSight inSight)
            : base(inSight)
        {
        }

        public SolmetorFunctionTable Value
        {
            get
            {
                Validate();
                return mValue;
            }
            set
            {
                if (!ReferenceEquals(mValue, value))
                {
                    mValue = value;
                    OnChanged();
                }
            }
        }

        protected override void ComputeValue()
        {
            SolmetorInSight inSight = mInSight.Value;
            SolmetorFunctionTable value = mValue;
            if (inSight != null && inSight.State != SolmetorInSightState.NotConnected)
                value = inSight.GetInternalIsp().FunctionTable;
            Value = value;
        }
    }

    /// <summary>
    /// The display's client area less the scroll bars that are shown.
    /// </summary>
    internal sealed class DisplayBounds : DynamicValueComputed
    {
        private readonly DisplayControlSize mControlSize;
        private readonly DisplayScrollBarVisibility mScrollBarVisibility;
        private Rectangle mValue;

        /// <summary>
        /// The thickness DisplayScrollBarVisibility assumes for a scroll bar.
        /// </summary>
        private const int ScrollBarSize = 16;

        public DisplayBounds(DisplayControlSize controlSize, DisplayScrollBarVisibility scrollBarVisibility)
            : base(controlSize, scrollBarVisibility)
        {
            mControlSize = controlSize;
            mScrollBarVisibility = scrollBarVisibility;
        }

        public Rectangle Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        public bool IsEmpty
        {
            get { return Value.Width <= 0 || Value.Height <= 0; }
        }

        protected override void Update()
        {
            Size size = mControlSize.Value;
            ScrollBars bars = mScrollBarVisibility.ShowScrollBarsNow;
            int width = size.Width;
            int height = size.Height;
            if (bars == ScrollBars.Vertical || bars == ScrollBars.Both)
                width -= ScrollBarSize;
            if (bars == ScrollBars.Horizontal || bars == ScrollBars.Both)
                height -= ScrollBarSize;
            Rectangle value = new Rectangle(0, 0, Math.Max(0, width), Math.Max(0, height));
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }
    }

    /// <summary>
    /// The crop/scale geometry of the image shown, or null when the image is shown whole.
    /// </summary>
    internal sealed class DisplayClientSensorTransformInput : DynamicValue
    {
        private ClientSensorTransformInput mValue;

        public ClientSensorTransformInput Value
        {
            get { return mValue; }
            set
            {
                if (!ReferenceEquals(mValue, value))
                {
                    mValue = value;
                    OnChanged();
                }
            }
        }
    }

    /// <summary>
    /// The clipboard contents as the display last read them.
    /// </summary>
    internal sealed class DisplayClipboardData : DynamicValue
    {
        private IDataObject mValue;

        public IDataObject Value
        {
            get { return mValue; }
            set
            {
                mValue = value;
                OnChanged();
            }
        }
    }
}
