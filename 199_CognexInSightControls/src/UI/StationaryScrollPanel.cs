/*
 * Scroll panel that replaces the Telerik panel's inner container with a subclass that never
 * scrolls to the focused control, so a focus change leaves the scroll position as it was. The
 * constructor uses reflection to read the base class's private "container" field and remove that
 * container from Controls. It then connects the base's private scroll-synchronization, layout and
 * mouse-wheel handlers to the replacement, adds the replacement, and writes it back into the
 * field.
 */
using System.Drawing;
using System.Windows.Forms;
using Cognex.Reflection;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    public class StationaryScrollPanel : ScrollPanel
    {
        private readonly ScrollbarSynchronizationNeededEventHandler mSyncronizeMethod;
        private readonly AdaptedScrollableContainer mAdaptedContainer;

        public StationaryScrollPanel()
        {
            // Uses the RadScrollablePanel theme so this subclass is styled like the panel it
            // derives from.
            ThemeClassName = typeof (RadScrollablePanel).FullName;

            mAdaptedContainer = new AdaptedScrollableContainer(this);

            InstanceReflector<StationaryScrollPanel> reflector = InstanceReflector.For(this);

            RadScrollablePanelContainer container = reflector.GetFieldValue<RadScrollablePanelContainer>("container");
            Controls.Remove(container);
            mAdaptedContainer.Dock = DockStyle.Fill;
            mAdaptedContainer.AutoScroll = true;

            mSyncronizeMethod = reflector.GetMethod<ScrollbarSynchronizationNeededEventHandler>("OnContainer_ScrolledToControl");
            mAdaptedContainer.ScrollBarSynchronizationNeeded += mSyncronizeMethod;
            mAdaptedContainer.Layout += reflector.GetMethod<LayoutEventHandler>("OnContainer_Layout");
            mAdaptedContainer.MouseWheel += reflector.GetMethod<MouseEventHandler>("OnInternalContainer_MouseWheel");

            Controls.Add(mAdaptedContainer);

            // Writing the field back makes the base class's own code work on the replacement
            // container.
            reflector.SetFieldValue("container", mAdaptedContainer);            
        }

        protected override void Dispose(bool disposing)
        {
            // Only the synchronization handler is kept in a field, so it is the one detached
            // before base disposal.
            mAdaptedContainer.ScrollBarSynchronizationNeeded -= mSyncronizeMethod;
            base.Dispose(disposing);
        }

        public class AdaptedScrollableContainer : RadScrollablePanelContainer
        {
            public StationaryScrollPanel Owner { get; private set; }

            public AdaptedScrollableContainer(StationaryScrollPanel owner)
                : base(owner)
            {
                Owner = owner;
            }

            // Overriding this method to force the container to not scroll to the active control which changes the scrollbar which we do not want for our StationaryScrollPanel implementation
            protected override Point ScrollToControl(Control activeControl)
            {
                return DisplayRectangle.Location;
            }
        }
    }
}
