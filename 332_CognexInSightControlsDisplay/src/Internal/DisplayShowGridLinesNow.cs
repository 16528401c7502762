using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
    // this may not be the best way to deal with grid line setting... but a reasonable
    // first attept if the requirement is that the setting is not saved... but sticks
    // for the session.
    // also madifies show grid lines based on sheet Properties
    //-----------------------------------------------------------------------------
    internal sealed class DisplayShowGridLinesNow : DynamicValueComputed
    {
        //---------------------------------------------------------------------------
        public DisplayShowGridLinesNow(DisplayShowGridNow showGridNow, DisplayShowGridLines showGridLines,
            DisplayShowCustomViewNow showCustomViewNow, DisplayConnected connected, DisplayUserAccess userAccess)
            : base(new DynamicValue[] { showGridNow, showGridLines, showCustomViewNow, connected, userAccess })
        {
            mShowGridNow = showGridNow;
            mShowGridLines = showGridLines;
            mShowCustomViewNow = showCustomViewNow;
            mConnected = connected;
            mUserAccess = userAccess;
        }

        //---------------------------------------------------------------------------
        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        //---------------------------------------------------------------------------
        protected override void Update()
        {
            // Grid lines need the grid shown, the line setting on, no custom view, and ISE.OPS
            // visibility. Losing any one of these hides them.
            bool value = mShowGridNow.Value
                        && mShowGridLines.Value
                        && !mShowCustomViewNow.Value
                        && mUserAccess.HasVisiblePermission("ISE.OPS");

            // OnChanged is raised only on a real change, so unrelated dependency updates do not
            // cause redraws.
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }

        //---------------------------------------------------------------------------
        private readonly DisplayShowGridNow mShowGridNow;
        private readonly DisplayShowGridLines mShowGridLines;
        private readonly DisplayShowCustomViewNow mShowCustomViewNow;
        private bool mValue;

        private DisplayConnected mConnected;
        private readonly DisplayUserAccess mUserAccess;
    }
}
