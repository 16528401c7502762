/*
 * Lets the designer give each control an xSizeMode and applies those modes when the hosting Form
 * or UserControl raises Load, or whenever UpdateControlSizes is called. Controls are grouped by
 * mode. Preferred sets each control to its own PreferredSize. PreferredOrExpandWidth gives every
 * control sharing a TableLayoutPanel column the widest preferred width among them and turns off
 * their AutoSize. At design time ContainerControl is taken from the designer host's root
 * component, and setting it moves the Load subscription from the old container to the new one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    [ProvideProperty("xSizeMode", typeof(Control))]
    public class ManualControlSizer : Component, IExtenderProvider
    {
        /// <summary>
        /// None means the control is not tracked; the other two values pick the sizing rule.
        /// </summary>
        public enum SizeMethod
        {
            None,
            Preferred,
            PreferredOrExpandWidth,
            /// <summary>the names 332's grid setup page gives: fit to the preferred size, fill (expand) the column's width</summary>
            Fit = Preferred,
            Fill = PreferredOrExpandWidth,
        }

        /// <summary>
        /// Holds only controls whose mode is not None, because SetxSizeMode removes the entry when
        /// None is set.
        /// </summary>
        private readonly Dictionary<Control, SizeMethod> mSizeMethods;

        private ContainerControl _containerControl;

        public ManualControlSizer(IContainer container)
        {
            container?.Add(this);
            mSizeMethods = new Dictionary<Control, SizeMethod>();
        }

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        public override ISite Site
        {
            get { return base.Site; }
            set
            {
                base.Site = value;

                // Ensure that for ManualControlSizer that has no parent, it defaults to the ancestor
                // If the control is removed at runtime, then this code won't run
                // This will set containercontrol to the ancestor (ie usercontrol or form)
                var host = value?.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host != null)
                {
                    var rootControl = host.RootComponent;
                    // A root that is not a ContainerControl leaves ContainerControl unchanged.
                    if (rootControl is ContainerControl)
                    {
                        ContainerControl = rootControl as ContainerControl;
                    }
                }
            }
        }
        public ContainerControl ContainerControl
        {
            get { return _containerControl; }
            set
            {
                // The old container is unsubscribed before the field changes, so only the current
                // container triggers sizing. Assigning the same value again unsubscribes and then
                // resubscribes, which still leaves one subscription. A null container is harmless
                // because both casts yield null.
                UpdateLoadEvent(_containerControl, true);
                _containerControl = value;
                UpdateLoadEvent(_containerControl, false);
            }
        }

        private void UpdateLoadEvent(ContainerControl control, bool unsubscribe)
        {
            // Only Form and UserControl raise Load here; any other ContainerControl gets no
            // subscription and must call UpdateControlSizes itself.
            var button = control as UserControl;
            var form = control as Form;

            if (unsubscribe)
            {
                if (form != null)
                    form.Load -= UpdateControlSizes;
                if (button != null)
                    button.Load -= UpdateControlSizes;
            }
            else
            {
                if (form != null)
                    form.Load += UpdateControlSizes;
                if (button != null)
                    button.Load += UpdateControlSizes;
            }
        }

        private void UpdateControlSizes(object sender, System.EventArgs e)
        {
            UpdateControlSizes();
        }

        public void UpdateControlSizes()
        {
            // Grouping by mode runs each sizing rule once over all the controls that use it.
            var sizeGroups =
                from kvp in mSizeMethods
                group kvp by kvp.Value into g
                select g;

            foreach (var sizeGroup in sizeGroups)
            {
                var controls = from kvp in sizeGroup select kvp.Key;
                // None is never stored, so only these two cases can arise.
                switch (sizeGroup.Key)
                {
                    case SizeMethod.Preferred:
                        SizePreferredControls(controls);
                        break;
                    case SizeMethod.PreferredOrExpandWidth:
                        SizePreferredOrExpandControls(controls);
                        break;
                }
            }
        }

        private static void SizePreferredControls(IEnumerable<Control> controls)
        {
            // Iterate through the controls in our group and set the preferred size
            foreach (var c in controls)
            {
                // AutoSize is left as it is for this mode.
                c.Size = c.PreferredSize;
            }
        }

        private void SizePreferredOrExpandControls(IEnumerable<Control> controls)
        {
            // Group the controls in our group by their column
            var controlsInColumns =
                from control in controls
                select new { control, parent = control.Parent as TableLayoutPanel } into a
                where a.parent != null
                group a.control by new { a.parent, column = a.parent.GetCellPosition(a.control).Column } into columnControls
                select columnControls.ToList();

            // Iterate through the controls in each column an set their width to the max preferred width
            foreach (var columnControls in controlsInColumns)
            {
                // Each group has at least one control, so Max always has input; for example,
                // labels in one column with preferred widths 60, 85 and 72 all become 85 wide.
                var maxWidth = columnControls.Max(c => c.PreferredSize.Width);
                foreach (var c in columnControls)
                {
                    c.Width = maxWidth;
                    // AutoSize is turned off so each control keeps the shared width rather than
                    // going back to its own preferred size.
                    c.AutoSize = false;
                }
            }
        }

        [Category("Behavior"),
        DefaultValue(SizeMethod.None),
        DisplayName("xSizeMode"),
        Description("The way the Control is sized")]
        public SizeMethod GetxSizeMode(Control control)
        {
            SizeMethod value;
            // An untracked control reports None, matching the DefaultValue so the designer does
            // not write it out.
            return mSizeMethods.TryGetValue(control, out value) ? value : SizeMethod.None;
        }

        public void SetxSizeMode(Control control, SizeMethod value)
        {
            // Setting None removes the control, so it is skipped by UpdateControlSizes.
            if (value == SizeMethod.None)
            {
                mSizeMethods.Remove(control);
                return;
            }
            mSizeMethods[control] = value;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Do not explicitly dispose the controls since they are part of the form
            mSizeMethods?.Clear();
        }
    }
}
