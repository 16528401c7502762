/*
 * Base for objects that drive a pair of scroll bars. Attach subscribes the derived Scroll handlers
 * and forces an immediate recompute. Detach removes the handlers, and Update forwards to
 * InternalUpdate unless SuspendUpdate is set.
 */
using Telerik.WinControls.UI;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal abstract class DisplayScrollingBase : DynamicValueComputed
    {
        private bool mSuspendUpdate;

        protected RadHScrollBar mHScrollBar;
        protected RadVScrollBar mVScrollBar;

        protected abstract void InternalUpdate();
        protected abstract void mHScrollBar_Scroll(object sender, ScrollEventArgs e);
        protected abstract void mVScrollBar_Scroll(object sender, ScrollEventArgs e);

        protected DisplayScrollingBase(params DynamicValue[] inputs)
            : base(inputs)
        {
        }

        internal override void Dispose()
        {
            // Detaching first removes the Scroll subscriptions, so the bars no longer call into a
            // disposed object.
            Detach();
            base.Dispose();
        }

        public bool SuspendUpdate
        {
            get
            {
                return mSuspendUpdate;
            }
            set
            {
                mSuspendUpdate = value;
            }
        }

        public void Attach(RadHScrollBar hScrollBar, RadVScrollBar vScrollBar)
        {
            // Detaching any earlier pair first means attaching twice never doubles the handlers.
            Detach();

            this.mHScrollBar = hScrollBar;
            this.mVScrollBar = vScrollBar;
            mHScrollBar.Scroll += mHScrollBar_Scroll;
            mVScrollBar.Scroll += mVScrollBar_Scroll;

            // Invalidate followed by Validate brings the new bars in line with the current state
            // straight away.
            Invalidate(true);
            Validate();
        }
        
        public void Detach()
        {
            // The null checks let Detach run when nothing is attached, so calling it twice does
            // nothing extra.
            if (this.mHScrollBar != null)
            {
                mHScrollBar.Scroll -= mHScrollBar_Scroll;
                mHScrollBar = null;
            }

            if (this.mVScrollBar != null)
            {
                mVScrollBar.Scroll -= mVScrollBar_Scroll;
                mVScrollBar = null;
            }
        }

        protected sealed override void Update()
        {
            // While suspended, InternalUpdate is not called at all.
            if (!mSuspendUpdate)
                InternalUpdate();
        }
    }
}
