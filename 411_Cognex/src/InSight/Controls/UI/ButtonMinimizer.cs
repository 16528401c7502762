/*
 * Switches registered Telerik buttons between image-and-text and image-only display, depending on
 * whether the owner control's contents fit. Buttons are registered through the
 * CollapseToIconWhenNeeded extender property and stored as ButtonContainer records in a set. Each
 * record remembers the button's original minimum size so it can be restored. Setting OwnerControl
 * hooks the owner's Resize event and a one-shot Layout handler, and both lead to
 * DoOwnerControlResize. That method picks a check by CollapseMode, then collapses or expands every
 * registered button together, with Resize detached meanwhile so the resulting size changes do not
 * trigger it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI.Tools;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// An extender component that allows buttons to reduce their size when the owner control is resized.
    /// </summary>
    [ProvideProperty("CollapseToIconWhenNeeded", typeof(RadButtonBase))]
    public class ButtonMinimizer : Component, IExtenderProvider
    {
        /// <summary>
        /// Registered buttons; ButtonContainer equality is by button, so each button appears at
        /// most once.
        /// </summary>
        HashSet<ButtonContainer> mButtonsToReduce;
        CollapseType mCollapseMode;
        Control mOwnerControl;

        private class ButtonContainer
        {
            /// <summary>
            /// Captured when the container is built; restored on expand and used as the side of the
            /// square when collapsed.
            /// </summary>
            Size mDefaultMinimumSize;

            public ButtonContainer(RadButtonBase button)
            {
                Button = button;
                mDefaultMinimumSize = button.MinimumSize;
            }
            public RadButtonBase Button { get; private set; }

            /// <summary>
            /// Example: a default minimum of 80x24 becomes 24x24 when collapsed and returns to
            /// 80x24 on expand; repeating a call with the same argument gives the same result.
            /// </summary>
            public void CollapseToIcon(bool collapseDown)
            {
                if (!collapseDown)
                {
                    Button.DisplayStyle = DisplayStyle.ImageAndText;
                    Button.ImageAlignment = ContentAlignment.MiddleLeft;
                    Button.MinimumSize = mDefaultMinimumSize;
                }
                else
                {
                    Button.DisplayStyle = DisplayStyle.Image;
                    Button.ImageAlignment = ContentAlignment.MiddleCenter;
                    Button.MinimumSize = new Size(mDefaultMinimumSize.Height, mDefaultMinimumSize.Height);
                }                
            }

            /// <summary>
            /// Equality and hash follow only the wrapped button, so the get and set methods can
            /// find the stored record using a freshly built one.
            /// </summary>
            public override bool Equals(object obj)
            {
                var container = obj as ButtonContainer;
                return container != null && Button == container.Button;
            }

            public override int GetHashCode()
            {
                return Button.GetHashCode();
            }
        }
        
        /// <summary>
        /// Adding to the designer container ties this component's disposal to the form's.
        /// </summary>
        public ButtonMinimizer(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }

            mButtonsToReduce = new HashSet<ButtonContainer>();
            mCollapseMode = CollapseType.ExceedsOwner;
        }

        /// <summary>
        /// The control whose layout triggers collapsing
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        [DisplayName("OwnerControl")]
        [Description("The control whose resize event triggers collapsing")]
        public Control OwnerControl
        {
            get { return mOwnerControl; }
            // Handlers are removed from the previous owner before the new one is hooked, so
            // switching owners or assigning the same control again leaves no duplicate
            // subscriptions.
            set
            {
                if (mOwnerControl != null)
                {
                    mOwnerControl.Resize -= OwnerControlResize;
                    mOwnerControl.Layout -= InitialLayout;
                }

                mOwnerControl = value;

                if (mOwnerControl != null)
                {
                    mOwnerControl.Resize += OwnerControlResize;
                    mOwnerControl.Layout += InitialLayout;
                }
            }
        }

        /// <summary>
        /// Limits the extender property to RadButtonBase, which keeps the casts in the get and set
        /// methods valid for designer calls.
        /// </summary>
        bool IExtenderProvider.CanExtend(object extendee)
        {
            return extendee is RadButtonBase;
        }

        [Category("Behavior")]
        [DefaultValue(CollapseType.ExceedsOwner)]
        [DisplayName("CollapseMode")]
        [Description("Determines when the buttons will collapse.")]
        public CollapseType CollapseMode
        {
            get { return mCollapseMode; }
            // Reruns the check only on an actual change; with no owner set this does nothing.
            set
            {
                if (mCollapseMode != value)
                {
                    mCollapseMode = value;
                    DoOwnerControlResize();
                }
            }
        }

        /// <summary>
        /// Get half of the pair named by ProvideProperty; a control that is not a RadButtonBase
        /// makes the cast throw.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [DisplayName("CollapseToIconWhenNeeded")]
        [Description("Reduce the size of the button down to only it's icon when there is not room enough for the entire button.")]
        public bool GetCollapseToIconWhenNeeded(Control control)
        {
            return mButtonsToReduce.Contains(new ButtonContainer((RadButtonBase)control));
        }

        public void SetCollapseToIconWhenNeeded(Control control, bool value)
        {
            if (control == null)
            {
                return;
            }

            // If the button is already registered, the stored record is kept and the new one
            // discarded, so the minimum size captured at first registration stays in use. Removal
            // only stops further changes and does not alter the button's current display.
            var container = new ButtonContainer((RadButtonBase)control);
            if (value)
            {
                if (!mButtonsToReduce.Contains(container))
                {
                    mButtonsToReduce.Add(container);
                }
            }
            else
            {
                mButtonsToReduce.Remove(container);
            }
        }


        /// <summary>
        /// Dispose the component
        /// </summary>
        /// <param name="disposing">A value of true indicates that managed resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            mButtonsToReduce = null;
            if (mOwnerControl != null)
            {
                mOwnerControl.Resize -= OwnerControlResize;
                mOwnerControl = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only on the first Layout after an owner is set: it unhooks itself, then does one
        /// pass so the buttons start in the right state before any resize.
        /// </summary>
        void InitialLayout(object sender, EventArgs e)
        {
            if (mOwnerControl != null)
            {
                mOwnerControl.Layout -= InitialLayout;
                OwnerControlResize(sender, e);
            }
        }

        void OwnerControlResize(object sender, EventArgs e)
        {
            DoOwnerControlResize();
        }

        /// <summary>
        /// Detaching Resize stops the size changes caused by DoCollapse from re-entering here; the
        /// finally block rehooks it even when DoCollapse throws.
        /// </summary>
        void DoOwnerControlResize()
        {
            if (mOwnerControl == null)
            {
                return;
            }

            try
            {
                mOwnerControl.Resize -= OwnerControlResize;
                DoCollapse();
            }
            finally
            {
                mOwnerControl.Resize += OwnerControlResize;
            }
        }

        void DoCollapse()
        {
            switch (CollapseMode)
            {
                case CollapseType.ExceedsOwner:
                    DoExceedBorderCollapse();
                    break;
                case CollapseType.ExceedsSelf:
                    DoExceedsSelfCollapse();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Collapse to text-free all buttons if one button needs to.
        /// </summary>
        void DoExceedsSelfCollapse()
        {
            // Measures each button's full content width. Example: text 60, horizontal padding 10
            // and image 16 give 86, so a button 80 wide overflows and every registered button
            // collapses; if none overflow, all expand.
            var needsCollapse = from container in mButtonsToReduce
                                let button = container.Button
                                let textWidth = TextRenderer.MeasureText(button.Text, button.Font).Width
                                let imageWidth = button.Image == null ? 0 : button.Image.Width
                                let contentWidth = textWidth + button.Padding.Horizontal + imageWidth
                                where contentWidth > button.Width
                                select button;

            SetAllCollapsed(needsCollapse.Any());
        }

        /// <summary>
        /// Collapse to text-free only the buttons that exceed the border of the owner control
        /// </summary>
        void DoExceedBorderCollapse()
        {
            // Expands everything first and forces layout, so the overflow test sees the full-size
            // arrangement rather than the state left by the last pass.
            SetAllCollapsed(false);
            // Checks every control from Children() on the owner, not only registered buttons,
            // comparing bottom-right corners in screen coordinates; passing either the right or
            // the bottom client edge counts.
            var needsCollapse = mOwnerControl.Children()
                                .Any(control =>
                                {
                                    var parentRight = new Point(mOwnerControl.ClientRectangle.Right, mOwnerControl.ClientRectangle.Bottom);
                                    parentRight = mOwnerControl.PointToScreen(parentRight);

                                    var buttonRight = new Point(control.Bounds.Right, control.Bounds.Bottom);
                                    buttonRight = control.Parent.PointToScreen(buttonRight);

                                    return (buttonRight.X > parentRight.X || buttonRight.Y > parentRight.Y);
                                });

            if (needsCollapse)
            {
                SetAllCollapsed(true);
            }
        }

        void SetAllCollapsed(bool collapseDown)
        {
            // Suspending layout batches the per-button changes into one layout pass, run by
            // ResumeLayout(true).
            mOwnerControl.SuspendLayout();
            foreach (var buttonToReduce in mButtonsToReduce)
            {
                buttonToReduce.CollapseToIcon(collapseDown);
            }
            mOwnerControl.ResumeLayout(true);
        }

        /// <summary>
        /// ExceedsOwner collapses when any child passes the owner's client area; ExceedsSelf
        /// collapses when any registered button is narrower than its content.
        /// </summary>
        public enum CollapseType
        {
            ExceedsOwner, ExceedsSelf
        }
    }
}
