/*
 * Reports whether a property sheet is open. That is true when a PropertySheetBase dialog is among
 * the open dialogs or, failing that, when an optional child instance of this class reports true.
 * Update checks the dialogs first and consults the child only when it finds none. Assigning a
 * child moves the Changed subscription from the old child to the new one and invalidates this
 * value, so changes in the child flow into this one.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Gets a value indicating whether the property sheet is open.
    /// </summary>
    internal sealed class DisplayPropertySheetOpen : DynamicValueComputed
    {
        private readonly DisplayOpenDialogs mOpenDialogs;
        private bool mValue;
        private DisplayPropertySheetOpen mChildPropertySheetOpen;

        public DisplayPropertySheetOpen(DisplayOpenDialogs openDialogs) :
            base(new DynamicValue[] { openDialogs })
        {
            mOpenDialogs = openDialogs;
        }

        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        public DisplayPropertySheetOpen ChildDisplayPropertySheetOpen
        {
            get
            {
                return mChildPropertySheetOpen;
            }
            set
            {
                // Assigning the same child again returns early, which avoids a second subscription
                // and a needless invalidation.
                if (ReferenceEquals(mChildPropertySheetOpen, value))
                {
                    return; // No change.
                }

                if (mChildPropertySheetOpen != null)
                {
                    mChildPropertySheetOpen.Changed -= InputChanged;
                }

                mChildPropertySheetOpen = value;
                Invalidate(true);

                if (mChildPropertySheetOpen != null)
                {
                    mChildPropertySheetOpen.Changed += InputChanged;
                }
            }
        }

        protected override void Update()
        {
            bool value = mOpenDialogs.FindDialog(typeof(PropertySheetBase)) != null;
            if (!value && ChildDisplayPropertySheetOpen != null)
            {
                value = ChildDisplayPropertySheetOpen.Value;
            }
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }
    }
}
